/*
 * Implements the Year date function, which returns the current local year as text; the constructor
 * sets help text and one example.
 */
using System;
using System.Data;

internal class Operator_Year : Operator
{
    public Operator_Year()
    {
        init();

        name = "Year";
        category = "Date";
        syntax = "Year()";
        shortdescription = "Returns the current year.";

        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Year())";
        examples.Add(example);
    }

    public override Boolean evaluate(ref DataRow database_row, String op, ref String result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // An empty argument list must arrive as a single empty parameter; any real argument is
        // recorded as a failure.
        if (parameters.Count == 1 && parameters[0] == "")
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                result = DateTime.Now.Year.ToString();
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
