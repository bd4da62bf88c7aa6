/*
 * Reads a semicolon-separated text file whose first line is a header. set_file opens the file and
 * parses the header; after that, either get_num_rows or get_datatable reads the remaining lines
 * and closes the file. Both read to the end of the same reader, so only one of them can be used
 * per set_file call. get_datatable builds a DataTable with one column per header field. It can
 * keep only rows whose field in one column equals, or differs from, a given string, and it turns a
 * header named Time into a DateTime column.
 */
using System;
using System.Text;
using System.IO;
using System.Data;


class CSVParser
{
    private string line;
    /// <summary>
    /// Fixed at 50 fields; a line with more fields makes parse_line throw, which set_file and
    /// get_next_row turn into false.
    /// </summary>
    public string[] header = new string[50];
    public string[] row = new string[50];
    StringBuilder sb;
    FileStream istream;
    StreamReader reader;
    public int columns;

    public bool set_file(string filename)
    {
        header = new string[50];
        columns = 0;

        try
        {
            istream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            // Every line of the file is read with code page 28591.
            reader = new StreamReader(istream, Encoding.GetEncoding(28591));
            line = reader.ReadLine();
            // An empty file has no header and is rejected; a rejected file is closed again.
            if (line == null)
            {
                close();
                return false;
            }
            parse_line(ref line, ref header, ref columns);
        }
        catch
        {
            close();
            return false;
        }

        return true;
    }

    public int get_num_rows()
    {
        int rows = 0;

        while (reader.ReadLine() != null)
        {
            rows++;
        }

        close();

        return rows;
    }

    public DataTable get_datatable(int mode, int match_col, string match_str)
    {
        //mode 0: normal
        //mode 1: with filter (equal)
        //mode 2: with filter (not equal)

        int i = 0;
        // Stays -1 when no column is converted, so no field index matches it.
        int unixtime_col = -1;

        DataTable dt = new DataTable();
        DataRow dr;

        dt.Columns.Clear();

        for (i = 0; i < columns; i++)
        {
            // With convert_time set, the Time column is replaced by a typed Local Time column in
            // the same position, so column indexes still line up with header indexes.
            if (header[i] != "Time" || !this.convert_time)
            {
                dt.Columns.Add(header[i]);
            }
            else
            {
                unixtime_col = i;

                dt.Columns.Add("Local Time", System.Type.GetType("System.DateTime"));
            }
        }

        DateTime t = new DateTime();

        while (get_next_row())
        {
            bool addrow = false;

            if (mode == 0)
            {
                addrow = true;
            }

            if (mode == 1 && row[match_col] == match_str)
            {
                addrow = true;
            }

            if (mode == 2 && row[match_col] != match_str)
            {
                addrow = true;
            }

            if (addrow)
            {
                dr = dt.NewRow();

                for (i = 0; i < columns; i++)
                {
                    if (i != unixtime_col)
                    {
                        dr[i] = row[i];
                    }
                    else
                    {
                        // The field is read as a whole number for Time.unixtime_to_time; a
                        // non-numeric value throws out of this method instead of ending the read.
                        Time.unixtime_to_time(Convert.ToInt32(row[i]), ref t);
                        dr[i] = t;
                    }
                }

                dt.Rows.Add(dr);
            }
        }

        close();

        return dt;
    }

    public DataTable get_datatable()
    {
        return get_datatable(0, 0, "");
    }

    /// <summary>
    /// The number overloads only turn the number into its string form, so matching is always a
    /// string comparison, e.g. 5 matches the field "5" but not "05".
    /// </summary>
    public DataTable get_datatable_match(int match_col, int match_str)
    {
        return get_datatable(1, match_col, match_str.ToString());
    }

    public DataTable get_datatable_match(int match_col, string match_str)
    {
        return get_datatable(1, match_col, match_str);
    }

    public DataTable get_datatable_not_match(int match_col, int match_str)
    {
        return get_datatable(2, match_col, match_str.ToString());
    }

    public DataTable get_datatable_not_match(int match_col, string match_str)
    {
        return get_datatable(2, match_col, match_str);
    }

    private void parse_line(ref string line, ref string[] str_array, ref int col)
    {
        // Quotes switch quoted mode on and off and are not copied, and a semicolon splits fields
        // only outside quotes. For example a;"b;c";d gives a, b;c and d with col 3, and an empty
        // line gives one empty field with col 1.
        col = 0;

        bool instring_mode = false;

        sb = new StringBuilder();

        for (int i = 0; i < line.Length; i++)
        {
            switch (line[i])
            {
                case '\"':
                    {
                        if (instring_mode)
                        {
                            instring_mode = false;
                        }
                        else
                        {
                            instring_mode = true;
                        }

                        break;
                    }
                case ';':
                    {
                        if (!instring_mode)
                        {
                            str_array[col] = sb.ToString();

                            col++;

                            sb = new StringBuilder();
                        }
                        else
                        {
                            sb.Append(line[i]);
                        }

                        break;
                    }
                default:
                    {
                        sb.Append(line[i]);
                        break;
                    }
            }
        }

        // The last field has no trailing separator, so it is stored after the loop.
        str_array[col] = sb.ToString();

        col++;
    }

    public bool get_next_row()
    {
        try
        {
            int cols = 0;

            line = reader.ReadLine();
            if (line == null)
                return false;
            // Fields are written over the shared row array, which get_datatable reads right after
            // this returns; it is emptied first, so a short line leaves its missing fields null.
            Array.Clear(row, 0, row.Length);
            parse_line(ref line, ref row, ref cols);
        }
        catch
        {
            return false;
        }

        return true;
    }

    public void close()
    {
        try
        {
            // Exceptions are swallowed, so close can be called when no file was opened or when it
            // is already closed.
            istream.Close();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Read by get_datatable, so it must be set before that call.
    /// </summary>
    public bool convert_time = true;

}
