/*
 * Template function that answers with lowercase true or false whether Tracking_Delivery.find
 * reports a delivery for the given email address, optionally within n days. Those two words are
 * exactly what Operator_If tests for, so this function can serve directly as an If condition.
 */
using System;
using System.Data;

class Operator_HasReceivedEmail : Operator
{
    public Operator_HasReceivedEmail()
    {
        init();
        returns_parameter_list = false;
        name = "HasReceivedEmail";
        category = "Tracking";
        syntax = "HasReceivedEmail(s1[;n])";
        shortdescription = "Returns 'true', if recipient with email address s1 has received an email. Returns 'false' otherwise. Optional parameter n specifies the considered time range in days (default = 7 days).";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking1@example.com' has received an email in the past 7 days.";
        example.command = "Evaluate(HasReceivedEmail(testtracking1@example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking2@example.com' has received an email in the past 7 days.";
        example.command = "Evaluate(HasReceivedEmail([Email_Address]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking2@example.com' has received an email in the past 14 days.";
        example.command = "Evaluate(HasReceivedEmail([Email_Address];14))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;
        // One or two arguments are accepted: the address and the optional day count.
        if (parameters.Count == 2 ||
            parameters.Count == 1)
        {
            if (donotsend || execution_failed)
                return true;
            try
            {
                // -1 stands for an omitted n and is handed to Tracking_Delivery.find unchanged; a
                // non-numeric n throws and is reported as a failure.
                int days = -1;
                if (parameters.Count == 2)
                    days = Convert.ToInt32(parameters[1]);

                Tracking_Delivery tracking_delivery = new Tracking_Delivery();
                int last_access = 0;
                // A false answer from find becomes the text false rather than a failed call; only
                // a wrong argument count or an exception sets execution_failed.
                if (!tracking_delivery.find(parameters[0], ref last_access, days))
                {
                    result = "false";
                    return true;
                }

                result = "true";
                return true;
            }
            catch
            {
            }
        }
        // A recorded failure still returns true, because the call was recognised as this function.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
