/*
 * Builds the do-not-send lists. The constructor downloads the permanent-error and unsubscription
 * CSV files and loads both into dictionaries keyed by lowercase address. It then drops any block
 * that a later subscription cancels. find is then called per recipient and reports whether the
 * address is blocked, and since when.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows.Forms;

class DoNotSend
{
    private Dictionary<String, Int32> permanent_errors = new Dictionary<string, int>();
    private Dictionary<String, Int32> unsubscribed = new Dictionary<string, int>();
    private Dictionary<String, Int32> subscribed = new Dictionary<string, int>();

    public int found_unsubscribed = 0;
    public int found_permanenterrors = 0;

    /// <summary>
    /// What find returns for an address with a permanent error.
    /// </summary>
    public enum Type { PermanentError = 8 }

    /// <summary>
    /// Returns 6 for an unsubscribed address, 8 for a permanent error and -1 otherwise, with time
    /// set to the stored time. Unsubscription wins when an address is in both lists, and each hit
    /// increments the matching counter.
    /// </summary>
    public int find(string emailaddress, ref int time)
    {
        emailaddress = emailaddress.ToLower();

        if (unsubscribed.TryGetValue(emailaddress, out time))
        {
            found_unsubscribed++;
            return 6;
        }

        if (permanent_errors.TryGetValue(emailaddress, out time))
        {
            found_permanenterrors++;
            return (int)Type.PermanentError;
        }

        return -1;
    } 

    /// <summary>
    /// Keeps only the newest time per address; for example, entries with times 100 and then 50
    /// leave 100.
    /// </summary>
    void update_dict(ref Dictionary<String, Int32> dict, ref string emailaddress,ref int time)
    {
        int old_time;
        if (dict.TryGetValue(emailaddress, out old_time))
        {
            if (time > old_time)
                dict[emailaddress] = time;
        }
        else
        {
            dict.Add(emailaddress, time);
        }
    }

    /// <summary>
    /// Each CSV row holds address, record type and time. A row that fails to convert is skipped,
    /// and an unreadable file is ignored as a whole. Types 6, 8 and 7 go to unsubscribed, permanent
    /// errors and subscribed.
    /// </summary>
    void load_table(string filename)
    {
        if (!File.Exists(filename))
            return;

        CSVParser csvparser = new CSVParser();

        csvparser.convert_time = false;
        csvparser.set_file(filename);

        DataTable table;

        try
        {
         table = csvparser.get_datatable();
        }
        catch
        {
            return;
        }           

        if (table != null)
        {
            foreach (DataRow row in table.Rows)
            {
                try
                {
                    string emailaddress = row[0].ToString().ToLower();

                    int newrecordtype = Convert.ToInt32(row[1]);
                    int time = Convert.ToInt32(row[2]);

                    switch (newrecordtype)
                    {
                        case 6:
                            update_dict(ref unsubscribed,ref emailaddress,ref time);
                            break;
                        case 8:
                            update_dict(ref permanent_errors, ref emailaddress,ref time);
                            break;
                        case 7:
                            update_dict(ref subscribed, ref emailaddress,ref time);
                            break;
                        default:
                            break;
                    }    
                }
                catch{}
            }          
        }
    }

    /// <summary>
    /// A subscription newer than a block lifts it: unsubscribed at 100 and subscribed at 200
    /// removes the address, while equal times keep it blocked. subscribed is nulled afterwards, so
    /// this can run only once.
    /// </summary>
    void remove_duplicates()
    {
        int value;
    
        foreach (KeyValuePair<String, Int32> kp in subscribed)
        {
            if (unsubscribed.TryGetValue(kp.Key, out value))
            {
                if (value < kp.Value)
                    unsubscribed.Remove(kp.Key);
            }

            if (permanent_errors.TryGetValue(kp.Key, out value))
            {
                if (value < kp.Value)
                    permanent_errors.Remove(kp.Key);
            }
        }

        subscribed = null;
    }

    public DoNotSend()
    {
        ProgressLocal progress = new ProgressLocal("Preparing Data");
        progress.set(0, 100);

        NetFile netfileDL = new NetFile();
        netfileDL.performance = true;

        netfileDL.filename = "permanenterrors.csv";
        string pe = netfileDL.full_path();

        // Deleting first means load_table later sees only what get writes, not a copy left over
        // from an earlier run.
        netfileDL.delete();
        netfileDL.get();

        progress.set(25, 100);

        netfileDL.filename = "unsubscription.csv";
        string unsub = netfileDL.full_path();

        netfileDL.delete();
        netfileDL.get();

        progress.set(50, 100);
        netfileDL.finish();

        // Both files go through the same loader, and either file may hold any of the three record
        // types.
        load_table(pe);
        load_table(unsub);

        remove_duplicates();

        progress.set(60, 100);

        progress.end();
    }
}
