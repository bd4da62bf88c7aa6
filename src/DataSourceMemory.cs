/*
 * An in-memory data source holding one empty table named "Table" with a single EmailAddress
 * column; it is read-only and not editable, update does nothing and open_table always succeeds.
 */
using System;
using System.Data;

internal class DataSourceMemory : DataSource
{
    public override void update()
    {

    }

    public override Boolean open_table()
    {
        return true;
    }

    public DataSourceMemory() :
        base()
    {
        read_only = true;
        cannot_be_edited = true;
        limit = false;
        dataset = new DataSet();

        DataTable Table = new DataTable();
        Table.TableName = "Table";
        dataset.Tables.Add(Table);

        Table.Columns.Add("EmailAddress");

        email_address_field = "EmailAddress";
    }
}
