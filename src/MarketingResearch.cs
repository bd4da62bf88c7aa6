/*
 * Defines three report types. Each fills the inherited fields with a group, a name, a description
 * and an expression string, and adds one column that describes the bracketed field its expression
 * uses. MarketingResearch, their base, runs its code per row of a list and ranks the values.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MineVan;

public class MarketingResearch
{
    public string group, name, description, code;
    public bool returns_value = true;
    public List<MarketingResearchColumn> columns = new List<MarketingResearchColumn>();
    public DataTable results;

    /// <summary>
    /// Maps each column's token to a list column (same name, the e-mail field, or the user's
    /// choice), evaluates Evaluate(code) for every row and keeps e-mail address and value of the
    /// rows that do not trigger DoNotAddToList.
    /// </summary>
    public virtual bool calculate(DataSource datasource)
    {
        string command = code;
        datasource.limit = false;
        datasource.open_table();
        DataTable table = datasource.dataset.Tables[0];
        foreach (MarketingResearchColumn column in columns)
        {
            string field = column.codefieldname.Substring(1, column.codefieldname.Length - 2);
            if (!table.Columns.Contains(field))
            {
                if (column.codefieldname == "[Email_Address]")
                    field = datasource.email_address_field;
                else
                {
                    DataSource_SelectEmailField dlg = new DataSource_SelectEmailField(ref datasource.dataset, "Select Column", "Below you see the contents of your database table. The report needs to know, in which column " + column.description + " is stored.", "Please select the column which contains " + column.description + ":", false);
                    if (dlg.ShowDialog() != DialogResult.OK) return false;
                    field = dlg.column_name;
                }
            }
            command = command.Replace(column.codefieldname, "[" + Global.get_valid_fieldname(field) + "]");
        }

        results = new DataTable();
        results.Columns.Add("EmailAddress");
        results.Columns.Add("Result");
        Operators operators = new Operators();
        foreach (DataRow r in table.Rows)
        {
            DataRow row = r;
            string result = "";
            operators.evaluate(ref row, "Evaluate(" + command + ")", ref result, ref datasource);
            if (!operators.donotaddtolist)
                results.Rows.Add(row[datasource.email_address_field], result);
        }
        return true;
    }

    public virtual void showstatistics()
    {
        List<string> values = new List<string>();
        foreach (DataRow row in results.Rows)
            values.Add(row["Result"].ToString());
        Statistics_Top top = new Statistics_Top();
        top.doit(ref values);

        Form form = new Form();
        form.Text = Localization.localize2(name) + " (" + top.total_count + ")";
        form.StartPosition = FormStartPosition.CenterScreen;
        ListView list = new ListView();
        list.Dock = DockStyle.Fill;
        list.View = View.Details;
        list.FullRowSelect = true;
        list.Columns.Add(Localization.localize2("Value"), 250);
        list.Columns.Add(Localization.localize2("Count"), 80);
        list.Columns.Add(Localization.localize2("Percentage"), 80);
        foreach (Statistics_Top_entries entry in top.results)
            list.Items.Add(new ListViewItem(new string[] { entry.name, entry.count.ToString(), Global.double_to_str(100 * entry.percentage, 1) + " %" }));
        form.Controls.Add(list);
        form.ShowDialog();
    }
}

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
