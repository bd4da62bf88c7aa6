/*
 * Formula operator GetDate(s). The constructor registers its help text and examples, and evaluate
 * parses the single argument with DateTime.Parse under the current culture and returns the long
 * date string.
 */
using System;
using System.Data;

/// Operator_GetDate: Creates a date value in the user's format

class Operator_GetDate : Operator
{
    // ---------------------------------------------------
    public Operator_GetDate()
    {
        init();
        name = "GetDate";
        category = "Date";
        syntax = "GetDate(s)";
        shortdescription = "Converts the string s to the internal date format. The resulting string can be used in other date functions.";
        longname = "GetDate Function";

        example                  = new Operator_Example();
        example.command          = "Evaluate(GetDate(01.01.2007))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(GetDate(01/01/2007))";
        examples.Add(example);
    }

    // ---------------------------------------------------
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // A false return tells the dispatcher that this operator does not handle op. Every other
        // path returns true, which marks op as handled.
        if (!init_evaluate(ref database_row, op, ref datasource)) return false;

        if (parameters.Count == 1) {
            // After an earlier DoNotSend or failure, the call counts as handled and result is left
            // untouched.
            if (donotsend || execution_failed) return true;
            
            try {
                // Parsing follows the machine's culture, so whether a text such as 01/01/2007
                // parses, and how the result is written, depends on local settings.
                result = DateTime.Parse(parameters[0]).ToLongDateString();
                return true;
            } catch{
            }
        }
        // Reached on a wrong parameter count or unparsable text; the call still counts as handled
        // but is flagged as failed.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;                
    }
}
