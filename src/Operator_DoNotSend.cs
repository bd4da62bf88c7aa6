/*
 * Script operator DoNotSend, evaluated against a database row while an e-mail is built: it
 * marks the message to be skipped. Its constructor fills the help text and examples; evaluate
 * first calls init_evaluate and returns false only when that fails.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Web;

/// <summary>
/// Script command that produces no text and sets donotsend so the current message is skipped, meant
/// for an If branch or the fail expression of Evaluate.
/// </summary>
class Operator_DoNotSend : Operator
{
    public Operator_DoNotSend()
    {
        init();

        name            =  "DoNotSend";
        longname        =  "DoNotSend Statement";
        category        =  "General";
        syntax          =  "DoNotSend()";

        shortdescription =
            "If this command is executed, the current e-mail will not be sent. "
            + "It should be used with an 'If Statement' or as fail expression of the 'Evaluate Function'."
        ;

        Operator_Example example;

        example                     =  new Operator_Example();
        example.comment             =  "All e-mail message will not be sent.";
        example.command             =  "Evaluate(DoNotSend())";
        examples.Add(example);

        example                     =  new Operator_Example();
        example.comment             =  "If database field 'Age' is greater than 30, the e-mail will not be sent.";
        example.command             =  "Evaluate(If(GreaterThan([Age];30);DoNotSend();))";

        assumption                  =  new Operator_Assumption();
        assumption.token            =  "[Age]";
        assumption.value            =  "31";
        example.assumptions.Add(assumption);

        examples.Add(example);

        example                     =  new Operator_Example();
        example.comment             =
            "If database field 'Income' is greater than 10,000, 'Product 1' will be written to the e-mail message, "
            + "'Product 2' otherwise. "
            + "GreaterThan expects a number as argument, so script execution fails in this example ([Income] = 'Unknown'). "
            + "Accordingly, the fail expression is executed, which is 'DoNotSend()'."
        ;
        example.command             =  "Evaluate(If(GreaterThan([Income];10000);Product 1;Product 2);DoNotSend())";

        assumption                  =  new Operator_Assumption();
        assumption.token            =  "[Income]";
        assumption.value            =  "Unknown";
        example.assumptions.Add(assumption);
        
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if(init_evaluate(ref database_row, op, ref datasource) == false) { return false; }

        // parameter checking
        if((parameters.Count == 1)&&(!(parameters[0] != "")))
        {
            // Accepted only when there is exactly one parameter and it is the empty string, as in
            // DoNotSend(); any argument falls through to the failure branch.
            try
            {
                // The result is emptied so the command leaves no text in the message, and
                // donotsend is set even when an earlier failure is already flagged, unlike the
                // other operators.
                result          =  "";
                donotsend       =  true;
                return true;
            }
            catch { ;}
        }
        // Reached for a wrong parameter list; the reason carries the long name, giving 'DoNotSend
        // Statement failed.'
        execution_failed                =  true;
        execution_failed_reason         =  longname + " failed.";

        return true;
    }
}
