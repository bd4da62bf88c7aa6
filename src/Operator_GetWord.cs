/*
 * Implements the GetWord expression function, which returns one word of a string by its 1-based
 * position; the constructor sets help text and examples, and evaluate does the lookup.
 */
using System;
using System.Data;
using System.Security.Cryptography;

internal class Operator_GetWord : Operator
{
    public Operator_GetWord()
    {
        init();

        longname = "GetWord Function";
        name = "GetWord";
        category = "Extract Data";
        syntax = "GetWord(s;n)";
        shortdescription = "Returns the n-th word of string s.";
        longdescription = "n must be a numeric value.";

        example = new Operator_Example();
        example.command = "Evaluate(GetWord(This is a test.;1))";
        example.comment = "Get the 1st word of string 'This is a test.'";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(GetWord(This is a test.;4))";
        example.comment = "Get the 4th word of string 'This is a test.'";
        examples.Add(example);
    }

    //
    // GetWord(<s>;<n>)
    //
    public override Boolean evaluate(ref DataRow database_row, String op, ref String result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly two parameters are required; any other count falls through to the failure
        // record.
        if (parameters.Count == 2)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                String[] words = StringUtil.getwords(parameters[0]);
                // n is 1-based: for "This is a test." with n = 4 the index is 3, giving the fourth
                // element from StringUtil.getwords. An n of 0, a non-numeric n, or one beyond the
                // word count throws and is recorded as a failure.
                result = words[Convert.ToInt32(parameters[1]) - 1];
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
