/*
 * Formula operator ExternalDatabaseSet, which writes values into another user list. It loads the
 * list by name through Operator_ExternalDatabaseCache and selects the rows whose e-mail field
 * equals the given address, creating a new row when none does. It then applies each following
 * name/value pair to every selected row.
 */
using System;
using System.Data;

/// Operator_ExternalDatabaseSet: Allows to set external database values

class Operator_ExternalDatabaseSet : Operator
{
    public Operator_ExternalDatabaseSet()
    {
        init();
        name = "ExternalDatabaseSet";
        longname = name + " Function";
        category = "Database";
        syntax = "ExternalDatabaseSet(s1;s2;s3;s4[;s5;s6..])";
        shortdescription = "Opens user list with name s1, finds the user with email address s2 and sets the database field in column s3 to value s4. This function accepts an arbitrary number of arguments to modify multiple database fields simultaneously.";
        important_notes = "Use this function with care. Improper usage might result in data loss.";
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // A false return passes op on to the next operator.
        if (!init_evaluate(ref database_row, op, ref datasource)) return false;

        DataRow new_row;
        // Needs the list name, the address and at least one whole field/value pair.
        if (parameters.Count >= 4 && parameters.Count % 2 == 0) {
            if (donotsend || execution_failed) return true;

            try {
                DataSource external_database_datasource;
                new_row = null;
                external_database_datasource = new DataSource();
                result = "";
                DataRow[] rows;
                int i = 0;

                // A list that cannot be loaded falls through to the failure path.
                if (Operator_ExternalDatabaseCache.getdatabase(parameters[0], ref external_database_datasource)) {
                    rows = external_database_datasource.datatable().Select("[" + external_database_datasource.email_address_field + "] = '" + parameters[1].Replace("'", "''") + "'");

                    // Add new user, if necessary
                    if (rows.Length == 0) {
                        // The new row is filled first and added to the table only after all pairs
                        // have been applied.
                        new_row = external_database_datasource.datatable().NewRow();
                        new_row[external_database_datasource.email_address_field] = parameters[1];
                        rows = (new DataRow[] { new_row });
                    }

                    // Pairs start at index 2: (2,3), (4,5) and so on.
                    for (i = 2; i < parameters.Count; i += 2) {
                        foreach (DataColumn dc in external_database_datasource.datatable().Columns) {
                            // Names are compared with each column name as converted by
                            // Global.get_valid_fieldname; a name matching no column is ignored
                            // without error.
                            if (parameters[i] == Global.get_valid_fieldname(dc.ColumnName)) {
                                foreach (DataRow row in rows) {
                                    row[dc] = (parameters[i + 1]);
                                }
                                break;
                            }
                        }
                    }
                    if (new_row != null) {
                        external_database_datasource.datatable().Rows.Add(new_row);
                    }
                    // On success result is an empty string.
                    return true;
                }
            } catch {
            }
        }
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
