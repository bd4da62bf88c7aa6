/*
 * Provides the StripHTML script function, which hands its argument to StripHTML.doit.
 */
using System;
using System.Data;

/// <summary>
/// The StripHTML operator takes exactly one argument and returns its plain-text form as computed by
/// StripHTML.doit. Any other argument count, or an exception during conversion, sets
/// execution_failed with a reason naming the function. A row already flagged do-not-send or failed
/// returns true at once and leaves result untouched.
/// </summary>
class Operator_StripHTML : Operator
{
    public Operator_StripHTML()
    {
        init();

        name = "StripHTML";
        category = "String";
        syntax = "StripHTML(s)";
        shortdescription = "Removes all HTML tags from string s and returns the plain text.";
        longdescription = "HTML code usually needs string quotation.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(StripHTML(<<<<b>Hello</b> World>>>))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                string text = "";
                // doit fills text through its ref argument, and result is assigned only after doit
                // returns without throwing, so a failed conversion never leaves half-converted
                // text in result.
                StripHTML.doit(parameters[0], ref text);
                result = text;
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
