/*
 * Runs MarketingResearchCollection's calculate on small lists held in memory and checks the
 * results table of the chosen entry. list builds a DataSourceMemory with one extra column. select
 * creates the collection after Operators.init and writes the wanted entry's index into its private
 * type field. Each test then calculates and reads collection at a fixed index.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ResearchTests : IClassFixture<StandInServerFixture>
{
    public ResearchTests(StandInServerFixture f)
    {
        // Other tests in the process change these static credentials, so each test here sets them
        // again.
        Server.username = "demo@example.com";
        Server.password = "secret";
    }

    // A list in memory with its e-mail column named otherwise than the [Email_Address] token.
    static DataSource list(string column, params string[] values)
    {
        DataSource ds = new DataSourceMemory();
        ds.dataset.Tables[0].Columns.Add(column);
        // The first value of each row fills the table's existing first column, so rows get the
        // addresses u0, u1 and so on, in the order of the values.
        for (int i = 0; i < values.Length; i++) ds.dataset.Tables[0].Rows.Add("u" + i + "@example.com", values[i]);
        return ds;
    }

    // The collection as the main window uses it, with the entry chosen in selecttype set directly.
    static MarketingResearchCollection select(string name, bool returns_value)
    {
        Operators.init();
        MarketingResearchCollection c = new MarketingResearchCollection();
        // An entry must match both name and returns_value; with no match FindIndex gives -1, which
        // is then written as it is.
        int i = Array.FindIndex(c.collection, m => m != null && m.name == name && m.returns_value == returns_value);
        typeof(MarketingResearchCollection).GetField("type", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, i);
        return c;
    }

    [Fact]
    public void age_entry_gives_each_rows_age()
    {
        MarketingResearchCollection c = select("Age", true);
        // Each birth date lies ten days past the birthday and is written as month/day/year in US
        // form, so the ages come out as 30 and 5 on any day.
        string b30 = DateTime.Today.AddYears(-30).AddDays(-10).ToString("M/d/yyyy", new System.Globalization.CultureInfo("en-US"));
        string b5 = DateTime.Today.AddYears(-5).AddDays(-10).ToString("M/d/yyyy", new System.Globalization.CultureInfo("en-US"));
        Assert.True(c.calculate(list("Birthday", b30, b5)));
        DataTable r = c.collection[4].results;
        Assert.Equal(2, r.Rows.Count);
        Assert.Equal("u0@example.com", r.Rows[0]["EmailAddress"]);
        Assert.Equal("30", r.Rows[0]["Result"]);
        Assert.Equal("5", r.Rows[1]["Result"]);
    }

    [Fact]
    public void target_group_keeps_only_its_rows_and_sends_twice()
    {
        MarketingResearchCollection c = select("Female", false);
        // Of the four values, "female" and "f" fall in the Female group, which leaves rows 0 and
        // 2.
        Assert.True(c.calculate(list("GenderName", "female", "male", "f", "Mr.")));
        DataTable r = c.collection[18].results;
        Assert.Equal(2, r.Rows.Count);
        Assert.Equal("u0@example.com", r.Rows[0]["EmailAddress"]);
        Assert.Equal("u2@example.com", r.Rows[1]["EmailAddress"]);

        // CreateEmail opens modal; a timer closes it so both sends return.
        Timer t = new Timer();
        t.Interval = 200;
        t.Tick += (s, e) => { foreach (Form f in Application.OpenForms) { f.Close(); break; } };
        t.Start();
        c.send_email_to_target_group();
        c.send_email_to_target_group();
        t.Stop();
        Assert.Null(r.DataSet);
    }
}
