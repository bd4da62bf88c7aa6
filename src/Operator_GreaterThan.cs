/*
 * Provides the GreaterThan script function. evaluate parses both arguments as decimals with
 * en-US rules and writes 'true' or 'false'; an argument that is not a number makes the call
 * fail through execution_failed.
 */
using System;
using System.Data;
using System.Globalization;

class Operator_GreaterThan : Operator
{
    public Operator_GreaterThan()
    {
        init();

        name = "GreaterThan";
        category = "Maths";
        syntax = "GreaterThan(n1;n2)";
        shortdescription = "Returns 'true' if n1 is greater than n2. Returns 'false' otherwise.";
        longdescription = "n1 and n2 must be numbers. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(GreaterThan(1;0))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(GreaterThan(1;1.1))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "This evaluates if database field '[Age]' is greater than 40.";
        example.command = "Evaluate(GreaterThan([Age];40))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "30";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Compares the values as decimals, not as text, so 10 is greater than 9 and 1.10 equals 1.1.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly two parameters; any other count goes to the failure report.
        if (parameters.Count == 2)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Fixing en-US makes '.' the decimal separator whatever the machine's culture is.
                // Convert.ToDecimal also accepts ',' as a group separator here, so 1,5 is read as
                // 15.
                IFormatProvider culture = new CultureInfo("en-US", true);
                // In the [Age] example, 30 > 40 is false, so result is 'false'. An empty,
                // non-numeric or too large argument throws into the catch.
                if (Convert.ToDecimal(parameters[0], culture) > Convert.ToDecimal(parameters[1], culture))
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached for a bad count or any exception. In that case result keeps whatever value it
        // had.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
