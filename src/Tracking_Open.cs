/*
 * Answers per-recipient open questions for template functions from the open logs of recent jobs
 * with open tracking. Like Tracking_Delivery it keeps a static list sorted by address, loaded by
 * update_tracking_entries on first use or when a wider day range is asked for, and walks a
 * per-instance cursor to the address. find hands back, in this order, the last open (unix time),
 * the number of opens, the number of opens from a mobile phone and the mobile phone OS
 * (an index into mobile_os_names). The OS is read from the log's UserAgent column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Threading;

class Tracking_Open
{
    List<JobInfo> jobinfos = new List<JobInfo>();
    static bool tracking_entries_loaded = false;
    static Mutex mutex = new Mutex();
    public static List<Tracking_Open_entry> tracking_entries = new List<Tracking_Open_entry>();
    /// <summary>
    /// When set, find returns fixed answers for the two example.com test addresses.
    /// </summary>
    public static bool test = false;
    static int considered_days = 60;
    public int cur_pos = 0;
    public static string[] mobile_os_names = { "None", "iOS", "Android", "Windows Phone", "BlackBerry", "Symbian" };
    static string[] mobile_os_agents = { "", "iPhone|iPad|iPod", "Android", "Windows Phone", "BlackBerry", "Symbian" };

    public static void reset()
    {
        tracking_entries_loaded = false;
        tracking_entries.Clear();
        considered_days = 60;
    }

    public static int get_mobile_os(string user_agent)
    {
        for (int i = 1; i < mobile_os_agents.Length; i++)
            foreach (string s in mobile_os_agents[i].Split('|'))
                if (user_agent.IndexOf(s, StringComparison.OrdinalIgnoreCase) != -1)
                    return i;
        return 0;
    }

    public bool find(string EmailAddress, ref int last_access, ref int opens, ref int mobile_opens, ref int mobile_os, int days)
    {
        last_access = opens = mobile_opens = mobile_os = 0;
        if (test)
        {
            if (EmailAddress == "testtracking1@example.com")
            {
                last_access = 1100000000;
                opens = 2;
                return true;
            }
            if (EmailAddress == "testtracking2@example.com")
            {
                last_access = 1110000000;
                opens = 3;
                mobile_opens = 2;
                mobile_os = 2;
                return true;
            }
        }

        // Reload when nothing is cached or a longer window than the cached one is asked for.
        if (!tracking_entries_loaded || considered_days < days)
        {
            mutex.WaitOne();
            tracking_entries_loaded = true;
            if (days > 0)
                considered_days = days;
            update_tracking_entries();
            mutex.ReleaseMutex();
        }

        // A cursor at or past the end (an earlier lookup past the last address, or a shorter
        // reload) starts again from the last entry.
        if (cur_pos >= tracking_entries.Count)
            cur_pos = Math.Max(0, tracking_entries.Count - 1);
        while (cur_pos > 0 && String.Compare(EmailAddress, tracking_entries[cur_pos].EmailAddress) < 0)
            cur_pos--;
        while (cur_pos < tracking_entries.Count && String.Compare(EmailAddress, tracking_entries[cur_pos].EmailAddress) > 0)
            cur_pos++;
        if (cur_pos == tracking_entries.Count || tracking_entries[cur_pos].EmailAddress != EmailAddress)
            return false;

        Tracking_Open_entry entry = tracking_entries[cur_pos];
        last_access = entry.last_access;
        opens = entry.opens;
        mobile_opens = entry.mobile_opens;
        mobile_os = entry.mobile_os;
        return true;
    }

    public void update_tracking_entries()
    {
        tracking_entries.Clear();
        jobinfos.Clear();

        ProgressLocal pl = new ProgressLocal("Exploring Tracking Data..");
        pl.set(0, 100);

        JobInfo job_info = new JobInfo();
        Server server = new Server();
        Server.connect(ref server);
        pl.set(50, 100);

        // Only jobs with open tracking sent within considered_days are kept.
        server.send_command(Command.CMD_SEARCHTRACKING);
        while (server.incoming_command.cmd_no != Command.CMD_RESULT_EOC)
        {
            if (!server.receive_command())
                return;
            if (server.incoming_command.cmd_no == Command.CMD_SEARCHTRACKING &&
                job_info.set_string(server.incoming_command.data) &&
                job_info.open_tracking == 1 &&
                DateTime.Now.Subtract(job_info.datetime).TotalDays <= considered_days)
            {
                jobinfos.Add(job_info);
                job_info = new JobInfo();
            }
        }
        pl.set(100, 100);
        server.close();
        pl.end();

        Logs logs = new Logs();
        logs.get_logs(jobinfos, Logs.OPEN, "Tracking Database needs updating. Downloading Data..");
        logs.concat_logs(jobinfos, Logs.OPEN);
        if (!File.Exists(logs.path_open))
            return;

        DataSourceCSV datasource = new DataSourceCSV();
        datasource.aux1 = "Delimited(;)";
        datasource.order = "EmailAddress";
        datasource.source = logs.path_open;
        datasource.open_source();
        datasource.select_table();
        datasource.open_table();
        DataTable table = datasource.dataset.Tables[0];

        // Rows come ordered by address, so each run of one address is merged into one entry.
        Tracking_Open_entry entry = null;
        foreach (DataRow row in table.Rows)
        {
            string email = row["EmailAddress"].ToString();
            if (entry == null || entry.EmailAddress != email)
            {
                entry = new Tracking_Open_entry();
                entry.EmailAddress = email;
                tracking_entries.Add(entry);
            }
            int time = Convert.ToInt32(row["Time"]);
            int os = table.Columns.Contains("UserAgent") ? get_mobile_os(row["UserAgent"].ToString()) : 0;
            entry.opens++;
            if (entry.last_access < time)
                entry.last_access = time;
            if (os != 0)
            {
                entry.mobile_opens++;
                entry.mobile_os = os;
            }
        }

        tracking_entries.Sort(delegate(Tracking_Open_entry e1, Tracking_Open_entry e2)
        {
            return e1.EmailAddress.CompareTo(e2.EmailAddress);
        });
    }
}
