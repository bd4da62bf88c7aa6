/*
 * Provides the GetYear script function; Year returns the current year instead.
 */
using System;
using System.Data;

class Operator_GetYear : Operator
{
    public Operator_GetYear()
    {
        init();

        name = "GetYear";
        category = "Date";
        syntax = "GetYear(s)";
        shortdescription = "Gets the year from date string s.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(GetYear(12.06.2007))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(GetYear(CultureGetDate(en-US;12/06/2007)))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(GetYear(DateNow()))";
        examples.Add(example);
    }

    /// <summary>
    /// Parses s with DateTime.Parse, so the order of day and month follows the machine's current
    /// culture. The year does not depend on that order, so when the string parses, 12.06.2007
    /// yields 2007.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly one parameter is accepted; other counts go to the failure report.
        if (parameters.Count == 1)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // A string that is not a date throws, and the catch turns it into the failure
                // report.
                result = DateTime.Parse(parameters[0]).Year.ToString();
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
