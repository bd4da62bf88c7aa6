/*
 * Provides the GetLineWhichStartsWith script function. It returns the first line of s1,
 * trimmed, for which the test holds; when there is none the call fails.
 */
using System;
using System.Data;

class Operator_GetLineWhichStartsWith : Operator
{
    public Operator_GetLineWhichStartsWith()
    {
        init();

        name = "GetLineWhichStartsWith";
        category = "Extract Data";
        syntax = "GetLineWhichStartsWith(s1;s2)";
        shortdescription = "Returns the first line of string s1 which starts with string s2. Leading and trailing white-space of the lines is ignored.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(GetLineWhichStartsWith(<<<Name: John Doe\nPhone: 0123 456>>>;Phone))";
        examples.Add(example);

        // This example applies Substr to the trimmed line that GetLineWhichStartsWith returns for
        // the prefix Name:.
        example = new Operator_Example();
        example.comment = "Gets the name from a form stored in database field '[Text]'.";
        example.command = "Evaluate(Substr(GetLineWhichStartsWith([Text];Name:);6;8))";
        assumption = new Operator_Assumption();
        assumption.token = "[Text]";
        assumption.value = "Name: John Doe\nPhone: 0123 456";
        example.assumptions.Add(assumption);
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
                // null marks "nothing found", as opposed to a matching line that is empty after
                // trimming.
                result = null;
                foreach (string line in parameters[0].Replace("\r\n", "\n").Split('\n'))
                {
                    // The line is trimmed before the test, so "  Phone: 0123 456" still starts
                    // with "Phone". StartsWith(string) without a comparison argument is
                    // case-sensitive and uses the current culture, unlike the ordinal search in
                    // Find. With [Text] = "Name: John Doe\nPhone: 0123 456" and prefix Phone, the
                    // result is "Phone: 0123 456".
                    if (line.Trim().StartsWith(parameters[1]))
                    {
                        result = line.Trim();
                        break;
                    }
                }
                // When no line has the prefix, the exception leads to the failure branch instead
                // of an empty result.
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
