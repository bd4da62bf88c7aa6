/*
 * The report views behind the tree nodes that update_controls routes to. get_files downloads the
 * logs of the selected jobs and joins them per kind; the summaries and rate graphs read the
 * figures the Cache computes, the data views list the rows of the joined logs, and the histogram
 * and summation graphs count the opens and clicks per step of time. datatable_style and
 * graphics_style show the panel of the grid or of the graph that a view fills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    public partial class ViewReport : System.Windows.Forms.Form
    {
        private void get_files()
        {
            logs.get_logs(jobinfos, Logs.ALL, "");
            logs.concat_logs(jobinfos, Logs.ALL);
            sendreport_path = logs.path_send;
            geolocation_path = logs.path_geo;
            jobinfo = logs.combine_jobinfos(jobinfos);
            jobinfo.listname = jobinfos[0].listname;
        }

        /// <summary>
        /// Shows the data grid for a view: style 0 and STYLE_OPENSUMMARY are the status lists
        /// (no column headers), 9 the per-mailing summary whose mailing names link to the e-mail
        /// preview, 3 the click data with its webpage choice.
        /// </summary>
        private void datatable_style(int style)
        {
            tablelayout_display_datatable.Visible = true;
            datagridview.Visible = true;
            if (treeView1.SelectedNode != null) groupbox_display_table.Text = treeView1.SelectedNode.FullPath;
            datatable_label1.Text = "";
            datatable_label1.ForeColor = SystemColors.ControlText;
            combobox.Visible = style == 3;
            datagridview.ColumnHeadersVisible = style != 0 && style != STYLE_OPENSUMMARY;
            for (int i = datagridview.Columns.Count - 1; i >= 0; i--)
            {
                if (datagridview.Columns[i] is DataGridViewLinkColumn) datagridview.Columns.RemoveAt(i);
            }
            if (style == 9 && datagridview.Columns.Contains("Mailing Name"))
            {
                DataGridViewLinkColumn link = new DataGridViewLinkColumn();
                link.Name = link.HeaderText = link.DataPropertyName = "Mailing Name";
                int index = datagridview.Columns["Mailing Name"].Index;
                datagridview.Columns.RemoveAt(index);
                datagridview.Columns.Insert(index, link);
            }
            datagridview.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            mark_cells();
            fast_localization();
        }

        /// <summary>
        /// Shows the graph panel for a view: 0 delivery graph, 1 rate graphs, 2 histogram, 3
        /// summation, 8 top domains.
        /// </summary>
        private void graphics_style(int style)
        {
            Control graph = tableLayoutPanel23;
            switch (style)
            {
                case 0: graph = sendreportgraph; break;
                case 1: graph = tablelayout_column_chart; break;
                case 2: graph = OpenClickTableLayout; break;
                case 3: graph = tableLayoutPanel10; break;
            }
            graph.Visible = true;
            tablelayout_graphics.Visible = true;
            foreach (Control c in tablelayout_graphics.Controls)
            {
                int row = tablelayout_graphics.GetRow(c);
                if (row > 0) tablelayout_graphics.RowStyles[row] = c == graph ? new RowStyle(SizeType.Percent, 100F) : new RowStyle(SizeType.Absolute, 0F);
            }
        }

        /// <summary>
        /// Adds a "Local Time" column filled from the unix times in "Time", which the grid hides.
        /// </summary>
        private void convert_unixtime_to_localtime(ref DataTable dt, ref DataGridView dgv)
        {
            DateTime t = new DateTime();
            dt.Columns.Add("Local Time", typeof(DateTime));
            foreach (DataRow r in dt.Rows)
            {
                try
                {
                    Time.unixtime_to_time(Convert.ToInt32(r["Time"]), ref t);
                    r["Local Time"] = t;
                }
                catch { }
            }
            dgv.Columns["Time"].Visible = false;
        }

        /// <summary>
        /// Marks the delivery rows that did not succeed in red; sorting drops the marks, so this
        /// runs again after each sort.
        /// </summary>
        private void mark_cells()
        {
            if (!datagridview.Columns.Contains("Status")) return;
            foreach (DataGridViewRow r in datagridview.Rows)
            {
                r.DefaultCellStyle.ForeColor = Convert.ToString(r.Cells["Status"].Value) == "0" ? Color.Black : Color.Red;
            }
        }

        private void deselect()
        {
            datagridview.ClearSelection();
        }

        private void show_table(DataTable table, int style)
        {
            datagridview.DataSource = table;
            datatable_style(style);
        }

        /// <summary>
        /// Reads a joined log into a table; "Time" becomes "Local Time" unless convert_time is
        /// false. A missing log gives an empty table.
        /// </summary>
        private DataTable read_log(string path, bool convert_time)
        {
            CSVParser csv = new CSVParser();
            csv.convert_time = convert_time;
            if (!csv.set_file(path)) return new DataTable();
            return csv.get_datatable();
        }

        private void add_row(DataTable table, string text, object number, string percent)
        {
            table.Rows.Add(Localization.localize2(text), number, percent);
        }

        private DataTable new_status_table()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Status");
            table.Columns.Add("Numbers");
            table.Columns.Add("percent");
            return table;
        }

        /// <summary>
        /// -1 lists every delivery, -2 every one that was not successful, any other mode the rows
        /// with that status.
        /// </summary>
        private void display_sendreportdata(int mode)
        {
            csvparser.set_file(sendreport_path);
            DataTable table;
            if (mode == -1) table = csvparser.get_datatable();
            else if (mode == -2) table = csvparser.get_datatable_not_match(1, 0);
            else table = csvparser.get_datatable_match(1, mode);
            show_table(table, 1);
        }

        private void display_delivery_report_graph()
        {
            graphics_style(0);
            sendreportgraph.Series.Clear();
            Dundas.Charting.WinControl.Series s = sendreportgraph.Series.Add("Delivery Report");
            s.Type = Dundas.Charting.WinControl.SeriesChartType.Pie;
            string[] names = { "Emails Successfully Sent", "User Unknown", "Host Unknown", "Mailbox Full", "Relaying Denied", "Other Errors", "Delivery in Progress" };
            int[] numbers = { cache.get_successful("all"), cache.get_user_unknown("all"), cache.get_host_unknown("all"), cache.get_mailbox_full("all"), cache.get_relaying_denied("all"), cache.get_other_errors("all"), cache.get_not_yet_sent("all") };
            for (int i = 0; i < names.Length; i++)
            {
                s.Points.AddXY(Localization.localize2(names[i]), numbers[i]);
                s.Points[i].ToolTip = Localization.localize2(names[i]) + ": " + numbers[i].ToString() + " " + Global.percent2(numbers[i], cache.get_all_to_be_sent("all"));
            }
        }

        /// <summary>
        /// One column per mailing with the rate the getter gives for its id.
        /// </summary>
        private void display_rategraph(string name, Func<string, double> rate)
        {
            graphics_style(1);
            column_chart.Series.Clear();
            Dundas.Charting.WinControl.Series s = column_chart.Series.Add(Localization.localize2(name));
            foreach (JobInfo j in jobinfos)
            {
                s.Points.AddXY(j.nr.ToString() + " " + j.jobname, rate(j.id));
                s.Points[s.Points.Count - 1].ToolTip = j.jobname + "\n" + Localization.localize2(name) + ": " + Global.double_to_str(rate(j.id), 2) + "%";
            }
        }

        private void display_openrategraph() { display_rategraph("Open Rate (%)", cache.get_open_rate); }
        private void display_clickrategraph() { display_rategraph("Click Rate (%)", cache.get_click_rate); }
        private void display_forwardgraph() { display_rategraph("Forwarding Rate (%)", cache.get_forwarded_rate); }
        private void display_unsubscriptiongraph() { display_rategraph("Unsubscribe Rate (%)", cache.get_unsubscription_rate); }
        private void display_spamgraph() { display_rategraph("Complaint Rate (%)", cache.get_spam_rate); }

        /// <summary>
        /// Opens and clicks per step of stepsize seconds from the first of them, or their running
        /// totals when sum is set.
        /// </summary>
        private void display_openclickchart(Dundas.Charting.WinControl.Chart chart, bool sum)
        {
            chart.Series.Clear();
            DataTable[] tables = { read_log(logs.path_open, false), read_log(logs.path_click, false) };
            string[] names = { "Opened Emails", "Visited Webpages" };
            int first = int.MaxValue, last = 0;
            foreach (DataTable t in tables)
            {
                foreach (DataRow r in t.Rows)
                {
                    first = Math.Min(first, Convert.ToInt32(r["Time"]));
                    last = Math.Max(last, Convert.ToInt32(r["Time"]));
                }
            }
            for (int k = 0; k < tables.Length; k++)
            {
                Dundas.Charting.WinControl.Series s = chart.Series.Add(Localization.localize2(names[k]));
                if (first > last) continue;
                int[] counts = new int[(last - first) / stepsize + 1];
                foreach (DataRow r in tables[k].Rows) counts[(Convert.ToInt32(r["Time"]) - first) / stepsize]++;
                for (int i = 0; i < counts.Length; i++)
                {
                    if (sum && i > 0) counts[i] += counts[i - 1];
                    s.Points.AddXY(Time.unixtime_to_time(first + i * stepsize).ToString(), counts[i]);
                }
            }
        }

        private void display_openclickgraph()
        {
            graphics_style(2);
            if (openclickgraph_alldone) return;
            openclickgraph_alldone = true;
            display_openclickchart(openclickgraph, false);
        }

        private void display_openclicksummationgraph(ref ProgressLocal p)
        {
            graphics_style(3);
            display_openclickchart(chart1, true);
        }

        private void display_clickedlinks()
        {
            DataTable table = new DataTable();
            table.Columns.Add("URL");
            table.Columns.Add("Clicks", typeof(int));
            foreach (NumClickedLinks n in cache.get_clicked_links_num_clicked_links("all")) table.Rows.Add(n.url, n.clicks);
            show_table(table, 2);
        }

        /// <summary>
        /// The clicks on url, or on every webpage for "". Called from the tree, it also fills the
        /// webpage choice with "all" and the clicked webpages, most clicked first.
        /// </summary>
        private void display_clickreportdata(string url)
        {
            if (url == "")
            {
                top_urls_list = new List<string>();
                top_urls_list.Add("");
                combobox.Items.Clear();
                combobox.Items.Add(Localization.localize2("All Webpages"));
                foreach (NumClickedLinks n in cache.get_clicked_links_num_clicked_links("all"))
                {
                    top_urls_list.Add(n.url);
                    combobox.Items.Add(n.url + " (" + n.clicks.ToString() + ")");
                }
            }
            DataTable table = read_log(logs.path_click, true);
            if (url != "")
            {
                foreach (DataRow r in table.Select("URL <> '" + url.Replace("'", "''") + "'")) table.Rows.Remove(r);
            }
            show_table(table, 3);
        }

        private void display_openreportdata() { show_table(read_log(logs.path_open, true), 4); }
        private void display_unsubdata() { show_table(read_log(logs.path_unsub, true), 5); }
        private void display_spamdata() { show_table(read_log(logs.path_spam, true), 6); }
        private void display_forwarddata() { show_table(cache.get_forwarded_table("all"), 8); }

        private void display_opensummary()
        {
            DataTable table = new_status_table();
            add_row(table, "Emails Successfully Sent:", cache.get_successful("all"), "");
            add_row(table, "Opened Emails:", cache.get_opened_emails_total("all"), "");
            add_row(table, "Users who opened the Email:", cache.get_opened_emails_different_users("all"), "(" + Global.double_to_str(cache.get_open_rate("all"), 2) + "%)");
            add_row(table, "Avg. Reading Time (m:s):", cache.get_reading_time("all"), "");
            show_table(table, STYLE_OPENSUMMARY);
        }

        private void display_clicksummary()
        {
            DataTable table = new_status_table();
            add_row(table, "Users who opened the Email:", cache.get_opened_emails_different_users("all"), "");
            add_row(table, "Visited Webpages:", cache.get_clicked_links_total("all"), "");
            add_row(table, "Users who visited Webpages:", cache.get_clicked_links_different_users("all"), "(" + Global.double_to_str(cache.get_click_rate("all"), 2) + "%)");
            show_table(table, STYLE_OPENSUMMARY);
        }

        private void display_forwardsummary()
        {
            DataTable table = new_status_table();
            add_row(table, "Users who opened the Email:", cache.get_opened_emails_different_users("all"), "");
            add_row(table, "Forwarded Emails:", cache.get_forwarded_count("all"), "(" + Global.double_to_str(cache.get_forwarded_rate("all"), 2) + "%)");
            show_table(table, STYLE_OPENSUMMARY);
        }

        private void display_unsubsummary()
        {
            DataTable table = new_status_table();
            add_row(table, "Emails Successfully Sent:", cache.get_successful("all"), "");
            add_row(table, "Unsubscribed Users:", cache.get_unsubscription_num("all"), "(" + Global.double_to_str(cache.get_unsubscription_rate("all"), 2) + "%)");
            show_table(table, STYLE_OPENSUMMARY);
        }

        private void display_spamsummary()
        {
            DataTable table = new_status_table();
            add_row(table, "Emails Successfully Sent:", cache.get_successful("all"), "");
            add_row(table, "Spam Complaints:", cache.get_spam_num("all"), "(" + Global.double_to_str(cache.get_spam_rate("all"), 2) + "%)");
            show_table(table, STYLE_OPENSUMMARY);
        }
    }
}
