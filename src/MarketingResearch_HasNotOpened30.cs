/*
 * Target group: users who have not opened an e-mail in the last 30 days.
 */
class MarketingResearch_HasNotOpened30 : MarketingResearch
{
    public MarketingResearch_HasNotOpened30()
    {
        returns_value = false;
        group = "Tracking";
        name = "Not Opened30";
        description = "Get users who have not opened an email in the last 30 days.";
        code = "If(HasOpenedEmail([Email_Address];30);DoNotAddToList();Has Not Opened)";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
