/*
 * Provides the Floor script function. The constructor sets its help text and examples, and
 * evaluate parses one en-US decimal and writes the largest whole number not above it. A wrong
 * argument count or a value that is not a number makes the call fail.
 */
using System;
using System.Globalization;
using System.Data;

class Operator_Floor : Operator
{
    public Operator_Floor()
    {
        init();

        name = "Floor";
        category = "Maths";
        syntax = "Floor(n)";
        shortdescription = "Returns the largest whole number less than or equal to number n.";
        longdescription = "n must be a number. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";

        longname = name + " Function";
        example = new Operator_Example();
        example.command = "Evaluate(Floor(1.5))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Floor(2.5))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Floor(3.1))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Floor(4.7))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Floor(4.55))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (init_evaluate(ref database_row, op, ref datasource) == false)
            return false;

        if (parameters.Count == 1)
        {
            if (donotsend == true || execution_failed == true)
                return true;
            try
            {
                // The en-US culture makes '.' the decimal separator whatever the machine's locale
                // is.
                IFormatProvider culture = new CultureInfo("en-US", true);
                decimal value = Convert.ToDecimal(parameters[0], culture);
                // Math.Floor rounds toward negative infinity: 4.7 and 4.55 give 4 and 2.5 gives 2,
                // while a negative value such as -1.5 gives -2, not -1.
                result = Convert.ToString(Math.Floor(value), culture);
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
