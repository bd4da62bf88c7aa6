/*
 * Provides the GetWordNextTo script function. Words are split as in GetWord and also at line
 * breaks and tabs; empty pieces are skipped, and a missing word makes the call fail.
 */
using System;
using System.Data;
using System.Collections.Generic;

class Operator_GetWordNextTo : Operator
{
    public Operator_GetWordNextTo()
    {
        init();

        name = "GetWordNextTo";
        category = "Extract Data";
        syntax = "GetWordNextTo(s1;s2[;n])";
        shortdescription = "Returns the word after the first occurrence of word s2 in string s1. Optional parameter n specifies the distance: 1 (default) is the next word, 2 the word after it, -1 the word before.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(GetWordNextTo(Your order number is 4711.;is))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(GetWordNextTo(Dear John Doe;Doe;-1))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Gets the invoice number from database field '[Text]'.";
        example.command = "Evaluate(GetWordNextTo([Text];Invoice))";
        assumption = new Operator_Assumption();
        assumption.token = "[Text]";
        assumption.value = "Invoice 12345 is due.";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Finds the first word equal to s2 and returns the word that lies distance places away in the
    /// cleaned word list.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 2 || parameters.Count == 3)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                List<string> words = new List<string>();
                // Carriage returns, line feeds and tabs become spaces before splitting. Any empty
                // pieces getwords returns are dropped, so distances count only non-empty words.
                foreach (string word in StringUtil.getwords(parameters[0].Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ')))
                    if (word != "")
                        words.Add(word);
                int distance = 1;
                if (parameters.Count == 3)
                    distance = Convert.ToInt32(parameters[2]);
                // IndexOf compares whole words exactly and case-sensitively, and it takes the
                // first match only. In 'Dear John Doe' with s2 = Doe, i = 2, and a distance of -1
                // reads words[1], 'John'.
                int i = words.IndexOf(parameters[1]);
                if (i == -1)
                    throw new MyException("Word not found.");
                // An index below 0 or past the end throws into the catch. A distance of 0 returns
                // s2 itself.
                result = words[i + distance];
                return true;
            }
            catch
            {
            }
        }

        // Reached for a missing word, an index out of range, a non-integer n or a wrong parameter
        // count.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
