/*
 * A scheduled mailing kept in the account's network settings: which saved e-mail (savedemail) goes
 * to which list (list), on which computer, either every interval minutes or at the hours of times
 * ('0'/'1' per hour 0-23) on the days of days ('0'/'1' per weekday, Monday first). id names the
 * kind of task (0: mailing); runs counts successful runs up to max_runs (0: unlimited).
 * HandleScheduledTasks runs it; create and modify edit it in ScheduledTaskForm.
 */
using System;
using System.Windows.Forms;

public class ScheduledTask : ListItem
{
    public bool active = true;
    public bool predefinedtimes = false;
    public int interval = 1440;
    public int last_executed = 0;
    public int num_errors = 0;
    public int id = 0;
    public int runs = 0;
    public int max_runs = 0;
    public string days = "1111111";
    public string times = "000000000000000000000000";
    public string computer = Environment.MachineName;
    public string savedemail = "";
    public string list = "";

    public ScheduledTask()
    {
        WindowTitle = "Scheduled Tasks";
        Title = "Scheduled Tasks";
        SubTitle = "Please select a scheduled task.";
        ListItemName = "ScheduledTask";
    }

    protected override bool create()
    {
        return modify();
    }

    protected override bool modify()
    {
        return new MineVan.ScheduledTaskForm(this).ShowDialog() == DialogResult.OK;
    }

    protected override string ToString2()
    {
        return join(active, predefinedtimes, interval, days, times, last_executed, computer, num_errors, savedemail, list, id, runs, max_runs);
    }

    protected override bool FromString2()
    {
        if (str_arr.Length != 17)
            return false;
        active = Convert.ToBoolean(str_arr[3]);
        predefinedtimes = Convert.ToBoolean(str_arr[4]);
        interval = Convert.ToInt32(str_arr[5]);
        days = str_arr[6];
        times = str_arr[7];
        last_executed = Convert.ToInt32(str_arr[8]);
        computer = UTF8.ToStr(str_arr[9]);
        num_errors = Convert.ToInt32(str_arr[10]);
        savedemail = str_arr[11];
        list = str_arr[12];
        id = Convert.ToInt32(str_arr[13]);
        runs = Convert.ToInt32(str_arr[14]);
        max_runs = Convert.ToInt32(str_arr[15]);
        return true;
    }
}
