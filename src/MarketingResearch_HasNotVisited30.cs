/*
 * Target group: users who have not visited the website in the last 30 days.
 */
class MarketingResearch_HasNotVisited30 : MarketingResearch
{
    public MarketingResearch_HasNotVisited30()
    {
        returns_value = false;
        group = "Tracking";
        name = "Not Visited30";
        description = "Get users who have not visited your website in the last 30 days.";
        code = "If(HasVisitedRoot([Email_Address];http://;30);DoNotAddToList();Has Not Visited)";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
