/*
 * Keeps a process-wide list of external data sources opened by name, so repeated lookups reuse one
 * opened instance. getdatabase first searches that list; otherwise it scans config keys database0
 * to database99999 for an entry whose name matches, opens it and caches it. databaseupdate writes
 * every cached source and then empties the list, while rollback calls rollback on each without
 * clearing it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

//
// Manages a cache for recently opened external databases
//

internal class Operator_ExternalDatabaseListEntry
{
    public DataSource datasource = null;
    public String name = "";
}

internal class Operator_ExternalDatabaseCache
{
    /// <summary>
    /// Shared by all callers; entries stay until databaseupdate clears them.
    /// </summary>
    private static List<Operator_ExternalDatabaseListEntry> list = new List<Operator_ExternalDatabaseListEntry>();


    //
    // getdatabase()
    //

    public static Boolean getdatabase(String dbname, ref DataSource datasource)
    {
        int n;
        String database = "";
        Operator_ExternalDatabaseListEntry e;

        try
        {
            // find in cache
            foreach (Operator_ExternalDatabaseListEntry le in list)
            {
                if (le.name == dbname)
                {
                    datasource = le.datasource;
                    return true;
                }
            }


            DataSources datasources = new DataSources();
            datasource = new DataSource();

            Config config = new NetConfig();
            config.read(false);

            // Missing keys and unreadable open strings are skipped, so the numbering may have
            // gaps.
            for (n = 0; n < 100000; n++)
            {
                if (!config.get("database" + n.ToString(), ref database))
                    continue;
                if (!datasources.read_open_string("database" + n.ToString(), database, ref datasource))
                    continue;

                if (datasource.name == dbname)
                {
                    // When opening fails, false is returned and nothing is cached, so a later call
                    // scans again.
                    if (!datasources.open_by_string("database" + n.ToString(), database, ref datasource))
                        return false;

                    datasource.limit = false;
                    datasource.open_table();

                    // add to list
                    e = new Operator_ExternalDatabaseListEntry();
                    e.datasource = datasource;
                    e.name = dbname;
                    list.Add(e);

                    return true;
                }
            }
        }
        catch
        {
        }
        // Also reached when no entry matches or an exception is thrown; datasource may then hold a
        // newly created object rather than the caller's original.
        return false;
    }


    //
    // databaseupdate();
    //

    public static void databaseupdate()
    {
        foreach (Operator_ExternalDatabaseListEntry e in list)
            e.datasource.update();

        list.Clear();
    }
    public static void rollback()
    {
        foreach (Operator_ExternalDatabaseListEntry e in list)
            e.datasource.rollback();
    }
}
