/*
 * Provides the EvaluateString script function: its argument is evaluated once like any other,
 * and the resulting text is then evaluated again as an expression. Flags of the second
 * evaluation pass up as usual.
 */
using System;
using System.Data;

class Operator_EvaluateString : Operator
{
    public Operator_EvaluateString()
    {
        init();

        name = "EvaluateString";
        category = "General";
        syntax = "EvaluateString(s)";
        shortdescription = "Evaluates string s as an expression. s is usually the result of another expression, for example the contents of a database field or a file.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Executes the expression stored in database field '[Formula]'.";
        example.command = "Evaluate(EvaluateString([Formula]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Formula]";
        assumption.value = "Add(1;2)";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(EvaluateString(Concat(Add;<<<(1;2)>>>)))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // The single parameter's value is the expression text to run. In the first example
        // [Formula] supplies "Add(1;2)".
        if (parameters.Count == 1)
        {
            // Evaluation is skipped once the message is marked DoNotSend or an earlier step
            // failed.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // evaluate_parameter evaluates parameters[0] a second time as an expression and
                // writes its output straight into result. Its bool return value is not checked
                // here, so only an exception reaches the failure branch.
                evaluate_parameter(ref database_row, parameters[0], ref result, ref datasource);
                return true;
            }
            catch
            {
            }
        }

        // Reached for any parameter count other than one, or when the inner evaluation throws.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
