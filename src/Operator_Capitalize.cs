/*
 * Provides the Capitalize script function, which writes each word of its argument with a
 * leading capital.
 */
using System;
using System.Data;
using System.Globalization;

class Operator_Capitalize : Operator
{
    public Operator_Capitalize()
    {
        init();

        name = "Capitalize";
        category = "String";
        syntax = "Capitalize(s)";
        shortdescription = "Converts the first character of each word in string s to upper case and all other characters to lower case.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(Capitalize(john doe))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Capitalize([First_Name]))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "JOHN";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly one parameter is accepted. Anything else goes to the failure block.
        if (parameters.Count == 1)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // The text is lowered before ToTitleCase because ToTitleCase leaves all-caps words
                // unchanged. For example, JOHN becomes john and then John. The culture is built
                // with user overrides on.
                result = new CultureInfo("en-US", true).TextInfo.ToTitleCase(parameters[0].ToLower());
                return true;
            }
            catch
            {
            }
        }

        // Reached on a wrong parameter count or an exception. It returns true and reports the
        // failure through execution_failed.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
