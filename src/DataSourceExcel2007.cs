/// <summary>
/// Data source for Excel 2007/2010 .xlsx files: the user picks a file, which is then opened through
/// the ACE OLE DB provider with the first sheet row read as column headers.
/// </summary>
public class DataSourceExcel2007 : DataSource {
    public DataSourceExcel2007() {
        id_ = 10;
    }
    public override bool define_where() {
        return true;
    }
    public override string type() {
        return "Microsoft Excel 2007/2010";
    }
    public override string details() {
        return "Connect to Microsoft Excel 2007/2010";
    }
    public override bool select_source() {
        return select_source_file("Microsoft Excel 2007/2010 (*.xlsx)|*.xlsx");
    }
    public override bool open_source() {
        return open_source_oledb("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + source + ";Extended Properties=\"Excel 12.0;HDR=YES\";");
    }
}
