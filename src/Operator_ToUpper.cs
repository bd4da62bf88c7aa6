/*
 * Template function that returns its single argument converted to upper case with the current
 * culture; ToUpper([First_Name]) with John gives JOHN.
 */
using System;
using System.Data;

class Operator_ToUpper : Operator
{
    public Operator_ToUpper()
    {
        init();
        name = "ToUpper";
        category = "String";
        syntax = "ToUpper(s)";
        shortdescription = "Converts all characters in string s to upper case.";
        longname = "ToUpper Function";
        example = new Operator_Example();
        example.command = "Evaluate(ToUpper(abc))";
        examples.Add(example);

        // provide a description for the example
        example = new Operator_Example();
        example.command = "Evaluate(ToUpper([First_Name]))";
        example.comment = "Converts the contents of a database field to upper case.";

        // we assume First_Name to be John
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "John";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Any count other than one falls through to the failure branch, which still returns true:
        // failure is signalled by execution_failed and execution_failed_reason, while false only
        // means op is not this function.
        if (parameters.Count == 1)
        {
            // If the row is already marked not to send, or has failed, result is left untouched.
            if (donotsend || execution_failed)
                return true;

            try
            {
                result = parameters[0].ToUpper();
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
