/*
 * Provides the GetLineWhichContains script function. It returns the first line of s1, trimmed,
 * for which the test holds; when there is none the call fails.
 */
using System;
using System.Data;

class Operator_GetLineWhichContains : Operator
{
    public Operator_GetLineWhichContains()
    {
        init();

        name = "GetLineWhichContains";
        category = "Extract Data";
        syntax = "GetLineWhichContains(s1;s2)";
        shortdescription = "Returns the first line of string s1 which contains string s2.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(GetLineWhichContains(<<<Name: John Doe\nPhone: 0123 456>>>;0123))";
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
                // null marks "nothing found", which stays distinct from a matching line that is
                // empty after trimming.
                result = null;
                foreach (string line in parameters[0].Replace("\r\n", "\n").Split('\n'))
                {
                    // Contains is an ordinal, case-sensitive test on the trimmed line. Because
                    // every string contains "", an empty s2 matches the first line even if it is
                    // blank.
                    if (line.Trim().Contains(parameters[1]))
                    {
                        result = line.Trim();
                        break;
                    }
                }
                // When no line matches, the exception routes the call to the failure branch.
                if (result == null)
                    throw new MyException("No line found.");
                return true;
            }
            catch
            {
            }
        }

        // Reached for a wrong parameter count or when no line matches.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
