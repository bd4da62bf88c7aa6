/*
 * Provides the DatabaseSet script function, which writes name/value pairs into the current
 * database row and returns nothing. Names that match no column are skipped, as
 * ExternalDatabaseSet does.
 */
using System;
using System.Data;

class Operator_DatabaseSet : Operator
{
    public Operator_DatabaseSet()
    {
        init();

        name = "DatabaseSet";
        category = "Database";
        syntax = "DatabaseSet(s1;s2[;s3;s4..])";
        shortdescription = "Sets the database field in column s1 of the current database row to value s2. This function accepts an arbitrary number of arguments to modify multiple database fields simultaneously.";
        important_notes = "Use this function with care. Improper usage might result in data loss.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Adds 1 to database field '[Age]' and writes the new value.";
        example.command = "Evaluate(Concat(DatabaseSet(Age;Add([Age];1));[Age]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "30";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Parameters must come in name/value pairs, so an odd count or fewer than two fails.
        if (parameters.Count >= 2 && parameters.Count % 2 == 0)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Each name is compared with every column's Global.get_valid_fieldname form. Names
                // that match nothing are skipped without error. If a name repeats, the later value
                // wins. A null row throws on .Table, and a value the column type cannot take
                // throws on assignment. Both land in the catch, and pairs written before the
                // failure are not undone.
                for (int i = 0; i < parameters.Count; i += 2)
                    foreach (DataColumn dc in database_row.Table.Columns)
                        if (parameters[i] == Global.get_valid_fieldname(dc.ColumnName))
                            database_row[dc] = parameters[i + 1];
                // Writing returns an empty string, so the call adds no text where it appears.
                result = "";
                return true;
            }
            catch
            {
            }
        }

        // Reached on an unpaired or too-short parameter list, or on any exception during the
        // writes.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
