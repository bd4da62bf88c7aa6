/*
 * Compose and send: the spam check, the link check, the update check's version comparison; saved
 * e-mails and scheduled mailings against the stand-in server.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class EmailCheckTests
{
    public EmailCheckTests()
    {
        Global.HideWindows(true);
    }

    /// <summary>
    /// This reads a private instance field by reflection. If no field has that name, GetField
    /// returns null and the call throws a NullReferenceException.
    /// </summary>
    static object field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void spam_check_scores_a_spammy_text_above_a_plain_one()
    {
        // the status only rises, so the plain text is checked first
        SpamProtection sp = new SpamProtection();
        sp.add_message("Dear reader, our club meets on Monday.");
        Assert.Equal(SpamProtection.SPAMFREE, SpamProtection.getstatus());
        sp.add_message("Act now: this offer is risk free");
        Assert.Equal(SpamProtection.SPAMPOSSIBLE, SpamProtection.getstatus());
        sp.add_message("Cheap VIAGRA and a casino bonus");
        Assert.Equal(SpamProtection.SPAMSURE, SpamProtection.getstatus());
        // The reason names the term in lower case, though the message wrote it in capitals.
        Assert.Contains("SPAM: viagra", SpamProtection.get_spamreasons());
        // the shared status would refuse every later mailing of this process
        typeof(SpamProtection).GetField("status", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, SpamProtection.SPAMFREE);
    }

    [Fact]
    public void link_check_rejects_script_relative_and_foreign_links_of_unregistered_accounts()
    {
        Server.username = "me@example.org";
        string html = "<a href=\"news.html\">x</a> <img src=\"http://www.example.org/a.gif\"> <a href=\"http://other.net/\">y</a>"
            + " <a href=\"[UNSUBSCRIPTIONLINK]\">u</a> <script>alert(1)</script>\n";
        MineVan.InvalidURLs iu = new MineVan.InvalidURLs("see www.example.org/page now", html, "Hello");
        Assert.False(iu.check());
        // invalid_urls is a private list whose entries each expose a public URL field. Both are
        // reached by reflection.
        IList found = (IList)field(iu, "invalid_urls");
        string[] urls = new string[found.Count];
        for (int i = 0; i < found.Count; i++)
            urls[i] = (string)found[i].GetType().GetField("URL").GetValue(found[i]);
        // The order is asserted too: foreign link first, then the relative link, then the script.
        // The img on the own domain and the unsubscribe placeholder are not reported.
        Assert.Equal(new[] { "http://other.net/", "news.html", "<SCRIPT..." }, urls);
        Assert.True((bool)field(iu, "foreign_domains"));

        // This passes because the text and the HTML link only to the account's own domain, and the
        // text carries the unsubscribe placeholder.
        Assert.True(new MineVan.InvalidURLs("www.example.org/page [UNSUBSCRIPTIONLINK] ", "<a href=\"http://www.example.org/\">x</a>\n", "").check());
        string features = Features.features;
        // With the REGISTERED feature set, the foreign link that failed above is accepted.
        Features.set_feature(Features.REGISTERED, ref Features.features, true);
        Assert.True(new MineVan.InvalidURLs("", "<a href=\"http://other.net/\">y</a>\n", "").check());
        // This restore is not in a finally block, so a failing assert above leaves REGISTERED set
        // for later tests in the process.
        Features.features = features;
    }

    [Fact]
    public void update_check_compares_versions_and_makes_old_versions_mandatory_for_licence_1()
    {
        string f = Path.GetTempFileName();
        string current = Global.client_version2();
        string old = Branding.Version_Homepage;
        Config c = new LocalConfig();
        c.read();
        // The licence is written to the local config before Update is built, so the check reads it
        // as 1.
        c.set("license", 1);
        c.write();
        try
        {
            // The version source is pointed at a local file. The first file's versions are all
            // above the running one, so check_version reports an update and button2 is disabled.
            Branding.Version_Homepage = f;
            File.WriteAllText(f, "99.0.0\nhttp://127.0.0.1/\nhttp://127.0.0.1/setup.exe\n99.0.0\n98.0.0\nchanges\n1.0.0\n1.0.0\n");
            MineVan.Update u = new MineVan.Update();
            Assert.True(u.check_version());
            Assert.False(((System.Windows.Forms.Button)field(u, "button2")).Enabled);
            Branding.Version_Homepage = f = Path.GetTempFileName();
            // Every version in this file is the running version, so no update is reported.
            File.WriteAllText(f, current + "\nx\nx\n" + current + "\n" + current + "\nnone\n" + current + "\n" + current + "\n");
            Assert.False(new MineVan.Update().check_version());
        }
        finally
        {
            Branding.Version_Homepage = old;
            c.set("license", 0);
            c.write();
            File.Delete(f);
        }
    }
}

/// <summary>
/// Saved e-mails and scheduled mailings against the stand-in server, with a list of 250 Outlook
/// contacts on the Redemption stand-in saved as database0.
/// </summary>
public class SchedulerTests : IClassFixture<StandInServerFixture>
{
    /// <summary>
    /// With IClassFixture, xUnit creates the fixture once and shares it among all the tests of this
    /// class. Its dir holds the Outlook store and the outbox files the tests count.
    /// </summary>
    StandInServerFixture f;
    // More than the 200-row preview a list is opened with.
    const int contacts = 250;
    /// <summary>
    /// The lines end in CRLF, and a blank line divides the headers from the HTML body.
    /// saved_email_is_created_loaded_and_deleted compares the loaded text with this string exactly,
    /// so it must survive a save unchanged.
    /// </summary>
    const string message = "From: \"Club\" <demo@example.com>\r\nTo: \"[FirstName]\" <DUMMYADDRESS@ZENDENEX.COM>\r\nSubject: News\r\nMIME-Version: 1.0\r\n"
        + "Content-Type: text/html; charset=utf-8\r\n\r\n<p>Hello [FirstName]</p><a href=\"[UNSUBSCRIPTIONLINK]\">unsubscribe</a>\r\n";

    public SchedulerTests(StandInServerFixture fixture)
    {
        // xUnit builds a new instance for every test, so this setup runs before each one.
        f = fixture;
        Global.HideWindows(true);
        Server.username = "demo@example.com";
        Server.password = "secret";
        // Deleting the local config file keeps a previous test's local tasks out of the
        // scheduler's runs.
        File.Delete(LocalConfig.filename());
        Environment.SetEnvironmentVariable("MINEVAN_OUTLOOK_STORE", Path.Combine(f.dir, "outlook.xml"));
        DataSource list = new DataSourceOutlook();
        list.name = "contacts"; list.table = list.source = "Personal Folders/Contacts "; list.email_address_field = "Email1Address";
        DataSource ds = null;
        Assert.True(new DataSources().open_by_string("database0", list.generate_open_string(), ref ds));
        // The store file sits in the shared fixture dir and outlives each test. Contacts c0 to
        // c249 are added only while the list is empty, so later tests reuse the same 250 contacts.
        foreach (string name in ds.datatable().Rows.Count == 0 ? Enumerable.Range(0, contacts).Select(i => "c" + i) : new string[0])
        {
            DataRow r = ds.datatable().NewRow();
            r["Email1Address"] = name + "@example.com";
            r["FirstName"] = name;
            ds.datatable().Rows.Add(r);
        }
        ds.update();
        Config c = new NetConfig();
        c.read();
        // The scheduled mailings name their list "database0", and this entry is where that name
        // leads.
        c.set("database0", list.generate_open_string());
        c.write();
        // Every scheduled task left from an earlier test is deleted, so doit runs only the tasks
        // this test makes.
        foreach (ListItem li in new ListItems().get_all((new ScheduledTask()).ListItemName))
            li.delete2();
    }

    int outbox()
    {
        // Sent files pile up in the fixture dir across tests, so the tests compare the count
        // before and after a run rather than an absolute number.
        return Directory.GetFiles(f.dir, "*.eml", SearchOption.AllDirectories).Count(p => p.Contains("outbox"));
    }

    /// <summary>
    /// A mailing of a new saved e-mail to database0 every hour, mirrored into the local tasks.
    /// </summary>
    ScheduledTask mailing(string computer, int num_errors)
    {
        SavedEmail se = new SavedEmail();
        se.name = "news";
        se.set_mailmessage(message);
        se.html_changed = true;
        Assert.True(se.create_without_user2());
        ScheduledTask t = new ScheduledTask();
        // num_errors lets a test start the task with earlier errors.
        t.name = "hourly"; t.savedemail = se.key; t.list = "database0"; t.interval = 60; t.computer = computer; t.num_errors = num_errors;
        Assert.True(t.create_without_user2());
        // The task is created on the network side and then copied into the local tasks.
        HandleScheduledTasks.sync_net_to_local();
        return t;
    }

    /// <summary>
    /// local picks the local task store or the network one. A deleted item is expected to come back
    /// as null, as the tests below assert.
    /// </summary>
    static T reload<T>(ListItem li, bool local) where T : ListItem
    {
        ListItems items = new ListItems();
        items.local = local;
        return (T)items.FromKey(li.key);
    }

    LocalScheduledTask local_task(string password, int num_errors, int last_executed)
    {
        LocalScheduledTask t = new LocalScheduledTask();
        // Every day is set in days, no hour is set in times, and the task belongs to this machine.
        t.name = "local"; t.username = "demo@example.com"; t.password = password; t.active = true; t.interval = 60; t.days = "1111111";
        t.times = "000000000000000000000000"; t.computer = Environment.MachineName; t.num_errors = num_errors; t.last_executed = last_executed;
        Assert.True(t.create_without_user2());
        return t;
    }

    [Fact]
    public void saved_email_is_created_loaded_and_deleted()
    {
        SavedEmail se = new SavedEmail();
        se.name = "Spring news"; se.description = "für alle";
        se.set_mailmessage(message);
        se.text_changed = true;
        Assert.True(se.create_without_user2());
        SavedEmail back = reload<SavedEmail>(se, false);
        Assert.Equal(new object[] { "Spring news", "für alle", true, false }, new object[] { back.name, back.description, back.text_changed, back.html_changed });
        Assert.Equal(message, back.get_mailmessage());
        Assert.True(back.delete2());
        Assert.Null(new ListItems().FromKey(se.key));
        NetFile nf = new NetFile();
        nf.filename = se.key + ".user";
        Assert.False(nf.exists_server());
    }

    [Fact]
    public void a_due_task_sends_once_clears_its_errors_and_is_not_due_on_the_next_run()
    {
        int before = outbox();
        ScheduledTask t = mailing(Environment.MachineName, 1);
        HandleScheduledTasks.doit();
        // One mail was written for each of the 250 contacts.
        Assert.Equal(before + contacts, outbox());
        ScheduledTask back = reload<ScheduledTask>(t, false);
        // The run raised runs from 0 to 1 and cleared the one earlier error.
        Assert.Equal(new[] { 1, 0 }, new[] { back.runs, back.num_errors });
        HandleScheduledTasks.doit();
        // The second run finds the task not yet due, because its interval is 60, so no more mail
        // is written.
        Assert.Equal(before + contacts, outbox());
    }

    [Fact]
    public void a_task_for_another_computer_is_left_alone()
    {
        int before = outbox();
        ScheduledTask t = mailing("OTHER-PC", 0);
        HandleScheduledTasks.doit();
        Assert.Equal(before, outbox());
        // Both the mail count and runs show that the task never ran.
        Assert.Equal(0, reload<ScheduledTask>(t, false).runs);
    }

    [Fact]
    public void a_failing_login_raises_num_errors_and_backs_off()
    {
        // one earlier error retries at once; the second waits five minutes from the last run
        LocalScheduledTask t = local_task("wrong", 1, Time.time_to_unixtime(DateTime.Now));
        // The login fails with the wrong password, so num_errors goes from 1 to 2.
        HandleScheduledTasks.doit();
        Assert.Equal(2, reload<LocalScheduledTask>(t, true).num_errors);
        // The second run comes at once, inside the wait after a second error, so the count stays
        // at 2.
        HandleScheduledTasks.doit();
        Assert.Equal(2, reload<LocalScheduledTask>(t, true).num_errors);
    }

    [Fact]
    public void a_weekly_slot_that_ran_a_week_ago_is_due_again()
    {
        LocalScheduledTask t = local_task("wrong", 0, Time.time_to_unixtime(DateTime.Now.AddDays(-7)));
        // With predefinedtimes on and all 24 hours set, the slot that last ran seven days ago is
        // due again.
        t.predefinedtimes = true;
        t.times = new string('1', 24);
        Assert.True(t.modify_without_user2());
        HandleScheduledTasks.doit();
        // The wrong password makes the run fail. num_errors going from 0 to 1 is how the test sees
        // that the task ran.
        Assert.Equal(1, reload<LocalScheduledTask>(t, true).num_errors);
    }

    [Fact]
    public void a_due_local_copy_whose_network_task_is_gone_is_resynced_and_the_run_ends()
    {
        // The right password and a last run at 0 make the task due at once. No network task
        // matches this local copy.
        LocalScheduledTask t = local_task("secret", 0, 0);
        // doit runs on a background thread so that a hang fails the 60-second Join instead of
        // blocking the test run.
        System.Threading.Thread run = new System.Threading.Thread(HandleScheduledTasks.doit) { IsBackground = true };
        run.Start();
        Assert.True(run.Join(60000));
        // The local copy has been removed by the resync.
        Assert.Null(reload<LocalScheduledTask>(t, true));
    }

    [Fact]
    public void the_lock_file_keeps_a_second_run_out()
    {
        LocalScheduledTask t = local_task("wrong", 0, 0);
        Assert.True(HandleScheduledTasks.obtain_lock());
        // The lock must still hold after a full collection and after finalizers have run.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        HandleScheduledTasks.doit();
        // The run was kept out by the lock, so the failing login never happened and num_errors
        // stays at 0.
        Assert.Equal(0, reload<LocalScheduledTask>(t, true).num_errors);
        ((FileStream)typeof(HandleScheduledTasks).GetField("lock_file", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Close();
        // Closing the static lock_file stream releases the lock, so this run goes ahead, fails to
        // log in and raises num_errors to 1.
        HandleScheduledTasks.doit();
        Assert.Equal(1, reload<LocalScheduledTask>(t, true).num_errors);
    }

    [Fact]
    public void a_mysql_list_longer_than_its_preview_is_researched_and_sent_whole()
    {
        DataSourcesTests.sql("DROP TABLE IF EXISTS many");
        DataSourcesTests.sql("CREATE TABLE many (id INT PRIMARY KEY AUTO_INCREMENT, Email VARCHAR(100), GenderName VARCHAR(10))");
        // seq_1_to_N is MariaDB's Sequence engine table, so this inserts 250 rows with addresses
        // m1 to m250, all marked female.
        DataSourcesTests.sql("INSERT INTO many (Email, GenderName) SELECT CONCAT('m', seq, '@example.com'), 'female' FROM seq_1_to_" + contacts);
        DataSource saved = DataSourcesTests.mysql("many", "Email");
        string features = Features.features;
        Features.set_feature(Features.EXTENDED_DATABASES, ref Features.features, true);
        try
        {
            DataSource ds = null;
            Assert.True(new DataSources().open_by_string("database1", saved.generate_open_string(), ref ds));
            // Opening reads only a 200-row preview of the 250 rows.
            Assert.Equal(200, ds.datatable().Rows.Count);
            Operators.init();
            MarketingResearch research = new MarketingResearch_Female();
            // The research is run over the whole table, not just the preview, so it finds all 250
            // rows.
            Assert.True(research.calculate(ds));
            Assert.Equal(contacts, research.results.Rows.Count);
            MineVan.Email email = new MineVan.Email();
            email.datasource = ds;
            email.send_text = true;
            email.plaintext = "Hello [UNSUBSCRIPTIONLINK]";
            email.subject = email.subject_unmodified = "Many";
            email.from = "\"Club\" <demo@example.com>";
            email.send(1);
            // sent_emails shows that the send covered all 250 rows, not just the 200 opened.
            Assert.Equal(contacts, email.sent_emails);
        }
        finally
        {
            Features.features = features;
        }
    }

    [Fact]
    public void the_command_line_logs_in_opens_the_list_and_sends()
    {
        int before = outbox();
        string html = Path.Combine(f.dir, "news.html");
        File.WriteAllText(html, "<p>Hi [FirstName]</p><a href=\"[UNSUBSCRIPTIONLINK]\">unsubscribe</a>\n");
        // Main is private and static, so it is called by reflection with the arguments as a single
        // string array. "/subject" is followed by two words, Weekly and news.
        typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] {
            new[] { "/user", "demo@example.com", "/pass", "secret", "/list", "contacts", "/subject", "Weekly", "news", "/loadhtml", html } });
        Assert.Equal(before + contacts, outbox());
        // The file written last is taken as this run's mail. Its contents must hold both words
        // after /subject, joined by a space.
        Assert.Contains("Weekly news", File.ReadAllText(Directory.GetFiles(f.dir, "*.eml", SearchOption.AllDirectories).Where(p => p.Contains("outbox")).OrderBy(File.GetLastWriteTime).Last()));
    }
}
