/*
 * Decides which scheduled mailings are due on this machine and runs them. doit takes a lock file,
 * then scans the local copies of scheduled tasks. When a due local task's stored credentials log
 * in, handle_net_tasks runs every due network task for that account. After each run,
 * sync_net_to_local rebuilds the local copies, so the scan starts over. task_is_due applies a
 * backoff based on num_errors before it checks the weekly grid or the interval. set_task_faulty
 * raises that count whenever a login or a mailing fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Management;


namespace MineVan
{
    public class HandleScheduledTasks
    {
        /// <summary>
        /// Deletes only the local task copies whose username matches the currently logged-in
        /// Server.username, so other accounts' local tasks on this computer survive.
        /// </summary>
        static private void purge_local_tasks()
        {
            ListItems li = new ListItems();
            li.local = true;
            List<ListItem> all_tasks = li.get_all((new LocalScheduledTask()).ListItemName);
            foreach (LocalScheduledTask task in all_tasks)
            {
                if (task.username == Server.username)
                    task.delete2();
            }
        }

        /// <summary>
        /// Mirrors the account's network tasks into local tasks. The network list is fetched before
        /// the purge, so a failed fetch happens before any local copy has been deleted.
        /// </summary>
        static public void sync_net_to_local()
        {
            ListItems li = new ListItems();
            List<ListItem> all_tasks = li.get_all((new ScheduledTask()).ListItemName);
            purge_local_tasks();
            foreach (ScheduledTask task in all_tasks)
            {
                // Each local copy is built from the network task, so it carries that task's
                // schedule, last_executed and num_errors into the next local scan.
                LocalScheduledTask lst = new LocalScheduledTask(task);
                lst.create_without_user2();
            }
        }

        /// <summary>
        /// Normalises both task kinds into the same locals, then applies three filters in order:
        /// machine and active flag, then error backoff, then the schedule. Day indexes run Monday=0
        /// to Sunday=6 in both the stored grid and the computed values.
        /// </summary>
        static private bool task_is_due(ListItem listitem)
        {
            bool active = false;
            bool predefinedtimes = false;
            int interval = 0;
            string days = "";
            string times = "";
            int last_executed_day = 0;
            int last_executed_hour = 0;
            int last_executed_raw = 0;
            string computer;
            int num_errors;
            if (listitem is ScheduledTask)
            {
                ScheduledTask scheduledtask = (ScheduledTask)listitem;
                active = scheduledtask.active;
                predefinedtimes = scheduledtask.predefinedtimes;
                interval = scheduledtask.interval;
                days = scheduledtask.days;
                times = scheduledtask.times;
                // DayOfWeek counts Sunday as 0, so adding 6 modulo 7 gives Monday=0 and Sunday=6,
                // the same mapping as the switch used for local tasks.
                last_executed_day = ((int)Time.unixtime_to_time(scheduledtask.last_executed).DayOfWeek + 6) % 7;
                last_executed_hour = Time.unixtime_to_time(scheduledtask.last_executed).Hour;
                last_executed_raw = scheduledtask.last_executed;
                computer = scheduledtask.computer;
                num_errors = scheduledtask.num_errors;
            }
            else if (listitem is LocalScheduledTask)
            {
                LocalScheduledTask localscheduledtask = (LocalScheduledTask)listitem;
                active = localscheduledtask.active;
                predefinedtimes = localscheduledtask.predefinedtimes;
                interval = localscheduledtask.interval;
                days = localscheduledtask.days;
                times = localscheduledtask.times;
                DayOfWeek dow = Time.unixtime_to_time(localscheduledtask.last_executed).DayOfWeek;
                switch (dow)
                {
                    case DayOfWeek.Monday: last_executed_day = 0; break;
                    case DayOfWeek.Tuesday: last_executed_day = 1; break;
                    case DayOfWeek.Wednesday: last_executed_day = 2; break;
                    case DayOfWeek.Thursday: last_executed_day = 3; break;
                    case DayOfWeek.Friday: last_executed_day = 4; break;
                    case DayOfWeek.Saturday: last_executed_day = 5; break;
                    case DayOfWeek.Sunday: last_executed_day = 6; break;
                }                
                last_executed_hour = Time.unixtime_to_time(localscheduledtask.last_executed).Hour;
                last_executed_raw = localscheduledtask.last_executed;
                computer = localscheduledtask.computer;
                num_errors = localscheduledtask.num_errors;
            }
            else
            {
                // Any other ListItem subtype is rejected, because the locals would otherwise stay
                // unset.
                throw new Exception("Unhandeled schedule type.");
            }
            // A task only runs on the computer recorded in it, compared against the Windows
            // machine name.
            if (computer != Environment.MachineName)
                return false;
            if (!active)
                return false;

            // Backoff is measured from last_executed, which handle_net_tasks stamps before running
            // the task. One error retries at once, and two, three or four errors wait 5, 30 or 60
            // minutes. Five errors keep the task off until it is modified. A count of 0, or any
            // count not listed here, falls through to the normal schedule. Example: three errors
            // and a last attempt 20 minutes ago gives false, and at 31 minutes it gives true.
            switch (num_errors)
            {
                case 1:
                    Log.add("Task '" + listitem.name + "': Was not executed successfully. Retrying.");
                    return true;
                case 2:
                    {
                        TimeSpan ts = DateTime.Now - Time.unixtime_to_time(last_executed_raw);
                        if (ts.TotalMinutes <= 5)
                        {
                            Log.add("Task '" + listitem.name + "': Was not executed successfully in the last 2 attempts. Delaying execution by 5 minutes.");
                            return false;
                        }
                        return true;
                    }
                case 3:
                    {
                        TimeSpan ts = DateTime.Now - Time.unixtime_to_time(last_executed_raw);
                        if (ts.TotalMinutes <= 30)
                        {
                            Log.add("Task '" + listitem.name + "': Was not executed successfully in the last 3 attempts. Delaying execution by 30 minutes.");
                            return false;
                        }
                        return true;
                    }
                case 4:
                    {
                        TimeSpan ts = DateTime.Now - Time.unixtime_to_time(last_executed_raw);
                        if (ts.TotalMinutes <= 60)
                        {
                            Log.add("Task '" + listitem.name + "': Was not executed successfully in the last 4 attempts. Delaying execution by 60 minutes.");
                            return false;
                        }
                        return true;
                    }
                case 5:
                    Log.add("Task '" + listitem.name + "': Was not executed successfully in the last 5 attempts. Task is now disabled. Please modify the task to resume execution.");
                    return false;
            }

            if (predefinedtimes)
            {
                int day = 0;
                switch (DateTime.Now.DayOfWeek)
                {
                    case DayOfWeek.Monday: day = 0; break;
                    case DayOfWeek.Tuesday: day = 1; break;
                    case DayOfWeek.Wednesday: day = 2; break;
                    case DayOfWeek.Thursday: day = 3; break;
                    case DayOfWeek.Friday: day = 4; break;
                    case DayOfWeek.Saturday: day = 5; break;
                    case DayOfWeek.Sunday: day = 6; break;
                }
                int hour = DateTime.Now.Hour;
                // days holds one '0'/'1' per weekday and times one per hour 0-23. Example: on a
                // Wednesday at 14:xx, days[2] and times[14] must both be '1'. A last run at hour
                // 14 on a Wednesday blocks a second run within the same slot, but not a week later.
                if (days[day] == '1' &&
                    times[hour] == '1' &&
                    (hour != last_executed_hour || last_executed_day != day ||
                     (DateTime.Now - Time.unixtime_to_time(last_executed_raw)).TotalHours >= 1))
                    return true;
            }
            else
            {
                // Interval mode counts minutes since the last run. With interval 60 and a last run
                // at 10:00, it is false at 10:45 and true at 11:00. A negative span, from a
                // last_executed later than the current clock, also counts as due.
                TimeSpan ts = DateTime.Now - Time.unixtime_to_time(last_executed_raw);
                if (ts.TotalMinutes >= interval || ts.TotalMinutes < 0)
                    return true;
            }

            return false;
        }

        static FileStream lock_file;

        /// <summary>
        /// FileShare.None makes a second open of the lock file fail while another handle holds it.
        /// Any exception, including a missing app directory, reports the lock as taken.
        /// </summary>
        static public bool obtain_lock()
        {
            try
            {
                lock_file = System.IO.File.Open(Paths.appdir() + "scheduler.lck", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The outer loop repeats until a full pass over local tasks finds no due task that logs in
        /// successfully. After a successful login it breaks out immediately, because the local task
        /// list has been replaced through sync_net_to_local, even when no network task was due.
        /// </summary>
        static public void doit()
        {
            Global.HideWindows(true);
            if (!obtain_lock())
            {
                Log.add("Another process is active which handles scheduled tasks. Exiting...");
                return;
            }

            // check if local tasks are due
            ListItems li = new ListItems();
            li.local = true;
            bool do_it_again = true;
            while (do_it_again)
            {
                do_it_again = false;
                List<ListItem> all_tasks = li.get_all((new LocalScheduledTask()).ListItemName);
                foreach (LocalScheduledTask task in all_tasks)
                {
                    if (task_is_due(task))
                    {
                        // A login failure with Server.error equal to 1 is not counted against the
                        // task. Every other failure raises its num_errors through set_task_faulty.
                        if (Login.login(task.username, task.password))
                        {
                            handle_net_tasks();
                            sync_net_to_local();
                            do_it_again = true;
                            break;
                        }
                        else if (Server.error != Server.ERROR_CANNOTGETCONNECTION)
                        {
                            set_task_faulty(task);
                        }
                    }
                }
            }
            lock_file.Close();
        }

        /// <summary>
        /// Returns false with a reason appended to error for each failure: saved email or list not
        /// found, list not openable, message unreadable, or unsubscribe token missing. On success
        /// it has sent the saved email to the whole list with the account's default tracking
        /// options.
        /// </summary>
        static private bool handle_scheduled_mailing(ScheduledTask task, ref string error)
        {
            Log.add("Task '" + task.name + "': Executing task.");
            MineVan.Email email = new Email();
            ListItems li = new ListItems();

            error = "";

            // get saved email
            SavedEmail savedEmail = (SavedEmail)li.FromKey(task.savedemail);
            if (savedEmail == null)
            {
                error += "Saved email '" + task.savedemail + "' not found.";
                return false;
            }

            // get userlist
            UserList user_list = (UserList)li.FromKey(task.list);
            if (user_list == null)
            {
                error += "User list'" + task.list + "' not found.";
                return false;
            }

            Log.add("Task '" + task.name + "': Sending email '" + savedEmail.name + "' to list '" + user_list.name + "'.");

            DataSources datasources = new DataSources();
            DataSource datasource = new DataSource();
            NetConfig netconfig = new NetConfig();
            string pw = "";
            netconfig.read(false);
            // The list password is looked up in the network config under the list key and passed
            // to open_by_string.
            netconfig.get(task.list, ref pw);
            if (!datasources.open_by_string(task.list, pw, ref datasource))
            {
                error += "Error while opening user list '" + task.list + "'.";
                return false;
            }

            // add new subscribers
            if (datasource.has_new_subscribers())
                datasource.add_new_subscribers();

            email.datasource = datasource;

            email.htmlpart_changed = savedEmail.html_changed;
            email.textpart_changed = savedEmail.text_changed;
            // A saved email in which neither part is marked changed is sent as HTML only.
            // Otherwise exactly the changed parts are sent.
            if (!email.textpart_changed && !email.htmlpart_changed)
                email.htmlpart_changed = true;
            email.send_html = email.htmlpart_changed;
            email.send_text = email.textpart_changed;

            try
            {
                // The stored message is written to a fixed temp file in the cache directory with
                // the two-argument string_to_file overload, so Rebex MailMessage can load it from
                // disk and expose body, subject and recipients.
                string tmpFileName = Paths.cachedir() + "tmpemail";
                LocalFile.string_to_file(savedEmail.get_mailmessage(), tmpFileName);
                Rebex.Mail.MailMessage msg = new Rebex.Mail.MailMessage();
                msg.Load(tmpFileName);
                email.html = msg.BodyHtml;
                email.plaintext = msg.BodyText;
                email.subject = msg.Subject;
                email.subject_unmodified = msg.Subject;
                // The placeholder recipient address is removed from To. The application's address
                // token is appended, with a separating space only when other recipients remain.
                email.to = msg.To.ToString().Replace(" <DUMMYADDRESS@ZENDENEX.COM>", "").Replace("DUMMYADDRESS@ZENDENEX.COM", "");
                if (email.to != "")
                    email.to += " ";
                email.to += "<[ApplicationEmailAddressToken]>";
                string fromname = "";
                netconfig.get("From", ref fromname);
                fromname = UTF8.ToStr(fromname);
                // Double quotes are stripped from the display name so that the quoted From header
                // stays well formed. The address is always the logged-in username.
                email.from = "\"" + fromname.Replace("\"", "") + "\" <" + Server.username + ">";
            }
            catch
            {
                error += "Unable to load email message.";
                return false;
            }

            // Every part that will be sent must contain the [UNSUBSCRIPTIONLINK] token, or the
            // mailing is refused before sending.
            if (email.send_html && email.html.IndexOf("[UNSUBSCRIPTIONLINK]") == -1)
            {
                error += "Email does not contain unsubscribe link in html part.";
                return false;
            }
            if (email.send_text && email.plaintext.IndexOf("[UNSUBSCRIPTIONLINK]") == -1)
            {
                error += "Email does not contain unsubscribe link in text part.";
                return false;
            }

            string track_opened = "";
            string track_clicked = "";
            string geolocation = "";
            string track_anonymized = "";
            string track_forwarded_emails = "";
            netconfig.get("default_TrackOpenedEmails", ref track_opened);
            netconfig.get("default_TrackClickedLinks", ref track_clicked);
            netconfig.get("default_ActivateGeolocation", ref geolocation);
            netconfig.get("default_TrackAnonymized", ref track_anonymized);
            netconfig.get("default_TrackForwardedEmails", ref track_forwarded_emails);

            // An empty config value means the default. Opened tracking sets level 1, and clicked
            // tracking then raises it to 2 regardless. Example: opened "0" with clicked "1" gives
            // 2, and opened "1" with clicked "0" gives 1. Unrecognised strings leave the Email
            // field's existing value.
            switch (track_opened)
            {
                case "0": email.tracking = 0; break;
                case "": case "1": email.tracking = 1; break;
            }
            switch (track_clicked)
            {
                case "0": break;
                case "": case "1": email.tracking = 2; break;
            }
            switch (geolocation)
            {
                case "0": email.geolocation = false; break;
                case "": case "1": email.geolocation = true; break;
            }
            switch (track_forwarded_emails)
            {
                case "0": email.track_forwarded_emails = false; break;
                case "": case "1": email.track_forwarded_emails = true; break;
            }
            netconfig.get("default_TrackReadingTime", true, ref email.track_reading_time);
            switch (track_anonymized)
            {
                // Anonymised statistics are the only option that defaults to off when the setting
                // is empty.
                case "": case "0": email.anonymize_statistics = false; break;
                case "1": email.anonymize_statistics = true; break;
            }

            email.delivery_time = 0;
            try
            {
                // Exceptions thrown while sending become the error text, so a send failure is
                // counted as a task error rather than aborting the scheduler.
                email.send(1);
            }
            catch (System.Exception ex)
            {
                error += ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stamps the current time and saves it for either task kind. This timestamp is what both
        /// the interval check and the error backoff measure from.
        /// </summary>
        static private void update_last_execution_time(ListItem task)
        {
            if (task is ScheduledTask)
            {
                ((ScheduledTask)task).last_executed = Time.time_to_unixtime(DateTime.Now);
                ((ScheduledTask)task).modify_without_user2();
            }
            if (task is LocalScheduledTask)
            {
                ((LocalScheduledTask)task).last_executed = Time.time_to_unixtime(DateTime.Now);
                ((LocalScheduledTask)task).modify_without_user2();
            }
        }

        /// <summary>
        /// Increments the persisted error counter that drives the backoff in task_is_due; reaching
        /// 5 stops further runs.
        /// </summary>
        static private void set_task_faulty(ListItem task)
        {
            if (task is ScheduledTask)
            {
                ((ScheduledTask)task).num_errors++;
            }

            if (task is LocalScheduledTask)
            {
                ((LocalScheduledTask)task).num_errors++;
            }
            task.modify_without_user2();
        }
     
        /// <summary>
        /// Only task id 0, a scheduled mailing, has a handler. Other ids do nothing, and any
        /// exception is logged and counted as an error.
        /// </summary>
        static private void handle_task(ScheduledTask task)
        {
            try
            {
                string error = "";
                switch (task.id)
                {
                    case 0:
                                                
                            if (!handle_scheduled_mailing(task, ref error))
                            {
                                set_task_faulty(task);
                                Log.add("Task '" + task.name + "': Could not execute task. Reason: " + error);
                            }
                            else
                            {
                                Log.add("Task '" + task.name + "': Successfully executed.");
                                task.num_errors = 0;
                                task.runs++;
                                // A max_runs of 0 means unlimited. Example: with max_runs 3, the
                                // third success sets runs to 3 and deactivates the task in the
                                // same save.
                                if (task.runs>=task.max_runs && task.max_runs!=0)
                                {
                                    Log.add("Task '" + task.name + "': Maximum number of runs reached. Disabling task.");
                                    task.active = false;
                                }
                                task.modify_without_user2();
                            }
                          
                        break;
                }             
            }
            catch (System.Exception ex)
            {
                set_task_faulty(task);
                Log.add("Task '" + task.name + "':Unknown error occured. Error message: "+ex.Message);
            }
        }

        /// <summary>
        /// For each due network task, the time is stamped before running, so a crash or failure
        /// still starts the backoff clock. The local copies are resynced after each task so the
        /// next local scan sees the new state.
        /// </summary>
        static public void handle_net_tasks()
        {
            ListItems li = new ListItems();
            List<ListItem> all_tasks = li.get_all((new ScheduledTask()).ListItemName);
            foreach (ScheduledTask task in all_tasks)
            {
                if (task_is_due(task))
                {
                    update_last_execution_time(task);
                    handle_task(task);
                    sync_net_to_local();
                }
            }
        }
    }
}
