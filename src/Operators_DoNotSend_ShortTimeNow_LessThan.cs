/*
 * Defines three script operators that are evaluated against a database row while an e-mail is
 * built: DoNotSend marks the message to be skipped, ShortTimeNow yields the local time, and
 * LessThan compares two numbers. Each constructor fills the help text and examples, and each
 * evaluate first calls init_evaluate, then reads its arguments from parameters and writes its
 * output into result. A bad call is reported by setting execution_failed and a reason, not by
 * returning false; false is returned only when init_evaluate fails.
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
class Operator_ShortTimeNow : Operator
{
    public Operator_ShortTimeNow()
    {
        init();

        name            =  "ShortTimeNow";
        category        =  "Date";
        syntax          =  "ShortTimeNow()";
        shortdescription =
            "Returns the current local time on this computer in short format.";
        longname        =  "ShortTimeNow Function";

        example                =  new Operator_Example();
        example.command        =  "Evaluate(ShortTimeNow())";

        examples.Add(example);
    }
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if(init_evaluate(ref database_row, op, ref datasource) == false) { return false; }

        // parameter checking
        if((parameters.Count == 1)&&(!(parameters[0] != "")))
        {
            // Reached only for ShortTimeNow() with empty parentheses; when donotsend or
            // execution_failed is already set it returns at once and leaves result unchanged.
            if((donotsend)||(execution_failed))
            {
                return true;
            }

            try
            {
                // Formatted with the computer's current culture, so the same moment can appear as
                // '2:05 PM' on one machine and '14:05' on another.
                result          =  DateTime.Now.ToShortTimeString();
                return true;
            }
            catch { ;}
        }
        execution_failed                =  true;
        execution_failed_reason         =  longname + " failed.";

        return true;
    }
}
class Operator_LessThan : Operator
{
    public Operator_LessThan()
    {
        init();

        name            =  "LessThan";
        category        =  "Maths";
        syntax          =  "LessThan(n1;n2)";
        shortdescription =
            "Returns 'true' if n1 is less than n2. "
            + "Returns 'false' otherwise."
        ;
        longdescription  =
            "n1 and n2 must be numbers. "
            + "Decimal point (\".\") must be used as decimal separator. "
            + "If your numbers use another separator, have a look at the CultureGetNumber Function."
        ;
        longname        =  "LessThan Function";

        example                =  new Operator_Example();
        example.command        =  "Evaluate(LessThan(0;1))";
        examples.Add(example);

       example                =  new Operator_Example();
        example.command        =  "Evaluate(LessThan(1;1.1))";
        examples.Add(example);

        example                 =  new Operator_Example();
        example.comment         =  "This evaluates if database field '[Age]' is less than 40.";
        example.command         =  "Evaluate(LessThan([Age];40))";
        assumption              =  new Operator_Assumption();
        assumption.token        =  "[Age]";
        assumption.value        =  "30";
        example.assumptions.Add(assumption);

        examples.Add(example);
    }
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if(init_evaluate(ref database_row, op, ref datasource) == false) { return false; }

        // parameter checking
        if(parameters.Count == 2)
        {
            // Needs exactly two arguments; an earlier DoNotSend or failure makes the call a no-op
            // that leaves result unchanged.
            if((donotsend)||(execution_failed))
            {
                return true;
            }

            try
            {
                decimal op1,op2;
                // Both operands are parsed with en-US rules so '.' is the decimal separator
                // whatever the machine's locale; text such as 'Unknown' throws and ends in the
                // failure branch.
                System.IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);

                op1 = Convert.ToDecimal(parameters[0], culture);
                op2 = Convert.ToDecimal(parameters[1], culture);

                // Strict comparison on decimals: LessThan(0;1) and LessThan(1;1.1) give 'true',
                // LessThan(1;1) gives 'false'.
                if(op1 < op2)
                {
                    result = "true";
                }
                else
                {
                    result = "false";
                }
                return true;
            }
            catch { ;}
        }
        execution_failed                =  true;
        execution_failed_reason         =  longname + " failed.";

        return true;
    }
}
