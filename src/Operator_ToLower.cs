/*
 * Script operator that converts its single string parameter to lower case. It uses the shared
 * init_evaluate and failure-flag handling of the other operators.
 */
using System;
using System.Windows.Forms;
using System.Data;

class Operator_ToLower : Operator
{
    public Operator_ToLower()
    {
        init();

        name = "ToLower";
        category = "String";
        syntax = "ToLower(s)";
        shortdescription =
            "Converts all characters in string s to lower case.";
        longname = "ToLower Function";

        this.example = new Operator_Example();
        this.example.command = "Evaluate(ToLower(ABC))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(ToLower([First_Name]))";
        this.example.comment =
            "Converts the contents of a database field to lower case.";

        this.assumption = new Operator_Assumption();
        this.assumption.token = "[First_Name]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

    }

    public override bool evaluate(ref DataRow database_row, string op,
        ref string result, ref DataSource datasource)
    {

        if(!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly one parameter is required. Any other count is flagged as a failure.
        if(parameters.Count == 1)
        {
            // If an earlier step already failed or the row is marked not to send, the method
            // returns without converting and leaves result untouched.
            if(donotsend ||
                execution_failed)
                return true;
            try
            {
                // ToLower uses the current culture, so "John" becomes "john".
                result = parameters[0].ToLower();
                return true;
            }
            catch
            {
            }
        }
        // Any exception or wrong parameter count ends here, and true is still returned.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
