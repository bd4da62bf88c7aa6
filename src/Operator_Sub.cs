/*
 * Template function Sub. evaluate subtracts every later parameter from the first using decimal
 * arithmetic. It parses and formats with en-US culture, so a dot is always the decimal separator
 * whatever the machine's settings. The constructor only supplies the help text and examples.
 */
using System.Globalization;
using System.Data;
using System;

class Operator_Sub : Operator
{

    public Operator_Sub()
    {
        init();

        name = "Sub";
        category = "Maths";
        syntax = "Sub(n_1;n_2..n_n)";
        shortdescription = "Subtracts numbers n_2..n_n from number n_1.";
        longdescription = "n_1..n_n must be numbers. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";
        longname = "Sub Function";

        example = new Operator_Example();
        example.command = "Evaluate(Sub(10;1;1))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Sub(9;1;0.5))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Subtract 1 to the database field '[Age]'.";
        example.command = "Evaluate(Sub([Age];1))";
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

        // A single parameter is returned unchanged; no parameters at all is a failure.
        if (parameters.Count > 0)
        {
            try
            {
                // When sending is suppressed or an earlier function failed, nothing is computed
                // and result keeps its previous value.
                if (donotsend || execution_failed)
                    return true;

                CultureInfo provider = new CultureInfo("en-US", true);

                // Worked example: Sub(9;1;0.5) gives 9 - 1 - 0.5 = 7.5, written as "7.5". A
                // non-numeric parameter or a decimal overflow throws and ends in the failure
                // branch.
                decimal difference = Convert.ToDecimal(parameters[0], provider);

                for (int i = 1; i < parameters.Count; i++)
                {
                    difference -= Convert.ToDecimal(parameters[i], provider);
                }

                // Formatting with the same culture keeps the dot separator in the output, so the
                // result can be fed into another numeric function.
                result = Convert.ToString(difference, provider);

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
