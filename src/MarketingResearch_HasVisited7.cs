class MarketingResearch_HasVisited7: MarketingResearch
{
    public MarketingResearch_HasVisited7()
    {
        returns_value = false;
        group = "Tracking";
        name = "Visited7";
        description = "Get users who have visited your website in the last 7 days.";
        code = "If(HasVisitedRoot([Email_Address];http://;7);true;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
