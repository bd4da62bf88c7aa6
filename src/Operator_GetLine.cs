/*
 * Provides the GetLine script function.
 */
using System;
using System.Data;

class Operator_GetLine : Operator
{
    public Operator_GetLine()
    {
        init();

        name = "GetLine";
        category = "Extract Data";
        syntax = "GetLine(s;n)";
        shortdescription = "Returns the n-th line of string s.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(GetLine(<<<First line\nSecond line>>>;2))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 2)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // CRLF is turned into LF first, so no line keeps a trailing '\r'. n counts from 1:
                // GetLine(a\nb;2) reads index 1 and gives "b". An n of 0 or past the last line
                // throws IndexOutOfRangeException, and a non-number throws FormatException; both
                // end in the failure branch.
                result = parameters[0].Replace("\r\n", "\n").Split('\n')[Convert.ToInt32(parameters[1]) - 1];
                return true;
            }
            catch
            {
            }
        }

        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
