/*
 * Provides the Evaluate script function. The constructor fills in its help text and worked
 * examples, each with assumed field values. evaluate runs the first expression and, if that fails,
 * the optional second one. It uses state inherited from Operator: the parsed parameters and the
 * flags donotsend, execution_failed, donotaddtolist and getmailheaderstring. Nested operators set
 * these flags while evaluate_parameter runs. Returning false means op is not an Evaluate call or
 * has the wrong number of arguments; true means it was handled, and any failure is reported
 * through execution_failed.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

class Operator_Evaluate : Operator
{
    public Operator_Evaluate()
    {
        init();

        name = "Evaluate";
        syntax = "Evaluate(ex1[;ex2])";
        category = "General";
        shortdescription = "Evaluate is used to execute scripts. If expression ex1 fails to execute, nothing is returned or, if specified, the optional expression ex2 is executed.";
        longdescription = "ex1 and ex2 must be executable expressions or text. Text can be normal text or HTML code.";

        longname = "Evaluate function";

        example = new Operator_Example();
        example.comment = "This is 'Hello World' in DynamicText. The static string 'Hello World' will be written to all e-mail messages.";
        example.command = "Evaluate(Hello World)";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "This is 'Hello World' in DynamicText. The static string 'Hello World' will be written to all e-mail messages.";
        example.command = "Evaluate(\"Hello World\")";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "This simple scripts determines, if the static string 'Hello World' is empty. Since it is not, the result 'true' will be written to all e-mail messages.";
        example.command = "Evaluate(IsEmpty(Hello World))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "This scripts determines, if database field 'First_Name' is empty. Depending on the contents of 'First_Name', this will write true or false to the e-mail message."; 
        example.command = "Evaluate(IsEmpty([First_Name]))";
        // An assumption pairs a field token with the value the example uses for it, so the shown
        // output can be traced, for example [First_Name] as John.
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "John";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Same sample as above, but now 'First_Name' is empty.";
        example.command = "Evaluate(IsEmpty([First_Name]))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Add 1 to 30.";
        example.command = "Evaluate(Add(30;1))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Add 1 to database field 'Age'. [Age] must be a number, otherwise the command fails.";
        example.command = "Evaluate(Add(1;[Age]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "30";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Add 1 to database field 'Age'. [Age] is not a number in this case, so the command fails (and returns nothing).";
        example.command = "Evaluate(Add(1;[Age]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "unknown";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Add 1 to database field 'Age'. [Age] is again not a number, so the fail expression is executed.";
        example.command = "Evaluate(Add(1;[Age]);[Age] is not a number)";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "unknown";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }
    
    /// <summary>
    /// The override is empty, so the result of Evaluate is not post-processed.
    /// </summary>
    public override void post_evaluate(ref string result)
    {
    }

    public override bool evaluate(ref DataRow database_row,string op,ref string result,ref DataSource datasource)
    {
        // The flags are instance state that outlive a call, so they are cleared for each row
        // before nested evaluation sets them again.
        donotsend = false;
        execution_failed = false;
        donotaddtolist = false;
        getmailheaderstring = false;

        // evaluate_parameter sets this through its ref argument when the first expression's result
        // must be unwrapped below.
        bool substitute = false;

        if (is_this_op(op) == false)
            return false;

        // Splits op into its ';'-separated arguments, the form the syntax string shows as
        // Evaluate(ex1[;ex2]).
        get_parameters(ref name, ref parameters, op);

        // Any other count, such as Evaluate(a;b;c), returns false, so the caller treats op as not
        // handled.
        if (parameters.Count != 1 && parameters.Count != 2)
            return false;

        evaluate_parameter(ref database_row, parameters[0], ref result, ref substitute, ref datasource);

        // Here the result is parsed again as a call, and only its arguments are kept, rejoined
        // with ';'. If that parse gives the parameters a and b, the result becomes "a;b". With no
        // parameters it becomes empty.
        if (substitute == true)
        {
            string command_name = "";
            List<string> result_parameters = new List<string>();
            get_parameters(ref command_name, ref result_parameters, result);
            result = "";
             
            if (result_parameters.Count > 0)
            {
                result += result_parameters[0];
                for (int i = 1; i < result_parameters.Count; i++)
                    result += ";" + result_parameters[i];
            }else
            {
                result = "";
            }
        }

        // The fallback is skipped when a mail-header operator set getmailheaderstring while the
        // first expression was evaluated.
        if (execution_failed && getmailheaderstring == false)
        {
            // For Evaluate(Add(1;[Age]);[Age] is not a number) with Age "unknown", Add fails, so
            // the second expression's text becomes the result and the failure flag is cleared for
            // the caller.
            if (parameters.Count == 2)
            {
                evaluate_parameter(ref database_row, parameters[1], ref result, ref datasource);
                execution_failed = false;
                return true;
            }
            // With no fallback, the result is emptied and the failure stays set, so the call
            // writes nothing.
            result = "";
            execution_failed = true;
        }
                
        return true;
    }

}
