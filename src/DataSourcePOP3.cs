/*
 * Presents a POP3 mailbox as a read-only table, with one row per message and the sender's address
 * as the e-mail field. open_table connects through login, which reads "host" or "host:port" from
 * source and defaults to port 110. It then fetches the message list in one call and builds each
 * row from the sender, recipient, date, subject and unique ID, and closes the connection
 * afterwards. A reload is skipped while the where text is unchanged, the dataset is not limited
 * and no update is forced. open_source only tests the connection by logging in and disconnecting.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Rebex.Net;
using Rebex.Mail;

/// <summary>
/// Read-only data source that lists the messages of one POP3 account as rows.
/// </summary>
class DataSourcePOP3 : DataSource
{
    /// <summary>
    /// Index values for the BoolString built from aux1. open_table reads SETTING_DOWNLOADBODY with
    /// it.
    /// </summary>
    public const int SETTING_DOWNLOADBODY = 0;
    public const int SETTING_UNSEEN = 1;
    public const int SETTING_UNANSWERED = 2;

    /// <summary>
    /// A new Pop3 instance is assigned on every login, and close disconnects whichever instance is
    /// current.
    /// </summary>
    private Pop3 client;
    
    public DataSourcePOP3()
    {
        source_is_database_server = true;
        ask_for_catalog = false;
        ipuserpass_mode = 1;
        usage_notes = "Please enter the hostname of the POP3 email server and your user name/password.\n\n" +
            "If you want to specify a non-standard port, use <host>:<port> as server name.";
        id_ = 17;
        read_only = true;
        table = "";
        limit = false;
        // The single table "Table" and all its columns exist from construction, so the schema is
        // available before any download.
        dataset = new DataSet();
        DataTable dt = new DataTable();
        dt.TableName = "Table";
        dataset.Tables.Add(dt);
        dt.Columns.Add("EmailAddress");
        dt.Columns.Add("From");
        dt.Columns.Add("Name");
        dt.Columns.Add("To");
        dt.Columns.Add("Date");
        dt.Columns.Add("Subject");
        dt.Columns.Add("HTML");
        dt.Columns.Add("PlainText");
        dt.Columns.Add("Priority");
        dt.Columns.Add("ID");
        dt.Columns.Add("Seen");
        dt.Columns.Add("Answered");
        // Points the e-mail field at the column that open_table fills with the sender's address.
        email_address_field = "EmailAddress";
    }
    /// <summary>
    /// The source is read-only, so update has nothing to write.
    /// </summary>
    public override void update()
    {
    }
    public override string type()
    {
        return "POP3";
    }
    public override string details()
    {
        return "Connect to POP3 Email Servers";
    }

    public override bool select_source()
    {
        return select_source_databaseserver();
    }
    public override bool open_table()
    {
        BoolString aux_setting = new BoolString(aux1);

        // Rows already loaded are kept without connecting when the where text is unchanged, the
        // dataset is not limited and no update is forced. last_where and force_update are updated
        // only after a download succeeds, so a failed one is tried again on the next call.
        if (this.where == last_where && limited_dataset == false && force_update == false)
            return true;

        ProgressLocal progresslocal = null;
        // login runs before the rows are cleared, so when the connection fails the previous rows
        // stay in the table.
        if (login() == false)
            return false;
        try
        {
            DataTable dt = dataset.Tables[0];
            // Clearing the rows makes each download replace the earlier rows instead of appending
            // to them.
            dt.Rows.Clear();

            progresslocal = new ProgressLocal("Downloading headers...");
            // One call fetches the list with all list fields for every message, and the loop reads
            // From, To, Date, Subject and UniqueId from it.
            Pop3MessageCollection messages = client.GetMessageList(Rebex.Net.Pop3ListFields.All);
            int counter = messages.Count;
            if (limit && counter > 5)
            {
                counter = 5;
            }
            else
            {
                progresslocal.set_title("Downloading emails...");
                limited_dataset = false;
            }
            for (int i = 0; i < counter; i++)
            {
                if (progresslocal != null)
                    progresslocal.set(i, counter);
                DataRow row = dt.NewRow();
                string fromemail = "", toemail = "";
                System.Collections.ArrayList fromemails = new System.Collections.ArrayList();
                // When several addresses are extracted, the last one is used. If extraction
                // succeeds but finds none, the whole From text is used, and if it fails, fromemail
                // stays empty. For To there is no such fallback, so the column stays empty.
                if (Global.extract_email_address(messages[i].From.ToString(), ref fromemails))
                {
                    if (fromemails.Count > 0)
                        fromemail = fromemails[fromemails.Count - 1].ToString();
                    else
                        fromemail = messages[i].From.ToString();
                }
                System.Collections.ArrayList toemails = new System.Collections.ArrayList();
                if (Global.extract_email_address(messages[i].To.ToString(), ref toemails))
                {
                    if (toemails.Count > 0)
                        toemail = toemails[toemails.Count - 1].ToString();
                }
                row["EmailAddress"] = fromemail;
                aux_setting.get(SETTING_DOWNLOADBODY);
                try
                {
                    row["From"] = messages[i].From.ToString();
                    row["Name"] = messages[i].From.ToString().Replace("<" + fromemail + ">", "").Replace(fromemail, "");
                }
                catch { }
                row["To"] = toemail;
                row["Date"] = messages[i].Date;
                row["Subject"] = messages[i].Subject;
                // UniqueId fills the ID column, and HTML, PlainText, Priority, Seen and Answered
                // get no value in this loop.
                row["ID"] = messages[i].UniqueId;
                dt.Rows.Add(row);
            }
            if (progresslocal != null)
                progresslocal.end();
            // The server session is closed after all rows are built. Any exception instead
            // closes it, ends the progress window, shows the reason and returns false.
            close();
        }
        catch (Exception e)
        {
            close();
            if (progresslocal != null)
                progresslocal.end();
            MyMessageBox.Show("Cannot download emails.\n\nReason: " + e.Message, "Download failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        last_where = this.where;
        force_update = false;
        return true;
    }
    public override bool select_table()
    {
        return true;
    }
    public override bool define_where()
    {
        return true;
    }
    public override bool select_email_field()
    {
        return true;
    }

    private bool login()
    {
        try
        {
            if (catalog == "")
                catalog = "Inbox";

            client = new Pop3();
            int port;
            // A source such as host:995 connects to port 995, while a plain host uses 110. A port
            // that is not a number throws, and the catch reports it as a connection failure.
            string[] s = StringUtil.str_to_strarray(this.source, ":");
            if (s.Length == 2)
            {
                port = Convert.ToInt32(s[1]);
            }
            else
            {
                port = 110;
            }
            client.Connect(s[0], port);
            // Connect and Login run inside the same try, so a failure in either shows the reason
            // and returns false.
            client.Login(username, password);
        }
        catch (Exception e)
        {
            MyMessageBox.Show("Cannot conntect to email server.\n\nReason: " + e.Message, "Connection failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
        return true;
    }
    private void close()
    {
        try
        {
            client.Disconnect();
        }
        catch { }
    }
    /// <summary>
    /// Only tests that the server accepts the credentials; the connection is closed again whether
    /// or not login succeeded.
    /// </summary>
    public override bool open_source()
    {
        bool connected = login();
        close();
        return connected;
    }
}
