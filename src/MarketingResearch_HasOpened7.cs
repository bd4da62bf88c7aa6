/// <summary>
/// Defines the research entry Opened7, keyed on [Email_Address]: it sets returns_value to false and
/// acts as a target-group filter. Addresses without an opened e-mail in 7 days reach DoNotAddToList
/// instead of producing a value.
/// </summary>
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
