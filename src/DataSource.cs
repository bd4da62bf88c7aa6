/*
 * DataSource holds one subscriber list as an ADO.NET DataSet loaded from a single table over
 * either an OLE DB or an ODBC connection, and each subclass supplies only its source dialog and
 * connection string. Opening follows a fixed chain: select_source, open_source, select_table,
 * open_table, then column selection. The same chain runs without dialogs from a saved delimited
 * open string. Edits are written back by update through a command-builder adapter, and
 * convert_to_msaccess copies the loaded table into a new Access file whose open string is then
 * saved instead. Counter groups keyed observations into five tallies per key and ranks the keys by
 * total.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Data.Odbc;
using MineVan;


/// <summary>
/// Base class whose virtual steps return empty strings or true, so a subclass overrides only the
/// steps its source needs.
/// </summary>
public class DataSource
{
    public string surname_column="";
    public string firstname_column = "";
    public DataSet dataset;
    public OdbcConnection odbcconnection;
    public OdbcDataAdapter odbcdataadaper;
    public OleDbConnection connection;
    public OleDbDataAdapter dataadapter;
    /// <summary>
    /// Raw SQL text appended after the SELECT in open_table and stored as field 8 of the open
    /// string.
    /// </summary>
    public string @where = "";
    /// <summary>
    /// Filter used for the dataset now held; open_table compares it with where to decide whether to
    /// query again.
    /// </summary>
    public string last_where = "hjkhjkhjk";
    public List<string> tables;
    public string table;
    public string source;
    public string username = "";
    public string password = "";
    public string catalog = "";
    public string aux1 = "";
    public string aux2 = "";
    public string aux3 = "";
    public string aux4 = "";
    public string aux5 = "";
    public string order = "";
    public string email_address_field;
    public string name;
    public string database_name;
    public bool read_only;
    /// <summary>
    /// True while the dataset may hold only the first 200 rows; open_table clears it when it runs a
    /// full load.
    /// </summary>
    public bool limited_dataset = true;
    /// <summary>
    /// Set by convert_to_msaccess; while non-null, generate_open_string describes this Access copy
    /// instead of this source.
    /// </summary>
    public DataSourceAccess datasource_dest;
    public bool source_is_database_server = false;
    public bool ask_for_catalog = false;
    public string usage_notes = "";
    public int ipuserpass_mode = 0;
    /// <summary>
    /// When true, open_table fetches at most 200 rows.
    /// </summary>
    public bool limit = false;
    public bool cannot_be_edited = false;
    
        /// <summary>
        /// Set by open_source_oledb or open_source_odbc; update, select_table and open_table use
        /// whichever connection is flagged.
        /// </summary>
        private bool use_oledb;
        private bool use_odbc;

        /// <summary>
        /// Subclass constructors set this; 0 means no type has been assigned.
        /// </summary>
        protected int id_ = 0;
        public int id() {
            // Throws rather than returning 0, so an open string is never written with an unset id.
            if (id_ == 0) {
                throw new MyException("id not set.");
            }
            return id_;
        }

    /// <summary>
    /// Filled by add_new_subscribers with the email addresses it imported, sorted.
    /// </summary>
    public System.Collections.ArrayList new_subscribers = null;
    /// <summary>
    /// Forces the next open_table call to query again even when its cached data would match;
    /// open_table resets it.
    /// </summary>
    public bool force_update = false;

    public virtual string type() {
        return "";
    }
    
        
        public virtual string details() {
            return "";
        }
        
    
    
        public virtual bool select_source() {
            return true;
        }
    
    
        public virtual bool open_source() {
            return true;
        }
    
    
        public DataTable datatable() {
            return dataset.Tables[0];
        }

    public virtual void rollback()
    {
        // Discards uncommitted edits, returning rows to their state after the last Fill or
        // successful Update.
        dataset.Tables[0].RejectChanges();
    }

        public virtual void update() 
        {
            // The connection is open only for the Update and is closed again, the same way
            // open_table leaves it closed between calls.
            try {
                if (use_oledb) {
                    connection.Open();
                    dataadapter.Update(dataset);
                    connection.Close();
                }
                if (use_odbc) {
                    odbcconnection.Open();
                    odbcdataadaper.Update(dataset);
                    odbcconnection.Close();
                }
            } catch (Exception e1) {
                // Errors while closing are swallowed so they cannot hide the update error. The
                // user gets a warning and no exception propagates, so callers cannot tell whether
                // the write succeeded.
                try {
                    if (use_oledb) connection.Close();
                    if (use_odbc) odbcconnection.Close();
                } catch {
                }
                MyMessageBox.Show("Update command of database failed.\n\nReason: " + e1.Message, "Update failed.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        public string generate_deleted_open_string() 
        {
            //in case of a deleted subscriber server, the database-id in the database is negated!
            string ret;
            // id_ is negated only for one generate_open_string call and then restored, so id() is
            // unchanged afterwards. With datasource_dest null, id_ 6 yields a string starting with
            // -6.
            int id_tmp = id_;
            id_ *= -1;
            ret = generate_open_string();
            id_ = id_tmp;
            return ret;
        }

        public virtual string generate_open_string() 
        {
            if (datasource_dest != null) return datasource_dest.generate_open_string();

            // Fourteen fields in fixed order, each text value passed through UTF8.ToUTF8 and
            // joined by Global.Delimiter; read_open_string expects exactly this order and count.
            return id().ToString() + Global.Delimiter
                + UTF8.ToUTF8(name) + Global.Delimiter
                + UTF8.ToUTF8(source) + Global.Delimiter
                + UTF8.ToUTF8(table) + Global.Delimiter
                + UTF8.ToUTF8(email_address_field) + Global.Delimiter
                + UTF8.ToUTF8(username) + Global.Delimiter
                + UTF8.ToUTF8(password) + Global.Delimiter
                + UTF8.ToUTF8(catalog) + Global.Delimiter
                + UTF8.ToUTF8(where) + Global.Delimiter 
                + UTF8.ToUTF8(aux1) + Global.Delimiter 
                + UTF8.ToUTF8(aux2) + Global.Delimiter 
                + UTF8.ToUTF8(aux3) + Global.Delimiter 
                + UTF8.ToUTF8(aux4) + Global.Delimiter 
                + UTF8.ToUTF8(aux5);
        }

    public virtual bool read_open_string(string database_name_, string s)
    {
        try {
            // database_name is assigned before any check, so it changes even when the string is
            // then rejected.
            database_name = database_name_;
            string[] data;

            data = StringUtil.str_to_strarray(s, Global.Delimiter);
            // Any string that does not split into exactly 14 fields is rejected.
            if (data.Length != 14) return false;
            // The stored id must equal this type's id, so a string saved by another source type is
            // refused. A non-numeric first field throws and the catch returns false.
            if (System.Convert.ToInt32(data[0]) != id()) return false;

            name = UTF8.ToStr(data[1]);
            source = UTF8.ToStr(data[2]);

            table = UTF8.ToStr(data[3]);
            email_address_field = UTF8.ToStr(data[4]);

            username = UTF8.ToStr(data[5]);
            password = UTF8.ToStr(data[6]);
            catalog = UTF8.ToStr(data[7]);

            where = UTF8.ToStr(data[8]);
            aux1 = UTF8.ToStr(data[9]);
            aux2 = UTF8.ToStr(data[10]);
            aux3 = UTF8.ToStr(data[11]);
            aux4 = UTF8.ToStr(data[12]);
            aux5 = UTF8.ToStr(data[13]);
        } catch {
            return false;
        }
        return true;
    }    

        

        public virtual int extended_database()
        {
            // Server-backed sources report 1, and open_by_string and open_by_user then require
            // Features.has_feature_popup(7) before going on.
            if (source_is_database_server) return 1;
            return 0;
        }

        public virtual bool create_empty_database()
        {
            return false;
        }



        public bool has_new_subscribers(){
            // This overload only reports whether a subscription file exists; the loaded CSV source
            // is discarded.
            DataSource data = new DataSource();
            return this.has_new_subscribers(ref data);
        }
        
        public bool has_new_subscribers(ref DataSource new_subscribers)
        {
            DataSource source = null;
            ProgressLocal pl = null;
            // The progress window covers only the download and is closed before the file is
            // checked.
            pl = new ProgressLocal("Checking for new subscriptions...");
            if (pl != null) pl.set(0, 100);
            NetFile net = new NetFile();
            net.filename = database_name + "-subscription.csv";
            net.get();
            if (pl != null) pl.set(100, 100);
            if (pl != null) pl.end();
            // Without a downloaded file there are no new subscriptions, and the ref argument is
            // left unchanged.
            if (!net.exists()) return false;
            // The file is read as semicolon-delimited CSV through the usual open_source,
            // select_table, open_table chain, and the loaded source is handed back through the ref
            // parameter.
            source = new DataSourceCSV();
            source.aux1 = "Delimited(;)";
            source.source = net.full_path();
            source.open_source();
            source.select_table();
            source.open_table();
            new_subscribers = source;
            return true;
        }
       
        
        
        
        public bool add_new_subscribers()
        {
            // Replaced on every call, so the list holds only addresses imported by this call.
            new_subscribers = new System.Collections.ArrayList();

            bool return_value = true;
            NetFile net = new NetFile();
            net.filename = database_name + "-subscription.csv";
            net.getnewsubscriptions();

            DataSource source = new DataSourceCSV();
            source.aux1 = "Delimited(;)";
            source.source = net.full_path();
            source.open_source();
            source.select_table();
            source.open_table();
            DataTable t_src = source.dataset.Tables[0];
            DataTable t_dest = this.dataset.Tables[0];
            DataRow r;
            bool empty_lines = false;
            for (int i = 0; i < t_src.Rows.Count; i++)
            {
                r = t_dest.NewRow();
                try {
                    for (int j = 0; j < t_src.Columns.Count; j++)
                    {
                        // Columns are copied by name, so each CSV header other than x and y must
                        // exist in this table. A missing column throws, which stops copying for
                        // that row and makes the result false, but the partly filled row is still
                        // added.
                        if ((t_src.Columns[j].ColumnName != "x") && (t_src.Columns[j].ColumnName != "y"))
                            r[t_src.Columns[j].ColumnName] = t_src.Rows[i][j];
                        // Addresses come from the column named by email_address_field, so a row
                        // whose copy failed before reaching that column adds no address.
                        if (t_src.Columns[j].ColumnName == this.email_address_field)
                            new_subscribers.Add(t_src.Rows[i][j].ToString());
                    }
                } catch {
                    empty_lines = true;
                }
                t_dest.Rows.Add(r);
                // update runs once per row, so every row is written to the database immediately,
                // each with its own open and close.
                this.update();
            }
            // false means at least one row was incomplete; rows already written stay written.
            if (empty_lines == true) return_value = false;
            new_subscribers.Sort();
            // The downloaded file is deleted whether or not some rows failed.
            net.delete();

            return return_value;
        }


        public bool create_empty_access_database(string filename, int mode)
        {
            // mode can be 0 or 1. depending on this, the template database is chosen.
            System.IO.Stream stream = null;
            System.IO.FileStream fstream = null;
            try
            {
                byte[] buf;
                Assembly assembly = Assembly.GetExecutingAssembly();

                // Any mode other than 0 or 1 leaves stream null, so reading its Length throws and
                // the method returns false.
                if (mode == 0)
                    stream = assembly.GetManifestResourceStream("MineVan.template.mdb");
                if (mode == 1)
                    stream = assembly.GetManifestResourceStream("MineVan.template_all_fields.mdb");

                buf = new byte[stream.Length];
                // The whole resource is read into a buffer of its full length with one Read call
                // and then written to filename, which FileMode.Create overwrites if it exists.
                stream.Read(buf, 0, (int)stream.Length);
                fstream = new FileStream(filename, FileMode.Create);
                fstream.Write(buf, 0, (int)stream.Length);
                fstream.Close();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (fstream != null)
                {
                    fstream.Close();
                    fstream = null;
                }
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
            return true;
        }

        public string create_valid_columnname(string column_name) 
        {
            // as access does not accept "." and "-", replace them be two "-", or "-".
            string s = "";
            // The order matters: hyphens are doubled before dots are turned into hyphens, so the
            // two stay distinguishable. "e-mail.addr" becomes "e--mail.addr", then "e--mail-addr".
            s = column_name.Replace("-", "--");
            s = s.Replace(".", "-");
            return s;
        }

        public bool convert_to_msaccess(string filename)
        {
            // Assigning datasource_dest here also changes what generate_open_string returns from
            // now on.
            datasource_dest = new DataSourceAccess();
            datasource_dest.source = filename;
            datasource_dest.table = "Table";

            if (!datasource_dest.open_source()) return false;
            

            DataTable t_src = this.dataset.Tables[0];

            // Each source column becomes a new column of [Table], with its name passed through
            // create_valid_columnname.
            datasource_dest.connection.Open();
            foreach (DataColumn c in t_src.Columns)
            {
                string s = "";
                // MEMO is the default for strings and any type not listed. DateTime maps to DATE;
                // Int16, Int32, Int64, Decimal, Single and Double map to INTEGER; Boolean maps to
                // BIT.
                s = "ALTER TABLE [Table] ADD [" + create_valid_columnname(c.ColumnName) + "] MEMO";
                if (c.DataType == Type.GetType("System.String"))
                    s = "ALTER TABLE [Table] ADD [" + create_valid_columnname(c.ColumnName) + "] MEMO";
                if (c.DataType == Type.GetType("System.DateTime"))
                    s = "ALTER TABLE [Table] ADD [" + create_valid_columnname(c.ColumnName) + "] DATE";
                if ((c.DataType == Type.GetType("System.Int16")) || (c.DataType == Type.GetType("System.Int32"))
                    || (c.DataType == Type.GetType("System.Int64")) || (c.DataType == Type.GetType("System.Decimal"))  
                    ){
                    s = "ALTER TABLE [Table] ADD [" + create_valid_columnname(c.ColumnName) + "] INTEGER";
                    }
                if (c.DataType == Type.GetType("System.Boolean"))
                    s = "ALTER TABLE [Table] ADD [" + create_valid_columnname(c.ColumnName) + "] BIT"; // is a true,false (without parantheses!)
                if ((c.DataType == Type.GetType("System.Single")) || (c.DataType == Type.GetType("System.Double")))
                     s = "ALTER TABLE [Table] ADD [" + create_valid_columnname(c.ColumnName) + "] INTEGER";
                OleDbCommand command = new OleDbCommand(s);
                command.Connection = datasource_dest.connection;
                command.ExecuteNonQuery();
            }
            
            datasource_dest.connection.Close();

            // reopen to refresh datasource
            datasource_dest = new DataSourceAccess();
            // A fresh DataSourceAccess is opened so its dataset includes the columns just added.
            // The email column name goes through the same renaming as the columns.
            datasource_dest.source = filename;
            datasource_dest.table = "Table";
            datasource_dest.email_address_field = create_valid_columnname(email_address_field);

            if (!datasource_dest.open_source()) return false;
            if (!datasource_dest.open_table()) return false;

            
            ProgressLocal pl = new ProgressLocal("Converting Database");
            int all_rows = t_src.Rows.Count;
            int progress = 0;
            DataTable t_dest = datasource_dest.dataset.Tables[0];
            DataRow r_dest;
            bool empty_row;
            int j;
            foreach (DataRow r_src in t_src.Rows)
            {
                pl.set(progress, all_rows);
                r_dest = t_dest.NewRow();
                empty_row = true;

                for (j = 0; j < t_src.Columns.Count; j++)
                {
                    try
                    {
                        // A direct copy is tried first; if the destination column rejects the
                        // value, its string form is tried, and if that also fails the cell stays
                        // empty.
                        r_dest[create_valid_columnname(t_src.Columns[j].ColumnName)] = r_src[j];
                    }
                    catch
                    {
                        try
                        {
                            r_dest[create_valid_columnname(t_src.Columns[j].ColumnName)] = r_src[j].ToString();
                        }
                        catch { }
                    }
                    // A row is dropped when every source value turns into an empty string, which
                    // includes rows made up only of DBNull.
                    if (r_src[j].ToString() != "") empty_row = false;
                }
                if (!empty_row) t_dest.Rows.Add(r_dest);
                progress++;
            }
            pl.end();
            pl = new ProgressLocal("Writing Database to Disk. This can take a while...");
            // New rows stay in memory until this single update writes them all.
            datasource_dest.update();
            pl.end();
            return true;
        }

        public virtual bool import()
        { // this function will typically be overwritten.
            Datasource_SaveDatabase dlg = new Datasource_SaveDatabase(this, 0);
            // Only Abort cancels; any other result goes ahead with dlg.filename.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Abort) return false;
            // limit is cleared so open_table loads every row instead of the 200-row preview before
            // the conversion.
            limit = false;
            if (!open_table()) return false;
            if (!convert_to_msaccess(dlg.filename)) return false;
            return true;
        }

              
        public bool guess_email_column() 
        {
            // The email guess excludes no columns. The first-name and surname guesses pass the
            // columns already chosen in cols, so they must run after email_address_field and
            // firstname_column are set.
            List<string> cols = new List<string>();
            DataTable t = this.dataset.Tables[0];
            return GuessColumn.guess_column(ref t, new GuessColumnModeEmailAddress(), ref email_address_field, cols);
        }

        public bool guess_firstname_column() 
        {
            List<string> cols = new List<string>();
            DataTable t = this.dataset.Tables[0];
            if (email_address_field != "") cols.Add(email_address_field);
            return GuessColumn.guess_column(ref t, new GuessColumnModeFirstName(), ref this.firstname_column, cols);
        }

        public bool guess_surname_column() 
        {
            List<string> cols = new List<string>();
            DataTable t = this.dataset.Tables[0];
            if (email_address_field != "") cols.Add(email_address_field);
            if (firstname_column != "") cols.Add(firstname_column);
            return GuessColumn.guess_column(ref t, new GuessColumnModeSurname(), ref this.surname_column, cols);
        }




        public virtual bool open_by_string(string database_name_, string s) 
        {
            if (this.extended_database() > 0)
            {
                // Server-backed sources stop here with false unless the feature check passes.
                if (!Features.has_feature_popup(7)) return false;
            }
            try
            {
                // Opening from a saved string loads only the 200-row preview.
                limit = true;
                if (!read_open_string(database_name_, s)) return false;
                if (!open_source()) return false;
                if (!open_table()) return false;
                // The first name is guessed before the surname because guess_surname_column reads
                // firstname_column.
                this.guess_firstname_column();
                this.guess_surname_column();
            } catch
            {
                return false;
            }
            return true;
        }

        public bool open_by_user()
        {
            // Lists opened by the user also load only the 200-row preview.
            limit = true;
            if (this.extended_database() > 0)
            {
                if (!Features.has_feature_popup(7))
                    return false;
            }
            // ask user to do all settings
            if (!select_source()) return false;
            // Each step needs the one before: select_table queries the connection built by
            // open_source, and select_email_field shows the dataset filled by open_table. Any
            // cancelled dialog ends the chain with false.
            if (!open_source()) return false;
            if (!select_table()) return false;
            if (!open_table()) return false;
            if (!select_email_field()) return false;
            if (!enter_name()) return false;
            if (datasource_dest != null)
            {
                // If a conversion has set datasource_dest, the chosen name and filter are copied
                // to the Access copy, because generate_open_string saves that copy.
                datasource_dest.name = name;
                datasource_dest.where = where;
            }
            return true;
        }


        protected bool open_source_oledb(string connectionstring)
        {
            // The flag is set before the connection is built, so it stays true even when
            // construction fails.
            use_oledb = true;

            try {
                // This only builds the connection object, and nothing is opened here; a wrong
                // server or login shows up only when select_table or open_table opens it.
                connection = new OleDbConnection(connectionstring);
            } catch(Exception e1)
            {
                MyMessageBox.Show("Cannot connect to database.\n\nReason: " + e1.Message, "Connection to database failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        protected bool open_source_odbc(string connectionstring)
        {
            use_odbc = true;

            try
            {
                odbcconnection = new OdbcConnection(connectionstring);
            }
            catch (Exception e1)
            {
                MyMessageBox.Show("Cannot connect to database.\n\nReason: " + e1.Message, "Connection to database failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }



        protected bool select_source_file(string filter)
        {
            DataSource_OpenFile fdlg = new DataSource_OpenFile(filter);
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // On OK the chosen path becomes source; on cancel source is left unchanged.
                source = fdlg.filename;
                return true;
            }
            return false;
        }

        
        public virtual bool define_where() {
            // The old filter is kept so the table is reloaded only when the text actually changed;
            // OK returns true even without a change.
            string s = where;
            DataSource_Where wheredlg = new DataSource_Where(this);
            if (wheredlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                where = wheredlg.where;
                if (where != s) open_table();
                return true;
            }
            else
            {
                // nothing changed.
                return false;
            }
        }




        protected bool test_odbc_connection()
        {
            try
            {
                // The builder's generated commands are requested and discarded, with errors
                // ignored; only the Open and Close that follow decide the result. Any failure
                // returns false with no message.
                OdbcCommand myCommand = new OdbcCommand("test", odbcconnection);
                OdbcDataAdapter sqlda = new OdbcDataAdapter(myCommand);
                OdbcCommandBuilder builder = new OdbcCommandBuilder(sqlda);
                builder.QuotePrefix = "`";
                builder.QuoteSuffix = "`";
                try
                {
                    string a = builder.GetInsertCommand().CommandText;
                    string b = builder.GetUpdateCommand().CommandText;
                    string c = builder.GetDeleteCommand().CommandText;
                }
                catch
                {
                }
                odbcconnection.Open();
                odbcconnection.Close();
                return true;
            }
            catch
            {
            }
            return false;
        }

        protected bool select_source_databaseserver()
        {
            // Current settings are passed in so the dialog starts with them; on OK, username,
            // password, source, catalog and aux1 are all replaced.
            DataSource_EnterIPUserPass dlg = new DataSource_EnterIPUserPass(source, username, password, catalog, ask_for_catalog, usage_notes, ipuserpass_mode, aux1);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                username = dlg.username;
                password = dlg.password;
                source = dlg.serveraddress;
                catalog = dlg.catalog;
                aux1 = dlg.aux1;
                return true;
            }
            return false;
        }


        public bool enter_name()
        {
            DataSource_EnterName dlg = new DataSource_EnterName();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                name = dlg.listname;
                return true;
            }
            return false;
        }

        public virtual bool select_table()
        {
            try
            {
                // The table list is rebuilt on every call.
                tables = new System.Collections.Generic.List<string>();
                DataTable t = new DataTable();
                // If neither provider flag is set, t stays empty and the dialog lists no tables.
                if (use_oledb)
                {
                    connection.Open();
                    t = connection.GetSchema("Tables");
                    connection.Close();
                }
                if (use_odbc)
                {
                    odbcconnection.Open();
                    t = odbcconnection.GetSchema("Tables");
                    odbcconnection.Close();
                }

                foreach (DataRow r in t.Rows)
                {
                    // Only TABLE and VIEW rows of the Tables schema are offered, so system tables
                    // and other entries are left out.
                    if ((((string)r["TABLE_TYPE"]) == "TABLE") || (((string)r["TABLE_TYPE"]) == "VIEW"))
                    {
                        tables.Add((string)r["TABLE_NAME"]);
                    }
                }
                DataSource_SelectTable dlg = new DataSource_SelectTable(ref tables);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    table = dlg.table;
                    return true;
                }
            }
            catch (Exception e1)
            {
                MyMessageBox.Show("Cannot select table.\n\nReason: " + e1.Message, "Selection failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return false;
        }

    

        public virtual bool open_table() {
            // The current dataset is reused when the filter is unchanged, a full load is already
            // held and no reload was forced; a limited preview is always queried again.
            if ((where == last_where) && (limited_dataset == false) && !force_update) return true;
            last_where = where;
            force_update = false;

            try {
              
                if (use_oledb)
                {
                    string s;
                    // The OLE DB branch limits the preview with TOP 200, while the ODBC branch
                    // below appends LIMIT 0,200 after the filter.
                    if (limit)
                        s = "SELECT TOP 200 * FROM [" + table + "]";
                    else {
                        // Once a full load has happened, limited_dataset stays false, so a later
                        // call with the same filter reuses the full data even when limit is set
                        // again.
                        limited_dataset = false;
                        s = "SELECT * FROM [" + table + "]";
                    }

                    // where is appended verbatim after one space, so it must be a complete clause
                    // on its own; ORDER BY follows it.
                    if (where.Length > 0)
                        s = s + " " + where;
                    if (order.Length > 0)
                        s += "  ORDER BY " + order;
                    dataset = new DataSet();

                    OleDbCommand myCommand = new OleDbCommand(s, connection);
                    dataadapter = new OleDbDataAdapter(myCommand);
                    // Asking the builder for all three commands tests whether the table can be
                    // written back. If any of them cannot be generated, for example because the
                    // result has no key column, the list is marked read-only and not editable.
                    OleDbCommandBuilder builder = new OleDbCommandBuilder(dataadapter);
                    builder.QuotePrefix = "[";
                    builder.QuoteSuffix = "]";
                    try
                    {
                        string a = builder.GetInsertCommand().CommandText;
                        string b = builder.GetUpdateCommand().CommandText;
                        string c = builder.GetDeleteCommand().CommandText;
                    }
                    catch
                    {
                        read_only = true;
                        cannot_be_edited = true;
                    }
                    connection.Open();
                    ProgressLocal pl = new ProgressLocal("Loading Database. This can take a while...");
                    try
                    {
                        // Rows are loaded into a table named "Table" in a fresh DataSet, which
                        // datatable() and the other methods read as Tables[0].
                        dataadapter.Fill(dataset, "Table");
                    }
                    catch (Exception e)
                    {
                        // On a load error the connection and progress window are closed before
                        // rethrowing to the outer catch, which shows the message and returns
                        // false.
                        try
                        {
                            connection.Close();
                        }
                        catch
                        {
                        }
                        pl.end();
                        throw (e);
                    }
                    pl.end();
                    connection.Close();
                }

                if (use_odbc)
                {
                    string s;
                    // Table names are quoted with backticks, matching the builder's quote
                    // characters.
                    s = "SELECT * FROM `" + table + "`";
                    if (where.Length > 0)
                        s = s + " " + where;
                    if (limit)
                        s = s + " LIMIT 0,200";
                    else
                        limited_dataset = false;
                    dataset = new DataSet();

                    OdbcCommand myCommand = new OdbcCommand(s, odbcconnection);
                    odbcdataadaper = new OdbcDataAdapter(myCommand);
                    OdbcCommandBuilder builder = new OdbcCommandBuilder(odbcdataadaper);
                    builder.QuotePrefix = "`";
                    builder.QuoteSuffix = "`";
                    try
                    {
                        string a = builder.GetInsertCommand().CommandText;
                        string b = builder.GetUpdateCommand().CommandText;
                        string c = builder.GetDeleteCommand().CommandText;
                    }
                    catch
                    {
                        read_only = true;
                        cannot_be_edited = true;
                    }
                    odbcconnection.Open();
                    ProgressLocal pl = new ProgressLocal("Loading Database. This can take a while...");
                    try
                    {
                        odbcdataadaper.Fill(dataset, "Table");
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            odbcconnection.Close();
                        }
                        catch
                        {
                        }
                        pl.end();
                        throw (e);
                    }
                    pl.end();
                    odbcconnection.Close();
                }

                return true;
            }
            catch (Exception e1) {
                MyMessageBox.Show("Cannot open table.\n\nReason: " + e1.Message, "Opening of table failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return false;
        }


        public virtual bool select_email_field() 
        {
            try
            {

                // The dialog gets the dataset by ref and sets column_name on OK.
                DataSource_SelectEmailField dlg = new DataSource_SelectEmailField(ref dataset, "Select Email Address Column", "Below you see the contents of your database table. The application needs to know, in which column email addresses are stored. Click on the approbiate column and continue with \"Next\".", "Please select the column which contains email addresses:", true);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    email_address_field = dlg.column_name;
                    return true;
                }
                return false;
            } catch (Exception e1)
            {
                MyMessageBox.Show("Cannot select email address field.\n\nReason: " + e1.Message, "Selection failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return false;
        }

}

public class DataSourceSQL2005 : DataSource
{
    public DataSourceSQL2005()
    {
        // Marks this as a server source, so the feature check applies and the server dialog also
        // asks for a catalog.
        source_is_database_server = true;
        ask_for_catalog = true;
        // read_open_string rejects saved strings whose first field differs from this id.
        id_ = 8;
    }
    public override string type()
    {
        return "SQL Server 2005";
    }

    public override string details()
    {
        return "Connect to SQL 2005 Server";
     }



    public override bool select_source() 
    {
        return this.select_source_databaseserver();

    }
    
    
    public override bool open_source() {
        // catalog becomes the Database part of the connection string, and the server dialog's
        // values fill the rest.
        return this.open_source_oledb("Provider=SQLNCLI;Server=" + source + ";Database=" + catalog + ";Uid=" + username + ";Pwd=" + password + ";");
    }


}



public class DataSourceMSSQL : DataSource
{
    public DataSourceMSSQL()
    {
        source_is_database_server = true;
        ask_for_catalog = true;
        id_ = 6;
    }
    public override string type()
    {
        return "SQL Server";
    }

    public override string details()
    {
        return "Connect to SQL Server";
    }
    


    public override bool select_source()
    {
        return this.select_source_databaseserver();
    }
    
    
    public override bool open_source() {
        // The same settings as above, under the key names used by the sqloledb provider.
        return this.open_source_oledb("Provider=sqloledb;Data Source=" + source + ";Initial Catalog=" + catalog + ";User Id=" + username + ";Password=" + password + ";");
    }
}

public class DataSourceAccess2007 : DataSource
{
    public DataSourceAccess2007()
    {
        id_ = 7;
    }
    public override string type()
    {
        return "Microsoft Access 2007/2010";
    }

    public override string details()
    {
        return "Connect to Microsoft Access 2007/2010 Databases";
    }
    

    public override bool select_source()
    {
        // Filter string for the open-file dialog; the chosen path becomes source.
        return this.select_source_file("Microsoft Access (*.accdb,*.accde,*.accdr)|*.accdb;*.accde;*.accdr");
    }


    
    public override bool open_source()
    {
        // The file path chosen in select_source becomes the Data Source of the ACE 12.0 OLE DB
        // provider.
        return open_source_oledb("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + source + ";Persist Security Info=False;");
    }
    
    
}



/// <summary>
/// One result: properties[i] counts how many add calls used property i for this key.
/// </summary>
internal class Counter_entry {
    public string key = "";
    /// <summary>
    /// Five slots, so property values passed to add must be 0 to 4; any other value throws
    /// IndexOutOfRangeException in get_results.
    /// </summary>
    public int[] properties = new int[5];
}

internal class Counter_pair {
    public string key = "";
    public int property = 0;

}


internal class Counter {
    /// <summary>
    /// add only records raw pairs; nothing is counted until get_results runs.
    /// </summary>
    public void add(string key, int property) {
        Counter_pair c = new Counter_pair();
        c.key = key;
        c.property = property;
        list.Add(c);
    }

    private System.Collections.Generic.List<Counter_pair> list = new System.Collections.Generic.List<Counter_pair>();
    
    public System.Collections.Generic.List<Counter_entry> results = new System.Collections.Generic.List<Counter_entry>();



    public void get_results() {
        this.results.Clear();

        // An empty input leaves results empty.
        if (list.Count == 0) {
            return;
        }

        // Sorting by key places equal keys next to each other, so one pass can count each run.
        list.Sort(delegate(Counter_pair e1, Counter_pair e2) {return e1.key.CompareTo(e2.key);} );

        Counter_entry cnt = new Counter_entry();
        cnt.key = list[0].key;
        cnt.properties[list[0].property]++;

        // The first entry seeds cnt, so the loop starts after it; the recorded pairs stay.
        foreach (Counter_pair pair in list.GetRange(1, list.Count - 1)) {
            // A change of key closes the current group and starts a new one.
            if (cnt.key != pair.key) {
                results.Add(cnt);
                cnt = new Counter_entry();
                cnt.key = pair.key;
                cnt.properties[pair.property] += 1; 
            } else {
                cnt.properties[pair.property] += 1;
            }
        }
        results.Add(cnt);
        // Groups are sorted by their total count, largest first. add("a",0), add("b",1) and
        // add("a",2) give a with [1,0,1,0,0], total 2, ahead of b with [0,1,0,0,0], total 1.
        results.Sort(delegate(Counter_entry e1, Counter_entry e2) 
            {return (e2.properties[0] + e2.properties[1] + e2.properties[2] + e2.properties[3] + e2.properties[4]).CompareTo
                (e1.properties[0] + e1.properties[1] + e1.properties[2] + e1.properties[3] + e1.properties[4]);});
    }


}
