/*
 * Reads messages from an IMAP folder into a DataTable for use as a recipient source. Each row
 * holds one message's sender address, name, recipient, subject, date, flags and, optionally, its
 * bodies. open_table logs in and lists or searches the selected folder. For each message it takes
 * headers and bodies from a per-account local cache when present, fetches from the server only
 * what is missing, and writes it back. update pushes Seen, Answered and deletions made in the
 * table back to the server. Server work starts with login, which creates a new client, and ends
 * with close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Rebex.Net;
using Rebex.Mail;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// Name and message count of one server folder, filled by update_folders.
/// </summary>
public class DataSourceIMAP_Folder
{
    public string name;
    public int recent_count;
}

public class DataSourceIMAP: DataSource
{
    private Imap client;
    /// <summary>
    /// Starts at a fixed non-empty value, so an empty catalog (the inbox) does not match it and the
    /// first open_table call always downloads.
    /// </summary>
    private string last_catalog = "jflgkmlknmlsdn";

    public List<DataSourceIMAP_Folder> list_folders;

    /// <summary>
    /// Bit positions read from the BoolString that open_table builds from aux1.
    /// </summary>
    public const int SETTING_DOWNLOADBODY = 0;
    public const int SETTING_UNSEEN = 1;
    public const int SETTING_UNANSWERED = 2;
    /// <summary>
    /// Whole cache table, loaded by get_cached_datatable without contacting the server; null until
    /// then, or when no cache file exists.
    /// </summary>
    public DataTable cacheddatatable;

    /// <summary>
    /// Rebuilds list_folders from scratch on every call, so it is empty, not stale, when login or
    /// the listing fails.
    /// </summary>
    public bool update_folders()
    {
        list_folders = new List<DataSourceIMAP_Folder>();

        if (!login())
            return false;

        try
        {
            ImapFolderCollection folders = client.GetFolderList();

            foreach (ImapFolder folder in folders)
            {
                DataSourceIMAP_Folder f = new DataSourceIMAP_Folder();
                f.name = folder.Name;
                // The count stored here is the folder's recent-message count as reported by the
                // server.
                f.recent_count = folder.RecentMessageCount;
                list_folders.Add(f);
            }
        }
        catch
        {
            close();
            return false;
        }

        close();
        return true;
    }

    /// <summary>
    /// Returns true at once when the table is already loaded. Otherwise it opens the cache file for
    /// the current connection settings only if that file exists, and never creates one.
    /// </summary>
    public bool get_cached_datatable()
    {
        if (cacheddatatable != null)
            return true;

        DBCache db_cache = setup_db_cache();

        if (db_cache.cache_exists())
        {
            db_cache.open_db();
            cacheddatatable = db_cache.datatable();
            
            return true;
        }

        cacheddatatable = null;

        return false;
    }

    /// <summary>
    /// Writes table edits back to the server, logging in only at the first row that needs it, so an
    /// unchanged table causes no connection.
    /// </summary>
    public override void update()
    {
        bool isloggedin = false;

        try
        {
            foreach (DataRow row in dataset.Tables[0].Rows)
            {
                // Every row marked seen gets the flag added, whether it changed or not; adding a
                // flag the message already has leaves it unchanged on the server.
                if (row.RowState != DataRowState.Deleted && row["Seen"].ToString() == "True")
                {
                    if (!isloggedin)
                    {
                        login();
                        isloggedin = true;
                    }

                    client.SetMessageFlags(row["ID"].ToString(), ImapFlagAction.Add, ImapMessageFlags.Seen);
                }

                if (row.RowState != DataRowState.Deleted && row["Answered"].ToString() == "True")
                {
                    if (!isloggedin)
                    {
                        login();
                        isloggedin = true;
                    }
                    client.SetMessageFlags(row["ID"].ToString(), ImapFlagAction.Add, ImapMessageFlags.Answered);
                }

                if (row.RowState == DataRowState.Deleted)
                {
                    if (!isloggedin)
                    {
                        login();
                        isloggedin = true;
                    }
                    client.DeleteMessage(row["ID", DataRowVersion.Original].ToString());
                }
            }

            // Accepting changes clears the Deleted row states, so the same deletions are not sent
            // again on the next update.
            dataset.AcceptChanges();
            close();
        }
        catch (Exception e)
        {
            close();
            MyMessageBox.Show(e.Message);
        }
    }
    
    public DataSourceIMAP()
    {
        // source holds host or host:port as get_host and get_port read it, and catalog holds the
        // folder, where empty means the inbox.
        source_is_database_server = true;
        ask_for_catalog = true;
        ipuserpass_mode = 1;
        usage_notes = "Please enter the hostname of the IMAP email server and your user name/password.\n\n" +
                      "You can specify an IMAP folder or leave this field blank, if you want to access your inbox folder.\n\n" +
                      "If you want to specify a non-standard port, use <host>:<port> as server name.";

        id_ = 16;
        read_only = false;
        cannot_be_edited = true;
        table = "";
        limit = false;
        email_address_field = "EmailAddress";
    }

    public override string type()
    {
        return "IMAP";
    }

    public override string details()
    {
        return "Connect to IMAP Email Servers";
    }

    public override bool select_source()
    {
        return select_source_databaseserver();
    }

    /// <summary>
    /// The cache key joins source, username, password and catalog with newlines, so each server,
    /// account and folder combination gets its own cache file. Changing any of them starts with an
    /// empty cache.
    /// </summary>
    private DBCache setup_db_cache()
    {
        List<DBCache_Column> db_columns = new List<DBCache_Column>();

        db_columns.Add(new DBCache_Column("EmailAddress", System.Type.GetType("System.String")));
        db_columns.Add(new DBCache_Column("Name", System.Type.GetType("System.String")));
        db_columns.Add(new DBCache_Column("To", System.Type.GetType("System.String")));
        db_columns.Add(new DBCache_Column("Subject", System.Type.GetType("System.String")));
        db_columns.Add(new DBCache_Column("Date", System.Type.GetType("System.DateTime")));
        db_columns.Add(new DBCache_Column("Priority", System.Type.GetType("System.String")));
        db_columns.Add(new DBCache_Column("PlainText", System.Type.GetType("System.String")));
        db_columns.Add(new DBCache_Column("HTML", System.Type.GetType("System.String")));
        db_columns.Add(new DBCache_Column("HTMLSimple", System.Type.GetType("System.String")));
        db_columns.Add(new DBCache_Column("Seen", System.Type.GetType("System.Boolean")));
        db_columns.Add(new DBCache_Column("Answered", System.Type.GetType("System.Boolean")));

        return new DBCache(source + "\n" + username + "\n" + password + "\n" + catalog, db_columns);
    }

    /// <summary>
    /// Rebuilds the table from the server unless where and catalog are unchanged, the previous
    /// result was not limited and no update was forced; in that case the existing dataset is kept.
    /// </summary>
    public override bool open_table()
    {
        BoolString settings = new BoolString(aux1);

        if ((where == last_where) && (!limited_dataset) && !force_update && (catalog == last_catalog))
            return true;

        dataset = new DataSet();
        DataTable table = new DataTable();

        table.TableName = "Table";
        dataset.Tables.Add(table);

        table.Columns.Add("EmailAddress");
        table.Columns.Add("Name");
        table.Columns.Add("To");
        table.Columns.Add("Subject");
        table.Columns.Add("Date", System.Type.GetType("System.DateTime"));
        
        table.Columns.Add("Seen", System.Type.GetType("System.Boolean"));
        table.Columns.Add("Answered", System.Type.GetType("System.Boolean"));
        
        // Body columns exist only with the download-body setting, so code reading HTML or
        // PlainText must check that setting first.
        if (settings.get(SETTING_DOWNLOADBODY))
        {
            table.Columns.Add("HTML");
            table.Columns.Add("HTMLSimple");
            table.Columns.Add("PlainText");
            table.Columns.Add("Priority");
        }

        table.Columns.Add("ID");

        ProgressLocal progress = null;

        try
        {
            if (!login())
                return false;

            DBCache db_cache = setup_db_cache();
            db_cache.open_db();
            
            progress = new ProgressLocal("Downloading headers...");
            
            ImapMessageCollection list;
            
            // Unseen-only takes precedence over unanswered-only when both settings are on; with
            // neither, the whole folder is listed.
            if(settings.get(SETTING_UNSEEN))
              list = client.Search(ImapListFields.All,ImapSearchParameter.HasFlagsNoneOf(ImapMessageFlags.Seen));
            else if(settings.get(SETTING_UNANSWERED))
              list = client.Search(ImapListFields.All,ImapSearchParameter.HasFlagsNoneOf(ImapMessageFlags.Answered));
            else
              list = client.GetMessageList(ImapListFields.All);
            
            int count = list.Count;

            // With limit on, at most five messages are read, for example 5 of 120. In that case
            // the progress title stays on headers and limited_dataset is not cleared.
            if (limit && count > 5)
            {
                count = 5;
            }
            else
            {
                progress.set_title("Downloading emails...");
                limited_dataset = false;
            }

            for (int i = 0; i < count; i++)
            {
                if(progress != null)
                  progress.set(i, count);
                
                DataRow row = table.NewRow();
                ArrayList email_addresses = new ArrayList();

                string html = "";
                string plaintext = "";
                string email_address = "";
                string emailto = "";
                string subject = "";
                
                string emailfullname = "";
                string simpletext = "";
                // The server's unique ID is both the cache key and the table's ID column, which
                // update later passes back to the server.
                string unique_id = list[i].UniqueId;
                bool doesexist = db_cache.get(unique_id);
                bool seen = list[i].IsSeen;
                bool answered = list[i].IsAnswered;
                string priority = "";

                DateTime date;

                // Cache hit: headers come from the cache, and the server is asked only for a
                // missing body and for changed flags.
                if (doesexist)
                {
                    if (settings.get(SETTING_DOWNLOADBODY))
                    {
                        html = db_cache.datarow["HTML"].ToString();
                        plaintext = db_cache.datarow["PlainText"].ToString();
                        simpletext = db_cache.datarow["HTMLSimple"].ToString();

                        // Both bodies empty means the message was cached without its body, because
                        // a fetched empty body is stored as the EMPTYSTRING marker and not as
                        // empty text.
                        if ((html == "") && (plaintext == ""))
                        {
                            MailMessage message = client.GetMailMessage(unique_id);
                            
                            html = message.BodyHtml;
                            plaintext = message.BodyText;
                            priority = (message.Priority.ToString());
                            
                            if ((html == "") && (plaintext == ""))
                            {
                                html = DBCache.EMPTYSTRING;
                                plaintext = DBCache.EMPTYSTRING;
                            }
                            
                            StripHTML.doit(html, ref simpletext);
                            
                            db_cache.datarow["HTML"] = html;
                            db_cache.datarow["PlainText"] = plaintext;
                            db_cache.datarow["HTMLSimple"] = simpletext;
                            db_cache.datarow["Priority"] = priority;
                            
                            db_cache.update();

                            // As on a cache miss, fetching the body of an unread message must not
                            // leave it marked seen.
                            if (!seen)
                                client.SetMessageFlags(unique_id, ImapFlagAction.Remove, ImapMessageFlags.Seen);
                        }
                    }

                    email_address = db_cache.datarow["EmailAddress"].ToString();
                    subject = db_cache.datarow["Subject"].ToString();
                    emailto = db_cache.datarow["To"].ToString();
                    date = Convert.ToDateTime(db_cache.datarow["Date"]);
                    emailfullname = db_cache.datarow["Name"].ToString();
                    priority = db_cache.datarow["Priority"].ToString();
                    
                    // Flags can change on the server after caching, so the cached Seen and
                    // Answered values are overwritten with the current ones.
                    if(Convert.ToBoolean(db_cache.datarow["Seen"])!=seen)
                    {
                        db_cache.datarow["Seen"]=seen;
                        db_cache.update();
                    }
                    
                    if(Convert.ToBoolean(db_cache.datarow["Answered"])!=answered)
                    {
                        db_cache.datarow["Answered"]=answered;
                        db_cache.update();
                    }

                }
                else
                {
                    // Cache miss: only basic header fields are fetched first.
                    ImapMessageInfo messageInfo = client.GetMessageInfo(unique_id, ImapListFields.BasicFields);

                    try
                    {
                        // Dates are kept in UTC in the cache and turned into local time only when
                        // the output row is filled; a date that cannot be read becomes the current
                        // time.
                        date = messageInfo.Date.UniversalTime;
                    }
                    catch
                    {
                        date = DateTime.Now;
                    }

                    subject = messageInfo.Subject;
                    
                    // The last address found in From is used, and the raw From text is the
                    // fallback when none is extracted.
                    if (Global.extract_email_address(messageInfo.From.ToString(),ref email_addresses))
                    {
                        if (email_addresses.Count > 0)
                          email_address = email_addresses[email_addresses.Count-1].ToString();
                        else
                          email_address = messageInfo.From.ToString();
                    }
                    else
                    {
                        email_address = messageInfo.From.ToString();
                    }
                    
                    email_addresses = new ArrayList();
                    
                    if (Global.extract_email_address(messageInfo.To.ToString(), ref email_addresses))
                    {
                        if (email_addresses.Count > 0)
                          emailto = email_addresses[email_addresses.Count - 1].ToString();
                    }
                    
                    try
                    {
                        emailfullname = messageInfo.From.ToString().Replace("<" + email_address + ">", "").Replace(email_address, "");
                    }
                    catch
                    {}

                    if (emailfullname == "") emailfullname = email_address;
                    
                    if (settings.get(SETTING_DOWNLOADBODY))
                    {
                        MailMessage message = client.GetMailMessage(unique_id);
                        
                        html = message.BodyHtml;
                        plaintext = message.BodyText;
                        priority = (message.Priority.ToString());
                       
                        StripHTML.doit(html, ref simpletext);

                        // An empty body is stored as the marker so that the cache-hit branch does
                        // not fetch it again on every open.
                        if ((html == "") && (plaintext == ""))
                        {
                            html = DBCache.EMPTYSTRING;
                            plaintext = DBCache.EMPTYSTRING;
                        }
                    }

                    // Fetching the full message can set the Seen flag on the server, so for an
                    // unread message the flag is removed again to leave the mailbox as it was.
                    if (!messageInfo.IsSeen)
                        client.SetMessageFlags(unique_id, ImapFlagAction.Remove, ImapMessageFlags.Seen);

                    // The new row is added to the cache table and saved here; the output row below
                    // is filled from the same local values.
                    db_cache.NewDataRow();
                    db_cache.datarow["ID"] = unique_id;
                    db_cache.datarow["Name"] = emailfullname;
                    db_cache.datarow["EmailAddress"] = email_address;
                    db_cache.datarow["To"] = emailto;
                    db_cache.datarow["Date"] = date;
                    db_cache.datarow["Subject"] = subject;
                    db_cache.datarow["HTML"] = html;
                    db_cache.datarow["PlainText"] = plaintext;
                    db_cache.datarow["Priority"] = priority;
                    db_cache.datarow["HTMLSimple"] = simpletext;
                    db_cache.datarow["Seen"] = seen;
                    db_cache.datarow["Answered"] = answered;

                    db_cache.AddRow();
                    db_cache.update();
                }

                row["ID"] = unique_id;
                row["EmailAddress"] = email_address;
                row["Name"] = emailfullname;
                row["To"] = emailto;
                row["Date"] = date.ToLocalTime();
                row["Subject"] = subject;
                row["Seen"] = seen;
                row["Answered"] = answered;
                
                if (settings.get(SETTING_DOWNLOADBODY))
                {
                    // The marker is turned back into empty text so it never reaches the output
                    // table.
                    if ((html == DBCache.EMPTYSTRING) && (plaintext == DBCache.EMPTYSTRING))
                    {
                        html = "";
                        plaintext = "";
                    }

                    row["HTML"] = html;
                    row["PlainText"] = plaintext;
                    row["HTMLSimple"] = simpletext;
                    row["Priority"] = priority;
                }

                table.Rows.Add(row);
            }
            
            // A final save after the loop, then AcceptChanges so the fresh rows do not count as
            // additions when update runs.
            db_cache.update();
            table.AcceptChanges();

            if (progress != null)
                progress.end();

            close();
        }
        catch (Exception e)
        {
            close();
            if (progress != null)
                progress.end();

            // Any server or cache error aborts the download with a message box and a false result.
            MyMessageBox.Show("Cannot download emails.\n\nReason: " + e.Message,
                "Download failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        // The comparison values are recorded only after a download succeeded, so a failed one is
        // tried again on the next call.
        last_where = where;
        last_catalog = catalog;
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

    /// <summary>
    /// Reads the port after a colon in source; for example, "mail.example.com:993" gives 993.
    /// Without exactly one colon, the IMAP default 143 is used.
    /// </summary>
    private int get_port()
    {
        int port = 143;

        string[] server_portarray = StringUtil.str_to_strarray(source, ":");

        if (server_portarray.Length == 2)
            port = Convert.ToInt32(server_portarray[1]);

        return port;
    }

    private string get_host()
    {
        return StringUtil.str_to_strarray(source, ":")[0];
    }

    /// <summary>
    /// Connects with up to three attempts, each on a new Imap client and with no pause between
    /// them. It then logs in and selects the catalog folder, or Inbox when catalog is empty. Every
    /// failure shows a message box and returns false.
    /// </summary>
    private bool login()
    {
        int counter = 0;
        bool connection_established = false;
        string defaultfolder = catalog;

        while (!connection_established)
        {
            try
            {
                client = new Imap();

                if (catalog == "")
                    defaultfolder = "Inbox";

                client.Connect(get_host(), get_port());
                connection_established = true;
            }
            catch (Exception e)
            {
                counter++;

                if (counter == 3)
                {
                    MyMessageBox.Show("Cannot conntect to email server.\n\nReason: " + e.Message,
                                "Connection failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
        }

        try
        {
            client.Login(username, password);
            client.SelectFolder(defaultfolder);
        }
        catch (Exception e)
        {
            close();
            MyMessageBox.Show("Cannot conntect to email server.\n\nReason: " + e.Message,
                              "Connection failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Disconnect errors are ignored, so closing an already broken connection does not raise.
    /// </summary>
    private void close()
    {
        try
        {
            client.Disconnect();
        }
        catch
        { }
    }

    /// <summary>
    /// Used as a connection test: logs in and disconnects again, returning whether login succeeded.
    /// </summary>
    public override bool open_source()
    {
        bool result = login();
        close();
        return result;
    }
}
