/*
 * Keeps a local Access database per cache key, named by the MD5 of the key in the cache directory,
 * holding an ID column plus the caller's columns. open_db must run before get, NewDataRow, AddRow
 * or update, since they all work on the table it loads. A missing, unreadable or mismatched file
 * is deleted and recreated empty. Callers use get or NewDataRow to set datarow, edit its fields,
 * then call AddRow for new rows and update to save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

public class DBCache_Column
{
    public string name;
    public System.Type type;

    public DBCache_Column(string s, System.Type t)
    {
        name = s;
        type = t;
    }
}

public class DBCache
{
    public DataSource email_cache;
    /// <summary>
    /// Stored in place of a body that was fetched but empty, so such a row can be told apart from
    /// one whose body was never fetched.
    /// </summary>
    public static string EMPTYSTRING = "RAPIDSMTPEMPTY";
    private string unique_id;
    private List<DBCache_Column> db_columns;

    /// <summary>
    /// The row last found by get or created by NewDataRow; callers edit it in place.
    /// </summary>
    public DataRow datarow;

    public DBCache(string unique_id_, List<DBCache_Column> db_columns_)
    {
        unique_id = unique_id_;
        db_columns = db_columns_;
    }

    public DataTable datatable()
    {
        if (email_cache == null)
            return null;

        return email_cache.datatable();
    }

    public string unique_db_path()
    {
        return Paths.cachedir() + Global.MD5(unique_id) + ".mdb";
    }

    public DataTable vanilla_datatable()
    {
        DataTable table = new DataTable();
        table.TableName = "Table";

        table.Columns.Add("ID", System.Type.GetType("System.String"));

        foreach (DBCache_Column db_column in db_columns)
            table.Columns.Add(db_column.name, db_column.type);

        return table;
    }

    /// <summary>
    /// Builds the file from the schema of vanilla_datatable only when no file exists, so existing
    /// cached data is never overwritten here.
    /// </summary>
    private void create_new_cache_db()
    {
        if (!cache_exists())
        {
            DataSourceMemory source_temp = new DataSourceMemory();

            source_temp.dataset.Tables.Clear();
            source_temp.dataset.Tables.Add(vanilla_datatable());

            source_temp.create_empty_access_database(unique_db_path(), 0);
            source_temp.convert_to_msaccess(unique_db_path());
        }
    }

    private void delete_cache_db()
    {
        try
        {
            File.Delete(unique_db_path());
        }
        catch
        {
        }
    }

    public void NewDataRow()
    {
        datarow = email_cache.datatable().NewRow();
    }

    /// <summary>
    /// Single quotes in the ID are doubled for the filter expression. No match, more than one match
    /// or an error all return false and leave datarow unchanged.
    /// </summary>
    public bool get(string id)
    {
        try
        {
            DataRow[] foundrows = email_cache.datatable().Select("ID = '" + (id == null ? null : id.Replace("'", "''")) + "'");

            if (foundrows.Length == 0)
                return false;
            else if (foundrows.Length > 1)
                return false;

            datarow = foundrows[0];
        }
        catch
        {
            return false;
        }

        return true;
    }

    public void AddRow()
    {
        datatable().Rows.Add(datarow);
    }

    /// <summary>
    /// A failed save deletes the cache file and reopens an empty one, so the rows are dropped
    /// instead of the error reaching the caller.
    /// </summary>
    public void update()
    {
        bool is_finished = false;

        while (!is_finished)
        {
            try
            {
                email_cache.update();
            }
            catch
            {
                delete_cache_db();
                open_db();
                is_finished = true;
                continue;
            }

            break;
        }
    }

    public bool cache_exists()
    {
        if (File.Exists(unique_db_path()))
            return true;

        return false;
    }

    public void open_db()
    {
        create_new_cache_db();

        try
        {
            DataSourceAccess tempsource_database = new DataSourceAccess();
            tempsource_database.source = unique_db_path();
            tempsource_database.table = "Table";

            if (!tempsource_database.open_source())
                throw new MyException("Cannot open cache db.");

            if (!tempsource_database.open_table())
                throw new MyException("Cannot open cache db.");

            // A column whose stored type differs from the requested one makes the file count as
            // unusable, so a schema change discards the old cache.
            foreach (DBCache_Column db_column in db_columns)
                if (tempsource_database.datatable().Columns[db_column.name].DataType != db_column.type)
                    throw new MyException("Type does not match.");

            email_cache = tempsource_database;
        }
        catch
        {            
            try
            {
                // Second attempt on a fresh file, without the type check; if this also fails, only
                // a message box is shown.
                delete_cache_db();
                create_new_cache_db();
                DataSourceAccess tempsource_database = new DataSourceAccess();
                tempsource_database.source = unique_db_path();
                tempsource_database.table = "Table";
                if (!tempsource_database.open_source())
                    throw new MyException("Cache db corrupt.");

                if (!tempsource_database.open_table())
                    throw new MyException("Cache db corrupt.");

                email_cache = tempsource_database;
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("Cannot open email cache database.\n\nReason: " + ex.Message,
                    "Email cache.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }            
        }

        // Makes ID lookups in get case-sensitive, so IDs that differ only in letter case stay
        // distinct. After two failed attempts there is no table, and only the message was shown.
        if (email_cache != null)
            email_cache.datatable().CaseSensitive = true;
    }
}
