/// <summary>
/// Registers a Gender filter that runs GetGender on the [GenderName] column, with DoNotAddToList in
/// every branch except female, so only female recipients remain.
/// </summary>
class MarketingResearch_Female: MarketingResearch
{
    public MarketingResearch_Female()
    {
        group = "Gender";
        returns_value = false;
        name = "Female";
        description = "Get female users.";
        code = "GetGender([GenderName];DoNotAddToList();female;DoNotAddToList())";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[GenderName]";
        col.description = "the name, first name, salutation or gender";
        columns.Add(col);
    }
}
