/*
 * Provides the GetSentenceWhichStartsWith script function. It returns the first sentence of s1,
 * trimmed, for which the test holds; when there is none the call fails.
 */
using System;
using System.Data;

class Operator_GetSentenceWhichStartsWith : Operator
{
    public Operator_GetSentenceWhichStartsWith()
    {
        init();

        name = "GetSentenceWhichStartsWith";
        category = "Extract Data";
        syntax = "GetSentenceWhichStartsWith(s1;s2)";
        shortdescription = "Returns the first sentence of string s1 which starts with string s2.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(GetSentenceWhichStartsWith(I like apples. You like pears.;You))";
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
                // null means no match yet, so the check after the loop can tell a found sentence
                // from none.
                result = null;
                foreach (string sentence in StringUtil.getsentence(parameters[0]))
                {
                    // Each sentence is trimmed before the test, so leading whitespace does not
                    // block a match. StartsWith with a string argument compares case-sensitively
                    // under the current culture, and an empty s2 matches the first sentence.
                    if (sentence.Trim().StartsWith(parameters[1]))
                    {
                        // In the example, the sentence starting with 'I' fails the test and the
                        // second one, starting with 'You', is returned.
                        result = sentence.Trim();
                        break;
                    }
                }
                if (result == null)
                    throw new MyException("No sentence found.");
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
