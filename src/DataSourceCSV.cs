/*
 * Treats a character-separated text file as a one-table data source. select_source lets the user
 * pick a file, then a dialog picks the delimiter and character set, which are kept in aux1 and
 * aux2. open_source writes a schema.ini next to the file describing that format and opens the
 * folder through the Jet OLE DB text driver, with the file name serving as the table. update
 * rewrites the whole file from the loaded table, but only for the semicolon format.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

class DataSourceCSV : DataSource
{
    // ----------------------------------------
    public DataSourceCSV() : base()
    {
        id_                         = 1;
        read_only                   = true;
        cannot_be_edited            = true;
    }

    // ----------------------------------------
    public override string type()
    {
        return "CSV Text File";
    }

    // ----------------------------------------
    public override string details()
    {
        return "Connect to CSV (Character Separated Values) Text File";
    }

    // ----------------------------------------
    public override bool open_source()
    {
        // Jet's text driver treats the folder as the database and each file in it as a table.
        string database_directory = Path.GetDirectoryName(source);

        // Write Schema.ini (which is required) to disk
        string database_schema_filename = database_directory + @"\schema.ini";
        string file = Path.GetFileName(source);

        // The section name must equal the file name for Jet to apply these settings; for example,
        // C:\data\list.csv gets a [list.csv] section.
        string s = "";
        s += "[" + file + "]\r\n";
        // aux3 is an optional header setting; a null or empty value omits the ColNameHeader line.
        if (aux3 == null) aux3 = "";
        if (aux3 != "") {
            s += "ColNameHeader = " + aux3 + "\r\n";
        }
        // The character set falls back to ANSI when it is unset or empty.
        if (aux2 == null) aux2 = "ANSI";
        if (aux2 == "") aux2 = "ANSI";
        s += "CharacterSet=" + aux2 + "\r\n";
        // aux1 holds the format chosen in the delimiter dialog, such as Delimited(;).
        s += "Format=" + aux1 + "\r\n";
        s += "DecimalSymbol=.";
        // Overwrites any existing schema.ini in that folder.
        LocalFile.string_to_file(s, database_schema_filename);
        return open_source_oledb("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + database_directory + ";Extended Properties=\"text;HDR=Yes;FMT=Delimited\"");
    }

    public bool choose_delimiter()
    {
        MineVan.DataSourceCSV_Delimiter df = new MineVan.DataSourceCSV_Delimiter(source);
        if (df.ShowDialog() != DialogResult.OK) return false;
        // The values are kept only when the dialog returns OK; cancelling leaves them and the
        // selection unchanged.
        aux1 = df.delimiter;
        aux2 = df.characterset;
        aux3 = df.header;
        return true;
    }

    // ----------------------------------------
    public override bool select_source()
    {
        // Note: you can not open more than one CSV file simultaneously. Therefore,
        // select_table will not be called.
        if (!select_source_file("CSV File (*.csv,*.txt)|*.csv;*.txt")) return false;
        if (!choose_delimiter()) return false;
        return true;
    }

    /// <summary>
    /// Select table if not already selected. Returns true, if a table was selected, otherwise false.
    /// <returns>Returns true, if a table was selected, otherwise false</returns>
    /// </summary>
    public override bool select_table()
    {
        // Note: We don't need to open a modal window here, since each file
        // represents exactly one table.
        table = Path.GetFileName(source);
        Console.WriteLine(table);
        return true;
    }

    private string csv_encode(string str)
    {
        // Doubles quotes, turns line breaks into spaces, quotes the field and appends the
        // separator, so He said "hi" becomes "He said ""hi""";.
        string s = str.Replace("\"", "\"\"");
        s = s.Replace("\n", " ");
        s = s.Replace("\r", " ");
        s = "\"" + s + "\";";
        return s;
    }

    // ----------------------------------------
    public override void update()
    {
        int pos = 0;
        string line = "";
        StreamWriter sw = null;
        try {
            // Only semicolon-delimited files are written. Any other format reaches the catch,
            // shows a message box and leaves the file as it was.
            if (aux1 != "Delimited(;)") throw new MyException("Delimitor is not ;.");
            // FileMode.Create truncates the existing file before the first line is written.
            FileStream fs = new FileStream(source, FileMode.Create, FileAccess.Write);
            // Written in the character set that open_source's schema.ini names in aux2, so Jet reads
            // it back the same; Unicode, or no set at all (an export), is UTF-16 little-endian with
            // a byte order mark.
            sw = new StreamWriter(fs, aux2 == "ANSI" ? Encoding.Default : aux2 == "OEM" ? Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage) : new UnicodeEncoding());
            foreach (DataColumn dc in dataset.Tables[0].Columns) {
                line += csv_encode(dc.ColumnName);
            }
            // Substring drops the separator after the last field. A table without columns would
            // make the length -1 and throw, which ends in the message box. A file read without a
            // header line (aux3 False) gets none written.
            if (aux3 != "False") sw.Write(line.Substring(0, line.Length - 1) + "\r\n");
            foreach (DataRow dr in dataset.Tables[0].Rows) {
                line = "";
                pos = 0;

                for (; pos < dataset.Tables[0].Columns.Count; pos++) {
                    line += csv_encode(dr[pos].ToString());
                }
                sw.Write(line.Substring(0, line.Length - 1) + "\r\n");
            }
            sw.Flush();
            sw.Close();
        } catch (Exception e) {
            if (sw != null) sw.Close();
            MyMessageBox.Show("Cannot write CSV File. Reason:\n" + e.Message, "Cannot write CSV File.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    // ----------------------------------------
    public override bool define_where()
    {
        return true;
    }

    // ----------------------------------------
    public override bool create_empty_database()
    {
        return ResourceFile.write(source, "CSVExport.csv");
    }
}
