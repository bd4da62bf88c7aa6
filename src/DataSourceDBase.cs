/*
 * Opens a dBase .dbf file through the Jet OLE DB provider with the dBASE IV driver. Jet treats the
 * containing folder as the database, so select_table simply takes the chosen file's name as the
 * table and no table dialog is shown.
 */
using System;
using System.IO;
using System.Windows.Forms;

class DataSourceDBase : DataSource
{
    public DataSourceDBase() : base()
    {
        id_ = 4;
    }

    /// <summary>
    /// Returns the type of the data source
    /// </summary>
    /// <returns>The type as string</returns>
    public override string type()
    {
        return "dBase Database";
    }

    /// <summary>
    /// Returns a string which describes the data source type
    /// </summary>
    /// <returns>Description of the data source type as string</returns>
    public override string details()
    {
        return "Connect to dBase Database Files";
    }

    // ----------------------------------------
    public override bool open_source()
    {
        // The folder is wrapped in quotes inside the connection string, so paths containing spaces
        // remain a single value.
        string database_directory = Path.GetDirectoryName(source);
        return open_source_oledb("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + database_directory + "\";Extended Properties=dBASE IV;User ID=Admin;Password=;");
    }

    /// <summary>
    /// Lets the user select a dBase database file (*.dbf).
    /// Returns: bool: true if a file was selected, otherwise false
    /// </summary>
    public override bool select_source()
    {
        // Note: you cannot open more than one file, therefore do not bother to call select_table
        if (!select_source_file("dBase Database (*.dbf)|*.dbf;")) return false;
        return true;
    }

    /// <summary>
    /// Select table if not already selected. Returns true, if a table was selected, otherwise false.
    /// <returns>Returns true, if a table was selected, otherwise false</returns>
    /// </summary>
    public override bool select_table()
    {
        // Note: dBase databases may not have more than one table, thus we do not allow tables to be selected.
        table = Path.GetFileName(source);
        Console.WriteLine(table);
        return true;
    }
}
