/// <summary>
/// Defines the Gender audience "Unknown". Its code runs GetGender on the [GenderName] column, with
/// DoNotAddToList() for the first two outcomes and "unknown gender" for the third. returns_value is
/// false.
/// </summary>
class MarketingResearch_UnknownName : MarketingResearch
{
	public MarketingResearch_UnknownName()
	{
		group = "Gender";
		returns_value = false;
		name = "Unknown";
		description = "Get users who cannot be identified as male or female.";
		code = "GetGender([GenderName];DoNotAddToList();DoNotAddToList();unknown gender)";		
		MarketingResearchColumn column = new MarketingResearchColumn();
		column.codefieldname = "[GenderName]";
		column.description = "the name, first name, salutation or gender";
		columns.Add(column);
	}
}
