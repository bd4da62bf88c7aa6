/*
 * Template function Div. evaluate divides exactly two numbers using decimal arithmetic. It reads
 * and writes them with en-US culture, so a dot is the decimal separator. The constructor only
 * provides the help text and examples.
 */
using System.Data;
using System;
using System.Globalization;

class Operator_Div : Operator
{

    public Operator_Div()
    {
        init();

        name = "Div";
        category = "Maths";
        syntax = "Div(n1;n2)";
        shortdescription = "Returns n1 divided by n2.";
        longdescription = "n1 and n2 must be numbers. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";
        longname = "Div Function";

        example = new Operator_Example();
        example.command = "Evaluate(Div(5;2))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Div(5.1;2))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Divides database field '[Age]' by 2.";
        example.command = "Evaluate(Div([Age];2))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "30";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }




    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Any other number of parameters goes straight to the failure branch.
        if (parameters.Count == 2)
        {
            try
            {
                // Returns before parsing when sending is suppressed or an earlier function failed,
                // leaving result untouched.
                if (donotsend || execution_failed)
                    return true;

                decimal n1, n2, quotient;
                CultureInfo provider = new CultureInfo("en-US", true);

                n1 = Convert.ToDecimal(parameters[0], provider);
                n2 = Convert.ToDecimal(parameters[1], provider);

                // Decimal division keeps the exact quotient, e.g. Div(5;2) gives 2.5 and
                // Div(5.1;2) gives 2.55. A zero divisor throws DivideByZeroException, which the
                // catch turns into a failure.
                quotient = n1 / n2;

                result = Convert.ToString(quotient, provider);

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
