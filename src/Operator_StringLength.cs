/*
 * Mail-merge function StringLength(s) that returns the number of characters in its single
 * argument, as text. The constructor sets the help and examples. evaluate lets init_evaluate parse
 * the call, then writes parameters[0].Length into result. For example, ABC gives "3", a First_Name
 * field holding John gives "4", and 12.5 gives "4".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;

class Operator_StringLength : Operator
{
    public Operator_StringLength()
    {
        // Members from Operator
        init();
        name = "StringLength";
        category = "String";

        // Members from StringLength
        syntax = "StringLength(s)";
        shortdescription = "Gets the length of string s. Numbers are treated like strings.";
        longname = "StringLength Function";

        example = new Operator_Example();
        example.command = "Evaluate(StringLength(ABC))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(StringLength([First_Name]))";
        example.comment = "Gets the length of database field 'First_Name'.";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "John";
        example.assumptions.Add(assumption);        
        examples.Add(example);
    }

    public override bool evaluate(
        ref DataRow database_row,
        string op,
        ref string result, 
        ref DataSource datasource)
    {
        if (!init_evaluate(
               ref database_row, 
               op,
               ref datasource))
        {
            return false;
        }

        // 1st function of this operator
        if (parameters.Count == 1)
        {
            // After an earlier DoNotSend() or failure, the call is skipped and result keeps its
            // current value.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Length counts UTF-16 code units, so a character outside the Basic Multilingual
                // Plane counts as 2.
                result = parameters[0].Length.ToString();
                return true;
            }
            catch
            {
                // catch any exception
            }
            // unexpected exception in this operator
            execution_failed = true;
            execution_failed_reason = longname + " failed.";
            return true;
        }

        // Evaluation of this Operator failed 
        execution_failed = true;
        // Any argument count other than one, such as StringLength(a;b), fails with the default
        // reason but is still reported as processed.
        execution_failed_reason = longname + " failed."; // default reason
        return true; // this commands was processed
    }
}
