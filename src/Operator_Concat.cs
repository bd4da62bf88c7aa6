/*
 * Provides the Concat script function, which joins all its arguments into one string.
 */
using System;
using System.Data;

class Operator_Concat : Operator
{
    public Operator_Concat()
    {
        init();

        name = "Concat";
        category = "String";
        syntax = "Concat(s_1;s_2..s_n)";
        shortdescription = "Concatenates strings s_1..s_n.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Concat(abc;def))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Spaces at the start or the end of a string need string quotation.";
        example.command = "Evaluate(Concat(<<<Dear >>>;[First_Name];!))";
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

        // One or more parameters are accepted. An empty list fails.
        if (parameters.Count >= 1)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Parameters are joined in order with no separator. For example, abc and def give
                // abcdef.
                result = String.Concat(parameters.ToArray());
                return true;
            }
            catch
            {
            }
        }

        // Reached when there are no parameters or String.Concat throws. The return value stays
        // true, and the failure is carried by execution_failed.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
