/*
 * Script operator that compares two numbers and returns the text "true" or "false". Both
 * parameters are parsed as decimals with the en-US culture.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Data;

class Operator_LessThanOrEqualTo : Operator
{
    public Operator_LessThanOrEqualTo()
    {
        init();

        name = "LessThanOrEqualTo";
        category = "Maths";
        syntax = "LessThanOrEqualTo(n1;n2)";
        shortdescription =
            "Returns 'true' if n1 is less than or equal to n2. Returns 'false' otherwise.";
        longdescription =
            "n1 and n2 must be numbers. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";
        longname = "LessThanOrEqualTo Function";

        this.example = new Operator_Example();
        this.example.command = "Evaluate(LessThanOrEqualTo(0;1))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(LessThanOrEqualTo(1;1))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(LessThanOrEqualTo(1;1.1))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment =
            "This evaluates if database field '[Age]' is less than 40.";
        this.example.command = "Evaluate(LessThanOrEqualTo([Age];40))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Age]";
        this.assumption.value = "30";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);
    }

    public override bool evaluate(ref DataRow database_row, string op,
        ref string result, ref DataSource datasource)
    {

        if(!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly two parameters are required. Any other count is flagged as a failure.
        if(parameters.Count == 2)
        {
            if(donotsend ||
                execution_failed)
                return true;
            try
            {
                // Fixing the culture to en-US makes "." the decimal separator whatever the
                // machine's settings are.
                IFormatProvider format_provider =
                    new CultureInfo("en-US", true);
                // Converting to decimal keeps values such as "1.1" exact, so
                // LessThanOrEqualTo(1;1.1) compares 1 with 1.1 exactly and gives "true".
                decimal n1 = Convert.ToDecimal(parameters[0],
                    format_provider);
                decimal n2 = Convert.ToDecimal(parameters[1],
                    format_provider);
                // Equal values count as a match, so (1;1) also gives "true".
                if(n1 <= n2)
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }
        // Non-numeric input throws during conversion and ends here as a flagged failure, and the
        // method still returns true.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
