/// <summary>
/// Report definition computing each user's age. CultureGetDate reads the [Birthday] column as a
/// de-DE date such as 24.12.1980, and Age turns that date into the reported value.
/// </summary>
class MarketingResearch_AgeDE : MarketingResearch
{
    public MarketingResearch_AgeDE()
    {
        group           = "Birthday";        
        name            = "Age";
        description     = "Calculates the age of your users from birthday (German date format).";
        code            = "Age(CultureGetDate(de-DE;[Birthday]))";

        MarketingResearchColumn mrc = new MarketingResearchColumn();
        mrc.codefieldname = "[Birthday]";
        mrc.description = "the birthday";
        columns.Add(mrc);
    }
}
