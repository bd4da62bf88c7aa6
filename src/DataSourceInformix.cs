/// <summary>
/// Data source for an IBM Informix server reached through OLE DB. It marks itself as a database
/// server that asks for a catalog and reports itself as an extended provider. It reuses the base
/// server selection dialog and opens the connection with the Ifxoledbc.2 provider, building Data
/// Source as catalog@source and adding the stored user name and password with Persist Security Info
/// enabled.
/// </summary>
public class DataSourceInformix : DataSource
{
    // ----------------------------------------
    public DataSourceInformix() : base()
    {
        source_is_database_server = true;
        ask_for_catalog = true;
        id_ = 11;
    }

    // ----------------------------------------
    public override string type()
    {
        return "Informix Server";
    }

    // ----------------------------------------
    public override string details()
    {
        return "Connect to IBM Informix";
    }

    // ----------------------------------------
    public override int extended_database()
    {
        // 0 = base implementation
        // 1 = provider is extended

        return 1;
    }

    /// <summary>
    /// Returns true, if a file was selected
    /// </summary>
    /// <returns>Wether a file was selected</returns>
    public override bool select_source()
    {
        return select_source_databaseserver();
    }

    // ----------------------------------------
    public override bool open_source()
    {
        return open_source_oledb("Provider=Ifxoledbc.2;" +
                         "Password=" + password + ";" +
                         "User ID=" + username + ";" +
                         "Data Source=" + catalog + "@" + source + ";" +
                         "Persist Security Info=true;");
    }
}
