/*
 * Script operator that asks the user for a string in a modal dialog. It caches the answer under
 * the identifier given as the first parameter, so later calls with that identifier return the
 * stored value without prompting again.
 */
using System.Windows.Forms;
using System.Data;

class Operator_GUIString : Operator
{
    public Operator_GUIString()
    {
        init();

        longname = "GUIString Function";
        name = "GUIString";
        category = "GUI";
        syntax = "GUIString(s1[;s2])";
        shortdescription =
            "Opens an interactive window, so the user can enter a string for a variable with identifier s1. If optional parameter s2 is specified, a description will be displayed.";

        this.example = new Operator_Example();
        this.example.command =
            "Evaluate(GUIString(test;Please enter a value for variable test.))";
        this.examples.Add(this.example);
    }

    public override bool evaluate(ref DataRow database_row, string op,
        ref string result, ref DataSource datasource)
    {

        if(!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // The second parameter, the prompt text, is optional.
        if(parameters.Count == 1 ||
            parameters.Count == 2)
        {
            if(donotsend ||
                execution_failed)
                return true;
            try
            {
                // When a value is already stored for this identifier, it goes into result and no
                // dialog is shown.
                if(Operators.get_static_value(parameters[0], ref result))
                    return true;

                string prompt;
                // With one parameter the prompt is built from the identifier, for example "Please
                // enter a value for test.".
                if(parameters.Count != 2)
                    prompt = @"Please enter a value for " + parameters[0] + ".";
                else
                    prompt = parameters[1];

                using(var form = new MineVan.Operator_GUIStringForm(prompt))
                {
                    // Cancelling the dialog throws, and the catch below turns that into a flagged
                    // failure.
                    if(form.ShowDialog() !=
                        DialogResult.OK)
                        throw new MyException("User cancelled dialog.");
                    result = form.value;
                }
                // Stores the answer so later calls reuse it.
                Operators.set_static_value(parameters[0], result);
                return true;
            }
            catch
            {
            }
        }
        // A wrong parameter count or any exception ends here. The method still returns true, and
        // the failure is carried in execution_failed.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
