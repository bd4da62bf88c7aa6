/*
 * Provides the IsValidEmailAddress script function, which checks its argument with
 * Global.valid_email.
 */
using System;
using System.Data;

class Operator_IsValidEmailAddress : Operator
{
    public Operator_IsValidEmailAddress()
    {
        init();

        name = "IsValidEmailAddress";
        category = "Email Address";
        syntax = "IsValidEmailAddress(s)";
        shortdescription = "Returns 'true', if s is a valid email address. Returns 'false' otherwise.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(IsValidEmailAddress(john.doe@example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(IsValidEmailAddress(john.doe))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Does not send to invalid email addresses.";
        // With an invalid address the If takes its else branch and calls DoNotSend. A valid
        // address takes the empty then-branch and writes nothing.
        example.command = "Evaluate(If(IsValidEmailAddress([Email_Address]);;DoNotSend()))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "john.doe@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // As in the other operators, false comes back only from a failed init_evaluate.
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            // A DoNotSend or an earlier failure skips the check, and result stays unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Global.valid_email alone decides validity, and this code only maps its bool to
                // 'true' or 'false'. An exception it throws is caught and ends in the failure
                // branch, not in 'false'.
                if (Global.valid_email(parameters[0]))
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached for any count other than one, or when valid_email throws.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
