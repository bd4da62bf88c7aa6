/*
 * The main window after login: one button for each job that no other window starts, the account
 * figures from the login, and the referral banner when Referee.active. Closing it ends the
 * program.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    /// <summary>
    /// Job buttons are built by add, so an exception from any job is shown in a message box instead
    /// of leaving the click handler.
    /// </summary>
    public class MainWindow : Form
    {
        /// <summary>
        /// Holds the job buttons. At 160×50 each, they wrap into rows across the fill area.
        /// </summary>
        private FlowLayoutPanel panel1 = new FlowLayoutPanel();

        public MainWindow()
        {
            Text = Branding.Application_Name;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 330);
            Label label_account = new Label();
            label_account.Dock = DockStyle.Top;
            label_account.Height = 40;
            label_account.Text = Server.username + " - " + Localization.localize2("Sent e-mails") + ": " + Server.emailssent
                + ", " + Localization.localize2("Max. e-mails") + ": " + Server.maxemails
                + (Server.free_version ? " (" + Localization.localize2("Free Version") + ")" : "");
            panel1.Dock = DockStyle.Fill;
            panel1.Padding = new Padding(10);
            // The fill panel is added first, so it is docked last. It gets only the space left
            // after the top label and, when Referee.active, the bottom banner.
            Controls.Add(panel1);
            Controls.Add(label_account);
            if (Referee.active)
            {
                LinkLabel banner = new LinkLabel();
                banner.Dock = DockStyle.Bottom;
                banner.Text = Referee.download_banner;
                banner.Click += delegate { Global.open_url(Referee.download_url); };
                Controls.Add(banner);
            }

            add("Lists", delegate { new OpenDatabase().ShowDialog(); });
            add("New E-Mail", delegate { DataSource ds = null; new CreateEmail(ref ds).ShowDialog(); });
            add("New Subscriptions", button_newsubscriptions_Click);
            add("Reports", button_reports_Click);
            // research mode 0 is marketing research statistics; mode 1 is a target-group e-mail.
            add("Marketing Research", delegate { research(0); });
            add("Target Groups", delegate { research(1); });
            add("Tracking Data", delegate { Tracking_Delivery.show_tracking_data(); });
            add("Users", delegate { new AdminUsersWindow().ShowDialog(); });
            add("Scheduled Tasks", delegate { new ListItemSelect(new ScheduledTask()).ShowDialog(); });
            add("Check for Updates", button_update_Click);
            Localization.localize(this);
            // Closing the main window always ends the program. LoginForm exits only under its own
            // conditions.
            FormClosed += delegate { Application.Exit(); };
        }

        /// <summary>
        /// Wraps click in a handler that catches every exception. The message is shown with Text,
        /// which here is this window's caption, Branding.Application_Name.
        /// </summary>
        private void add(string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Size = new Size(160, 50);
            b.Click += delegate(object sender, EventArgs e)
            {
                try
                {
                    click(sender, e);
                }
                catch (Exception ex)
                {
                    MyMessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            panel1.Controls.Add(b);
        }

        /// <summary>
        /// A list chosen in OpenDatabase, or null when the user left it.
        /// </summary>
        public static DataSource choose_list()
        {
            OpenDatabase od = new OpenDatabase();
            // Cancel or closing OpenDatabase any other way gives null; callers must check for it.
            if (od.ShowDialog() != DialogResult.OK)
                return null;
            return od.datasource;
        }

        private void button_newsubscriptions_Click(object sender, EventArgs e)
        {
            DataSource ds = choose_list();
            if (ds != null)
                new NewSubscriptions(ref ds).ShowDialog();
        }

        /// <summary>
        /// The account's jobs as the server lists them (LISTJOBS).
        /// </summary>
        public static List<JobInfo> list_jobs()
        {
            List<JobInfo> jobs = new List<JobInfo>();
            Server server = new Server();
            Server.connect(ref server);
            server.send_command(Server.CMD_LISTJOBS);
            // Reads answers until the server sends CMD_EOT. A lost connection throws MyException,
            // which add shows to the user.
            while (server.incoming_command.cmd_no != Server.CMD_EOT)
            {
                if (!server.receive_command())
                    throw new MyException("Connection was aborted. Check your internet connection.");
                JobInfo j = new JobInfo();
                // Only CMD_LISTJOBS answers whose data set_string accepts become entries. Other
                // commands and rejected data are skipped.
                if (server.incoming_command.cmd_no == Server.CMD_LISTJOBS && j.set_string(server.incoming_command.data))
                    jobs.Add(j);
            }
            server.close();
            return jobs;
        }

        /// <summary>
        /// Opens the report of the jobs the user checks in the account's job list.
        /// </summary>
        private void button_reports_Click(object sender, EventArgs e)
        {
            List<JobInfo> jobs = list_jobs();
            Form f = new Form();
            f.Text = Localization.localize2("Reports");
            f.StartPosition = FormStartPosition.CenterParent;
            f.ClientSize = new Size(420, 300);
            CheckedListBox list = new CheckedListBox();
            list.SetBounds(10, 10, 400, 240);
            list.CheckOnClick = true;
            // Items are added in the same order as jobs, so a checked index is also the index into
            // jobs, as the loop at 702 assumes.
            foreach (JobInfo j in jobs)
                list.Items.Add(j.datetime.ToLocalTime() + "  " + j.jobname + " (" + j.listname + ")");
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(335, 262, 75, 28);
            f.Controls.Add(list);
            f.Controls.Add(ok);
            f.AcceptButton = ok;
            Localization.localize(f);
            // Cancel, closing the dialog, or checking nothing opens no report.
            if (f.ShowDialog() != DialogResult.OK || list.CheckedIndices.Count == 0)
                return;
            List<JobInfo> selected = new List<JobInfo>();
            foreach (int i in list.CheckedIndices)
                selected.Add(jobs[i]);
            new ViewReport(selected).ShowDialog();
        }

        /// <summary>
        /// Mode 0 shows a report's statistics over a chosen list, mode 1 writes an e-mail to a
        /// target group of it.
        /// </summary>
        private void research(int mode)
        {
            MarketingResearchCollection mrc = new MarketingResearchCollection();
            // Stops if no research type was chosen. calculate below stops the same way when it
            // returns false.
            if (!mrc.selecttype(mode))
                return;
            DataSource ds = choose_list();
            if (ds == null || !mrc.calculate(ds))
                return;
            if (mode == 0)
                mrc.showstatistics();
            else
                mrc.send_email_to_target_group();
        }

        private void button_update_Click(object sender, EventArgs e)
        {
            Update u = new Update();
            // The update dialog is shown only when check_version reports a newer version.
            if (u.check_version())
                u.ShowDialog();
            else
                MyMessageBox.Show("No update available.", "Check for Updates");
        }
    }
}
