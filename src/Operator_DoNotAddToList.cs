/*
 * Script command that produces no text and sets donotaddtolist, so the current recipient is
 * left out of a marketing research result, as DoNotSend leaves out the e-mail.
 */
using System;
using System.Data;

class Operator_DoNotAddToList : Operator
{
    public Operator_DoNotAddToList()
    {
        init();

        name = "DoNotAddToList";
        category = "General";
        syntax = "DoNotAddToList()";
        shortdescription = "If this command is executed, the current recipient will not be added to the list of results of a marketing research. It should be used with an 'If Statement' or as fail expression of the 'Evaluate Function'.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "No recipient will be added to the list.";
        example.command = "Evaluate(DoNotAddToList())";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "If database field 'Age' is greater than 30, the recipient will not be added to the list.";
        example.command = "Evaluate(If(GreaterThan([Age];30);DoNotAddToList();))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "31";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Accepted only when parameters holds exactly one empty string. Any non-empty argument or
        // extra parameter falls through to the failure branch.
        if (parameters.Count == 1 && parameters[0] == "")
        {
            // Unlike DoNotSend, the flag is left untouched once the message is already skipped or
            // a failure is flagged, and the call still returns true.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // The empty result leaves no text where the command stood.
                result = "";
                donotaddtolist = true;
                return true;
            }
            catch
            {
            }
        }

        // Reached for a wrong parameter list or an exception. The failure is recorded in the flags
        // while true is still returned, so false stays reserved for a rejected init_evaluate.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
