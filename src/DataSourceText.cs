/*
 * Registers a read-only text-file data source with id 15, whose file is picked through a dialog
 * filtered to .txt files.
 */
using System.Windows.Forms;

class DataSourceText: DataSourceUnformatted
{
    public DataSourceText()
    {
        id_ = 15;
        read_only = true;
    }

    public override string type()
    {
        return "Text Files";
    }

    public override string details()
    {
        return "Import unformatted text files";
    }

    public override bool select_source()
    {
        return select_source_file("Text files (*.txt)|*.txt");
    }
}
