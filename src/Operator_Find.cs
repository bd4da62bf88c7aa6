/*
 * Provides the Find script function, a case-sensitive search for s2 in s1.
 */
using System;
using System.Data;

class Operator_Find : Operator
{
    public Operator_Find()
    {
        init();

        name = "Find";
        category = "String";
        syntax = "Find(s1;s2)";
        shortdescription = "Returns 'true' if string s2 is found in string s1. Returns 'false' otherwise.";
        longdescription = "The search is case-sensitive.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Find(Hello World;World))";
        examples.Add(example);

        // This example differs from the previous one only in the case of "world". With the ordinal
        // search it yields "false", where the first yields "true".
        example = new Operator_Example();
        example.command = "Evaluate(Find(Hello World;world))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Searches for 'oh' in database field '[First_Name]'";
        example.command = "Evaluate(Find([First_Name];oh))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "John";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly two parameters are needed: the text to search and the text to find.
        if (parameters.Count == 2)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Ordinal comparison matches exact character codes, so case matters and the
                // current culture plays no part. An empty s2 is found at index 0, so Find(x;)
                // returns "true".
                if (parameters[0].IndexOf(parameters[1], StringComparison.Ordinal) != -1)
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached for a wrong parameter count or an exception from the search.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
