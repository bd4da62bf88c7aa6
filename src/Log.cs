/*
 * Appends a timestamped line to log.txt in the application data folder and echoes it to the
 * console, but only while the static do_logging switch is on.
 */
using System;
using System.Windows.Forms;

class Log
{
    public static bool do_logging = false;
    public static void add(string log_entry)
    {
        if(do_logging == false)
        {
            return;
        }
        string win_app_data_dir      = Paths.win_app_data_dir();
        string filename              = win_app_data_dir + "\\" + "log.txt";
        
        string log_entry2         = DateTime.Now.ToString() + ": " + log_entry + "\r\n";

        LocalFile.string_to_file_append(log_entry2, filename, 1);

        Console.Write(log_entry2);
    }
}
