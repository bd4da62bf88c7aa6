/*
 * Runs one help example of the formula language and formats its outcome. Each Operator_Assumption
 * pairs a bracketed token with a value. execute turns these into columns of a one-row DataTable,
 * then evaluates command with a fresh Operators instance while tracking and geolocation are in
 * test mode, and copies back its flags. show calls execute and prints the assumptions, the result
 * and those flags.
 */
using System;
using System.Data;
using System.Collections.Generic;

class Operator_Assumption
{
    public string token = "";
    public string value = "";
}

class Operator_Example
{
    // ---------------------------------------------------
    public string show()
    {
        execute();

        string s = "";
        foreach(Operator_Assumption assumption in assumptions) {
            s += "Assume: " + assumption.token + "='" + assumption.value + "'\n";
        }
        s += "Result: '" + result + "'";
        if (execution_failed) s += " (Evaluation failure: " + execution_failed_reason + ")";
        if (donotsend) s += " (DoNotSend() triggered: This e-mail will not be sent.)";
        if (donotaddtolist) s += " (DoNotAddToList() triggered: This e-mail will not be added to the marketing report.)";
        s += "\n";
        return s;
    }

    // ---------------------------------------------------
    public void execute()
    {
        
        // Wraps bare commands, so GetDate(x) becomes Evaluate(GetDate(x)).
        string command2 = command;
        if (!command2.StartsWith("Evaluate")) {
            command2 = "Evaluate(" + command2 + ")";
        }
        // Starts with an empty shared key/value list, so values stored by earlier evaluations
        // cannot affect this example.
        Operators.reset_static_values();
        Operators operators = new Operators();
        DataTable dt = new DataTable();
        DataRow dr = dt.NewRow();
        DataSource datasource = null;
        foreach(Operator_Assumption assumption in assumptions) {
            // Strips the first and last character, so token [Email_Address] becomes column
            // Email_Address. Two assumptions with the same token make Columns.Add throw
            // DuplicateNameException.
            dr.Table.Columns.Add(assumption.token.Substring(1, assumption.token.Length-2));
            dr[assumption.token.Substring(1, assumption.token.Length-2)] = assumption.value;
        }
        dt.Rows.Add(dr);
        
        // Test mode stays switched on only for the duration of this one evaluate call.
        Geolocation.test          = true;        
        Tracking.test             = true;
        Tracking_Open.test        = true;
        Tracking_Delivery.test    = true;
        operators.evaluate(ref dr, command2, ref result, ref datasource);
        Geolocation.test = false;
        Tracking.test = false;
        Tracking_Delivery.test = false;
        Tracking_Open.test = false;
        
        // Flags are copied so that show can report DoNotSend, DoNotAddToList or a failure next to
        // the result.
        donotsend = operators.donotsend;
        donotaddtolist = operators.donotaddtolist;
        execution_failed = operators.execution_failed;
        execution_failed_reason = operators.execution_failed_reason;
    }

    // variables
    private string                 execution_failed_reason = "";
    private bool                   donotsend               = false;
    private bool                   donotaddtolist          = false;
    private bool                   execution_failed        = false; 
    public string                  result;

    // attributes
    public string                  command        = "";
    public List<Operator_Assumption> assumptions    = new List<Operator_Assumption>();
    public string                  comment = "";
}
