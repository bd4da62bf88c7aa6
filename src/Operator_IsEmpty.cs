/*
 * Provides the IsEmpty script function, which tells whether its one argument is the empty
 * string.
 */
using System;
using System.Data;

class Operator_IsEmpty : Operator
{
    public Operator_IsEmpty()
    {
        init();

        name = "IsEmpty";
        category = "String";
        syntax = "IsEmpty(s)";
        shortdescription = "Returns 'true' if string s is empty. Returns 'false' otherwise.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(IsEmpty(abc))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(IsEmpty())";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Writes 'Dear Customer', if database field 'First_Name' is empty.";
        example.command = "Evaluate(If(IsEmpty([First_Name]);Dear Customer;Hello [First_Name]))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // Returns false only when init_evaluate fails. Every other outcome returns true, and
        // errors are reported through execution_failed instead.
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            // A DoNotSend or an earlier failure turns the call into a no-op that leaves result as
            // it was.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // This is an exact comparison with the empty string and nothing is trimmed, so a
                // single space gives 'false'.
                if (parameters[0] == "")
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached when the argument count is not one or the body throws. Only the failure flag and
        // reason are set, and result is left untouched.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
