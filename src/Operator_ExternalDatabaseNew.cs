/*
 * Formula operator ExternalDatabaseNew, which adds a row to another user list. It loads the
 * list by name through Operator_ExternalDatabaseCache, like ExternalDatabaseSet, always appends
 * a new row with the given address and fills it from the name/value pairs that follow.
 */
using System;
using System.Data;

class Operator_ExternalDatabaseNew : Operator
{
    public Operator_ExternalDatabaseNew()
    {
        init();

        name = "ExternalDatabaseNew";
        category = "Database";
        syntax = "ExternalDatabaseNew(s1;s2[;s3;s4..])";
        shortdescription = "Opens user list with name s1, adds a new user with email address s2 and sets the database field in column s3 to value s4. This function accepts an arbitrary number of arguments to set multiple database fields simultaneously.";
        important_notes = "Use this function with care. Improper usage might result in data loss.";
        longname = name + " Function";
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Requires the list name and the address, followed by whole name/value pairs. For example,
        // 4 parameters set one field and 2 set none, while 3 or 5 fail because the count is odd.
        if (parameters.Count >= 2 && parameters.Count % 2 == 0)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // getdatabase fills this object through the ref argument. A false return is turned
                // into an exception so the catch sends it to the failure branch.
                DataSource external_database_datasource = new DataSource();
                if (!Operator_ExternalDatabaseCache.getdatabase(parameters[0], ref external_database_datasource))
                    throw new MyException("User list not found.");
                // NewRow gives a row with the table's columns, but the row does not belong to the
                // table until Rows.Add below.
                DataRow new_row = external_database_datasource.datatable().NewRow();
                new_row[external_database_datasource.email_address_field] = parameters[1];
                // Each field name s3 is compared with every column name after
                // Global.get_valid_fieldname, so it must match that form. A name matching no
                // column is skipped without error, and every column mapping to the same name gets
                // the value.
                for (int i = 2; i < parameters.Count; i += 2)
                    foreach (DataColumn dc in external_database_datasource.datatable().Columns)
                        if (parameters[i] == Global.get_valid_fieldname(dc.ColumnName))
                            new_row[dc] = parameters[i + 1];
                // Nothing is looked up first, so a row is appended even when the address is
                // already in the list. An exception from Rows.Add ends in the failure branch.
                external_database_datasource.datatable().Rows.Add(new_row);
                result = "";
                return true;
            }
            catch
            {
            }
        }

        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
