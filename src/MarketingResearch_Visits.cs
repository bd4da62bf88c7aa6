/// <summary>
/// Defines the research entry Visits60, keyed on [Email_Address]: it evaluates NumberOfVisitsRoot
/// for each address.
/// </summary>
class MarketingResearch_Visits : MarketingResearch
{
    public MarketingResearch_Visits()
    {
        group = "Tracking";
        name = "Visits60";
        description = "Shows the number of visited pages in the last 60 days.";
        code = "NumberOfVisitsRoot([Email_Address];http://)";
        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
