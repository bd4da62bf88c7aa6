/*
 * Defines three report types. Each fills the inherited fields with a group, a name, a description
 * and an expression string, and adds one column that describes the bracketed field its expression
 * uses.
 */
using System.Windows.Forms;
using MineVan;

internal class MarketingResearch_Region:MarketingResearch
{
    public MarketingResearch_Region()
    {
        this.group = "Geographical Location";
        this.name = "Region";
        this.description = "Shows in which regions your users are located.";
        this.code = "GetRegion([Email_Address])";

        MarketingResearchColumn column = new MarketingResearchColumn();
        // The placeholder in code is the same text as this column's codefieldname.
        column.codefieldname = "[Email_Address]";
        column.description = "email address";
        this.columns.Add(column);

    }
}

internal class MarketingResearch_GetRegion : MarketingResearch
{
    public MarketingResearch_GetRegion()
    {
        this.returns_value = false;
        this.group = "Geographical Location";
        this.name = "GetRegion";
        this.description = "Get users which are located a certain region.";
        // Arguments are separated by semicolons. The expression compares each recipient's region
        // with one the user enters under the label Region. On a match it yields "Located in "
        // followed by that region; otherwise it calls DoNotAddToList.
        this.code = "If(Equal(GetRegion([Email_Address]);GUIString(Region;Please enter a region.));Concat(Located in ;GUIString(Region));DoNotAddToList())";

        MarketingResearchColumn column = new MarketingResearchColumn();
        column.codefieldname = "[Email_Address]";
        column.description = "email address";
        this.columns.Add(column);

    }
}

internal class MarketingResearch_Gender : MarketingResearch
{
    public MarketingResearch_Gender()
    {
        this.group = "Gender";
        this.name = "Gender";
        this.description = "Show number of male and female users.";
        this.code = "GetGender([GenderName];male;female;unknown)";

        

        MarketingResearchColumn column = new MarketingResearchColumn();
        column.codefieldname = "[GenderName]";
        column.description = "the name, first name, salutation or gender";
        this.columns.Add(column);

    }
}
