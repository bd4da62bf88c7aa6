/*
 * Provides the Abs script function. The constructor sets its help text and examples, and evaluate
 * parses one en-US decimal and writes its absolute value. A wrong argument count or a value that
 * is not a number makes the call fail.
 */
using System;
using System.Globalization;
using System.Data;

class Operator_Abs : Operator
{
    public Operator_Abs() 
    {
        init();

		longname = "Abs Function";
		name = "Abs";
        category = "Maths";
		syntax = "Abs(n)";
		shortdescription = "Returns the absolute value of the number n.";
		longdescription = "n must be a numeric value. Decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";

		example = new Operator_Example();
		example.command = "Evaluate(Abs(-1))";
		examples.Add(example);

		example = new Operator_Example();
		example.command = "Evaluate(Abs(-1.1))";
		examples.Add(example);

		example = new Operator_Example();
		example.comment = "Return the absolute value of database field '[Amount]'.";
		example.command = "Evaluate(Abs([Amount]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Amount]";
        assumption.value = "-20";
        example.assumptions.Add(assumption);
		examples.Add(example);
    }
    
    public override bool evaluate(ref DataRow database_row,string op,ref string result,ref DataSource datasource)
    {
        if (init_evaluate(ref database_row, op, ref datasource) == false)
            return false;

        if (parameters.Count == 1)
        {
            if (donotsend == true || execution_failed == true)
                return true;
            try
            {
                decimal value;
                IFormatProvider culture = new CultureInfo("en-US", true);
                // The en-US culture fixes '.' as the decimal separator, so "-1.1" parses and a
                // decimal comma does not give its intended value.
                value = Convert.ToDecimal(parameters[0], culture);
                // Only negatives are flipped; zero and positive values pass through unchanged. -20
                // becomes 20 and -1.1 becomes 1.1, and decimal keeps the scale of its input.
                if (value < 0)
                    value *= -1;
                result = Convert.ToString(value, culture);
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
