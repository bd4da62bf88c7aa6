/*
 * Campaign reports: the Cache's figures and ViewReport's views on the logs of two sent jobs, written
 * into the cache folder in the form the readers expect, the tracking data view's table and the
 * tracking stores' look-ups on entries filled in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ReportTests
{
    /// <summary>
    /// The constructor fills this list in order, so jobs[0] is the first job and jobs[1] the
    /// second.
    /// </summary>
    List<JobInfo> jobs = new List<JobInfo>();

    public ReportTests()
    {
        Global.HideWindows(true);
        // The cache folder is emptied so logs left by earlier tests do not add to the counts.
        Server.username = "reporttest";
        foreach (string f in Directory.GetFiles(Paths.cachedir())) File.Delete(f);
        // job 1: 5 to be sent, 2 successful, 1 user unknown, 1 mailbox full, 1 donotsend
        job("20261201100000a", 5, "EmailAddress;Status;Time\na@x.com;0;1796119200\nb@gmx.de;0;1796119200\nc@x.com;3;1796119200\nd@gmx.net;1;1796119200\ne@x.com;10;1796119200\n");
        // job 2: 2 to be sent, 1 successful, 1 still in progress
        job("20261202100000b", 2, "EmailAddress;Status;Time\nf@gmx.de;0;1796205600\n");
        // In the first job two addresses click the first link and one of them also clicks the
        // second link.
        log("20261201100000a-click.csv", "EmailAddress;Time;URL\na@x.com;1796120000;http://u1\nb@gmx.de;1796120100;http://u1\na@x.com;1796120200;http://u2\n");
        log("20261202100000b-click.csv", "EmailAddress;Time;URL\nf@gmx.de;1796206000;http://u1\n");
        // ReadingTime is in seconds: 30 and 90 average to 60, shown as "1:00", and with the second
        // job's 150 the average over all is 90, "1:30".
        log("20261201100000a-open.csv", "EmailAddress;Time;ReadingTime;Forward\na@x.com;1796119900;30;\nb@gmx.de;1796119950;90;\n");
        log("20261202100000b-open.csv", "EmailAddress;Time;ReadingTime;Forward\nf@gmx.de;1796205900;150;\n");
    }

    void job(string id, int num, string sendlog)
    {
        JobInfo j = new JobInfo();
        // The record holds the id, a name made from the id's eighth character, the list and num
        // twice, as num_emails and num_all_emails.
        Assert.True(j.set_string(id + "\nNews " + id[7] + "\nlist\n" + num + "\n" + num));
        jobs.Add(j);
        log(id + "-send.csv", sendlog);
    }

    /// <summary>
    /// The log is written straight to the NetFile's full path in the cache folder.
    /// </summary>
    void log(string name, string text)
    {
        NetFile f = new NetFile();
        f.filename = name;
        File.WriteAllText(f.full_path(), text);
    }

    /// <summary>
    /// The view's members are private, so they are reached through reflection; a missing name makes
    /// the lookup return null and the call throw.
    /// </summary>
    static object call(object o, string method, params object[] args)
    {
        return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }

    static object field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void delivery_summary_view_sums_both_jobs_and_leaves_each_jobs_counts()
    {
        MineVan.ViewReport v = new MineVan.ViewReport(jobs);
        call(v, "display_delivery_report_summary");
        DataTable t = (DataTable)((DataGridView)field(v, "datagridview")).DataSource;
        Func<string, string> row = delegate(string s) { DataRow r = t.Select("Status = '" + s + "'")[0]; return r[1] + " " + r[2]; };
        // The jobs plan 5 + 2 = 7 mails and sent 2 + 1 = 3 of them. Each percentage is the plain
        // double text of the division, so the expected text is built the same way.
        Assert.Equal("7 (100%)", row("Total Number of Emails:"));
        Assert.Equal("3 (" + (300.0 / 7) + "%)", row("Emails Successfully Sent:"));
        Assert.Equal("1 (" + (100.0 / 7) + "%)", row("User Unknown:"));
        Assert.Equal("2 (" + (200.0 / 7) + "%)", row("Delivery in Progress:"));
        Assert.Equal("1", t.Select("Status = 'Email addresses which triggered DoNotSend():'")[0][1]);
        Assert.Equal("Delivery of e-mails is still in progress.", ((Label)field(v, "datatable_label1")).Text);

        Cache c = (Cache)field(v, "cache");
        Assert.Equal(2, c.get_successful(jobs[0].id));
        // 2 successful of 5 planned is 40 percent.
        Assert.Equal(40.0, c.get_success_rate(jobs[0].id));
        // The second job plans 2 mails and its send log has 1 line, which leaves 1 not yet sent.
        Assert.Equal(1, c.get_not_yet_sent(jobs[1].id));
        v.Dispose();
    }

    [Fact]
    public void all_clicked_links_and_reading_time_sum_the_jobs_without_changing_them()
    {
        Cache c = new Cache(ref jobs);
        for (int i = 0; i < 2; i++)
        {
            // Asking twice must give the same numbers, so summing for "all" must not add into the
            // per-job lists. The first link leads with 2 + 1 = 3 clicks.
            List<NumClickedLinks> all = c.get_clicked_links_num_clicked_links("all");
            Assert.Equal("http://u1", all[0].url);
            Assert.Equal(3, all[0].clicks);
            Assert.Equal(2, all.Count);
        }
        Assert.Equal(2, c.get_clicked_links_num_clicked_links(jobs[0].id)[0].clicks);
        Assert.Equal(1, c.get_clicked_links_num_clicked_links(jobs[1].id)[0].clicks);
        Assert.Equal("1:00", c.get_reading_time(jobs[0].id));
        Assert.Equal("1:30", c.get_reading_time("all"));
    }

    [Fact]
    public void top_domains_and_delivery_data_views_read_the_send_log()
    {
        MineVan.ViewReport v = new MineVan.ViewReport(jobs);
        Logs logs = (Logs)field(v, "logs");
        // concat_logs writes the joined send log, and its path is set into the view's private
        // field before the chart is drawn.
        logs.concat_logs(jobs, Logs.SEND);
        v.GetType().GetField("sendreport_path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(v, logs.path_send);

        call(v, "display_sendreporttop5");
        Dundas.Charting.WinControl.Chart chart = (Dundas.Charting.WinControl.Chart)field(v, "chart4");
        // Groups are drawn from the smallest to the largest: x.com (e@x.com, status 10, is not
        // counted), then GMX with 3 mails, 2 sent and 1 failed.
        Assert.Equal(2, chart.Series[0].Points.Count);
        // Percentages have two decimals. The first domain has one address sent and one with status
        // 3 that failed; in the grouped domain two mails were sent and the one with status 1
        // failed.
        Assert.Equal("Domain: x.com\n2 Emails\n1 Emails Successfully Sent (50.00%)\n1 Emails Delivery Failed (50.00%)", chart.Series[2].Points[0].ToolTip);
        Assert.Equal("Domain: GMX Domains\n3 Emails\n2 Emails Successfully Sent (66.67%)\n1 Emails Delivery Failed (33.33%)", chart.Series[0].Points[1].ToolTip);

        // With -2 the table holds the addresses whose status is not 0, in send-log order.
        call(v, "display_sendreportdata", -2);
        DataTable t = (DataTable)((DataGridView)field(v, "datagridview")).DataSource;
        Assert.Equal(new[] { "c@x.com", "d@gmx.net", "e@x.com" }, Array.ConvertAll(t.Select(), r => r["EmailAddress"].ToString()));
        TreeView tree = (TreeView)field(v, "treeView1");
        // Selecting a node with this key and calling update_controls switches the grid to the
        // DoNotSend rows, which here is the single address with status 10.
        tree.SelectedNode = tree.Nodes.Add("Data (DoNotSend) Sendreport", "Data (DoNotSend)");
        call(v, "update_controls");
        t = (DataTable)((DataGridView)field(v, "datagridview")).DataSource;
        Assert.Equal("e@x.com", t.Rows[0]["EmailAddress"]);
        Assert.Equal(1, t.Rows.Count);
        v.Dispose();
    }

    [Fact]
    public void combined_jobs_mark_disagreeing_anonymization_across_an_unknown_one()
    {
        List<JobInfo> l = new List<JobInfo>();
        foreach (int a in new[] { 1, -1, 2 })
        {
            JobInfo j = new JobInfo();
            j.anonymized = a;
            l.Add(j);
        }
        // The values are 1, -1 and 2: the -1 does not hide that 1 and 2 disagree, and the combined
        // value is 3.
        Assert.Equal(3, new Logs().combine_jobinfos(l).anonymized);
    }

    static void loaded(Type store)
    {
        // Setting the private static flag makes the stores treat the entries added in memory as
        // already loaded.
        store.GetField("tracking_entries_loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
    }

    [Fact]
    public void tracking_lookups_after_one_past_the_last_address_or_a_smaller_reload_find_the_entries()
    {
        // The cursors are passed by ref, so a second find carries on from where the first one
        // stopped.
        int last = 0, n = 0, m = 0, os = 0;
        Tracking.reset();
        foreach (string a in new[] { "a@x.com", "b@x.com" })
        {
            Tracking_entry e = new Tracking_entry();
            e.EmailAddress = a;
            e.add_url("http://u1", 5);
            Tracking.tracking_entries.Add(e);
        }
        loaded(typeof(Tracking));
        Tracking clicks = new Tracking();
        // A failed search leaves the cursor one past the last entry. After the list shrinks, the
        // next search must still find the first entry.
        Assert.False(clicks.find("z@x.com", "http://u1", Tracking.MODE_FULLMATCH, ref last, ref n, 0));
        // a reload that finds fewer entries, under the same instance's cursor
        Tracking.tracking_entries.RemoveAt(1);
        Assert.True(clicks.find("a@x.com", "http://u1", Tracking.MODE_FULLMATCH, ref last, ref n, 0));
        Tracking.reset();

        Tracking_Delivery.reset();
        Tracking_Delivery_entry d = new Tracking_Delivery_entry();
        d.EmailAddress = "a@x.com";
        Tracking_Delivery.tracking_entries.Add(d);
        loaded(typeof(Tracking_Delivery));
        Tracking_Delivery delivery = new Tracking_Delivery();
        // The delivery and open stores must also find an entry after a failed search has moved the
        // cursor.
        Assert.False(delivery.find("z@x.com", ref last, 0));
        Assert.True(delivery.find("a@x.com", ref last, 0));
        Tracking_Delivery.reset();

        Tracking_Open.reset();
        Tracking_Open_entry o = new Tracking_Open_entry();
        o.EmailAddress = "a@x.com";
        Tracking_Open.tracking_entries.Add(o);
        loaded(typeof(Tracking_Open));
        Tracking_Open opens = new Tracking_Open();
        Assert.False(opens.find("z@x.com", ref last, ref n, ref m, ref os, 0));
        Assert.True(opens.find("a@x.com", ref last, ref n, ref m, ref os, 0));
        Tracking_Open.reset();
    }

    [Fact]
    public void tracking_data_view_lists_the_loaded_delivery_entries()
    {
        Tracking_Delivery_entry e = new Tracking_Delivery_entry();
        e.EmailAddress = "a@x.com";
        e.delivery_code = 0;
        e.last_access = 1796119200;
        Tracking_Delivery.reset();
        Tracking_Delivery.tracking_entries.Add(e);
        typeof(Tracking_Delivery).GetField("tracking_entries_loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);

        DataTable shown = null;
        bool tracking_database = false;
        // show_tracking_data returns only after the form closes. The timer, ticking in that form's
        // message loop, reads the grid and the flag and then closes the form.
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is MineVan.EditAddresses)
                {
                    timer.Stop();
                    tracking_database = ((MineVan.EditAddresses)f).Tracking_Database;
                    shown = (DataTable)((DataGridView)field(f, "datagridview")).DataSource;
                    f.Close();
                    return;
                }
            }
        };
        timer.Start();
        Tracking_Delivery.show_tracking_data();
        Tracking_Delivery.reset();

        Assert.True(tracking_database);
        Assert.Equal(1, shown.Rows.Count);
        Assert.Equal("a@x.com", shown.Rows[0]["EmailAddress"]);
        // The delivery_code is shown as text in the Status column, and last_access is converted in
        // the same way as the CSV times.
        Assert.Equal("0", shown.Rows[0]["Status"]);
        Assert.Equal(Time.unixtime_to_time(1796119200), shown.Rows[0]["Last Access"]);
    }
}
