/*
 * Provides the Add script function. The constructor sets its help text and examples. evaluate
 * parses every argument as a decimal with en-US rules and writes their sum back using the same
 * rules. Any argument that is not a number, or zero arguments, makes the call fail through
 * execution_failed.
 */
using System;
using System.Globalization;
using System.Data;


class Operator_Add : Operator
{
    public Operator_Add()
    {
        init();

        name = "Add";
        category = "Maths";
        syntax = "Add(n_1;n_2..n_n)";
        shortdescription = "Returns the sum of numbers n_1..n_n.";
        longdescription = "n_1..n_n must be numbers. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";

        longname = "Add Function";
        example = new Operator_Example();
        example.command = "Evaluate(Add(1;1;1))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Add(1;1;0.5))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Add 1 to the database field '[Age]'.";
        example.command = "Evaluate(Add([Age];1))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "30";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Converts and adds several numbers which use a decimal comma.";
        example.command = "Evaluate(Add(CultureGetNumber(de-DE;4,5;4,1;3,1;2,6)))";
        examples.Add(example);
    }
    
    public override bool evaluate(ref DataRow database_row,string op,ref string result,ref DataSource datasource)
    {
        if (init_evaluate(ref database_row, op, ref datasource) == false)
            return false;

        // A call with no arguments skips the sum and fails.
        if (parameters.Count != 0)
        {
            if (donotsend == true || execution_failed == true)
                return true;
            try
            {
                decimal sum = 0;
                // The en-US culture makes '.' the decimal separator on any machine. A comma counts
                // as a thousands separator, so "4,5" is read as 45 rather than 4.5.
                IFormatProvider culture = new CultureInfo("en-US", true);
                for (int i = 0; i < parameters.Count; i++)
                {
                    // For Add(1;1;0.5) the sum goes 1, 2, 2.5. A value that is not a number, or a
                    // sum that overflows decimal, throws, and the catch turns that into a failure.
                    sum += Convert.ToDecimal(parameters[i], culture);
                }
                // Output uses the same culture, so the sum is written as "2.5" and never with a
                // decimal comma.
                result = Convert.ToString(sum, culture);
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
