/*
 * Target group: users who have not visited the website in the last 60 days.
 */
class MarketingResearch_HasNotVisited : MarketingResearch
{
    public MarketingResearch_HasNotVisited()
    {
        returns_value = false;
        group = "Tracking";
        name = "Not Visited60";
        description = "Get users who have not visited your website in the last 60 days.";
        code = "If(HasVisitedRoot([Email_Address];http://;60);DoNotAddToList();Has Not Visited)";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
