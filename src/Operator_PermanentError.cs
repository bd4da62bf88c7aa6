/*
 * Formula operator PermanentError(s). It looks address s up in the shared DoNotSend store and
 * returns true only when find reports the PermanentError type, and false for any other value find
 * returns.
 */
using System;
using System.Data;

/// Operator_PermanentError: Checks if there was a permanent error when sending to this emai address.

class Operator_PermanentError : Operator
{
    // ---------------------------------------------------
    public Operator_PermanentError()
    {
        init();
        name                    = "PermanentError";
        category                = "Email Address";
        syntax                  = "PermanentError(s)";
        shortdescription        = "Returns true, if it is permanently not possible to minevan to email address s. Returns false otherwise.";
        longname                = name + " Function";
        example                 = new Operator_Example();
        example.command         = "Evaluate(PermanentError(test@example.com))";
        examples.Add(example);
    }

    // ---------------------------------------------------
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // A false return passes op on to the next operator.
        if (!init_evaluate(ref database_row, op, ref datasource)) return false;

        if (parameters.Count == 1) {
            // After an earlier DoNotSend or failure, result stays unchanged.
            if (donotsend || execution_failed) return true;
        
            // Check for correct number types

            try {
                int unsubscribedtime = 0;
                // Created on first use and kept in Operators.unsubscribedatabase, so later calls
                // reuse the same store.
                if (Operators.unsubscribedatabase == null) {
                    Operators.unsubscribedatabase = new DoNotSend();
                }

                // find also writes a stored time into unsubscribedtime, which this operator
                // ignores.
                if (Operators.unsubscribedatabase.find(parameters[0], ref unsubscribedtime) == (int)DoNotSend.Type.PermanentError) {
                    result = "true";
                } else {
                    result = "false";
                }
                return true;
            } catch {
            }
        }

        // A wrong parameter count or an exception during lookup ends here, flagged as failed but
        // handled.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
