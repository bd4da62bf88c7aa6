/*
 * Provides the Not script function, which negates a boolean. Any value other than lowercase
 * true or false makes the call fail.
 */
using System;
using System.Data;

class Operator_Not : Operator
{
    public Operator_Not()
    {
        init();

        name = "Not";
        category = "General";
        syntax = "Not(b)";
        shortdescription = "Returns 'false' if boolean expression b is 'true', and 'true' if b is 'false'.";
        longdescription = "b must be a boolean expression or database field, which returns 'true'/'false'.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Not(true))";
        examples.Add(example);

        example = new Operator_Example();
        // The inner Equal(abc;abc) yields 'true', so Not returns 'false'.
        example.command = "Evaluate(Not(Equal(abc;abc)))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Greets the recipient by name, if database field '[First_Name]' is not empty.";
        // With 'John' the inner IsEmpty gives 'false', so Not gives 'true' and the greeting
        // includes the name.
        example.command = "Evaluate(If(Not(IsEmpty([First_Name]));Hello [First_Name]!;Hello!))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "John";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // false is returned only when init_evaluate fails. Everything else returns true.
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            // A DoNotSend or an earlier failure skips negation and keeps result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // The match is exact and case-sensitive, so 'True', 'TRUE' or ' true' are not
                // accepted.
                if (parameters[0] == "true")
                    result = "false";
                else if (parameters[0] == "false")
                    result = "true";
                else
                    throw new MyException("Not a boolean value.");
                return true;
            }
            catch
            {
            }
        }

        // Reached for a count other than one or a non-boolean argument.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
