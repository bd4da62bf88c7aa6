/// <summary>
/// Report definition for male users with returns_value false. Its code passes GetGender the
/// [GenderName] value, with male as one outcome and DoNotAddToList() for the two other outcomes.
/// </summary>
class MarketingResearch_Male : MarketingResearch
{
    public MarketingResearch_Male()
    {
        group           = "Gender";
        returns_value   = false;
        name            = "Male";
        description     = "Get male users.";
        code            = "GetGender([GenderName];male;DoNotAddToList();DoNotAddToList())";
        
        MarketingResearchColumn mrc = new MarketingResearchColumn();
        mrc.codefieldname = "[GenderName]";
        mrc.description = "the name, first name, salutation or gender";
        columns.Add(mrc);
    }
}
