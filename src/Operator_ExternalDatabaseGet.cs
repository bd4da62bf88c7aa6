/// <summary>
/// Template function that looks up another recipient list by name, finds the row whose e-mail field
/// equals the given address and returns one of that row's fields as text. Lookup failures set
/// execution_failed instead of returning false.
/// </summary>
internal class Operator_ExternalDatabaseGet : Operator
{
    public Operator_ExternalDatabaseGet()
    {
        this.init();
        this.name = "ExternalDatabaseGet";
        this.longname = this.name + " Function";
        this.category = "Database";
        this.syntax = "ExternalDatabaseGet(s1;s2;s3)";
        this.shortdescription =
            "Opens user list with name s1, finds the user with email address s2 and gets the value of database field in column s3.";
    }

    public override bool evaluate(
        ref System.Data.DataRow database_row,
        string op,
        ref string result,
        ref DataSource datasource)
    {
        if (!this.init_evaluate(ref database_row, op, ref datasource))
            return false;
        // Any count other than exactly three parameters falls through to the failure at the end.
        if (this.parameters.Count == 3)
        {
            // A message already skipped or failed returns at once and leaves result unchanged.
            if (this.donotsend || this.execution_failed)
                return true;
            try
            {
                DataSource external_database_datasource = new DataSource();
                result = "";
                if (Operator_ExternalDatabaseCache.getdatabase(this.parameters[0], ref external_database_datasource))
                {
                    // Single quotes are doubled for the DataTable filter, so o'neil is matched as
                    // 'o''neil'; a null address is searched as empty.
                    var rows = external_database_datasource.datatable().Select("[" + external_database_datasource.email_address_field +
                                                                      "] = '" + (this.parameters[1] ?? "").Replace("'", "''") + "'");
                    if (rows.Length != 0)
                    {
                        foreach (System.Data.DataColumn column in external_database_datasource.datatable().Columns)
                        {
                            // s3 is compared with each column name after get_valid_fieldname; the
                            // first matching row and column win.
                            if (this.parameters[2] == Global.get_valid_fieldname(column.ColumnName))
                            {
                                result = rows[0][column].ToString();
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        // Reached when the list, address or column is not found, or when an exception was
        // swallowed; result is then empty or unchanged.
        this.execution_failed = true;
        this.execution_failed_reason = this.longname + " failed.";
        return true;
    }
}
