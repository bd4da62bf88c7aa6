/*
 * Target group: users who have received an e-mail in the last 7 days.
 */
class MarketingResearch_HasReceivedEmail7 : MarketingResearch
{
    public MarketingResearch_HasReceivedEmail7()
    {
        returns_value = false;
        group = "Tracking";
        name = "Received7";
        description = "Get users who have received an email in the last 7 days.";
        code = "If(HasReceivedEmail([Email_Address];7);true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
