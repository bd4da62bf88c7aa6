/*
 * Provides the ExtractEmailAddresses script function. Global.extract_email_address finds the
 * addresses, and each is quoted and returned in a parameter list.
 */
using System;
using System.Data;
using System.Collections;

class Operator_ExtractEmailAddresses : Operator
{
    public Operator_ExtractEmailAddresses()
    {
        init();

        name = "ExtractEmailAddresses";
        category = "Extract Data";
        syntax = "ExtractEmailAddresses(s)";
        shortdescription = "Returns a list of all email addresses found in string s.";
        longname = name + " Function";
        // Marks the ';'-joined result as a parameter list.
        returns_parameter_list = true;

        example = new Operator_Example();
        example.command = "Evaluate(ExtractEmailAddresses(Please contact john.doe@example.com or jane.doe@example.com.))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(ExtractEmailAddresses([Text]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Text]";
        assumption.value = "From: John Doe <john.doe@example.com>";
        example.assumptions.Add(assumption);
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
                // Global.extract_email_address fills this list through the ref argument.
                ArrayList list = new ArrayList();
                Global.extract_email_address(parameters[0], ref list);
                result = "";
                // The separator is added only before the second and later entries, and each
                // address passes through Operator.add_quotes first. Two addresses give
                // add_quotes(a);add_quotes(b), and a text with no address gives an empty result
                // rather than a failure.
                foreach (object address in list)
                    result += (result == "" ? "" : ";") + Operator.add_quotes(address.ToString());
                return true;
            }
            catch
            {
            }
        }

        // Reached for any parameter count other than one, or when extraction throws.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
