/*
 * Target group: users who have not opened an e-mail in the last 7 days.
 */
class MarketingResearch_HasNotOpened7 : MarketingResearch
{
    public MarketingResearch_HasNotOpened7()
    {
        returns_value = false;
        group = "Tracking";
        name = "Not Opened7";
        description = "Get users who have not opened an email in the last 7 days.";
        code = "If(HasOpenedEmail([Email_Address];7);DoNotAddToList();Has Not Opened)";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
