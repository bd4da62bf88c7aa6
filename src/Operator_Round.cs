/*
 * Provides the Round script function. Numbers are parsed and written with en-US rules.
 */
using System;
using System.Data;
using System.Globalization;

class Operator_Round : Operator
{
    public Operator_Round()
    {
        init();

        name = "Round";
        category = "Maths";
        syntax = "Round(n[;d])";
        shortdescription = "Rounds number n to d decimal places (default = 0). A 5 is rounded away from zero.";
        longdescription = "n must be a number. Decimal point (\".\") must be used as decimal separator.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Round(1.5))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Round(2.4))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Round(3.14159;2))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Accepts n alone or n with d. Other counts fail.
        if (parameters.Count == 1 || parameters.Count == 2)
        {
            // A DoNotSend or an earlier failure makes the call a no-op, with result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                IFormatProvider culture = new CultureInfo("en-US", true);
                // Without d, the number is rounded to a whole number.
                int decimals = 0;
                if (parameters.Count == 2)
                    decimals = Convert.ToInt32(parameters[1]);
                // Halves are rounded outward: Round(1.5) gives 2, Round(-1.5) gives -2, Round(2.5)
                // gives 3, Round(2.4) gives 2 and Round(3.14159;2) gives 3.14.
                result = Convert.ToString(Math.Round(Convert.ToDecimal(parameters[0], culture), decimals, MidpointRounding.AwayFromZero), culture);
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
