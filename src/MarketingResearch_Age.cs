/*
 * Describes the Age research entry, whose expression reads the [Birthday] field as a US date and
 * passes it to Age; the column entry names that field so it can be mapped.
 */
using System.Windows.Forms;

class MarketingResearch_Age : MarketingResearch
{

    public MarketingResearch_Age()
    {
        group="Birthday";
        name = "Age";
        description = "Calculates the age of your users from birthday (US date format).";
        code = "Age(CultureGetDate(en-US;[Birthday]))";

        MarketingResearchColumn col = new MarketingResearchColumn();
        col.codefieldname = "[Birthday]";
        col.description = "the birthday";
        columns.Add(col);
    }

}
