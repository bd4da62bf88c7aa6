/*
 * Microsoft Excel 97-2003 (.xls) list, opened through the Jet 4.0 OLE DB provider with the first
 * row as column names. An empty workbook for an export is written from the ExcelExport.xls
 * template.
 */
public class DataSourceExcel : DataSource
{
    public DataSourceExcel()
    {
        id_ = 3;
    }

    public override bool define_where()
    {
        return true;
    }

    public override string type()
    {
        return "Microsoft Excel";
    }

    public override string details()
    {
        return "Connect to Microsoft Excel Files";
    }

    public override bool select_source()
    {
        return select_source_file("Microsoft Excel (*.xls)|*.xls");
    }

    public override bool open_source()
    {
        return open_source_oledb("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + source + ";Extended Properties=\"Excel 8.0;HDR=YES\";");
    }

    public override bool create_empty_database()
    {
        return ResourceFile.write(source, "ExcelExport.xls");
    }
}
