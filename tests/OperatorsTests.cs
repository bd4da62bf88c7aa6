/*
 * The formula language through Operators.evaluate as the program calls it ("Evaluate(...)" per
 * recipient row): one test per group of functions, nested calls, quoting, the mended slips, and
 * every help example through Operator_Example.show.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class OperatorsTests
{
    /// <summary>
    /// last holds the Operators instance from the latest eval, so a test can read donotaddtolist,
    /// execution_failed and the failure reason after the call returns.
    /// </summary>
    Operators last;

    public OperatorsTests()
    {
        Global.HideWindows(true);
        // init fills the static Operators.operators list, which the help-example tests walk.
        Operators.init();
    }

    /// <summary>
    /// Arguments alternate between a column name and its value. The row is added to a fresh table,
    /// so a formula can write back into it. With no arguments the row has no columns.
    /// </summary>
    static DataRow row(params string[] pairs)
    {
        DataTable t = new DataTable();
        for (int i = 0; i < pairs.Length; i += 2)
            t.Columns.Add(pairs[i]);
        DataRow r = t.NewRow();
        for (int i = 0; i < pairs.Length; i += 2)
            r[pairs[i]] = pairs[i + 1];
        t.Rows.Add(r);
        return r;
    }

    /// <summary>
    /// The formula is wrapped in Evaluate(...) as the program passes it, and the text comes back
    /// through the ref argument. A new Operators for each call keeps flags from one formula out of
    /// the next.
    /// </summary>
    string eval(string formula, DataRow r = null, DataSource ds = null)
    {
        if (r == null)
            r = row();
        string result = "";
        last = new Operators();
        last.evaluate(ref r, "Evaluate(" + formula + ")", ref result, ref ds);
        return result;
    }

    [Fact]
    public void control_functions_decide_and_flag()
    {
        // Arguments are separated by ';', and [Name] is replaced by that column of the row. Age 25
        // is above 17, Name is filled and Or gets one true, so the If takes its first branch.
        Assert.Equal("yes", eval("If(And(GreaterThan([Age];17);Not(IsEmpty([Name]));Or(false;true));yes;no)", row("Age", "25", "Name", "Ann")));
        // The else branch is empty. DoNotAddToList adds no text; it only sets the donotaddtolist
        // flag.
        eval("If(GreaterThanOrEqualTo([Age];30);DoNotAddToList();)", row("Age", "30"));
        Assert.True(last.donotaddtolist);
        // "maybe" is not a boolean, so And fails: the result is empty and execution_failed is set.
        Assert.Equal("", eval("And(true;maybe)"));
        Assert.True(last.execution_failed);
        // Here the text after the top-level ';' is what comes back, and execution_failed stays
        // false.
        Assert.Equal("fallback", eval("Not(1);fallback"));
        Assert.False(last.execution_failed);
    }

    [Fact]
    public void string_functions()
    {
        // Text inside <<< >>> is taken literally, with its spaces and angle brackets. LastIndexOf
        // counts from zero, so the last 'o' in "Hello World" is at 7. Reorder with 2;1 swaps the
        // two words.
        Assert.Equal("Hello John Doe|true|Mr X|7|1234|Doe John|Hi there",
            eval("Concat(Replace(Hello World;World;Capitalize(JOHN doe));|;Find(abc;b);|;Trim(<<< Mr X >>>);|;LastIndexOf(Hello World;o);|;RegexMatch(<<<\\d+>>>;no 1234 x);|;Reorder(John Doe;2;1);|;StripHTML(<<<<b>Hi</b> there>>>))"));
    }

    [Fact]
    public void math_functions_use_the_decimal_point()
    {
        // Mul keeps one decimal place and gives "3.0". Round(2.5) gives 3, so a half rounds up,
        // not to the even number. Input uses the decimal point in every culture, and only
        // CultureWriteNumber writes the German comma.
        Assert.Equal("3.0|1|3|3.14|4,5", eval("Concat(Mul(1.5;2);|;Mod(7;3);|;Round(2.5);|;Round(3.14159;2);|;CultureWriteNumber(de-DE;4.5))"));
        // A modulo by zero sets execution_failed instead of throwing out of the test.
        eval("Mod(1;0)");
        Assert.True(last.execution_failed);
    }

    [Fact]
    public void date_functions()
    {
        // The expected text is built from DateTime.Now, so it follows the clock. DateNow(3) lies
        // within the 7 days, while DateNow(-1) puts the next birthday almost a year away. The
        // en-US date is read month first, and only its year is checked.
        Assert.Equal(DateTime.Now.Day.ToString() + "|" + DateTime.Now.ToShortDateString() + "|2007|true|true|false",
            eval("Concat(Day();|;ShortDateNow();|;GetYear(CultureGetDate(en-US;12/06/2007));|;HasBirthday(DateNow());|;HasBirthdayInLessThanDays(DateNow(3);7);|;HasBirthdayInLessThanDays(DateNow(-1);7))"));
    }

    [Fact]
    public void extract_date_drops_stray_digits_and_reads_21st_to_31st()
    {
        // The stray "5" in "Room 5" is not taken into the date, and the full stop after the year
        // is dropped. The dotted form comes back dotted.
        Assert.Equal("01.01.1970", eval("ExtractDate(Room 5, born on 01.01.1970.)"));
        // A written month with an ordinal suffix ("21st", "23rd") comes back as month/day/year.
        Assert.Equal("01/21/1970", eval("ExtractDate(born on January 21st, 1970)"));
        Assert.Equal("03/23/1970", eval("ExtractDate(born on March 23rd, 1970)"));
    }

    [Fact]
    public void age_counts_a_birthday_today_as_a_whole_year()
    {
        // 1800 and 1900 had no leap day, so the days since a birthday in 1800 fall short of 365.25 a year.
        DateTime born = DateTime.Today.AddYears(1800 - DateTime.Today.Year);
        Assert.Equal((DateTime.Today.Year - 1800).ToString(), eval("Age(CultureGetDate(en-US;" + born.Month + "/" + born.Day + "/1800))"));
    }

    [Fact]
    public void coincident_points_are_near_and_no_distance_apart()
    {
        // For identical coordinates IsNearBy with radius 1 is true, and Distance is written as a
        // plain "0".
        Assert.Equal("true|0", eval("Concat(IsNearBy(32.21;-110.97;32.21;-110.97;1);|;Distance(32.21;-110.97;32.21;-110.97))"));
    }

    [Fact]
    public void random_with_its_bounds_reversed_fails_and_leaves_random_to_other_threads()
    {
        // A lower bound above the upper one makes Random fail.
        eval("Random(5;1)");
        Assert.True(last.execution_failed);
        string other = null;
        // The call on a second thread must still produce a number. A range from 1 to 1 can only
        // give 1, and Join(5000) makes a hang fail the test instead of blocking it.
        Thread t = new Thread(delegate () { other = eval("Random(1;1)"); });
        t.IsBackground = true;
        t.Start();
        Assert.True(t.Join(5000));
        Assert.Equal("1", other);
    }

    [Fact]
    public void mobile_phone_help_examples_tell_desktop_opens_from_mobile_ones()
    {
        Operator o = Array.Find(Operators.operators, x => x.name == "IsMobilePhoneUser");
        // show evaluates the example and stores the text in result, which is read afterwards.
        o.examples[0].show();
        o.examples[1].show();
        Assert.Equal("false|true", o.examples[0].result + "|" + o.examples[1].result);
    }

    [Fact]
    public void extraction_functions_pick_words_lines_sentences_and_addresses()
    {
        DataRow r = row("Text", "Name: John Doe\nOrder 4711 shipped. Thank you.\n\nAsk ann@example.com or bob@example.com");
        Assert.Equal("4711|John Doe|Order 4711 shipped. Thank you.|Thank you|Thank you|Ask ann@example.com or bob@example.com",
            eval("Concat(GetWordNextTo([Text];Order);|;Substr(GetLineWhichStartsWith([Text];Name:);6;8);|;GetLine([Text];2);|;GetSentence([Text];3);|;GetSentenceWhichStartsWith([Text];Thank);|;GetLineWhichContains([Text];@))", r));
        // The addresses found are joined with ';' in the order they appear.
        Assert.Equal("ann@example.com;bob@example.com", eval("ExtractEmailAddresses([Text])", r));
        // No line starts with "Phone", so the function fails instead of returning empty text.
        eval("GetLineWhichStartsWith([Text];Phone)", r);
        Assert.True(last.execution_failed);
    }

    [Fact]
    public void email_address_functions()
    {
        // IsNewSubscriber checks the address against the data source's new_subscribers list, so
        // the second address is found and the unlisted one is not.
        DataSource ds = new DataSourceMemory();
        ds.new_subscribers = new ArrayList { "ann@example.com", "bob@example.com" };
        Assert.Equal("true|false|true|false", eval("Concat(IsValidEmailAddress(ann@example.com);|;IsValidEmailAddress(ann);|;IsNewSubscriber(bob@example.com);|;IsNewSubscriber(eve@example.com))", null, ds));
    }

    [Fact]
    public void names_come_from_the_shipped_lists_loaded_on_a_thread()
    {
        // The loading thread is not joined, so the name look-ups run while it may still be filling
        // the lists. The short form "Alex" is expected to give the unknown answer, and "Alexander"
        // the male one.
        new Thread(new ThreadStart(Dictionaries.init)).Start();
        Assert.Equal("female|unknown|male|true|false",
            eval("Concat(GetGender(Jane;male;female;unknown);|;GetGender(Alex;male;female;unknown);|;GetGender(Alexander;male;female;unknown);|;IsSurname(Smith);|;IsSurname(Jane))"));
    }

    [Fact]
    public void file_functions_write_append_read_and_return_nothing_themselves()
    {
        string path = Path.GetTempFileName();
        // The temporary file is deleted so the first WriteFile starts with no file.
        File.Delete(path);
        try
        {
            // WriteFile and AppendFile add no text, so the Concat shows only what ReadFile
            // returns. The quotes keep the leading space of " World".
            Assert.Equal("Hello World|true", eval("Concat(WriteFile(" + path + ";Hello);AppendFile(" + path + ";<<< World>>>);ReadFile(" + path + ");|;FileExists(" + path + "))"));
            // With true as the third argument WriteFile overwrites the existing file. Without it,
            // the call further down fails on the same file.
            Assert.Equal("a", eval("Concat(a;WriteFile(" + path + ";x;true))"));
            Assert.Equal("a", eval("Concat(a;Execute(/bin/true))"));
            // Execute with its extra arguments still adds no text to the result.
            Assert.Equal("a", eval("Concat(a;Execute(/bin/true;;0;someuser;somepassword))"));
            eval("WriteFile(" + path + ";x)");
            Assert.True(last.execution_failed);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void database_set_writes_the_current_row()
    {
        DataRow r = row("Age", "30");
        // Concat evaluates its arguments in order, so [Age] is read after DatabaseSet has written
        // 30 + 1 into the row.
        Assert.Equal("31", eval("Concat(DatabaseSet(Age;Add([Age];1));[Age])", r));
        // The new value is in the caller's own row, not a copy.
        Assert.Equal("31", r["Age"]);
    }

    [Fact]
    public void gui_string_asks_once_and_then_uses_the_static_value()
    {
        // Clearing the stored values keeps answers from other tests out. The preset Region lets
        // GUIString return its value without asking.
        Operators.reset_static_values();
        Operators.set_static_value("Region", "Bavaria");
        Assert.Equal("Located in Bavaria", eval("Concat(<<<Located in >>>;GUIString(Region))"));

        // A forms timer ticks in the message loop that runs while the dialog is shown. It fills
        // the dialog's text box and sets DialogResult, which closes it.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            Form f = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (f is Operator_GUIStringForm)
            {
                foreach (Control c in f.Controls)
                    if (c is TextBox)
                        c.Text = "blue";
                f.DialogResult = DialogResult.OK;
            }
        };
        timer.Start();
        Assert.Equal("blue", eval("GUIString(Color;Your favourite color?)"));
        timer.Stop();
        // The timer is stopped by now, so this call has to return the value the dialog stored.
        Assert.Equal("blue", eval("GUIString(Color)"));
    }

    [Fact]
    public void nested_calls_of_one_function_keep_their_own_parameters()
    {
        // The inner call gives 1 + 2 = 3 and the outer one 4 + 3 = 7, so the outer call's
        // parameters survive the nested call of the same function.
        Assert.Equal("7", eval("Add(4;Add(1;2))"));
        Assert.Equal("yes", eval("If(Equal(If(Equal(a;a);q;r);q);yes;no)"));
    }

    [Fact]
    public void quoting_keeps_separators_and_an_empty_first_argument()
    {
        // An empty quoted first argument equals the empty second argument.
        Assert.Equal("true", eval("Equal(<<<>>>;)"));
        // Quoted separators and parentheses stay as text, and the value ";()" put in by [F] is not
        // parsed again.
        Assert.Equal("a;b(c)|;()", eval("Concat(<<<a;b>>>;<<<(c)>>>;|;[F])", row("F", ";()")));
    }

    [Fact]
    public void header_failure_reason_does_not_grow_across_rows()
    {
        // Each pass uses a new Operators, and "x" makes Add fail. The reason must match exactly
        // both times, so a message repeated on the second pass fails the test.
        for (int i = 0; i < 2; i++)
        {
            DataRow r = row("Age", "x");
            DataSource ds = null;
            string result = "";
            last = new Operators();
            last.evaluate(ref r, "GetMailHeaderStringSubject(Hi Evaluate(Add([Age];1)))", ref result, ref ds);
            Assert.Equal("Evaluation failed: Add Function failed.", last.execution_failed_reason);
        }
    }

    [Fact]
    public void every_help_example_runs()
    {
        Branding.get();
        Operators.init();
        foreach (Operator o in Operators.operators)
            foreach (Operator_Example example in o.examples)
            {
                // These reach a named web host, start programs, ask the account server or open a dialog.
                if (example.command.Contains("GetWebPage(") || example.command.Contains("Execute(") ||
                    example.command.Contains("Unsubscribed(") || example.command.Contains("PermanentError(") ||
                    example.command.Contains("GUIString("))
                    continue;
                // show returns the displayed text, which contains the failure notice when an
                // example does not evaluate.
                string shown = example.show();
                // Failing on purpose: a non-numeric [Age], and Windows paths.
                if (example.command.Contains("c:\\") || shown.Contains("Assume: [Age]='unknown'"))
                    continue;
                Assert.False(shown.Contains("Evaluation failure"), example.command + "\n" + shown);
                // A function nobody registered would be left in the text as a call.
                Assert.DoesNotMatch(@"\w\(", example.result ?? "");
            }
    }
}

/// <summary>
/// The functions that read the account: another user list named in the account's settings, and
/// the do-not-send store, against the stand-in server.
/// </summary>
public class OperatorsAccountTests : IClassFixture<StandInServerFixture>
{
    /// <summary>
    /// xUnit builds the fixture once for the class; the constructor only fills the operator list.
    /// </summary>
    public OperatorsAccountTests(StandInServerFixture fixture)
    {
        Operators.init();
    }

    /// <summary>
    /// The row has no columns and the data source is null, so only account data can feed these
    /// formulas.
    /// </summary>
    static string eval(string formula)
    {
        DataRow r = new DataTable().NewRow();
        DataSource ds = null;
        string result = "";
        new Operators().evaluate(ref r, "Evaluate(" + formula + ")", ref result, ref ds);
        return result;
    }

    [Fact]
    public void external_database_functions_add_set_and_get_through_the_account_settings()
    {
        // The temporary file is deleted so only its path is used. The variable is set before the
        // data source is built and cleared in finally.
        string store = Path.GetTempFileName();
        File.Delete(store);
        Environment.SetEnvironmentVariable("MINEVAN_OUTLOOK_STORE", store);
        try
        {
            DataSource saved = new DataSourceOutlook();
            saved.name = "customers"; saved.table = saved.source = "Personal Folders/Contacts "; saved.email_address_field = "Email1Address";
            Config config = new NetConfig();
            config.read();
            // The open string is saved under database3 in the account settings, where the
            // ExternalDatabase functions find the list by its name "customers".
            config.set("database3", saved.generate_open_string());
            config.write();

            // New and Set add no text, so the result starts with '|', and Get already sees the
            // value Set wrote.
            Assert.Equal("|Anna", eval("Concat(ExternalDatabaseNew(customers;ann@example.com;FirstName;Ann);ExternalDatabaseSet(customers;ann@example.com;FirstName;Anna);|;ExternalDatabaseGet(customers;ann@example.com;FirstName))"));
            // databaseupdate writes the cached changes into the list, and reopening it below reads
            // the value from the list itself.
            Operator_ExternalDatabaseCache.databaseupdate();

            DataSource ds = null;
            Assert.True(new DataSources().open_by_string("database3", saved.generate_open_string(), ref ds));
            Assert.Equal("Anna", ds.datatable().Select("Email1Address = 'ann@example.com'")[0]["FirstName"]);
            // An unknown list name gives empty text.
            Assert.Equal("", eval("ExternalDatabaseGet(nolist;ann@example.com;FirstName)"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("MINEVAN_OUTLOOK_STORE", null);
            File.Delete(store);
        }
    }

    [Fact]
    public void unsubscribed_and_permanent_error_read_the_do_not_send_store()
    {
        // One NetFile is reused; changing filename between the put calls sends each text to its
        // own file.
        NetFile nf = new NetFile();
        nf.filename = "unsubscription.csv";
        nf.put("EmailAddress;Type;Time\nann@example.com;6;100\n");
        nf.filename = "permanenterrors.csv";
        nf.put("EmailAddress;Type;Time\nbob@example.com;8;100\n");
        // Clearing the cached store before the calls makes them read the new files; clearing it
        // afterwards keeps these entries from other tests. The upper-case address still matches,
        // so the look-up ignores case.
        Operators.unsubscribedatabase = null;
        Assert.Equal("true|false|true|false", eval("Concat(Unsubscribed(ANN@example.com);|;Unsubscribed(bob@example.com);|;PermanentError(bob@example.com);|;PermanentError(ann@example.com))"));
        Operators.unsubscribedatabase = null;
    }
}
