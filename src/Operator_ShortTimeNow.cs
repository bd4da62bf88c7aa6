/*
 * Script operator ShortTimeNow: yields the local time. Its constructor fills the help text and
 * examples; evaluate first calls init_evaluate, then writes its output into result.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Web;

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
