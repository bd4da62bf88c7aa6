/*
 * Provides the LastIndexOf script function, the backward counterpart of IndexOf. The search is
 * ordinal.
 */
using System;
using System.Data;

class Operator_LastIndexOf : Operator
{
    public Operator_LastIndexOf()
    {
        init();

        name = "LastIndexOf";
        category = "String";
        syntax = "LastIndexOf(s1;s2[;n])";
        shortdescription = "Returns the position of the last occurence of string s2 in string s1. Optional parameter n specifies the position, where the backward search starts. If s2 is not found, the value -1 is returned.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(LastIndexOf(Hello World;o))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(LastIndexOf(Hello World;o;6))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(LastIndexOf(Hello World;other Text))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Accepts two or three arguments. Any other count falls through to the failure branch.
        if (parameters.Count == 2 || parameters.Count == 3)
        {
            // A DoNotSend or an earlier failure makes the call a no-op, with result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // With n, the search runs backward from index n toward the start. In 'Hello World'
                // the last 'o' is at 7, but starting at 6 it finds the 'o' at 4. An n that is not
                // an integer or lies outside s1 throws and fails the call.
                if (parameters.Count == 3)
                    result = parameters[0].LastIndexOf(parameters[1], Convert.ToInt32(parameters[2]), StringComparison.Ordinal).ToString();
                else
                    result = parameters[0].LastIndexOf(parameters[1], StringComparison.Ordinal).ToString();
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
