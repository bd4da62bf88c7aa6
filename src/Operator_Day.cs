/*
 * Provides the Day script function; GetDay reads the day from a date string instead.
 */
using System;
using System.Data;

class Operator_Day : Operator
{
    public Operator_Day()
    {
        init();

        name = "Day";
        category = "Date";
        syntax = "Day()";
        shortdescription = "Returns the current day of the month.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Day())";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Only a single empty parameter passes. Any argument or extra parameter goes to the
        // failure block.
        if (parameters.Count == 1 && parameters[0] == "")
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Local system time is used, and the day 1 to 31 has no leading zero. For example,
                // the fifth gives 5.
                result = DateTime.Now.Day.ToString();
                return true;
            }
            catch
            {
            }
        }

        // Reached when arguments are given or an exception occurs. It returns true with
        // execution_failed set.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
