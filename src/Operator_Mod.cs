/*
 * Provides the Mod script function. Arguments are parsed as decimals with en-US rules; a zero
 * divisor or an argument that is not a number makes the call fail.
 */
using System;
using System.Data;
using System.Globalization;

class Operator_Mod : Operator
{
    public Operator_Mod()
    {
        init();

        name = "Mod";
        category = "Maths";
        syntax = "Mod(n1;n2)";
        shortdescription = "Returns the remainder of the division of n1 by n2.";
        longdescription = "n1 and n2 must be numbers. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Mod(7;3))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Mod(7.5;2))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Splits recipients into two groups by database field '[Customer_Number]'.";
        // 4711 is odd, so Mod gives 1, Equal with 0 is 'false', and Offer B is written.
        example.command = "Evaluate(If(Equal(Mod([Customer_Number];2);0);Offer A;Offer B))";
        assumption = new Operator_Assumption();
        assumption.token = "[Customer_Number]";
        assumption.value = "4711";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly two arguments are required. Other counts fail.
        if (parameters.Count == 2)
        {
            // A DoNotSend or an earlier failure skips the arithmetic and leaves result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // en-US is used both to parse the arguments and to format the output, so '.' is
                // the separator in both directions whatever the machine's locale.
                IFormatProvider culture = new CultureInfo("en-US", true);
                // decimal % works with fractions and keeps the sign of the dividend: Mod(7;3)
                // gives 1, Mod(7.5;2) gives 1.5, and Mod(-7;3) gives -1. A zero divisor throws
                // DivideByZeroException, which the catch turns into a failure.
                result = Convert.ToString(Convert.ToDecimal(parameters[0], culture) % Convert.ToDecimal(parameters[1], culture), culture);
                return true;
            }
            catch
            {
            }
        }

        // Reached for a wrong argument count, unparsable text or a zero divisor. result is not
        // touched.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
