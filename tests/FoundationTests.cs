/*
 * The start's foundation: the branding check on the shipped customization files, the command line,
 * UTF8's stored form, local files, localisation, CSVParser and job records.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class FoundationTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this call runs again before each one.
    /// </summary>
    public FoundationTests()
    {
        Global.HideWindows(true);
    }

    [Fact]
    public void branding_accepts_the_shipped_files_and_refuses_a_tampered_copy()
    {
        // get has to succeed on the files as shipped before Application_Name is read, and the name
        // is checked against the value those files carry.
        Assert.True(Branding.get());
        Assert.Equal("MineVan", Branding.Application_Name);

        string ini = Paths.appdir() + "customization/settings.ini";
        string original = File.ReadAllText(ini);
        // Changing a single address in the settings file is enough for get to refuse it. The
        // finally block writes the shipped text back even when the assertion fails, so later tests
        // still read the original file.
        try
        {
            File.WriteAllText(ini, original.Replace("support@localhost", "someone@localhost"));
            Assert.False(Branding.get());
        }
        finally
        {
            File.WriteAllText(ini, original);
        }
    }

    [Fact]
    public void command_line_pairs_join_words_until_the_next_switch()
    {
        CommandLine c = new CommandLine();
        // Each word after a switch is joined to the ones before it with one space until the next
        // switch starts a new pair, so "Hello" and "World" become one value.
        c.init(new string[] { "/subject", "Hello", "World", "/list", "news" });
        Assert.Equal("Hello World", c["subject"]);
        Assert.Equal("news", c["list"]);
        // A switch that was never given reads as null, not as an empty string.
        Assert.Null(c["scheduler"]);
        Global.HideWindows(true);
    }

    [Fact]
    public void utf8_encodes_only_what_needs_it_and_round_trips()
    {
        // Text with nothing to encode comes back unchanged. The accented letter and the newline
        // make ToUTF8 add the UTF8 prefix, and ToStr turns the result back into the input.
        Assert.Equal("plain", UTF8.ToUTF8("plain"));
        string s = UTF8.ToUTF8("café\nline");
        Assert.StartsWith("UTF8", s);
        Assert.Equal("café\nline", UTF8.ToStr(s));
    }

    [Fact]
    public void local_files_keep_their_characters_line_ends_and_byte_order_marks()
    {
        string a = Path.GetTempFileName(), b = Path.GetTempFileName();
        // Code page 28591 stores é as one byte, so the check shows file_to_filecrlf keeps the
        // bytes instead of re-encoding them. A bare \n becomes \r\n, and the existing \r\n is not
        // doubled.
        Encoding latin1 = Encoding.GetEncoding(28591);
        File.WriteAllText(a, "Subject: Café\r\n\nBody\n", latin1);
        LocalFile.file_to_filecrlf(a, b);
        Assert.Equal("Subject: Café\r\n\r\nBody\r\n", File.ReadAllText(b, latin1));
        // getencoding goes by the byte order mark: EF BB BF gives UTF-8 and FE FF gives big-endian
        // UTF-16.
        File.WriteAllBytes(a, new byte[] { 0xEF, 0xBB, 0xBF, 0x41 });
        Assert.Equal(Encoding.UTF8, LocalFile.getencoding(a));
        File.WriteAllBytes(a, new byte[] { 0xFE, 0xFF, 0, 0x41 });
        Assert.Equal(Encoding.BigEndianUnicode, LocalFile.getencoding(a));
        File.Delete(a);
        File.Delete(b);
    }

    [Fact]
    public void a_menu_strip_with_a_separator_is_localized()
    {
        // Language 1 translates into German, as the expected texts show. The finally block sets it
        // back to 0 so other tests see the default texts.
        Localization.language = 1;
        try
        {
            MenuStrip ms = new MenuStrip();
            ToolStripMenuItem lists = new ToolStripMenuItem("Lists");
            lists.DropDownItems.Add("Reports");
            // The separator comes first, so the test shows that localize steps past it and still
            // translates the next item and that item's drop-down entries.
            ms.Items.Add(new ToolStripSeparator());
            ms.Items.Add(lists);
            Localization.localize(ms);
            Assert.Equal(new[] { "Listen", "Berichte" }, new[] { lists.Text, lists.DropDownItems[0].Text });
        }
        finally
        {
            Localization.language = 0;
        }
    }
}

public class RecordTests
{
    [Fact]
    public void csv_parser_reads_header_and_rows_and_turns_time_into_dates()
    {
        string f = Path.GetTempFileName();
        // The fields are separated by semicolons and the first line is the header. Time is in Unix
        // seconds, so 86400 is one day after the epoch.
        File.WriteAllText(f, "Email;Time;Status\na@x.org;0;1\nb@y.org;86400;2\n");
        CSVParser p = new CSVParser();
        Assert.True(p.set_file(f));
        // columns counts the header fields: Email, Time and Status make 3.
        Assert.Equal(3, p.columns);
        System.Data.DataTable t = p.get_datatable();
        Assert.Equal(2, t.Rows.Count);
        Assert.Equal("b@y.org", t.Rows[1]["Email"]);
        // get_datatable adds a "Local Time" column that holds each Time value converted through
        // Time.unixtime_to_time.
        Assert.Equal(Time.unixtime_to_time(86400), t.Rows[1]["Local Time"]);
        File.Delete(f);
    }

    [Fact]
    public void job_record_needs_four_fields_and_keeps_defaults_for_missing_options()
    {
        JobInfo j = new JobInfo();
        // With only three lines the record is refused, because the fourth line, num_emails, is
        // required.
        Assert.False(j.set_string("20261218101500\nJob\nList"));
        Assert.True(j.set_string("20261218101500\nJob\nList\n3"));
        Assert.Equal(3, j.num_emails);
        // The fifth field is missing here, so num_all_emails keeps its default of -1.
        Assert.Equal(-1, j.num_all_emails);
        // The 14-digit id is read as year, month, day, hour, minute and second in UTC.
        Assert.Equal(new DateTime(2026, 12, 18, 10, 15, 0, DateTimeKind.Utc), j.datetime.ToUniversalTime());
        // The option value "x" does not make set_string fail; the expected values show geolocation
        // left at 0 and open_tracking at 1.
        Assert.True(j.set_string("20261218101500\nJob\nList\n3\n5\n1\nx\n1"));
        Assert.Equal(5, j.num_all_emails);
        Assert.Equal(0, j.geolocation);
        Assert.Equal(1, j.open_tracking);
        // The first line has to be a 14-digit time id, so text that is not one makes set_string
        // fail.
        Assert.False(j.set_string("notanid\nJob\nList\n3"));
    }
}
