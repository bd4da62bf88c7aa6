/*
 * Microsoft Access (.mdb) list, opened through the Jet 4.0 OLE DB provider. It is also the kind
 * new local lists, the e-mail cache and convert_to_msaccess write to.
 */
public class DataSourceAccess : DataSource
{
    public DataSourceAccess()
    {
        id_ = 2;
    }

    public override string type()
    {
        return "Microsoft Access";
    }

    public override string details()
    {
        return "Connect to Microsoft Access Databases";
    }

    public override bool select_source()
    {
        return select_source_file("Microsoft Access (*.mdb)|*.mdb");
    }

    public override bool open_source()
    {
        return open_source_oledb("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + source + ";Persist Security Info=False;");
    }
}
