/*
 * Holds the fixed list of marketing research entries and runs one of them. selecttype shows the
 * entries in a dialog and stores the chosen index in type; calculate, showstatistics and
 * send_email_to_target_group then all work on collection[type], so a selection should come first.
 * Mode 0 offers every report, and any other mode offers only entries whose returns_value is false,
 * which serve as target groups. send_email_to_target_group hands the chosen entry's results table
 * to the e-mail creation dialog as an in-memory data source. SelectEntry and
 * MarketingResearchColumn are plain holders for dialog rows and for the field tokens a research's
 * code uses.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Pairs a bracketed field token as it appears in a research's code, such as [Email_Address], with
/// a readable description.
/// </summary>
public class MarketingResearchColumn
{
    public string description;
    public string codefieldname;
    public MarketingResearchColumn()
    {
    }
}

/// <summary>
/// One row for the selection dialog: columns holds the cell texts, id holds the index into the
/// research collection, and group holds that research's group.
/// </summary>
public class SelectEntry
{
    public List<string> columns;
    public int id;
    public string group;
    public SelectEntry() 
    {
        columns = new List<string>();
    }
}

public class MarketingResearchCollection
{
    /// <summary>
    /// Number of filled slots in collection. Loops stop at Count rather than collection.Length
    /// because the slots after it are null.
    /// </summary>
    public int Count;
    public MarketingResearch[] collection;

    /// <summary>
    /// Index chosen in selecttype. It is 0, the first entry, until a selection succeeds.
    /// </summary>
    private int type;

    // Collection goes here
    public MarketingResearchCollection()
    {
        int i = 0;
        // The array has room for 100 entries, so a 101st assignment would throw
        // IndexOutOfRangeException. With the 46 entries below, Count becomes 46.
        collection = new MarketingResearch[100];
        collection[i++] = new MarketingResearch_Gender();
        collection[i++] = new MarketingResearch_Country();
        collection[i++] = new MarketingResearch_City();
        collection[i++] = new MarketingResearch_Region();
        collection[i++] = new MarketingResearch_Age();
        collection[i++] = new MarketingResearch_AgeDE();
        collection[i++] = new MarketingResearch_Visits();
        collection[i++] = new MarketingResearch_Visits30();
        collection[i++] = new MarketingResearch_Visits7();
        collection[i++] = new MarketingResearch_DaysSinceLastVisit();
        collection[i++] = new MarketingResearch_DaysSinceLastOpenedEmail();
        collection[i++] = new MarketingResearch_DaysSinceLastReceivedEmail();
        collection[i++] = new MarketingResearch_HasOpened();
        collection[i++] = new MarketingResearch_HasOpened30();
        collection[i++] = new MarketingResearch_HasOpened7();
        collection[i++] = new MarketingResearch_HasVisited();
        collection[i++] = new MarketingResearch_HasVisited30();
        collection[i++] = new MarketingResearch_HasVisited7();
        collection[i++] = new MarketingResearch_Female();
        collection[i++] = new MarketingResearch_Male();
        collection[i++] = new MarketingResearch_UnknownName();
        collection[i++] = new MarketingResearch_HasBirthdayThisMonth();
        collection[i++] = new MarketingResearch_HasBirthdayToday();
        collection[i++] = new MarketingResearch_HasBirthdayInLessThan7Days();
        collection[i++] = new MarketingResearch_HasBirthdayThisMonthDE();
        collection[i++] = new MarketingResearch_HasBirthdayTodayDE();
        collection[i++] = new MarketingResearch_HasBirthdayInLessThan7DaysDE();
        collection[i++] = new MarketingResearch_HasNotVisited();
        collection[i++] = new MarketingResearch_HasNotVisited30();
        collection[i++] = new MarketingResearch_HasNotVisited7();
        collection[i++] = new MarketingResearch_HasNotOpened();
        collection[i++] = new MarketingResearch_HasNotOpened30();
        collection[i++] = new MarketingResearch_HasNotOpened7();
        collection[i++] = new MarketingResearch_HasReceivedEmail();
        collection[i++] = new MarketingResearch_HasReceivedEmail30();
        collection[i++] = new MarketingResearch_HasReceivedEmail7();
        collection[i++] = new MarketingResearch_HasNotReceivedEmail7();
        collection[i++] = new MarketingResearch_HasNotReceivedEmail30();
        collection[i++] = new MarketingResearch_HasNotReceivedEmail();
        collection[i++] = new MarketingResearch_HasBirthdayNextWeek();
        collection[i++] = new MarketingResearch_HasBirthdayNextWeekDE();
        collection[i++] = new MarketingResearch_GetCity();
        collection[i++] = new MarketingResearch_GetCountry();
        collection[i++] = new MarketingResearch_GetRegion();
        collection[i++] = new MarketingResearch_IsMobilePhoneUser();
        collection[i++] = new MarketingResearch_GetMobilePhoneOS();
        Count = i;
    }

    /// <summary>
    /// Returns false when the dialog is closed without OK, and type is then left unchanged.
    /// </summary>
    public bool selecttype(int mode)
    {
        List<SelectEntry> selection = new List<SelectEntry>();
        SelectEntry selentry = new SelectEntry();
        selentry.id = 0;
        // The first two rows go ahead of the research rows, both with id 0. The first of them
        // carries the column captions.
        selentry.columns.Add("Report Type");
        selentry.columns.Add("Description");
        selection.Add(selentry);

        selentry = new SelectEntry();
        selentry.id = 0;
        selentry.columns.Add("111111111111111");
        selentry.columns.Add("11111111111111111111111111111111111111");
        selection.Add(selentry);

        for (int i = 0; i < Count; i++)
        {
            // Mode 0 lists every report. Any other mode lists only entries with returns_value
            // false, such as the DoNotAddToList filters.
            if (mode == 0 || collection[i].returns_value == false)
            {
                selentry = new SelectEntry();
                // id records the collection index. It differs from the row's position, because two
                // rows precede the entries and filtered entries are skipped.
                selentry.id = i;
                selentry.group = collection[i].group;
                selentry.columns.Add(collection[i].name);
                selentry.columns.Add(collection[i].description);
                selection.Add(selentry);
            }
        }

        MineVan.MarketingResearch_Select mrs = null;
        if (mode == 0)
        {
            mrs = new MineVan.MarketingResearch_Select(selection, "Select Report", "Select Report", "Please select the marketing research report type.");
        }
        else
        {
            mrs = new MineVan.MarketingResearch_Select(selection, "Select Target Group", "Select Target Group", "Please select the target group below.");
        }
        if (mrs.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            return false;
        // The dialog's selected_entry becomes the index that every later call uses on collection.
        type = mrs.selected_entry;

        return true;
    }

    public void send_email_to_target_group()
    {
        // A new in-memory data source is built on each call, and the results table is renamed
        // "Table" and made its only table before CreateEmail opens it.
        DataSource ds = new DataSourceMemory();
        ds.name = "Targeted Group";
        ds.dataset.Tables.Clear();
        collection[type].results.TableName = "Table";
        // ADO.NET lets a DataTable belong to only one DataSet at a time, so a copy of the results
        // table is added here and a second call works as well.
        ds.dataset.Tables.Add(collection[type].results.Copy());
        MineVan.CreateEmail ce = new MineVan.CreateEmail(ref ds);
        ce.ShowDialog();
    }

    public bool calculate(DataSource datasource)
    {
        // Operators.reset_static_values runs on every call, before the selected research
        // calculates against datasource.
        Operators.reset_static_values();
        return collection[type].calculate(datasource);
    }

    public void showstatistics()
    {
        collection[type].showstatistics();
    }
}
