/*
 * Provides the And script function. Every argument must be lowercase true or false; any other
 * value makes the call fail through execution_failed.
 */
using System;
using System.Data;

class Operator_And : Operator
{
    public Operator_And()
    {
        init();

        name = "And";
        category = "General";
        syntax = "And(b_1;b_2..b_n)";
        shortdescription = "Returns 'true' if all boolean expressions b_1..b_n are 'true'. Returns 'false' otherwise.";
        longdescription = "b_1..b_n must be boolean expressions or database fields, which return 'true'/'false'.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(And(true;true))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(And(true;false))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Writes a special offer, if database field '[Age]' is between 18 and 29.";
        example.command = "Evaluate(If(And(GreaterThan([Age];17);LessThan([Age];30));Special offer for young people.;))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "25";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // A failed init_evaluate returns false at once, and execution_failed is not set.
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count >= 1)
        {
            // An earlier failure or donotsend ends the call with true and leaves result untouched.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Starts at true and any "false" turns it false, but the loop keeps checking, so
                // (false;yes) still fails the call instead of giving false, and result is left as
                // "false".
                result = "true";
                foreach (string parameter in parameters)
                {
                    // Compares exact strings, so True or FALSE count as non-boolean.
                    if (parameter == "false")
                        result = "false";
                    else if (parameter != "true")
                        throw new MyException("Not a boolean value.");
                }
                return true;
            }
            catch
            {
            }
        }

        // Reached with no parameters or after a non-boolean argument; it still returns true, so
        // callers learn of the failure through execution_failed and its reason.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
