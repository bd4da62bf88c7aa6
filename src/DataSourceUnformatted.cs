/*
 * Base of the plain text kinds: the chosen file is read through the Jet text driver with no
 * header, each line as the one column Text, so the file is its only table.
 */
using System.IO;

class DataSourceUnformatted : DataSource
{
    public override bool open_source()
    {
        string database_directory = Path.GetDirectoryName(source);
        LocalFile.string_to_file("[" + Path.GetFileName(source) + "]\r\nColNameHeader=False\r\nFormat=FixedLength\r\nCol1=Text Text Width 255\r\nCharacterSet=ANSI\r\n",
            database_directory + @"\schema.ini");
        return open_source_oledb("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + database_directory + ";Extended Properties=\"text;HDR=No;FMT=FixedLength\"");
    }

    public override bool select_table()
    {
        table = Path.GetFileName(source);
        return true;
    }

    public override bool define_where()
    {
        return true;
    }
}
