/*
 * Provides the Reorder script function, which picks the space-separated words of s by position
 * and joins them with single spaces.
 */
using System;
using System.Data;
using System.Collections.Generic;

class Operator_Reorder : Operator
{
    public Operator_Reorder()
    {
        init();

        name = "Reorder";
        category = "String";
        syntax = "Reorder(s;n_1;n_2..n_n)";
        shortdescription = "Returns the words of string s in the order n_1..n_n. The first word is 1. Words are separated by spaces.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Reorder(Doe John;2;1))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Database field '[Name]' stores the surname first.";
        example.command = "Evaluate(Reorder([Name];2;1))";
        assumption = new Operator_Assumption();
        assumption.token = "[Name]";
        assumption.value = "Doe Jane";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Requires s plus at least one position.
        if (parameters.Count >= 2)
        {
            // A DoNotSend or an earlier failure makes the call a no-op, with result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                List<string> words = new List<string>();
                // Empty pieces from str_to_strarray are skipped, so they never take a word
                // position.
                foreach (string word in StringUtil.str_to_strarray(parameters[0], " "))
                    if (word != "")
                        words.Add(word);
                List<string> reordered = new List<string>();
                for (int i = 1; i < parameters.Count; i++)
                    reordered.Add(words[Convert.ToInt32(parameters[i]) - 1]);
                // Picked words are joined with single spaces, so the original spacing is not kept.
                result = String.Join(" ", reordered.ToArray());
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
