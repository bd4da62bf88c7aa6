/*
 * Recipient lists: every kind's saved open string read back by DataSources, the MySQL kind on the
 * local MariaDB (tests/setup/mariadb.sh) behind the Extended Databases feature, Outlook contacts on
 * the Redemption stand-in, the column guesses and CSV files.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public class DataSourcesTests
{
    public DataSourcesTests()
    {
        // xUnit builds a new instance of the class for each test, so this runs before every test.
        Global.HideWindows(true);
    }

    [Fact]
    public void every_kind_reads_back_its_open_string_and_no_other()
    {
        DataSources sources = new DataSources();
        // Index 0 is never checked and empty slots are skipped. Every other slot must hold the
        // kind whose id() equals its index, as asserted next.
        for (int i = 1; i < sources.Count; i++)
        {
            DataSource kind = sources.source[i];
            if (kind == null) continue;
            Assert.Equal(i, kind.id());
            kind.name = "list " + i; kind.source = "src"; kind.table = "t"; kind.email_address_field = "mail";
            // Each field gets its own value, so a round trip that swaps two fields fails. The
            // password carries a non-ASCII letter and a newline, so the open string must keep both
            // intact.
            kind.username = "u"; kind.password = "pässwort\n"; kind.catalog = "c"; kind.where = "WHERE a = 'x'"; kind.aux1 = "101"; kind.aux3 = "True";
            DataSource ds = null;
            // ds starts out null. read_open_string must fill it with a new object of the same type
            // as kind, never kind itself; the two asserts that follow check this.
            Assert.True(sources.read_open_string("database" + i, kind.generate_open_string(), ref ds));
            Assert.Equal(kind.GetType(), ds.GetType());
            Assert.NotSame(kind, ds);
            // database_name is not set on kind. It has to come from the first argument of
            // read_open_string.
            Assert.Equal(new[] { "list " + i, "src", "t", "mail", "u", "pässwort\n", "c", "WHERE a = 'x'", "101", "True", "database" + i },
                new[] { ds.name, ds.source, ds.table, ds.email_address_field, ds.username, ds.password, ds.catalog, ds.where, ds.aux1, ds.aux3, ds.database_name });
            // A deleted list's string carries the negated id, which no kind takes.
            Assert.False(sources.read_open_string("database" + i, kind.generate_deleted_open_string(), ref ds));
        }
        // The last slot checked is 9, and it must be empty.
        Assert.Null(sources.source[9]);
    }

    [Fact]
    public void column_guesses_go_by_name_then_by_content_and_skip_chosen_columns()
    {
        DataSource ds = new DataSourceMemory();
        // The memory list's table already has a column before the three added here. That is why
        // each row below takes four values: the empty strings fill that first column. The column
        // is named EmailAddress, as its removal shows.
        DataTable t = ds.datatable();
        t.Columns.Add("Vorname");
        t.Columns.Add("Name");
        t.Columns.Add("Contact");
        t.Rows.Add("", "Ann", "Smith", "ann@example.com");
        t.Rows.Add("", "Bob", "Jones", "bob@example.com");
        // The removal happens after the rows are added, so only Contact holds addresses. The guess
        // must then find the address column from its content, not from its name.
        t.Columns.Remove("EmailAddress");
        ds.email_address_field = "";
        // This starts with an empty email_address_field, so there is no chosen column to skip.
        Assert.True(ds.guess_email_column());
        Assert.Equal("Contact", ds.email_address_field);
        // The name guesses go by column name. With Contact taken for addresses, Vorname becomes
        // the first name and Name the surname.
        Assert.True(ds.guess_firstname_column());
        Assert.Equal("Vorname", ds.firstname_column);
        Assert.True(ds.guess_surname_column());
        Assert.Equal("Name", ds.surname_column);

        // A column named Last Name is preferred to the plain Name column chosen before.
        t.Columns.Add("Last Name");
        Assert.True(ds.guess_surname_column());
        Assert.Equal("Last Name", ds.surname_column);
        t.Columns.Remove("Contact");
        ds.email_address_field = "x";
        // No column is left with addresses, so the guess returns false and keeps the field's
        // earlier value "x".
        Assert.False(ds.guess_email_column());
        Assert.Equal("x", ds.email_address_field);
    }

    /// <summary>
    /// The database, user and password here match the values mysql() writes into the saved list.
    /// </summary>
    const string odbc = "Driver={MySQL ODBC 3.51 Driver};Server=127.0.0.1;Port=3306;Database=minevan_test;User=minevan;Password=minevan;";

    internal static void sql(string s, params object[] values)
    {
        // Each call opens and closes its own connection.
        using (OdbcConnection c = new OdbcConnection(odbc))
        {
            c.Open();
            OdbcCommand cmd = new OdbcCommand(s, c);
            // ODBC binds parameters by position to the ? marks in s, so every parameter can share
            // the name "p"; the values must come in the order of the marks.
            foreach (object v in values) cmd.Parameters.AddWithValue("p", v);
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>The saved form of a MySQL list of the test database.</summary>
    internal static DataSource mysql(string table, string email_address_field)
    {
        DataSource saved = new DataSourceMySQL();
        saved.name = table; saved.source = "127.0.0.1"; saved.catalog = "minevan_test"; saved.username = "minevan"; saved.password = "minevan";
        // The list name and the table name are both the table argument.
        saved.table = table; saved.email_address_field = email_address_field;
        return saved;
    }

    [Fact]
    public void mysql_list_opens_from_its_saved_string_and_writes_edits_back()
    {
        // The table is dropped and made again, so every run starts with exactly the two rows
        // inserted below.
        sql("DROP TABLE IF EXISTS people");
        // The address column's name has a hyphen, so it is quoted with backticks here. The saved
        // list names it plainly as "E-Mail".
        sql("CREATE TABLE people (id INT PRIMARY KEY AUTO_INCREMENT, `E-Mail` VARCHAR(100), FirstName VARCHAR(50), Surname VARCHAR(50))");
        sql("INSERT INTO people (`E-Mail`, FirstName, Surname) VALUES (?, ?, ?), (?, ?, ?)", "ann@example.com", "Ann", "Smith", "bob@example.com", "Bob", "Jones");
        DataSource saved = mysql("people", "E-Mail");
        // Features.features is static and shared with other tests. It is saved here and restored
        // in the finally block, even if an assert fails.
        string features = Features.features;
        Features.set_feature(Features.EXTENDED_DATABASES, ref Features.features, true);
        try
        {
            DataSource ds = null;
            Assert.True(new DataSources().open_by_string("database0", saved.generate_open_string(), ref ds));
            Assert.IsType<DataSourceMySQL>(ds);
            Assert.Equal(2, ds.datatable().Rows.Count);
            // The name columns are found by the guesses once the list is opened.
            Assert.Equal("FirstName", ds.firstname_column);
            Assert.Equal("Surname", ds.surname_column);

            // Row 1 is Bob. Only his surname changes.
            ds.datatable().Rows[1]["Surname"] = "Brown";
            ds.update();
            ds.where = "WHERE Surname = 'Brown'";
            // Reopening with the new where clause reads the table back from the database. A single
            // row with Bob's address proves the edit was written by update(), not just kept in the
            // local table.
            Assert.True(ds.open_table());
            Assert.Equal("bob@example.com", Assert.Single(ds.datatable().Rows.Cast<DataRow>())["E-Mail"]);
        }
        finally
        {
            Features.features = features;
        }
    }

    [Fact]
    public void outlook_contacts_are_read_and_an_added_contact_is_saved()
    {
        string store = Path.GetTempFileName();
        File.Delete(store);
        Environment.SetEnvironmentVariable("MINEVAN_OUTLOOK_STORE", store);
        try
        {
            DataSource saved = new DataSourceOutlook();
            saved.name = "contacts"; saved.table = saved.source = "Personal Folders/Contacts "; saved.email_address_field = "Email1Address";
            DataSource ds = null;
            Assert.True(new DataSources().open_by_string("database1", saved.generate_open_string(), ref ds));
            Assert.Equal(0, ds.datatable().Rows.Count);
            DataRow r = ds.datatable().NewRow();
            r["Email1Address"] = "ann@example.com";
            r["FirstName"] = "Ann";
            r["Gender"] = "olFemale";
            ds.datatable().Rows.Add(r);
            ds.update();

            // A new DataSources reads the store file again, so the contact checked below comes
            // from disk.
            Assert.True(new DataSources().open_by_string("database1", saved.generate_open_string(), ref ds));
            DataRow back = Assert.Single(ds.datatable().Rows.Cast<DataRow>());
            Assert.Equal(new[] { "ann@example.com", "Ann", "olFemale" }, new[] { back["Email1Address"], back["FirstName"], back["Gender"] });
            Assert.Equal("FirstName", ds.firstname_column);
        }
        finally
        {
            Environment.SetEnvironmentVariable("MINEVAN_OUTLOOK_STORE", null);
            File.Delete(store);
        }
    }

    [Fact]
    public void csv_short_lines_leave_fields_empty_and_a_saved_list_reads_back_as_its_schema_says()
    {
        string f = Path.GetTempFileName();
        // The header has three fields, but the last line has only the address.
        File.WriteAllText(f, "Email;Name;Status\nann@example.com;Ann;1\nbob@example.com\n");
        CSVParser p = new CSVParser();
        Assert.True(p.set_file(f));
        DataTable t = p.get_datatable();
        // The missing fields of a short line read as DBNull, not as empty strings.
        Assert.Equal(new object[] { "bob@example.com", DBNull.Value, DBNull.Value }, t.Rows[1].ItemArray);

        // Saved as the default ANSI list; one without a header line gets none written.
        DataSourceCSV list = new DataSourceCSV();
        // The dataset is replaced with one table holding one column, F1. The file f is overwritten
        // by update(), so its earlier contents play no part in what is read next.
        list.source = f; list.aux1 = "Delimited(;)"; list.aux2 = "ANSI";
        list.dataset = new DataSet();
        list.dataset.Tables.Add("Table").Columns.Add("F1");
        list.datatable().Rows.Add("jörg@example.com");
        list.update();
        using (StreamReader r = new StreamReader(f, Encoding.Default, false))
            Assert.Equal("\"F1\"\r\n\"jörg@example.com\"\r\n", r.ReadToEnd());
        // With aux3 set to "False", the same list is written with no header line.
        list.aux3 = "False";
        list.update();
        using (StreamReader r = new StreamReader(f, Encoding.Default, false))
            Assert.Equal("\"jörg@example.com\"\r\n", r.ReadToEnd());
        File.Delete(f);
    }
}
