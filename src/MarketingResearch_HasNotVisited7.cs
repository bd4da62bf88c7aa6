/*
 * Target group: users who have not visited the website in the last 7 days.
 */
class MarketingResearch_HasNotVisited7 : MarketingResearch
{
    public MarketingResearch_HasNotVisited7()
    {
        returns_value = false;
        group = "Tracking";
        name = "Not Visited7";
        description = "Get users who have not visited your website in the last 7 days.";
        code = "If(HasVisitedRoot([Email_Address];http://;7);DoNotAddToList();Has Not Visited)";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
