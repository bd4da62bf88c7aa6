/*
 * Target group: users who have opened an e-mail in the last 60 days.
 */
class MarketingResearch_HasOpened : MarketingResearch
{
    public MarketingResearch_HasOpened()
    {
        returns_value = false;
        group = "Tracking";
        name = "Opened60";
        description = "Get users who have opened an email in the last 60 days.";
        code = "If(HasOpenedEmail([Email_Address];60);true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
