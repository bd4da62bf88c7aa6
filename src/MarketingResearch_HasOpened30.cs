/// <summary>
/// Report definition for users who opened an email in the last 30 days. Rows pass when
/// HasOpenedEmail([Email_Address];30) holds; otherwise DoNotAddToList() keeps them out of the
/// report.
/// </summary>
class MarketingResearch_HasOpened30 : MarketingResearch
{
    public MarketingResearch_HasOpened30()
    {
        returns_value   = false;
        group           = "Tracking";
        name            = "Opened30";
        description     = "Get users who have opened an email in the last 30 days.";
        code            = "If(HasOpenedEmail([Email_Address];30);true;DoNotAddToList())";

        MarketingResearchColumn mrc = new MarketingResearchColumn();
        mrc.codefieldname = "[Email_Address]";
        mrc.description = "email address";
        columns.Add(mrc);
    }
}
