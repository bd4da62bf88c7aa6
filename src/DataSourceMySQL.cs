/*
 * A MySQL data source. It builds an ODBC connection string and tries a second driver name when
 * the first connection does not pass its test.
 */
/// <summary>
/// Data source for MySQL servers reached through an installed ODBC driver; connection details come
/// from the base class fields source, catalog, username and password.
/// </summary>
public class DataSourceMySQL : DataSource
{	
	public DataSourceMySQL()
	{
		// id_ is a fixed value of 5 for this source type. The two flags mark it as a server source
		// whose setup also asks for a catalog.
		this.id_							= 5;
		this.source_is_database_server 		= true;
		this.ask_for_catalog				= true;

		// Help text shown to the user; it mentions both driver versions that open_source tries in
		// turn.
		this.usage_notes += "IMPORTANT USAGE NOTES\n";
		this.usage_notes += "\n";
		this.usage_notes += "In order to connect to MySQL Databases, the MySQL ODBC Driver 5.1 or 3.51 must be installed. You can download this driver from:\nhttp://dev.mysql.com/downloads/connector/odbc/5.1.html#win32\n";
		this.usage_notes += "\n";
		this.usage_notes += "Server : Enter the address of your server or \"localhost\" if you want to connect locally.\n";
		this.usage_notes += "Catalog: Enter the catalog/schema of your database.\n";
		this.usage_notes += "\n";
		// The support address comes from Branding rather than being written into this class.
		this.usage_notes += "If you have further questions, contact customer support at " + Branding.Support_Email_Address + "\n";
	}
    public override string type ()
    {
		return "MySQL";
	}
    public override string details ()
    {
        return "Connect to a MySQL Server";
    }
    /// <summary>
    /// Delegates to the base class's shared server dialog, which gathers the fields used later in
    /// open_source.
    /// </summary>
    public override bool select_source()
    {
		return this.select_source_databaseserver();
    }
    /// <summary>
    /// Tries the 3.51 driver first and the 5.1 driver second. If the first open call itself fails,
    /// it returns false at once without trying 5.1. The 5.1 string is used only when the first
    /// connection opens but fails test_odbc_connection.
    /// </summary>
    public override bool open_source()
	{
		string connect_string;
		
		// Fields are concatenated directly into the string, and the port is always 3306 whatever
		// server is entered.
		connect_string = "Driver={MySQL ODBC 3.51 Driver};Server=" + this.source + ";Port=" + "3306" + ";Database=" + this.catalog + ";User=" + this.username + ";Password=" + this.password + ";Option=3;";

		if (open_source_odbc(connect_string) == false)
			return false;
		
		// Used to check that the connection opened with the 3.51 driver name actually works; a
		// failed test leads to the second attempt.
		if (test_odbc_connection() == false)
		{
			// Same parameters as the first string; only the driver name differs, and the result of
			// this second open is returned as it stands without a further test.
			connect_string = "Driver={MySQL ODBC 5.1 Driver};Server=" + this.source + ";Port=" + "3306" + ";Database=" + this.catalog + ";User=" + this.username + ";Password=" + this.password + ";Option=3;";

			return open_source_odbc(connect_string);
		}
		else
			return true;
	}
}
