/*
 * This computer's copy of an account's scheduled task, kept in the local settings with the
 * account's username and password, so that HandleScheduledTasks can tell when to log in without
 * the server. HandleScheduledTasks.sync_net_to_local builds them from the network tasks.
 */
using System;

public class LocalScheduledTask : ListItem
{
    public bool active;
    public bool predefinedtimes;
    public int interval;
    public int last_executed;
    public int num_errors;
    public string days = "";
    public string times = "";
    public string computer = "";
    public string username = "";
    public string password = "";

    public LocalScheduledTask()
    {
        ListItemName = "LocalScheduledTask";
        local = true;
    }

    public LocalScheduledTask(ScheduledTask t) : this()
    {
        name = t.name;
        description = t.description;
        active = t.active;
        predefinedtimes = t.predefinedtimes;
        interval = t.interval;
        last_executed = t.last_executed;
        num_errors = t.num_errors;
        days = t.days;
        times = t.times;
        computer = t.computer;
        username = Server.username;
        password = Server.password;
    }

    protected override string ToString2()
    {
        return join(active, predefinedtimes, interval, days, times, last_executed, computer, num_errors, username, password);
    }

    protected override bool FromString2()
    {
        if (str_arr.Length != 14)
            return false;
        active = Convert.ToBoolean(str_arr[3]);
        predefinedtimes = Convert.ToBoolean(str_arr[4]);
        interval = Convert.ToInt32(str_arr[5]);
        days = str_arr[6];
        times = str_arr[7];
        last_executed = Convert.ToInt32(str_arr[8]);
        computer = UTF8.ToStr(str_arr[9]);
        num_errors = Convert.ToInt32(str_arr[10]);
        username = UTF8.ToStr(str_arr[11]);
        password = UTF8.ToStr(str_arr[12]);
        return true;
    }
}
