/*
 * Template function StartsWith(s1;s2) returns the text "true" or "false". The constructor
 * registers name, syntax and examples, and evaluate compares the two already-evaluated parameters.
 * Any other argument count marks the evaluation as failed.
 */
using System;
using System.Data;

namespace MineVan
{
    class Operator_StartsWith : Operator
    {
        public Operator_StartsWith()
            :base()
        {
            init();
            name = "StartsWith";
            category = "String";
            syntax = "StartsWith(s1;s2)";
            shortdescription = "Returns 'true', if string s1 starts with s2. Returns 'false' otherwise.";
            longname = "StartsWith Function";

            example = new Operator_Example();
            example.command = "Evaluate(StartsWith(Hello World;Hello))";
            examples.Add(example);
            example = new Operator_Example();
            example.command = "Evaluate(StartsWith(Hello World;World))";
            examples.Add(example);
            example = new Operator_Example();
            example.command = "Evaluate(StartsWith([First_Name];Jo))";
            example.comment = "Evaluates if database field '[First_Name]' starts with string 'Jo'.";
            assumption = new Operator_Assumption();
            assumption.token = "[First_Name]";
            assumption.value = "John";
            example.assumptions.Add(assumption);
            examples.Add(example);
        }

        /// <summary>
        /// Follows the base contract: false only for a foreign op, true otherwise, with failure
        /// signalled through execution_failed.
        /// </summary>
        public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
        {
            if (!init_evaluate(ref database_row, op, ref datasource))
                return false;

            if (parameters.Count == 2)
            {
                if (donotsend || execution_failed)
                {
                    return true;
                }

                try
                {
                    // Case-sensitive and culture-sensitive String.StartsWith. "Hello World" with
                    // "Hello" gives "true", "Hello World" with "World" gives "false", and any s1
                    // with an empty s2 gives "true".
                    if (parameters[0].StartsWith(parameters[1]))
                        result = "true";
                    else
                        result = "false";
                    return true;
                }
                catch
                {
                }
            }
            // Only a parameter count other than two leads here, since the comparison itself does
            // not throw for non-null strings.
            execution_failed = true;
            execution_failed_reason = longname + " failed.";
            return true;
        }
    }
}
