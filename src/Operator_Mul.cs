/*
 * Provides the Mul script function. Arguments are parsed as decimals with en-US rules; any
 * argument that is not a number makes the call fail.
 */
using System;
using System.Data;
using System.Globalization;

class Operator_Mul : Operator
{
    public Operator_Mul()
    {
        init();

        name = "Mul";
        category = "Maths";
        syntax = "Mul(n_1;n_2..n_n)";
        shortdescription = "Returns the product of numbers n_1..n_n.";
        longdescription = "n_1..n_n must be numbers. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Mul(2;3;4))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Mul(1.5;2))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Adds 19% tax to database field '[Price]'.";
        example.command = "Evaluate(Mul([Price];1.19))";
        assumption = new Operator_Assumption();
        assumption.token = "[Price]";
        assumption.value = "100";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Any non-zero count is accepted, so a single factor such as Mul(5) simply returns that
        // number.
        if (parameters.Count != 0)
        {
            // A DoNotSend or an earlier failure makes the call a no-op, with result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                IFormatProvider culture = new CultureInfo("en-US", true);
                // Starting at 1 lets each factor be folded in one by one: Mul(2;3;4) is 1*2*3*4 =
                // 24.
                decimal product = 1;
                for (int i = 0; i < parameters.Count; i++)
                    product *= Convert.ToDecimal(parameters[i], culture);
                // The product is written with en-US formatting so the output uses '.' like the
                // input.
                result = Convert.ToString(product, culture);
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
