/*
 * Formula operator Unsubscribed(s). It looks address s up in the shared DoNotSend store, like
 * PermanentError, and returns true only when find reports an unsubscription (6).
 */
using System;
using System.Data;

/// <summary>
/// evaluate turns one address into the text "true" or "false". A different argument count, or an
/// exception while creating or querying the store, marks execution failed instead. A row already
/// flagged do-not-send or failed keeps its previous result.
/// </summary>
class Operator_Unsubscribed : Operator
{
    public Operator_Unsubscribed()
    {
        init();

        name = "Unsubscribed";
        category = "Email Address";
        syntax = "Unsubscribed(s)";
        shortdescription = "Returns true, if recipient with email address s has unsubscribed. Returns false otherwise.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Unsubscribed(test@example.com))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                int unsubscribedtime = 0;
                // The store is created on the first lookup and kept in a static field, so later
                // evaluations reuse the same instance instead of building it again for every row.
                if (Operators.unsubscribedatabase == null)
                    Operators.unsubscribedatabase = new DoNotSend();

                // find returns 6 for an unsubscribed address.
                if (Operators.unsubscribedatabase.find(parameters[0], ref unsubscribedtime) == 6)
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached on a wrong argument count or when creating the store or calling find throws;
        // result keeps whatever it held before.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
