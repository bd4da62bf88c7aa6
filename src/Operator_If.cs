/*
 * Template conditional that evaluates its first argument and then only the branch it selects,
 * writing that branch's value into result. It resets the row flags and splits the arguments itself
 * instead of calling init_evaluate, so neither branch is evaluated until one is chosen.
 */
using System.Data;

class Operator_If : Operator
{
    public Operator_If()
    {
        init();
        name = "If";
        longname = "If Statement";
        syntax = "if(b;then-statement;else-statement)";
        shortdescription = "If boolean expression b is 'true', execute then-statement. Execute else-statement otherwise.";
        longdescription = "b must be a boolean expression or database field, which returns 'true'/'false'.";
        category = "General";

        Operator_Example example = new Operator_Example();
        example.command = "Evaluate(If(true;Hello World!;other text))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(If(false;Hello World!;other text))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(If(GreaterThan(1;0);Hello World!;other text))";
        example.comment = "If 1 is greater than 0 (which is true), print 'Hello World!', 'other text' otherwise.";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Generate link depending on the 'Income' of recipient.";
        example.command = "Evaluate(If(GreaterThan([Income];10000);<a href=\"http://yourdomain/product1\">Text for Product 1</a>;<a href=\"http://yourdomain/product2\">Text for Product 2</a>))";
        assumption = new Operator_Assumption();
        assumption.token = "[Income]";
        assumption.value = "5000";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // The flags are cleared here because this method does its own setup; a flag raised while
        // the condition is evaluated stops evaluation, returning true with the flag still set.
        donotsend = false;
        execution_failed = false;
        donotaddtolist = false;
        if (!is_this_op(op))
            return false;
        get_parameters(ref name, ref parameters, op);

        if (parameters.Count == 3)
        {
            evaluate_parameter(ref database_row, parameters[0], ref result, ref datasource);

            if (donotsend || execution_failed || donotaddtolist)
                return true;

            try
            {
                // The condition must produce exactly lowercase true or false; anything else, such
                // as True or 1, fails. If(false;Hello World!;other text) returns other text.
                if (result == "true")
                {
                    evaluate_parameter(ref database_row, parameters[1], ref result, ref datasource);
                    return true;
                }
                else if (result == "false")
                {
                    evaluate_parameter(ref database_row, parameters[2], ref result, ref datasource);
                    return true;
                }
            }
            catch
            {
            }
        }
        // Reached for a wrong argument count or an unrecognised condition value; true is still
        // returned because the call was handled.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
