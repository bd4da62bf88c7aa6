/*
 * Template function DateNow. evaluate returns today's local date, shifted by an optional number of
 * days, as a long date string in the current culture. The constructor only fills in the help text
 * and examples.
 */
using System;
using System.Data;

class Operator_DateNow : Operator
{

    public Operator_DateNow()
    {
        init();

        name = "DateNow";
        category = "Date";
        syntax = "DateNow([n])";
        shortdescription = "Returns the current local date. If optional parameter n is specified, n days will be added (if n is positive) to or subtracted (if n is negative) from the current date.";
        longname = "DateNow Function";

        example = new Operator_Example();
        example.comment = "Get the date of today.";
        example.command = "Evaluate(DateNow())";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Get the date of tomorrow.";
        example.command = "Evaluate(DateNow(1))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Get the date of yesterday.";
        example.command = "Evaluate(DateNow(-1))";
        examples.Add(example);
    }




    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly one parameter is expected; an empty one stands for no offset.
        if (parameters.Count == 1)
        {
            try
            {
                if (donotsend || execution_failed)
                    return true;

                int days = 0;

                if (parameters[0] != "")
                {
                    // Only whole days are accepted; a fractional or non-numeric value throws and
                    // the call fails.
                    days = Convert.ToInt32(parameters[0]);
                }

                DateTime dt = DateTime.Now;
                // For example DateNow(-1) gives yesterday. An offset that leaves the DateTime
                // range throws and is reported as a failure.
                dt = dt.AddDays(days);

                // Time of day is dropped, since only the long date form is produced.
                result = dt.ToLongDateString();

                return true;
            }
            catch
            {
            }
        }

        execution_failed = true;
        execution_failed_reason = this.longname + " failed.";

        return true;
    }

}
