/*
 * Looks up a recipient's location for the GeoLocation template functions. On first use it asks the
 * server for the jobs sent with geolocation, downloads and merges their geolocation logs and keeps
 * the latest row of each address in a static table, until reset. In test mode the
 * testgeolocation1..3@example.com addresses are answered with fixed places.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Threading;

/// <summary>
/// Static table shared by all instances; find_geolocation_entry fills it once under the mutex, and
/// reset empties it so the next look-up fetches again.
/// </summary>
class Geolocation
{
    static Dictionary<string, Geolocation_entry> entries = null;
    static Mutex mutex = new Mutex();
    public static bool test = false;

    public static void reset()
    {
        entries = null;
    }

    static Geolocation_entry make(string country, string region, string city, double latitude, double longitude)
    {
        Geolocation_entry e = new Geolocation_entry();
        e.Country = country;
        e.Region = region;
        e.City = city;
        e.Latitude = latitude;
        e.Longitude = longitude;
        return e;
    }

    public bool find_geolocation_entry(string email, ref Geolocation_entry entry)
    {
        // In test mode the fixed addresses are answered without the server, and testgeolocation4
        // reports not found; any other address falls through to the real look-up.
        if (test)
        {
            switch (email)
            {
                case "testgeolocation1@example.com": entry = make("United States", "New York", "Manhattan", 40.73, -73.95); return true;
                case "testgeolocation2@example.com": entry = make("United States", "New York", "Staten Island", 40.5865, -74.1497); return true;
                case "testgeolocation3@example.com": entry = make("United Kingdom", "London", "Kensington", 51.4833, -0.1833); return true;
                case "testgeolocation4@example.com": return false;
            }
        }

        // The mutex keeps two callers from building the table at once; the second waits and then
        // finds it non-null.
        mutex.WaitOne();
        try
        {
            if (entries == null)
                update_geolocation_entries();
        }
        finally
        {
            mutex.ReleaseMutex();
        }
        // Keys are stored lower-case in the row loop, so the address is lowered to match; a
        // missing address returns false and sets entry to null.
        return entries.TryGetValue(email.ToLower(), out entry);
    }

    void update_geolocation_entries()
    {
        // The table is created before the fetch, so if a later step stops early it stays empty and
        // no new fetch happens until reset.
        entries = new Dictionary<string, Geolocation_entry>();
        List<JobInfo> jobinfos = new List<JobInfo>();

        ProgressLocal pl = new ProgressLocal("Exploring GeoLocation Data..");
        pl.set(0, 100);
        JobInfo job_info = new JobInfo();
        Server server = new Server();
        Server.connect(ref server);
        pl.set(50, 100);
        server.send_command(Command.CMD_SEARCHTRACKING);
        // A failed receive returns at once, before any logs are read, leaving the table empty.
        while (server.incoming_command.cmd_no != Command.CMD_RESULT_EOC)
        {
            if (!server.receive_command())
                return;
            // A JobInfo is replaced only once it is kept, so after a skipped packet the next one
            // is parsed into the same object.
            if (server.incoming_command.cmd_no == Command.CMD_SEARCHTRACKING &&
                job_info.set_string(server.incoming_command.data) && job_info.geolocation == 1)
            {
                jobinfos.Add(job_info);
                job_info = new JobInfo();
            }
        }
        pl.set(100, 100);
        server.close();
        pl.end();

        Logs logs = new Logs();
        logs.get_logs(jobinfos, Logs.GEO, "GeoLocation Database needs updating. Downloading Data..");
        logs.concat_logs(jobinfos, Logs.GEO);
        // The merged file at path_geo is what the reader below opens; without it the table stays
        // empty.
        if (!File.Exists(logs.path_geo))
            return;

        DataSourceCSV datasource = new DataSourceCSV();
        datasource.aux1 = "Delimited(;)";
        datasource.source = logs.path_geo;
        datasource.open_source();
        datasource.select_table();
        datasource.open_table();

        // The en-US culture reads a dot as the decimal separator, so "40.73" becomes 40.73
        // whatever the user's regional settings.
        IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
        DataTable table = datasource.dataset.Tables[0];
        foreach (DataRow row in table.Rows)
        {
            Geolocation_entry e = new Geolocation_entry();
            e.EmailAddress = row["EmailAddress"].ToString().ToLower();
            if (table.Columns.Contains("Country")) e.Country = row["Country"].ToString();
            if (table.Columns.Contains("Region")) e.Region = row["Region"].ToString();
            if (table.Columns.Contains("City")) e.City = row["City"].ToString();
            try
            {
                e.Latitude = Convert.ToDouble(row["Latitude"], culture);
                e.Longitude = Convert.ToDouble(row["Longitude"], culture);
            }
            catch
            {
                // A missing or unparsable coordinate sets both to 1000, the unknown mark, even
                // when the first one parsed.
                e.Latitude = e.Longitude = 1000;
            }
            // A later row for the same address replaces an earlier one.
            entries[e.EmailAddress] = e;
        }
    }
}
