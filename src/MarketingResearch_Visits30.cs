class MarketingResearch_Visits30 : MarketingResearch
{
    public MarketingResearch_Visits30()
    {
        group = "Tracking";

        name = "Visits30";
        description = "Shows the number of visited pages in the last 30 days.";
        code = "NumberOfVisitsRoot([Email_Address];http://;30)";

        
        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);

    }
}
