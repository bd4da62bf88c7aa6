/*
 * Target group: users who have received an e-mail in the last 30 days.
 */
class MarketingResearch_HasReceivedEmail30 : MarketingResearch
{
    public MarketingResearch_HasReceivedEmail30()
    {
        returns_value = false;
        group = "Tracking";
        name = "Received30";
        description = "Get users who have received an email in the last 30 days.";
        code = "If(HasReceivedEmail([Email_Address];30);true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
