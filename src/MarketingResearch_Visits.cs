/// <summary>
/// Defines two research entries keyed on [Email_Address]. Visits60 evaluates NumberOfVisitsRoot for
/// each address, while Opened7 sets returns_value to false and acts as a target-group filter. In
/// Opened7, addresses without an opened e-mail in 7 days reach DoNotAddToList instead of producing
/// a value.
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

class MarketingResearch_HasOpened7 : MarketingResearch
{
    public MarketingResearch_HasOpened7()
    {
        returns_value = false;
        group = "Tracking";
        name = "Opened7";
        description = "Get users who have opened an email in the last 7 days.";
        code = "If(HasOpenedEmail([Email_Address];7);true;DoNotAddToList())";
        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Email_Address]";
        col.description = "email address";
        columns.Add(col);
    }
}
