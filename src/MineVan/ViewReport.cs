/*
 * Fills the report views of this form from delivery data: a statistics table and a per-mailing
 * table from the shared cache object, a top-domains bar chart from the parsed CSV delivery report,
 * and an email preview from a saved .eml file. The report tree built by init_treeview drives what
 * is shown, because every selection change goes through treeView1_AfterSelect to update_controls.
 * Both tables are bound to the same datagridview and then styled by datatable_style with a view
 * number, so whichever builder ran last decides what the grid shows. Load must build the tree
 * before it selects nodes, since selecting node_summary reads a field that init_treeview sets.
 * Grid rows can be exported, searched through one reused search window, or copied into an
 * in-memory address list that is handed to the CreateEmail dialog while this form is hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Rebex.Net;
using Rebex.Mail;
using System.Management;

namespace MineVan
{
    public partial class ViewReport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a three-column table of delivery counts and database counts for the "all" cache
        /// key, binds it to datagridview and sets the status label. All three columns are strings,
        /// so a count and its bracketed rate such as "(12.5%)" appear exactly as built here rather
        /// than as formatted numbers. Rows only appear in the table once Rows.Add is called, so the
        /// rows of the table are the ones passed to Add, in that order.
        /// </summary>
        private void display_delivery_report_summary()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Status", System.Type.GetType("System.String"));
            table.Columns.Add("Numbers", System.Type.GetType("System.String"));
            table.Columns.Add("percent", System.Type.GetType("System.String"));
            DataRow datarow = table.NewRow();
            // Section heading row: only the first column is filled, so the other two cells stay
            // empty.
            datarow[0] = Localization.localize2("Delivery Statistics");
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow = table.NewRow();
            datarow[0] = "----------------------------------------------------------------------";
            datarow[1] = "------------------------";
            datarow[2] = "-----------------";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Total Number of Emails:");
            // The total row always shows a fixed "(100%)" and uses the same get_all_to_be_sent
            // figure as the "valid and included" row in the database section, so both rows always
            // show the same number.
            datarow[2] = "(100%)";
            datarow[1] = cache.get_all_to_be_sent("all").ToString();
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Emails Successfully Sent:");
            datarow[1] = cache.get_successful("all").ToString();
            // Each status row pairs the cache count with its cache rate. The rate is turned into
            // text as it is, with "%" and brackets added here.
            datarow[2] = "(" + cache.get_success_rate("all").ToString() + "%)";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("User Unknown:");
            datarow[1] = cache.get_user_unknown("all").ToString();
            datarow[2] = "(" + cache.get_unknown_user_rate("all").ToString() + "%)";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Host Unknown:");
            datarow[1] = cache.get_host_unknown("all").ToString();
            datarow[2] = "(" + cache.get_host_unknown_rate("all").ToString() + "%)";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Mailbox Full:");
            datarow[1] = cache.get_mailbox_full("all").ToString();
            datarow[2] = "(" + cache.get_mailbox_full_rate("all").ToString() + "%)";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Relaying Denied:");
            datarow[1] = cache.get_relaying_denied("all").ToString();
            datarow[2] = "(" + cache.get_relaying_denied_rate("all").ToString() + "%)";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Other Errors:");
            datarow[1] = cache.get_other_errors("all").ToString();
            datarow[2] = "(" + cache.get_other_errors_rate("all").ToString() + "%)";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Delivery in Progress:");
            datarow[1] = cache.get_not_yet_sent("all").ToString();
            datarow[2] = "(" + cache.get_not_yet_sent_rate("all").ToString() + "%)";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            // An empty first cell gives a blank spacer row between the delivery section and the
            // database section.
            datarow[0] = "";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Database Statistics");
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow = table.NewRow();
            datarow[0] = "----------------------------------------------------------------------";
            datarow[1] = "------------------------";
            datarow[2] = "-----------------";
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Total Number of Email Addresses in your Database(s):");
            datarow[1] = cache.get_all_emails("all").ToString();
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Email addresses which are valid and have been included for delivery:");
            datarow[1] = cache.get_all_to_be_sent("all").ToString();
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Email addresses of unsubscribed users:");
            datarow[1] = cache.get_unsubscribed("all").ToString();
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Email addresses with permanent errors:");
            datarow[1] = cache.get_permanent_errors("all").ToString();
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Email addresses which are duplicates:");
            datarow[1] = cache.get_duplicates("all").ToString();
            table.Rows.Add(datarow);
            datarow = table.NewRow();
            datarow[0] = Localization.localize2("Email addresses which triggered DoNotSend():");
            datarow[1] = cache.get_donotsend("all").ToString();
            table.Rows.Add(datarow);
            // Binding replaces whatever table the grid showed before. datatable_style runs after
            // the binding so that it acts on the columns of this new table.
            datagridview.DataSource = table;
            datatable_style(0);

            // Any address still waiting for delivery turns the label into a red in-progress
            // notice. The completed branch sets only the text, not the colour.
            if (cache.get_not_yet_sent("all") > 0)
            {
                datatable_label1.Text = Localization.localize2("Delivery of e-mails is still in progress.");
                datatable_label1.ForeColor = Color.Red;
            }
            else
            {
                datatable_label1.Text = Localization.localize2("Delivery of your e-mails has been completed.");
            }
        }

        /// <summary>
        /// Counts success and failure per recipient domain from the CSV delivery report and draws
        /// up to five domains as three bar series: total, successful and failed. The chart is built
        /// only on the first call; later calls restyle the view and return, leaving the earlier
        /// series in place.
        /// </summary>
        private void display_sendreporttop5()
        {
            // The style call runs before the guard, so the graphics layout is applied on every
            // visit, including visits that reuse a chart that is already built.
            graphics_style(8);
            // The flag is set before the parsing and drawing start, so any later call returns at
            // once after the style call.
            if (sendreporttop5_finished) return;
            sendreporttop5_finished = true;
            string domain = "";
            Counter counter = new Counter();

            // read CSV-File
            csvparser.set_file(sendreport_path);
            DataTable datatable = csvparser.get_datatable();

            for (int i = 0; i < datatable.Rows.Count; i++)
            {
                try
                {
                    // The domain comes back through the ref argument. Rows whose address yields no
                    // domain are left out of every count.
                    if (Global.get_domain_from_email(datatable.Rows[i]["EmailAddress"].ToString(), ref domain))
                    {
                        // Provider domains are merged by prefix, so "hotmail.de" and "msn.com"
                        // both count under "Hotmail Domains". Any other domain is counted under
                        // its exact name.
                        if (domain.StartsWith("hotmail.") || domain.StartsWith("msn.")) domain = "Hotmail Domains";
                        else if (domain.StartsWith("yahoo.")) domain = "Yahoo Domains";
                        else if (domain.StartsWith("gmx.")) domain = "GMX Domains";

                        // Status 0 goes to slot 0, which the tooltips show as successfully sent,
                        // and statuses 1 to 5 go to slot 1, shown as delivery failed. Any other
                        // number is not counted. A Status that is not numeric throws, and the
                        // catch below skips that row.
                        switch (System.Convert.ToInt32(datatable.Rows[i]["Status"]))
                        {
                            case 0:
                                counter.add(domain, 0);
                                break;
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                                counter.add(domain, 1);
                                break;
                        }
                    }
                }
                catch { }
            }

            // get_results fills counter.results, which the loop below reads by index.
            counter.get_results();

            // Clearing the chart first means series 0, 1 and 2 are always the total, success and
            // failure series created here.
            chart4.Series.Clear();
            chart4.Series.Add("Emails");
            chart4.Series.Add("Successfully Sent");
            chart4.Series.Add("Delivery Failed");
            chart4.Series[0].Type = Dundas.Charting.WinControl.SeriesChartType.Bar;
            chart4.Series[1].Type = Dundas.Charting.WinControl.SeriesChartType.Bar;
            chart4.Series[2].Type = Dundas.Charting.WinControl.SeriesChartType.Bar;

            chart4.Series[0].Color = Color.Blue;
            chart4.Series[1].Color = Color.Green;
            chart4.Series[2].Color = Color.Red;

            for (int i = 0; i < 3; i++)
            {
                chart4.Series[i].BackGradientType = Dundas.Charting.WinControl.GradientType.HorizontalCenter;
            }

            // The loop starts at the last entry to draw, never going past index 4. With 7 results
            // count_max is 4; with 3 results it is 2. With no results it is -1, so the loop below
            // adds no points.
            int count_max;
            if (counter.results.Count >= 5) count_max = 4;
            else count_max = counter.results.Count - 1;
            // Entries are added from the highest index down to index 0, so counter.results[0] is
            // the last point added to each series.
            for (int i = count_max; i >= 0; i--)
            {
                // The total bar is the sum of both slots. For 80 successes and 20 failures it is
                // 100.
                chart4.Series[0].Points.AddXY(counter.results[i].key, (counter.results[i].properties[0] + counter.results[i].properties[1]));
                // The same tooltip goes on the matching point of all three series. Global.percent2
                // puts each slot against the total, here 80 of 100 and 20 of 100.
                chart4.Series[0].Points[chart4.Series[0].Points.Count - 1].ToolTip = "Domain: " + counter.results[i].key + "\n" + (counter.results[i].properties[0] + counter.results[i].properties[1]).ToString() + " Emails\n" + counter.results[i].properties[0].ToString() + " Emails Successfully Sent " + Global.percent2(counter.results[i].properties[0], (counter.results[i].properties[0] + counter.results[i].properties[1])) + "\n" + counter.results[i].properties[1].ToString() + " Emails Delivery Failed " + Global.percent2(counter.results[i].properties[1], (counter.results[i].properties[0] + counter.results[i].properties[1]));
                chart4.Series[1].Points.AddXY(counter.results[i].key, (counter.results[i].properties[0]));
                chart4.Series[1].Points[chart4.Series[1].Points.Count - 1].ToolTip = "Domain: " + counter.results[i].key + "\n" + (counter.results[i].properties[0] + counter.results[i].properties[1]).ToString() + " Emails\n" + counter.results[i].properties[0].ToString() + " Emails Successfully Sent " + Global.percent2(counter.results[i].properties[0], (counter.results[i].properties[0] + counter.results[i].properties[1])) + "\n" + counter.results[i].properties[1].ToString() + " Emails Delivery Failed " + Global.percent2(counter.results[i].properties[1], (counter.results[i].properties[0] + counter.results[i].properties[1]));
                chart4.Series[2].Points.AddXY(counter.results[i].key, (counter.results[i].properties[1]));
                chart4.Series[2].Points[chart4.Series[2].Points.Count - 1].ToolTip = "Domain: " + counter.results[i].key + "\n" + (counter.results[i].properties[0] + counter.results[i].properties[1]).ToString() + " Emails\n" + counter.results[i].properties[0].ToString() + " Emails Successfully Sent " + Global.percent2(counter.results[i].properties[0], (counter.results[i].properties[0] + counter.results[i].properties[1])) + "\n" + counter.results[i].properties[1].ToString() + " Emails Delivery Failed " + Global.percent2(counter.results[i].properties[1], (counter.results[i].properties[0] + counter.results[i].properties[1]));
            }

            // This view hides label67 and comboBox11.
            label67.Visible = false;
            comboBox11.Visible = false;
        }

        /// <summary>
        /// The saved message for a job is a file named after the job id with an ".eml" extension.
        /// NetFile.full_path turns that name into the full path.
        /// </summary>
        private string email_path(JobInfo jobinfo)
        {

            NetFile netfile = new NetFile();
            netfile.filename = jobinfo.id + ".eml";

            return netfile.full_path();
        }

        /// <summary>
        /// Loads the saved .eml file of jobinfo_display_email and fills the preview: the sender, a
        /// recipient line ending in the list name, the job name as subject, the text and HTML
        /// bodies, and the HTML editor. It then opens tab 0 when there is an HTML body and tab 2
        /// when there is none. The caller must set jobinfo_display_email first.
        /// </summary>
        private void display_email()
        {
            JobInfo jobinfo = jobinfo_display_email;
            string to, from, body;
            tablelayout_email.Visible = true;
            groupBox1.Text = Localization.localize2("Display Email '" + jobinfo.jobname + "'");
            NetFile tempmessage = new NetFile();
            // The temporary file always has the same name, so each call overwrites the copy left
            // by the call before.
            tempmessage.filename = "emailtmp";

            try
            {
                Rebex.Mail.MailMessage message = new MailMessage();
                // The .eml is copied through LocalFile.file_to_filecrlf into the temporary file,
                // and Rebex loads the message from that copy. The copy is deleted as soon as it
                // has been loaded.
                LocalFile.file_to_filecrlf(email_path(jobinfo), tempmessage.full_path());
                message.Load(tempmessage.full_path());
                tempmessage.delete();
                // Both editor switches are set before any document is loaded, so the body is shown
                // with active content and design mode turned off.
                htmlEditor1.IsActiveContentEnabled = false;
                htmlEditor1.IsDesignMode = false;
                to = message.To.ToString();
                from = message.From.ToString();
                string subject = message.Subject;
                body = message.BodyHtml;
                htmlEditor1.LoadDocument(body);
                try
                {
                    if (to[to.Length - 1] == '>') to = to.Substring(0, to.LastIndexOf('<'));
                    if (to[to.Length - 1] == ']') to = to.Substring(0, to.LastIndexOf('['));
                    if (to != "") to = to + " ";
                    to = to + "<" + jobinfo.listname + ">";
                }
                catch { }
                LabelFrom2.Text = from;
                TextTo.Text = to;
                // The subject box shows the job name; the subject read from the message is not
                // used for it.
                TextSubject.Text = jobinfo.jobname;
                // richTextBox11 gets the plain-text body and richTextBox1 the raw HTML source. The
                // tab choice below depends only on richTextBox1.
                richTextBox11.Text = message.BodyText;
                richTextBox1.Text = message.BodyHtml;
                htmlEditor1.LoadDocument(message.BodyHtml);
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show(ex.Message);
            }
            // The HTML check reads richTextBox1, so after a failed load it depends on the text
            // left by the previous preview.
            if (richTextBox1.Text == "")
            {
                tabControl1.SelectedIndex = 2;
            }
            else
            {
                tabControl1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds the fixed report tree under the "Reports" root. Only node_root and node_summary
        /// are kept in fields; every other node is held in a local variable that goes out of use
        /// when the method ends. Nodes that share a text, such as the many "Summary" and "Data"
        /// entries, get a Name made from the text plus a group suffix, for example "Summary
        /// Sendreport" and "Summary Spam", so each Name is different.
        /// </summary>
        private void init_treeview()
        {
            TreeNode node;
            node_root = node = treeView1.Nodes.Add("Reports");

            TreeNode node_sendreport,
                     node_sendreport_summary,
                     node_sendreport_graph,
                     node_sendreport_top5graph,
                     node_sendreport_alldata,
                     node_sendreport_successfuldata,
                     node_sendreport_userunknowndata,
                     node_sendreport_hostunknowndata,
                     node_sendreport_rdenieddata,
                     node_sendreport_mailboxfulldata,
                     node_sendreport_otherdata,
                     node_sendreport_unsubdata,
                     node_sendreport_permanenterrorsdata,
                     node_sendreport_duplicatesdata,
                     node_sendreport_donotsenddata,
                     node_sendreport_allerrorsdata,

                     node_open,
                     node_open_summary,
                     node_open_data,
                     node_open_rategraph,

                     node_click,
                     node_click_summary,
                     node_click_data,
                     node_click_topdata,
                     node_click_rategraph,

                     node_forward,
                     node_forward_summary,
                     node_forward_data,
                     node_forward_rategraph,

                     node_openclick,
                     node_openclick_histogram,
                     node_openclick_summation,

                     node_geolocation,
                     node_geolocation_summary,
                     node_geolocation_map,
                     node_geolocation_data,

                     node_unsub_summary,
                     node_unsub_data,
                     node_unsub_rategraph,

                     node_spam,
                     node_spam_summary,
                     node_spam_data,
                     node_spam_rategraph;

            // The first child of the root is the overall "Summary" node. Its Name is the bare text
            // "Summary", and it is kept in node_summary for Load to select.
            node = node.Nodes.Add("Summary");
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            node.Name = node.Text; node_summary = node;

            // The top-level groups are added in this order. "Opened Emails", "Forwarded Emails"
            // and "Visited Webpages" sit under "Tracking" rather than under the root.
            node_sendreport = node_root.Nodes.Add("Delivery Report");
            node_openclick = node_root.Nodes.Add("Tracking");
            node_open = node_openclick.Nodes.Add("Opened Emails");
            node_forward = node_openclick.Nodes.Add("Forwarded Emails");
            node_click = node_openclick.Nodes.Add("Visited Webpages");
            node_geolocation = node_root.Nodes.Add("Geolocation");
            TreeNode node_newsletter = node_root.Nodes.Add("Unsubscribed Users");
            node_spam = node_root.Nodes.Add("Spam Complaints");

            // Every delivery-report leaf gets the " Sendreport" suffix and an image index; the
            // same text plus suffix pattern repeats for each group below.
            node = node_sendreport.Nodes.Add("Summary");
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            node.Name = node.Text + " Sendreport";
            node_sendreport_summary = node;
            node = node_sendreport.Nodes.Add("Graph (Pie Chart)");
            node_sendreport_graph = node;
            node_sendreport_graph.Name = node_sendreport_graph.Text + " Sendreport";
            node_sendreport_graph.ImageIndex = 2;
            node_sendreport_graph.SelectedImageIndex = 2;
            node = node_sendreport.Nodes.Add("Graph (Top 5 Domains)");
            node_sendreport_top5graph = node;
            node_sendreport_top5graph.Name = node_sendreport_top5graph.Text + " Sendreport";
            node_sendreport_top5graph.ImageIndex = 7;
            node_sendreport_top5graph.SelectedImageIndex = 7;
            node = node_sendreport.Nodes.Add("Data (all)");
            node_sendreport_alldata = node;
            node_sendreport_alldata.Name = node_sendreport_alldata.Text + " Sendreport";
            node_sendreport_alldata.ImageIndex = 1;
            node_sendreport_alldata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (Successful)");
            node_sendreport_successfuldata = node;
            node_sendreport_successfuldata.Name = node_sendreport_successfuldata.Text + " Sendreport";
            node_sendreport_successfuldata.ImageIndex = 1;
            node_sendreport_successfuldata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (User Unknown)");
            node_sendreport_userunknowndata = node;
            node_sendreport_userunknowndata.Name = node_sendreport_userunknowndata.Text + " Sendreport";
            node_sendreport_userunknowndata.ImageIndex = 1;
            node_sendreport_userunknowndata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (Host Unknown)");
            node_sendreport_hostunknowndata = node;
            node_sendreport_hostunknowndata.Name = node_sendreport_hostunknowndata.Text + " Sendreport";
            node_sendreport_hostunknowndata.ImageIndex = 1;
            node_sendreport_hostunknowndata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (Relaying Denied)");
            node_sendreport_rdenieddata = node;
            node_sendreport_rdenieddata.Name = node_sendreport_rdenieddata.Text + " Sendreport";
            node_sendreport_rdenieddata.ImageIndex = 1;
            node_sendreport_rdenieddata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (Mailbox Full)");
            node_sendreport_mailboxfulldata = node;
            node_sendreport_mailboxfulldata.Name = node_sendreport_mailboxfulldata.Text + " Sendreport";
            node_sendreport_mailboxfulldata.ImageIndex = 1;
            node_sendreport_mailboxfulldata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (Other Errors)");
            node_sendreport_otherdata = node;
            node_sendreport_otherdata.Name = node_sendreport_otherdata.Text + " Sendreport";
            node_sendreport_otherdata.ImageIndex = 1;
            node_sendreport_otherdata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (Unsubscribed)");
            node_sendreport_unsubdata = node;
            node_sendreport_unsubdata.Name = node_sendreport_unsubdata.Text + " Sendreport";
            node_sendreport_unsubdata.ImageIndex = 1;
            node_sendreport_unsubdata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (Permanent Errors)");
            node_sendreport_permanenterrorsdata = node;
            node_sendreport_permanenterrorsdata.Name = node_sendreport_permanenterrorsdata.Text + " Sendreport";
            node_sendreport_permanenterrorsdata.ImageIndex = 1;
            node_sendreport_permanenterrorsdata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (Duplicates)");
            node_sendreport_duplicatesdata = node;
            node_sendreport_duplicatesdata.Name = node_sendreport_duplicatesdata.Text + " Sendreport";
            node_sendreport_duplicatesdata.ImageIndex = 1;
            node_sendreport_duplicatesdata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (DoNotSend)");
            node_sendreport_donotsenddata = node;
            node_sendreport_donotsenddata.Name = node_sendreport_donotsenddata.Text + " Sendreport";
            node_sendreport_donotsenddata.ImageIndex = 1;
            node_sendreport_donotsenddata.SelectedImageIndex = 1;
            node = node_sendreport.Nodes.Add("Data (All Errors)");
            node_sendreport_allerrorsdata = node;
            node_sendreport_allerrorsdata.Name = node_sendreport_allerrorsdata.Text + " Sendreport";
            node_sendreport_allerrorsdata.ImageIndex = 1;
            node_sendreport_allerrorsdata.SelectedImageIndex = 1;
            node = node_open.Nodes.Add("Summary");
            node_open_summary = node;
            node_open_summary.Name = node_open_summary.Text + " Open";
            node_open_summary.ImageIndex = 1;
            node_open_summary.SelectedImageIndex = 1;
            node = node_open.Nodes.Add("Data");
            node_open_data = node;
            node_open_data.Name = node_open_data.Text + " Open";
            node_open_data.ImageIndex = 1;
            node_open_data.SelectedImageIndex = 1;
            // Three leaves, "Graph (Open Rate)", "Data (Top Webpages)" and "Graph (Click Rate)",
            // get no suffix, so their Name equals their text.
            node = node_open.Nodes.Add("Graph (Open Rate)");
            node_open_rategraph = node;
            node_open_rategraph.Name = node_open_rategraph.Text;
            node_open_rategraph.ImageIndex = 8;
            node_open_rategraph.SelectedImageIndex = 8;
            node = node_click.Nodes.Add("Summary");
            node_click_summary = node;
            node_click_summary.Name = node_click_summary.Text + " Click";
            node_click_summary.ImageIndex = 1;
            node_click_summary.SelectedImageIndex = 1;
            node = node_click.Nodes.Add("Data");
            node_click_data = node;
            node_click_data.Name = node_click_data.Text + " Click";
            node_click_data.ImageIndex = 1;
            node_click_data.SelectedImageIndex = 1;
            node = node_click.Nodes.Add("Data (Top Webpages)");
            node_click_topdata = node;
            node_click_topdata.Name = node_click_topdata.Text;
            node_click_topdata.ImageIndex = 1;
            node_click_topdata.SelectedImageIndex = 1;
            node = node_click.Nodes.Add("Graph (Click Rate)");
            node_click_rategraph = node;
            node_click_rategraph.Name = node_click_rategraph.Text;
            node_click_rategraph.ImageIndex = 8;
            node_click_rategraph.SelectedImageIndex = 8;
            node = node_forward.Nodes.Add("Summary");
            node_forward_summary = node;
            node_forward_summary.Name = node_forward_summary.Text + " Forward";
            node_forward_summary.ImageIndex = 1;
            node_forward_summary.SelectedImageIndex = 1;
            node = node_forward.Nodes.Add("Data");
            node_forward_data = node;
            node_forward_data.Name = node_forward_data.Text + " Forward";
            node_forward_data.ImageIndex = 1;
            node_forward_data.SelectedImageIndex = 1;
            node = node_forward.Nodes.Add("Graph (Forwarding Rate)");
            node_forward_rategraph = node;
            node_forward_rategraph.Name = node_forward_rategraph.Text + " Forward";
            node_forward_rategraph.ImageIndex = 8;
            node_forward_rategraph.SelectedImageIndex = 8;
            // The histogram and summation graphs hang directly under "Tracking" but take the "
            // Open" suffix.
            node = node_openclick.Nodes.Add("Graph (Histogram)");
            node_openclick_histogram = node;
            node_openclick_histogram.Name = node_openclick_histogram.Text + " Open";
            node_openclick_histogram.ImageIndex = 6;
            node_openclick_histogram.SelectedImageIndex = 6;
            node = node_openclick.Nodes.Add("Graph (Summation)");
            node_openclick_summation = node;
            node_openclick_summation.Name = node_openclick_summation.Text + " Open";
            node_openclick_summation.ImageIndex = 6;
            node_openclick_summation.SelectedImageIndex = 6;

            node = node_geolocation.Nodes.Add("Summary");
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            node.Name = node.Text + " Geolocation"; node_geolocation_summary = node;
            node = node_geolocation.Nodes.Add("World Map");
            node.ImageIndex = 4;
            node.SelectedImageIndex = 4;
            node.Name = node.Text + " Geolocation"; node_geolocation_map = node;
            node = node_geolocation.Nodes.Add("Data");
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            node.Name = node.Text + " Geolocation"; node_geolocation_data = node;
            node = node_newsletter.Nodes.Add("Summary");
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            node.Name = node.Text + " Unsub"; node_unsub_summary = node;
            node = node_newsletter.Nodes.Add("Data");
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            node.Name = node.Text + " Unsub"; node_unsub_data = node;
            node = node_newsletter.Nodes.Add("Graph (Unsubscribe Rate)");
            node_unsub_rategraph = node;
            node_unsub_rategraph.Name = node_unsub_rategraph.Text + " Unsub";
            node_unsub_rategraph.ImageIndex = 8;
            node_unsub_rategraph.SelectedImageIndex = 8;
            node = node_spam.Nodes.Add("Summary");
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            node.Name = node.Text + " Spam"; node_spam_summary = node;
            node = node_spam.Nodes.Add("Data");
            node.ImageIndex = 1;
            node.SelectedImageIndex = 1;
            node.Name = node.Text + " Spam"; node_spam_data = node;
            node = node_spam.Nodes.Add("Graph (Complaint Rate)");
            node_spam_rategraph = node;
            node_spam_rategraph.Name = node_spam_rategraph.Text + " Spam";
            node_spam_rategraph.ImageIndex = 8;
            node_spam_rategraph.SelectedImageIndex = 8;
            // Everything is expanded and then each top-level group is collapsed, so the root opens
            // showing its groups while their leaves stay hidden.
            node_root.ExpandAll();
            node_sendreport.Collapse();
            node_geolocation.Collapse();
            node_spam.Collapse();
            node_openclick.Collapse();
            node_newsletter.Collapse();
        }

        /// <summary>
        /// Form setup on load. The tree is built before any node is selected, and the panels are
        /// docked before the first selection decides which one to show.
        /// </summary>
        private void ViewReport_Load(System.Object sender, System.EventArgs e)
        {
            Localization.localize2(this.Text);
            init_treeview();
            resize();
            sendreportgraph.Dock = DockStyle.Fill;
            OpenClickTableLayout.Dock = DockStyle.Fill;
            tablelayout_email.Dock = DockStyle.Fill;
            tableLayoutPanel10.Dock = DockStyle.Fill;
            tableLayoutPanel13.Dock = DockStyle.Fill;
            tableLayoutPanel14.Dock = DockStyle.Fill;
            tableLayoutPanel23.Dock = DockStyle.Fill;
            tablelayout_graphics.Dock = DockStyle.Fill;
            tablelayout_column_chart.Dock = DockStyle.Fill;
            groupBox9.Dock = DockStyle.Fill;
            tablelayout_display_datatable.Dock = DockStyle.Fill;
            label49.Dock = DockStyle.Fill;
            // Index 3 is the default graph step. The index-change handler maps it to a stepsize of
            // 3600.
            comboBox1.SelectedIndex = 3;
            // get_files runs before the first selection, so the view chosen for node_summary is
            // built after it.
            get_files();
            WindowState = FormWindowState.Maximized;
            // Moving the selection from summary to root and back raises AfterSelect three times.
            // Assigning the node that is already selected does not raise it again.
            treeView1.SelectedNode = node_summary; // just to show tree.
            treeView1.SelectedNode = node_root;    //
            treeView1.SelectedNode = node_summary;
            // Localization of the whole form runs last, after the tree, the panels and the first
            // view exist.
            Localization.localize(this, true);
        }

        /// <summary>
        /// Lays out the From, To and Subject rows of the email header inside panel1. Rows are
        /// stacked 4 px apart, labels take the height of the text boxes, and each value control
        /// stretches to the right edge less 4 px. With a panel width of 600 and a 50 px LabelFrom,
        /// LabelFrom2 starts at 58 and is 600 - 58 - 4 = 538 wide.
        /// </summary>
        private void resize_display_email()
        {
            int width = panel1.ClientRectangle.Width;

            LabelFrom.Left = 4;
            LabelFrom.Top = 4;
            LabelFrom.Height = TextTo.Height;

            LabelFrom2.Left = LabelFrom.Left + LabelFrom.Width + 4;
            LabelFrom2.Top = 4;
            LabelFrom2.Height = TextTo.Height;
            LabelFrom2.Width = width - LabelFrom2.Left - 4;

            LabelTo.Left = 4;
            LabelTo.Top = LabelFrom.Top + LabelFrom.Height + 4;
            LabelTo.Height = TextTo.Height;

            TextTo.Top = LabelTo.Top;
            TextTo.Left = LabelTo.Left + LabelTo.Width + 4;
            TextTo.Width = width - TextTo.Left - 4;

            LabelSubject.Left = 4;
            LabelSubject.Top = LabelTo.Top + LabelTo.Height + 4;
            LabelSubject.Height = TextSubject.Height;

            TextSubject.Top = LabelSubject.Top;
            TextSubject.Left = LabelSubject.Left + LabelSubject.Width + 4;
            TextSubject.Width = width - TextSubject.Left - 4;
        }

        /// <summary>
        /// Fits splitContainer1 between the menu strip and the status strip with a 5 px margin. For
        /// a 1000 x 700 client area, a 24 px menu and a 22 px status strip, it sits at (5, 29) and
        /// is 990 wide and 700 - 22 - 10 - 24 = 644 high.
        /// </summary>
        void resize()
        {
            int spaceright = 5;
            splitContainer1.Location = new System.Drawing.Point(spaceright, menuStrip1.Top + menuStrip1.Height + spaceright);
            splitContainer1.Width = this.ClientRectangle.Width - 2*spaceright;
            splitContainer1.Height = this.ClientRectangle.Height - statusStrip1.Height - 2*spaceright - menuStrip1.Height;
            // The splitter is put back to 220 on every resize, so a width the user dragged to does
            // not survive a resize.
            splitContainer1.SplitterDistance = 220;
            combobox.DropDownWidth = groupbox_display_table.Width - 2 * spaceright;
            // The email header layout depends on panel1's width, so it is redone after the split
            // container changes size.
            resize_display_email();
        }

        /// <summary>
        /// Event handler form of resize(). It ignores its arguments.
        /// </summary>
        private void resize(System.Object sender, System.EventArgs e)
        {
            resize();
        }

        /// <summary>
        /// Builds the per-mailing summary table, with one row for each entry in jobinfos, taking
        /// each figure from the cache by job id. It then binds the table to datagridview and
        /// applies style 9.
        /// </summary>
        private void display_summary()
        {

            DataTable table = new DataTable();
            // Typed columns let the grid sort "#", "Emails", the dates and the rates as numbers
            // and dates rather than as text. The name, delivery and reading-time columns stay
            // text.
            table.Columns.Add("#", System.Type.GetType("System.Int32"));
            table.Columns.Add("Local Time", System.Type.GetType("System.DateTime"));
            table.Columns.Add("Mailing Name");
            table.Columns.Add("Emails", System.Type.GetType("System.Int32"));
            table.Columns.Add("Delivery Finished");
            table.Columns.Add("Success (%)", System.Type.GetType("System.Double"));
            table.Columns.Add("Open (%)", System.Type.GetType("System.Double"));
            table.Columns.Add("Avg. Reading Time (m:s)");
            table.Columns.Add("Click (%)", System.Type.GetType("System.Double"));
            table.Columns.Add("Forward (%)", System.Type.GetType("System.Double"));
            table.Columns.Add("Unsubscribe (%)", System.Type.GetType("System.Double"));
            table.Columns.Add("Complaint (%)", System.Type.GetType("System.Double"));
            DataRow datarow;
            // When this condition holds, a first row for all selected mailings is added from the
            // "all" cache key. It has no local time, and its delivery cell is a plain Yes or No.
            if (jobinfos.Count == -1)
            {
                datarow = table.NewRow();
                datarow["#"] = 0;
                datarow["Mailing Name"] = Localization.localize2("All selected mailings.");
                datarow["Emails"] = cache.get_all_to_be_sent("all");
                if (cache.get_not_yet_sent("all") <= 0)
                {
                    datarow["Delivery Finished"] = Localization.localize2("Yes");
                }
                else
                {
                    datarow["Delivery Finished"] = Localization.localize2("No");
                }
                datarow["Success (%)"] = cache.get_success_rate("all");
                datarow["Open (%)"] = cache.get_open_rate("all");
                datarow["Avg. Reading Time (m:s)"] = cache.get_reading_time("all");
                datarow["Click (%)"] = cache.get_click_rate("all");
                datarow["Forward (%)"] = cache.get_forwarded_rate("all");
                datarow["Complaint (%)"] = cache.get_spam_rate("all");
                datarow["Unsubscribe (%)"] = cache.get_unsubscription_rate("all");
                table.Rows.Add(datarow);
            }

            // Each job's row reads every cache figure with jobinfo.id as the key, so the figures
            // match the job's own delivery rather than the totals.
            foreach (JobInfo jobinfo in jobinfos)
            {
                datarow = table.NewRow();
                datarow["#"] = jobinfo.nr;
                datarow["Local Time"] = jobinfo.datetime;
                datarow["Mailing Name"] = jobinfo.jobname;
                datarow["Emails"] = cache.get_all_to_be_sent(jobinfo.id);
                if (cache.get_not_yet_sent(jobinfo.id) <= 0)
                {
                    datarow["Delivery Finished"] = Localization.localize2("Yes");
                }
                else
                {
                    // An unfinished job shows No with the part already delivered: Global.percent3
                    // of the not-yet-sent count against the total is subtracted from 100 and
                    // printed with two decimals. If percent3 gives 25 for 250 of 1000, the cell
                    // reads "No (75%)".
                    datarow["Delivery Finished"] = Localization.localize2("No") + " (" + Global.double_to_str(100.0 - Global.percent3(cache.get_not_yet_sent(jobinfo.id), cache.get_all_to_be_sent(jobinfo.id)), 2).ToString() + "%)";
                }
                datarow["Success (%)"] = cache.get_success_rate(jobinfo.id);
                datarow["Open (%)"] = cache.get_open_rate(jobinfo.id);
                datarow["Avg. Reading Time (m:s)"] = cache.get_reading_time(jobinfo.id);
                datarow["Click (%)"] = cache.get_click_rate(jobinfo.id);
                datarow["Forward (%)"] = cache.get_forwarded_rate(jobinfo.id);
                datarow["Complaint (%)"] = cache.get_spam_rate(jobinfo.id);
                datarow["Unsubscribe (%)"] = cache.get_unsubscription_rate(jobinfo.id);
                table.Rows.Add(datarow);
            }

            datagridview.DataSource = table;

            // As with the delivery table, the style is applied after binding so it acts on this
            // table's columns.
            datatable_style(9);
        }

        /// <summary>
        /// Every change of tree selection, made by the user or by code, is handled by
        /// update_controls.
        /// </summary>
        private void treeView1_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            
            update_controls();
        }

        /// <summary>
        /// Localizes again only the grid, its labels and its group box, and only while the table
        /// panel is visible, rather than the whole form.
        /// </summary>
        private void fast_localization()
        {
            if (tablelayout_display_datatable.Visible)
            {
                Localization.localize(datagridview);
                Localization.localize(datatable_label1);
                Localization.localize(datatable_label3);
                Localization.localize(datatable_label5);
                Localization.localize(groupbox_display_table);
            }
        }

        private void comboBox1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Clearing the flag makes the next display_openclickgraph call rebuild the graph with
            // the new step.
            openclickgraph_alldone = false;
            // Each index sets its own stepsize. An index outside 0 to 12 leaves the previous
            // stepsize in place.
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    stepsize = 300;
                    break;
                case 1:
                    stepsize = 600;
                    break;
                case 2:
                    stepsize = 1800;
                    break;
                case 3:
                    stepsize = 3600;
                    break;
                case 4:
                    stepsize = 7200;
                    break;
                case 5:
                    stepsize = 14400;
                    break;
                case 6:
                    stepsize = 21600;
                    break;
                case 7:
                    stepsize = 43200;
                    break;
                case 8:
                    stepsize = 86400;
                    break;
                case 9:
                    stepsize = 172800;
                    break;
                case 10:
                    stepsize = 604800;
                    break;
                case 11:
                    stepsize = 1209600;
                    break;
                case 12:
                    stepsize = 2419200;
                    break;
            }

            // The graph is redrawn at once only while its panel is visible; otherwise it is
            // rebuilt the next time it is shown.
            if (OpenClickTableLayout.Visible) display_openclickgraph();
        }

        private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Close raises FormClosing, which also closes the search window.
            Close();
        }

        private void sendAnEmailToCustomerSupportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            Global.send_email_to_support();
        }

        /// <summary>
        /// After a Yes confirmation, copies the EmailAddress cell of every grid row into column 0
        /// of the first table of a new DataSourceMemory. That source is named after the field
        /// jobinfo's list name, not anything on the grid, and is opened in CreateEmail while this
        /// form is hidden.
        /// </summary>
        private void send_email_to_list(ref DataGridView datagridview)
        {
            if (DialogResult.Yes != MyMessageBox.Show(Localization.localize2("Do you want to send an email to this list?"), Localization.localize2("<Branding.Application_Name> :: Send Email"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }
            // progress of loading addresses
            int status = 0;
            ProgressLocal loading_progress = null;
            loading_progress = new ProgressLocal("Preparing Address List.");
            // The progress window counts grid rows: after n rows it is set to n out of the total
            // number of rows.
            loading_progress.set(0, 100);
            DataSource datasource = new DataSourceMemory();
            DataTable table = null;
            datasource.name = jobinfo.listname;
            // Rows are added to Tables[0] of the new source, and column 0 is assumed to hold the
            // address.
            table = datasource.dataset.Tables[0];
            DataRow datarow;
            foreach (DataGridViewRow datagridviewrow in datagridview.Rows)
            {
                datarow = table.NewRow();
                datarow[0] = datagridviewrow.Cells["EmailAddress"].Value;
                table.Rows.Add(datarow);
                status++;
                loading_progress.set(status, datagridview.Rows.Count);
            }
            loading_progress.end();
            // The form is hidden while the CreateEmail dialog is open. ShowDialog blocks until
            // that dialog closes, and only then is the form shown again.
            Visible = false;
            {
                CreateEmail createemail = new CreateEmail(ref datasource);
                createemail.ShowDialog();
                Visible = true;
            }
        }

        /// <summary>
        /// Shows the click data for the URL at combobox's selected index in top_urls_list. Any
        /// failure, such as an index of -1 or one past the end of the list, is ignored and the
        /// current display stays.
        /// </summary>
        private void comboBox7_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                display_clickreportdata(top_urls_list[combobox.SelectedIndex]);
            }
            catch { }
        }

        /// <summary>
        /// Reuses one search window. Show is tried on the existing searchform first, and only if
        /// that throws, for example when none has been made yet or the last one was closed and
        /// disposed, is a new EditAddressesFind made for the grid passed in. An existing window
        /// stays tied to the grid it was first made for.
        /// </summary>
        private void open_search(ref DataGridView datagridview)
        {
            try
            {
                searchform.Show();
            }
            catch
            {
                searchform = new EditAddressesFind(ref datagridview, false);
                searchform.Show();
            }
        }

        /// <summary>
        /// Closing is tried without checks, so a search window that was never opened or is already
        /// gone is ignored.
        /// </summary>
        private void close_search()
        {
            try
            {
                searchform.Close();
            }
            catch { }
        }


        /// <summary>
        /// The search window is closed together with the report form.
        /// </summary>
        private void ViewReport_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            close_search();
        }

        private void submitBugReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Global.submit_bug();
        }
        private void button13_Click(System.Object sender, System.EventArgs e)
        {
            // Exports, sends to and searches all work on dataGridView5, whichever view is shown in
            // the main grid.
            Global.export_table(ref dataGridView5);
        }

        private void button12_Click(System.Object sender, System.EventArgs e)
        {
            send_email_to_list(ref dataGridView5);
        }

        private void button11_Click(System.Object sender, System.EventArgs e)
        {
            open_search(ref dataGridView5);
        }
    }
}
