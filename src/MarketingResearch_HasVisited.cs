/*
 * Target group: users who have visited the website in the last 60 days.
 */
class MarketingResearch_HasVisited : MarketingResearch
{
    public MarketingResearch_HasVisited()
    {
        returns_value = false;
        group = "Tracking";
        name = "Visited60";
        description = "Get users who have visited your website in the last 60 days.";
        code = "If(HasVisitedRoot([Email_Address];http://;60);true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
