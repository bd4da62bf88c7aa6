/*
 * The list kinds the program offers. source holds one instance of each kind at the index of its
 * id(), so a kind's id picks it from the list; ids no kind uses hold null. A saved open string is
 * read into a fresh instance of the kind whose id it carries.
 */
using System;
using System.Collections.Generic;

public class DataSources
{
    public List<DataSource> source = new List<DataSource>();
    public int Count;

    public DataSources()
    {
        DataSource[] kinds = { new DataSourceCSV(), new DataSourceAccess(), new DataSourceExcel(), new DataSourceDBase(),
            new DataSourceMySQL(), new DataSourceMSSQL(), new DataSourceAccess2007(), new DataSourceSQL2005(),
            new DataSourceExcel2007(), new DataSourceInformix(), new DataSourceOutlook(), new DataSourceText(),
            new DataSourceIMAP(), new DataSourcePOP3() };
        foreach (DataSource ds in kinds)
        {
            while (source.Count <= ds.id()) source.Add(null);
            source[ds.id()] = ds;
        }
        Count = source.Count;
    }

    public bool read_open_string(string key, string open_string, ref DataSource ds)
    {
        foreach (DataSource kind in source)
        {
            if (kind == null) continue;
            DataSource d = (DataSource)Activator.CreateInstance(kind.GetType());
            if (d.read_open_string(key, open_string))
            {
                ds = d;
                return true;
            }
        }
        return false;
    }

    public bool open_by_string(string key, string open_string, ref DataSource ds)
    {
        if (!read_open_string(key, open_string, ref ds)) return false;
        return ds.open_by_string(key, open_string);
    }
}
