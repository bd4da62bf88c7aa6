/*
 * Picks the column of a table that holds what the mode looks for, leaving out the columns already
 * taken: the first name fragment of the mode found in a column name (case-insensitive) decides;
 * else the column with the most matching values among the first 200 rows. column is set only when
 * one is found.
 */
using System.Collections.Generic;
using System.Data;

public static class GuessColumn
{
    public static bool guess_column(ref DataTable t, GuessColumnMode mode, ref string column, List<string> cols)
    {
        foreach (string name in mode.names)
            foreach (DataColumn c in t.Columns)
                if (!cols.Contains(c.ColumnName) && c.ColumnName.ToLower().Contains(name))
                {
                    column = c.ColumnName;
                    return true;
                }

        int best = 0;
        foreach (DataColumn c in t.Columns)
        {
            if (cols.Contains(c.ColumnName)) continue;
            int n = 0;
            for (int i = 0; i < t.Rows.Count && i < 200; i++)
                if (mode.value_matches(t.Rows[i][c].ToString())) n++;
            if (n > best)
            {
                best = n;
                column = c.ColumnName;
            }
        }
        return best > 0;
    }
}
