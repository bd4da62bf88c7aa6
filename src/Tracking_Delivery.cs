/*
 * Builds and queries a shared cache of delivery results, sorted by address and taken from the send
 * logs of recent jobs that had open tracking. find loads or reloads the static tracking_entries
 * list through update_tracking_entries when nothing is loaded yet or a longer day window is asked
 * for. It then walks a per-instance cursor to the address. update_tracking_entries fetches job
 * descriptions from the server, downloads and concatenates their send logs, merges the rows per
 * address and sorts the result. reset clears the cache, and show_tracking_data lists it in an
 * EditAddresses dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Threading;
using MineVan;

class Tracking_Delivery_entry
{
    public string EmailAddress = "";
    public int last_access;
    public int delivery_code;
}

class Tracking_Delivery
{
    List<JobInfo> jobinfos = new List<JobInfo>();
    static bool tracking_entries_loaded = false;
    static Mutex mutex = new Mutex();
    /// <summary>
    /// The list is static, so one load serves the lookups of every instance until reset or a reload
    /// clears it.
    /// </summary>
    public static List<Tracking_Delivery_entry> tracking_entries = new List<Tracking_Delivery_entry>();
    public static bool test = false;
    /// <summary>
    /// Day window of the cached data. It grows when find asks for more days and returns to 7 on
    /// reset.
    /// </summary>
    static int considered_days = 7;
    /// <summary>
    /// The cursor is kept between calls, so lookups made in ascending address order only step
    /// forward a little each time.
    /// </summary>
    public int cur_pos = 0;
   
    public static void reset()
    {
        tracking_entries_loaded = false;
        tracking_entries.Clear();
        considered_days = 7;
    }

    public bool find(
        string EmailAddress,
        ref int last_access,
        int days)
    {
        last_access = 0;
        int delivery_code = -1;

        // In test mode the two test addresses return true with fixed Unix times and never reach
        // the server; any other address continues to the normal lookup.
        if (test)
        {
            if (EmailAddress == "testtracking1@example.com")
            {
                last_access = 1100000000;
                delivery_code = 0;
                return true;
            }
            if (EmailAddress == "testtracking2@example.com")
            {
                last_access = 1110000000;
                delivery_code = 1;
                return true;
            }
            if (EmailAddress == "testtracking2@example.com")
            {
                last_access = 1110000000;
                delivery_code = 3;
                return true;
            }
            if (EmailAddress == "testtracking1@example.com" || EmailAddress == "testtracking2@example.com")
            {
                return false;
            }
        }

        // Reload when nothing is cached or the requested window is longer than the cached one.
        // With 7 days cached, days = 30 reloads with 30, while days = 5 reuses the 7-day data. A
        // days value of 0 or less keeps the current window.
        if (   !tracking_entries_loaded 
            || considered_days < days 
           )
        {
            // The rebuild runs while holding the static mutex, so two threads never rebuild the
            // list at the same time.
            mutex.WaitOne();

            tracking_entries_loaded = true;
            if (days > 0)
                considered_days = days;

            update_tracking_entries();

            mutex.ReleaseMutex();            
        }


        // The backward loop moves the cursor down until the entry there sorts at or before the
        // address, or it reaches index 0. The forward loop then moves it up to the first entry at
        // or after the address. For example, with entries a, c, e, cur_pos 2 and lookup b, the
        // cursor goes back to 0 and then forward to 1; c is not b, so the result is false. A
        // cursor at or past the end, left by a lookup past the last address or by a shorter
        // reload, first goes back to the last entry.
        int result = 0;
        if (cur_pos >= tracking_entries.Count)
            cur_pos = Math.Max(0, tracking_entries.Count - 1);
        while (cur_pos > 0)
        {            
            result = String.Compare(EmailAddress, tracking_entries[cur_pos].EmailAddress);
            if (result == 1 || result == 0)
                break;
            cur_pos--;
        }
        while (cur_pos < tracking_entries.Count)
        {                        
            result = String.Compare(EmailAddress, tracking_entries[cur_pos].EmailAddress);
            if (result == -1 || result == 0)
                break;
            cur_pos++;
        }

        // The address sorts after every cached entry, so it is not in the cache.
        if (cur_pos == tracking_entries.Count)
            return false;
        
        // last_access is filled for any matching entry, but true is returned only when the stored
        // delivery_code is 0.
        if (tracking_entries[cur_pos].EmailAddress == EmailAddress)    
        {
            last_access = tracking_entries[cur_pos].last_access;
            delivery_code = tracking_entries[cur_pos].delivery_code;
            if (delivery_code == 0)
                return true;
        }
        return false;
    }

    public void update_tracking_entries()
    {
        // The list is cleared first, so every early return below leaves the cache empty; the jobs
        // of an earlier load are dropped too.
        tracking_entries.Clear();
        jobinfos.Clear();

        ProgressLocal pl = new ProgressLocal("Exploring Tracking Data..");
        pl.set(0, 100);

        JobInfo job_info = new JobInfo();

        Server server = new Server();
        Server.connect(ref server);

        pl.set(50, 100);

        // CMD_LISTJOBS requests job descriptions. Replies are read until CMD_EOT ends the list,
        // and a failed receive returns with the cache empty.
        server.send_command(Server.CMD_LISTJOBS);

        while (server.incoming_command.cmd_no != Server.CMD_EOT)
        {
            if (!server.receive_command())
                return;

            switch (server.incoming_command.cmd_no)
            {
                case Server.CMD_LISTJOBS:
                    // Only jobs with open_tracking 1 that were sent within considered_days are
                    // kept. A fresh JobInfo is created only after one is kept, so a rejected
                    // object is reused for the next reply.
                    if (job_info.set_string(server.incoming_command.data))
                    {
                        if (job_info.open_tracking == 1)
                        {
                            TimeSpan ts = new TimeSpan();
                            ts = System.DateTime.Now.Subtract(job_info.datetime);
                            if (ts.TotalDays <= considered_days)
                            {
                                jobinfos.Add(job_info);
                                job_info = new JobInfo();
                            }
                        }
                    }
                    break;
            }
        }

        pl.set(100, 100);
        server.close();
        pl.end();

        // Step 2 of function: if job logs are already downloaded
        // load them into dataset of local DataSource (not yet in DB)

        Logs logs = new Logs();
        // Step 2 works only on the logs of the kept jobs, joined into the file at logs.path_send.
        logs.get_logs(jobinfos, Logs.SEND, "Tracking Database needs updating. Downloading Data..");
        logs.concat_logs(jobinfos, Logs.SEND);

        DataSourceCSV datasource = new DataSourceCSV();
        datasource.aux1 = "Delimited(;)";
        datasource.order = "EmailAddress";
        datasource.source = logs.path_send;

        // Logs are read as ';'-delimited CSV; a missing file or an empty table leaves the cache
        // empty.
        if (!File.Exists(logs.path_send))
            return;

        datasource.open_source();
        datasource.select_table();
        datasource.open_table();
        datasource.order = "EmailAddress";

        DataTable dataTable = datasource.dataset.Tables[0];
        if (dataTable.Rows.Count == 0)
            return;

        // The first entry takes row 0's Status with last_access 0; the loop below visits row 0
        // again and may raise it.
        Tracking_Delivery_entry entry = new Tracking_Delivery_entry();
        entry.EmailAddress = dataTable.Rows[0]["EmailAddress"].ToString();
        entry.delivery_code = Convert.ToInt32(dataTable.Rows[0]["Status"]);

        int c_last_access;
        int c_delivery_code;
        // Only consecutive rows with the same address are merged into one entry.
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            // new EmailAddress
            if (entry.EmailAddress != dataTable.Rows[i]["EmailAddress"].ToString())
            {
                tracking_entries.Add(entry);

                // A new address is seeded like the first one: its first row's Status with
                // last_access 0, and the row is then weighed below like the others.
                entry = new Tracking_Delivery_entry();
                entry.delivery_code = Convert.ToInt32(dataTable.Rows[i]["Status"]);
                entry.EmailAddress = dataTable.Rows[i]["EmailAddress"].ToString();
            }
            {
                // extend range
                c_last_access = Convert.ToInt32(dataTable.Rows[i]["Time"]);
                c_delivery_code = Convert.ToInt32(dataTable.Rows[i]["Status"]);

                // Within one address the entry keeps the latest Time among rows with Status 0. For
                // example, rows (100, 2), (200, 0), (150, 0) end as last_access 200 and
                // delivery_code 0; a row with any other Status never replaces the entry.
                if (entry.last_access < c_last_access &&
                    c_delivery_code == 0)
                {
                    entry.last_access = c_last_access;
                    entry.delivery_code = 0;
                }
            }
        }
        // The entry still open after the loop is added here, because entries are otherwise added
        // only when the address changes.
        tracking_entries.Add(entry);
        
        // find's cursor walk needs ascending order. CompareTo here and String.Compare in find both
        // compare by the current culture, so the two orders agree.
        tracking_entries.Sort(
            delegate(Tracking_Delivery_entry t1, Tracking_Delivery_entry t2)
                {
                    return t1.EmailAddress.CompareTo(t2.EmailAddress);
                });

    }

    public static void show_tracking_data()
    {
        System.DateTime last_access = new System.DateTime();

        // If nothing is loaded yet, this sets the flag and runs update_tracking_entries before
        // reading tracking_entries.
        if (!tracking_entries_loaded)
        {
            Tracking_Delivery tracking = new Tracking_Delivery();
            tracking_entries_loaded = true;
            tracking.update_tracking_entries();
        }

        ProgressLocal pl = new ProgressLocal("Loading Data..");
        pl.set(0, tracking_entries.Count);

        DataSource datasource = new DataSourceMemory();
        DataTable dataTable = datasource.dataset.Tables[0];
        
        dataTable.Columns.Add("Status");
        dataTable.Columns.Add("Last Access", typeof(System.DateTime));

        DataRow dr;
        int i = 0;
        foreach (Tracking_Delivery_entry entry in tracking_entries)
        {
            // Unix times are converted to DateTime for the Last Access column. EmailAddress is
            // written without being added here, so the memory table must already contain that
            // column.
            Time.unixtime_to_time(entry.last_access, ref last_access);

            dr = dataTable.NewRow();
            dr["EmailAddress"] = entry.EmailAddress;
            dr["Status"] = entry.delivery_code;
            dr["Last Access"] = last_access;
            dataTable.Rows.Add(dr);

            i++;
            pl.set(i, tracking_entries.Count);

        }

        datasource.cannot_be_edited = true;
        datasource.read_only = true;
        pl.end();

        EditAddresses tracking_database = new EditAddresses(ref datasource);
        tracking_database.Tracking_Database = true;
        tracking_database.ShowDialog();
    }
}
