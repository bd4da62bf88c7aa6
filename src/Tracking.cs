/*
 * Answers per-recipient click questions for template functions from an in-memory list of visited
 * URLs, sorted by email address and held in static fields shared by all instances. find loads that
 * list on first use, or when a wider day range is asked for, by calling update_tracking_entries.
 * That method asks the server for jobs with URL tracking, downloads and merges their click logs
 * into one semicolon-delimited file, groups its rows by address and sorts the result. Each
 * instance keeps only a search cursor, so lookups for nearby addresses walk only a short distance.
 * reset empties the list and restores the 60-day range, so the next find reloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using System.Threading;
using System.IO;

class Tracking
{
    /// <summary>
    /// Index into tracking_entries where the previous search stopped; find moves it backward or
    /// forward from there, so it must stay within the list.
    /// </summary>
    public int cur_pos;
    public const int MODE_FULLMATCH = 0;
    public const int MODE_ROOTMATCH = 1;
    static bool tracking_entries_loaded = false;
    static Mutex mutex = new Mutex();
    public static List<Tracking_entry> tracking_entries = new List<Tracking_entry>();
    /// <summary>
    /// When set, find returns fixed answers for the two example.com test addresses instead of
    /// consulting the loaded data.
    /// </summary>
    public static bool test = false;
    /// <summary>
    /// Widest day range the loaded data covers; it only grows between resets, because find reloads
    /// when a larger range is requested and a range of zero or less keeps the current one.
    /// </summary>
    static int considered_days = 60;
    List<JobInfo> jobinfos = new List<JobInfo>();

    public static void reset ()
    {
        tracking_entries_loaded = false;
        tracking_entries.Clear();
        considered_days = 60;
    }

    /// <summary>
    /// Returns true and fills last_access and times_accessed when the address has matching URLs;
    /// with no match both stay 0 and false is returned. With 60 days loaded, a call with days 90
    /// reloads 90 days of jobs, and a later call with days 30 reuses that data rather than
    /// narrowing it.
    /// </summary>
    public bool find(string EmailAddress, string url, int mode, ref int last_access, ref int times_accessed, int days)
    {
        last_access = 0;
        times_accessed = 0;
        if (test)
        {
            if (EmailAddress == "testtracking1@example.com" && url == "http://www.example.com")
            {
                last_access = 1100000000;
                times_accessed = 2;
                return true;
            }
            if (EmailAddress == "testtracking2@example.com" && url == "http://www.example.com/test" && mode == MODE_FULLMATCH)
            {
                last_access = 1110000000;
                times_accessed = 3;
                return true;
            }
            if (EmailAddress == "testtracking2@example.com" && url.StartsWith("http://www.example.com") && mode == MODE_ROOTMATCH)
            {
                last_access = 1110000000;
                times_accessed = 3;
                return true;
            }
            if (EmailAddress == "testtracking1@example.com" ||
                EmailAddress == "testtracking2@example.com")
                    return false;
        }

        // Rebuilding happens under the static mutex, and the loaded flag is set first, so later
        // calls skip the reload even if it ends early with an empty list.
        if (tracking_entries_loaded == false ||
            considered_days < days )
        {
            // trigger reload of all tracking entries

            mutex.WaitOne();
            tracking_entries_loaded = true;
            if (days > 0)
                considered_days = days;
            update_tracking_entries();
            mutex.ReleaseMutex();
        }

        int cmp;

        // A cursor left at the end by a lookup past the last address, or beyond a list that a
        // reset or reload made shorter, starts again from the last entry.
        if (cur_pos >= tracking_entries.Count)
            cur_pos = Math.Max(0, tracking_entries.Count - 1);

        // search backwards for email address
        while (cur_pos > 0)
        {
            // Step back until the entry at the cursor sorts at or before the wanted address,
            // undoing a cursor left past it by an earlier lookup.
            cmp = String.Compare(EmailAddress, tracking_entries[cur_pos].EmailAddress);

            if (cmp == 1 || cmp == 0)
                break;
            cur_pos--;
        }

        // search forwards for email address
        while (cur_pos < tracking_entries.Count)
        {
            // Then step forward to the first entry that sorts at or after it; reaching the end
            // means every stored address sorts before it.
            cmp = String.Compare(EmailAddress, tracking_entries[cur_pos].EmailAddress);

            if (cmp == -1 || cmp == 0)
                break;
            cur_pos++;
        }

        if (cur_pos == tracking_entries.Count)
            return false;

        // The cursor may rest on a larger address, so equality is checked before any URLs are
        // read.
        if (tracking_entries[cur_pos].EmailAddress == EmailAddress)
        {
            // found correct email address ?
            switch (mode)
            {
                case MODE_FULLMATCH:
                    // iterate through all known urls for chosen email address
                    foreach (Tracking_entry_url teu in tracking_entries[cur_pos].URLs)
                        if (teu.url == url || teu.url + "/" == url || teu.url == url + "/")
                        {
                            last_access = teu.last_access;
                            times_accessed = teu.times_accessed;
                            return true;
                        }
                    break;

                // Every stored URL beginning with the requested prefix counts: visits are summed
                // and the latest access is kept, so stored /a with 2 visits and /b with 3 give 5
                // for their common root.
                case MODE_ROOTMATCH:
                    // iterate through all known urls for chosen email address
                    bool found = false;
                    foreach (Tracking_entry_url teu in tracking_entries[cur_pos].URLs)
                        if (teu.url.StartsWith(url))
                        {
                            if (last_access < teu.last_access)
                                last_access = teu.last_access;
                            times_accessed += teu.times_accessed;
                            found = true;
                        }
                    return found;
            }
        }
        // Unknown mode values also end here with false.
        return false;
    }

    /// <summary>
    /// Rebuilds the shared list from scratch; find calls it under the mutex, and it reads
    /// considered_days to decide which jobs count.
    /// </summary>
    public void update_tracking_entries()
    {
        tracking_entries.Clear();
        jobinfos.Clear();

        // set up progress bar
        ProgressLocal p = new ProgressLocal("Exploring Tracking Data..");
        p.set(0, 100);

        JobInfo ji = new JobInfo();
        Server so = new Server();
        Server.connect(ref so);
        p.set(50, 100);
        so.send_command(Command.CMD_SEARCHTRACKING);
        // Replies are read until the end-of-command marker; a failed receive returns at once and
        // leaves the list empty.
        while (so.incoming_command.cmd_no != Command.CMD_RESULT_EOC)
        {
            if (!so.receive_command())
                return;
            switch(so.incoming_command.cmd_no)
            {
                case Command.CMD_SEARCHTRACKING:
                    {
                        // A JobInfo is replaced only after it has been kept, so the object from a
                        // rejected or unparsed reply is reused for the next reply.
                        if (ji.set_string(so.incoming_command.data))
                        {
                            if (ji.url_tracking == 1)
                            {
                                TimeSpan ts = new TimeSpan();
                                ts = System.DateTime.Now.Subtract(ji.datetime);
                                // Jobs older than considered_days are skipped; with 60 days, a job
                                // sent 61 days ago is left out.
                                if (ts.TotalDays <= considered_days)
                                {
                                    jobinfos.Add(ji);
                                    ji = new JobInfo();
                                }
                            }
                        }
                        break;
                    }
           }
        }
        p.set(100, 100);
        so.close();
        p.end();

        Logs logs = new Logs();
        // Click logs for the kept jobs are fetched and merged into the single file at path_click,
        // which is read next.
        logs.get_logs(jobinfos, Logs.CLICK, "Tracking Database needs updating. Downloading Data..");
        logs.concat_logs(jobinfos, Logs.CLICK);

        DataSourceCSV ds = new DataSourceCSV();
        ds.aux1 = "Delimited(;)";
        ds.order = "EmailAddress";
        ds.source = logs.path_click;
        // With no merged file, or no rows in it, the list stays empty and every lookup returns
        // false.
        if (!File.Exists(logs.path_click))
            return;
        ds.open_source();
        ds.select_table();
        ds.open_table();
        ds.order = "EmailAddress";
        DataTable t1 = ds.dataset.Tables[0];
        if (t1.Rows.Count == 0)
            return;

        Tracking_entry te = new Tracking_entry();
        te.EmailAddress = t1.Rows[0]["EmailAddress"].ToString();

        // Rows are grouped by walking them in order and starting a new entry whenever the address
        // changes, so rows for one address must be adjacent; seeding the address from the first
        // row makes that row join the first entry.
        for ( int i = 0; i < t1.Rows.Count; i++)
        {
            if (te.EmailAddress != t1.Rows[i]["EmailAddress"].ToString())
            {
                tracking_entries.Add(te);
                te = new Tracking_entry();
                int t = Convert.ToInt32(t1.Rows[i]["Time"]);
                te.add_url(t1.Rows[i]["URL"].ToString(), t);
                te.EmailAddress = t1.Rows[i]["EmailAddress"].ToString();
            }
            else
            {
                int t = Convert.ToInt32(t1.Rows[i]["Time"]);
                te.add_url(t1.Rows[i]["URL"].ToString(), t);
            }
        }
        // The last group is added after the loop, since no address change follows it.
        tracking_entries.Add(te);

        // Sorting by address keeps the order that the cursor search in find depends on.
        tracking_entries.Sort( delegate ( Tracking_entry e1, Tracking_entry e2 )
        {
            return e1.EmailAddress.CompareTo(e2.EmailAddress);
        } );
    }    
}
