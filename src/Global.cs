/*
 * Program-wide state and helpers: the exit and hidden-window flags, the delimiter of stored
 * records, MD5 as lower-case hex text, e-mail address checks and parts, percentages, the client
 * version and its comparison, and the links to support, registration and documentation.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MineVan
{
    static class Global
    {
        /// <summary>
        /// Set by any start window that ends the program before the message loop runs.
        /// </summary>
        public static bool exit = false;
        public static bool BETA = false;
        /// <summary>
        /// Separates the fields of stored records (open strings, list items); UTF8.ToUTF8 never
        /// produces it.
        /// </summary>
        public static string Delimiter = "#|#";
        static bool hide_windows = false;
        static Regex email_regex = new Regex(@"[A-Za-z0-9._%+\-]+@[A-Za-z0-9.\-]+\.[A-Za-z]{2,}");

        public static bool IsDev()
        {
            return System.Diagnostics.Debugger.IsAttached;
        }

        /// <summary>
        /// Hashes the text's characters as single bytes (code page 28591, as LocalFile reads
        /// files), so the hash of a file read as text equals the hash of its bytes.
        /// </summary>
        public static string MD5(string s)
        {
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.GetEncoding(28591).GetBytes(s));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public static bool HideWindows()
        {
            return hide_windows;
        }

        public static void HideWindows(bool b)
        {
            hide_windows = b;
        }

        public static bool valid_email(string s)
        {
            Match m = email_regex.Match(s.Trim());
            return m.Success && m.Length == s.Trim().Length;
        }

        /// <summary>
        /// Adds every address found in s to list; false when there is none.
        /// </summary>
        public static bool extract_email_address(string s, ref ArrayList list)
        {
            bool found = false;
            foreach (Match m in email_regex.Matches(s))
            {
                list.Add(m.Value);
                found = true;
            }
            return found;
        }

        public static bool get_user_from_email(string s, ref string user)
        {
            int i = s.IndexOf('@');
            if (i <= 0)
                return false;
            user = s.Substring(0, i);
            return true;
        }

        public static bool get_domain_from_email(string s, ref string domain)
        {
            int i = s.IndexOf('@');
            if (i < 0 || i == s.Length - 1)
                return false;
            domain = s.Substring(i + 1);
            return true;
        }

        /// <summary>
        /// A column name as formulas may write it: every character other than a letter, digit or
        /// underscore becomes an underscore.
        /// </summary>
        public static string get_valid_fieldname(string s)
        {
            return Regex.Replace(s, @"[^A-Za-z0-9_]", "_");
        }

        public static double percent3(int a, int b)
        {
            if (b == 0)
                return 0;
            return 100.0 * a / b;
        }

        public static string percent2(int a, int b)
        {
            return "(" + double_to_str(percent3(a, b), 2) + "%)";
        }

        public static string double_to_str(double d, int digits)
        {
            return d.ToString("F" + digits.ToString());
        }

        public static string client_version2()
        {
            Version v = typeof(Global).Assembly.GetName().Version;
            return v.Major + "." + v.Minor + "." + v.Build;
        }

        /// <summary>
        /// True when v is a version above this client's; an empty or unreadable v is not newer.
        /// </summary>
        public static bool is_newer_version(string v)
        {
            try
            {
                return new Version(v.Trim()) > new Version(client_version2());
            }
            catch
            {
                return false;
            }
        }

        public static void open_url(string url)
        {
            new OpenURL(url).doit();
        }

        public static void wizard_resize(KellermanSoftware.ThemedWizard.Wizard w)
        {
            w.Dock = DockStyle.Fill;
        }

        public static string registration_url()
        {
            return Branding.Registration_Homepage;
        }

        public static string upgrade_features_url()
        {
            return Branding.Features_Homepage;
        }

        public static void send_email_to_support()
        {
            open_url("mailto:" + Branding.Support_Email_Address);
        }

        public static void submit_bug()
        {
            open_url("mailto:" + Branding.Bug_Email_Address);
        }

        public static void about()
        {
            MyMessageBox.Show(Branding.Application_Name + "\n" + Localization.localize2("Version") + " " + client_version2()
                + "\n\n" + Branding.Postal_Address, Branding.Application_Name);
        }

        public static void online_documentation()
        {
            open_url(Branding.Help_Root);
        }

        public static void export_table(
            ref DataGridView datagridview)
        {
            ProgressLocal pl = null;
            DataSource datasource_outserts = null;
            DataTable dataTable_export = null;
            int i = 0;
            int col;
            DataRow dr;
            
            ReportExport rex = new ReportExport();
            // The dialog supplies format (0 for Excel, 1 for CSV) and filename; cancelling it
            // exports nothing.
            DialogResult dialog_result = rex.ShowDialog();
            if (dialog_result != DialogResult.OK)
                return;

            pl = new ProgressLocal("Exporting Data.");
            pl.set(0, 100);

            switch (rex.format)
            {
                case 0: // export from DataGridView to Excel 

                    // 65535 records plus the header row written below fill 65536 sheet rows.
                    if (datagridview.Rows.Count > 65535)
                    {
                        throw new MyException("Excel Files can only be used up to 65535 records.\nPlease select a differnt export format.");
                    }

                    datasource_outserts = new DataSourceExcel();
                    datasource_outserts.source = rex.filename;

                    if (!datasource_outserts.create_empty_database())
                        throw new MyException("Cannot create file.");
                    if (!datasource_outserts.open_source())
                        throw new MyException("Cannot open source.");
                    if (!datasource_outserts.select_table())
                        throw new MyException("Cannot select table.");
                    if (!datasource_outserts.open_table())
                        throw new MyException("Cannot open table.");

                    dataTable_export = datasource_outserts.dataset.Tables[0];

                    // For Excel, the visible column headers are written as the first data row, in
                    // grid column order.
                    dr = dataTable_export.NewRow();
                    col = 0;
                    foreach (DataGridViewTextBoxColumn dc in datagridview.Columns)
                    {
                        if (dc.Visible == true)
                        {
                            dr[col] = dc.HeaderText;
                            col++;
                        }
                    }
                    dataTable_export.Rows.Add(dr);

                    break;

                case 1: // export from DataGridView to csv			                  

                    datasource_outserts = new DataSourceCSV();
                    datasource_outserts.aux1 = "Delimited(;)";
                    datasource_outserts.source = rex.filename;
                    // For CSV, an in-memory table is built with one column per visible grid
                    // column, named by its header and held in a table called "Table".
                    datasource_outserts.dataset = new DataSet();
                    
                    dataTable_export = new DataTable();

                    foreach (DataGridViewTextBoxColumn dc in datagridview.Columns)
                    {
                        if (dc.Visible == true)
                        {                            
                            dataTable_export.Columns.Add(dc.HeaderText);
                        }
                    }
                    datasource_outserts.dataset.Tables.Add(dataTable_export);
                    datasource_outserts.dataset.Tables[0].TableName = "Table";
                    break;
            }
            
            foreach (DataGridViewRow dgr in datagridview.Rows)
            {
                // Only visible columns are copied and col counts only those, so each value lands
                // under its header position. Cells are looked up by header text.
                col = 0;

                dr = dataTable_export.NewRow();
                foreach (DataGridViewTextBoxColumn dc in datagridview.Columns)
                {
                    if (dc.Visible == true)
                    {
                        dr[col] = dgr.Cells[dc.HeaderText].Value;
                        col++;
                    }
                }
                dataTable_export.Rows.Add(dr);                
        
                i++;
                pl.set(i, datagridview.Rows.Count);
            }
            pl.end();


            // Until now the rows exist only in dataTable_export; update writes them to the chosen
            // file.
            pl = new ProgressLocal("Writing Data.");
            
            // if the Excel File already exists / overwrite it
            datasource_outserts.update();
            pl.end();
        }
    }
}
