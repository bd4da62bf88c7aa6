/*
 * DataBaseGet, a function of the DynamicText template language: replaces [column] tokens with the
 * current database row's values. Its constructor fills in the name, category, syntax,
 * descriptions and worked examples shown to users.
 */
using System;
using System.Data;

/// <summary>
/// Substitutes column values into the raw operand text. Unlike the other functions it does not call
/// init_evaluate or work with a parameter list.
/// </summary>
class Operator_Database : Operator
{
    public Operator_Database()
    {
        this.init();

        this.longname = "DatabaseGet Function";
        this.name = "DataBaseGet";
        this.category = "Database";
        this.syntax = "[s]";
        this.shortdescription = "Gets the value of database field in column s of the current database row. Brackets [] must be used around the column name. The Evaluate Statement does not necessarily need to be used, if no other DynamicText function is executed.";

        // Each example and assumption is a new object added to the lists. The example and
        // assumption fields are scratch references, so each must be reassigned before it is
        // filled, or the earlier entry would be changed.
        this.example = new Operator_Example();
        this.example.command = "Evaluate([FirstName])";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[FirstName]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.example.comment = "Simplest example. This assumes that your database with column 'FirstName'. Replaces [FirstName] with database contents of the current database row.";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "[FirstName]";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[FirstName]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.example.comment = "Same example. The Evaluate Statement can be removed, because no other DynamicText Function is used.";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetGender([FirstName];male;female;unknown))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[FirstName]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.example.comment = "Again, [FirstName] is replaced by database contents. Because the DynamicText Function GetGender is called, the Evaluate Statement must be used.";
        this.examples.Add(this.example);
    }

    // returns whether evaluation was successful
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        try
        {
            // Quotes are stripped first, so quoted text is substituted the same way as bare text.
            Operator.remove_quotes(ref op);

            // With no current row, the operand is returned unchanged apart from the quote removal.
            if (database_row != null)
            {
                foreach (DataColumn column in database_row.Table.Columns)
                {
                    // A token must use the column name as returned by Global.get_valid_fieldname.
                    // Replace handles every occurrence. Example: "Dear [FirstName], [FirstName]"
                    // with FirstName John gives "Dear John, John". Tokens that match no column
                    // stay as written.
                    if (op.IndexOf("[" + Global.get_valid_fieldname(column.ColumnName) + "]") != -1)
                    {
                        op = op.Replace("[" + Global.get_valid_fieldname(column.ColumnName) + "]", database_row[column].ToString());
                    }
                }
            }
            result = op;

            // success
            return true;
        }
        catch
        {
        }

        // execution failed
        this.execution_failed = true;
        // Reached only when an exception escapes the substitution.
        this.execution_failed_reason = this.longname + " failed.";
        return true;
    }
}
