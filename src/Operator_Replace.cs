/*
 * Provides the Replace script function. An empty s2 makes the call fail.
 */
using System;
using System.Data;

class Operator_Replace : Operator
{
    public Operator_Replace()
    {
        init();

        name = "Replace";
        category = "String";
        syntax = "Replace(s1;s2;s3)";
        shortdescription = "Replaces all occurrences of string s2 in string s1 with string s3.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Replace(Hello World;World;John))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Removes all '-' from database field '[Phone]'.";
        example.command = "Evaluate(Replace([Phone];-;))";
        assumption = new Operator_Assumption();
        assumption.token = "[Phone]";
        assumption.value = "0123-456-789";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly three arguments are required. Any other count fails.
        if (parameters.Count == 3)
        {
            // A DoNotSend or an earlier failure skips replacement and keeps result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // String.Replace is ordinal and case-sensitive and replaces non-overlapping
                // matches from left to right, so Replace(aaa;aa;b) gives 'ba'. An empty s3 deletes
                // s2, turning 0123-456-789 into 0123456789.
                result = parameters[0].Replace(parameters[1], parameters[2]);
                return true;
            }
            catch
            {
            }
        }

        // Reached for a wrong count or when Replace throws. result is left untouched.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
