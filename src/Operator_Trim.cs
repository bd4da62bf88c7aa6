/*
 * Provides the Trim script function.
 */
using System;
using System.Data;

/// <summary>
/// The Trim operator returns its single argument with leading and trailing white space removed.
/// init_evaluate first fills parameters. A one-parameter call then produces result, while any other
/// count marks the evaluation failed and still returns true. Only a failing init_evaluate makes
/// evaluate return false.
/// </summary>
class Operator_Trim : Operator
{
    public Operator_Trim()
    {
        init();

        name = "Trim";
        category = "String";
        syntax = "Trim(s)";
        shortdescription = "Removes all leading and trailing white-space characters from string s.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Concat(|;Trim(<<<  abc  >>>);|))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Trim([First_Name]))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = " John ";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // String.Trim() removes every Unicode white-space character at either end,
                // including tabs and line breaks, not only blanks. With the example assumption, "
                // John " becomes "John", and an argument of spaces alone yields an empty string.
                result = parameters[0].Trim();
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
