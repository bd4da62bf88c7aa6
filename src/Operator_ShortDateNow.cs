/*
 * Provides the ShortDateNow script function; the date is written in the computer's current
 * culture.
 */
using System;
using System.Data;

class Operator_ShortDateNow : Operator
{
    public Operator_ShortDateNow()
    {
        init();

        name = "ShortDateNow";
        category = "Date";
        syntax = "ShortDateNow()";
        shortdescription = "Returns the current local date on this computer in short format.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(ShortDateNow())";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Empty parentheses are accepted as a single empty parameter. Any real argument, or a
        // different count, fails.
        if (parameters.Count == 1 && parameters[0] == "")
        {
            // A DoNotSend or an earlier failure leaves result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // ToShortDateString uses the current culture, so day and month order and the
                // separator depend on the machine. The clock is read again on every call.
                result = DateTime.Now.ToShortDateString();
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
