/*
 * Target group: users who have received an e-mail in the last 60 days.
 */
class MarketingResearch_HasReceivedEmail : MarketingResearch
{
    public MarketingResearch_HasReceivedEmail()
    {
        returns_value = false;
        group = "Tracking";
        name = "Received60";
        description = "Get users who have received an email in the last 60 days.";
        code = "If(HasReceivedEmail([Email_Address];60);true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
