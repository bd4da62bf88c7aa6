/*
 * Provides the GetSentence script function. Sentences are split by StringUtil.getsentence and
 * trimmed, without their closing punctuation.
 */
using System;
using System.Data;

class Operator_GetSentence : Operator
{
    public Operator_GetSentence()
    {
        init();

        name = "GetSentence";
        category = "Extract Data";
        syntax = "GetSentence(s;n)";
        shortdescription = "Returns the n-th sentence of string s.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(GetSentence(This is a test. This is the second sentence.;2))";
        examples.Add(example);
    }

    /// <summary>
    /// Takes the n-th entry of the list that StringUtil.getsentence returns, counting from 1. In
    /// the example, n = 2 reads index 1, the second sentence.
    /// </summary>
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
                // An n of 0, a negative n, an n past the last sentence, or an n that is not an
                // integer throws, and the catch turns it into the failure report.
                result = StringUtil.getsentence(parameters[0])[Convert.ToInt32(parameters[1]) - 1];
                return true;
            }
            catch
            {
            }
        }

        // Also reached when the parameter count is not exactly two.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
