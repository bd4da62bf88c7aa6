/*
 * Target group: users who have not opened an e-mail in the last 60 days.
 */
class MarketingResearch_HasNotOpened : MarketingResearch
{
    public MarketingResearch_HasNotOpened()
    {
        returns_value = false;
        group = "Tracking";
        name = "Not Opened60";
        description = "Get users who have not opened an email in the last 60 days.";
        code = "If(HasOpenedEmail([Email_Address];60);DoNotAddToList();Has Not Opened)";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
