/*
 * Provides the Or script function. Every argument must be lowercase true or false; any other
 * value makes the call fail through execution_failed.
 */
using System;
using System.Data;

class Operator_Or : Operator
{
    public Operator_Or()
    {
        init();

        name = "Or";
        category = "General";
        syntax = "Or(b_1;b_2..b_n)";
        shortdescription = "Returns 'false' if all boolean expressions b_1..b_n are 'false'. Returns 'true' otherwise.";
        longdescription = "b_1..b_n must be boolean expressions or database fields, which return 'true'/'false'.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Or(false;true))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Or(false;false))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Writes 'Reduced price.', if database field '[Age]' is less than 18 or greater than 65.";
        // For Age 70, LessThan(70;18) is 'false' and GreaterThan(70;65) is 'true', so Or gives
        // 'true' and 'Reduced price.' is written.
        example.command = "Evaluate(If(Or(LessThan([Age];18);GreaterThan([Age];65));Reduced price.;Regular price.))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "70";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // At least one argument is needed. A call with none fails.
        if (parameters.Count >= 1)
        {
            // A DoNotSend or an earlier failure makes the call a no-op, with result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // result starts as 'false' and can only flip to 'true'. The loop does not stop at
                // the first 'true', so every argument is still validated: Or(true;maybe) fails.
                // Because result is written before the loop, a failing call still leaves 'false'
                // or 'true' in result.
                result = "false";
                foreach (string parameter in parameters)
                {
                    if (parameter == "true")
                        result = "true";
                    else if (parameter != "false")
                        throw new MyException("Not a boolean value.");
                }
                // Or(false;true) returns 'true' here, and Or(false;false) returns 'false'.
                return true;
            }
            catch
            {
            }
        }

        // Reached for an empty argument list or any argument that is not exactly 'true' or
        // 'false'.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
