/*
 * Mail-merge function that answers "true" or "false" for one recipient address by asking a
 * Tracking_Open lookup, with an optional day count as the second argument. The constructor sets
 * the name, category, syntax, help text and worked examples that describe the function. evaluate
 * first lets init_evaluate parse the call into parameters. It then sets result to "true" only when
 * the lookup finds the address and reports opens from a mobile phone. Errors never escape: they set
 * execution_failed with a reason, and evaluate still returns true so the caller treats the call as
 * processed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

class Operator_IsMobilePhoneUser : Operator
{
    public Operator_IsMobilePhoneUser()
    {
        // Members from Operator
        init();
        returns_parameter_list = false;
        name = "IsMobilePhoneUser";
        category = "Tracking";

        // Members from Operator_IsMobilePhoneUser
        syntax = "IsMobilePhoneUser(s1[;n])";
        shortdescription = "Returns 'true', if recipient with email address s1 uses a mobile phone to read your emails. Returns 'false' otherwise. Optional parameter n specifies the considered time range in days (default = 60 days).";
        longname = name + " Function";
        important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Opened Emails'.";

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking1@example.com' has opened an email with a mobile phone in the past 60 days.";
        example.command = "Evaluate(IsMobilePhoneUser(testtracking1@example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking2@example.com' has opened an email with a mobile phone in the past 60 days.";
        example.command = "Evaluate(IsMobilePhoneUser([Email_Address]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking2@example.com' has opened an email with a mobile phone in the past 7 days.";
        example.command = "Evaluate(IsMobilePhoneUser([Email_Address];7))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Only send an email, if recipient with email address 'testtracking2@example.com' has not opened an email with a mobile phone in the past 7 days.";
        example.command = "Evaluate(If(IsMobilePhoneUser([Email_Address];7);DoNotSend();))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(
        ref DataRow database_row,
        string op,
        ref string result, 
        ref DataSource datasource)
    {
        if (!init_evaluate(
               ref database_row, 
               op,
               ref datasource))
        {
            // A false return comes only from init_evaluate failing; every other path returns true
            // and reports trouble through execution_failed instead.
            return false;
        }

       
        // 1st function of this operator
        if (parameters.Count == 2 || parameters.Count == 1)
        {
            // After an earlier DoNotSend() or a failure in this row, the call is skipped and
            // result keeps its current value.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // -1 stands for "no day count given", and the lookup decides which window then
                // applies. A non-numeric n such as "abc" makes Convert.ToInt32 throw; that lands
                // in the catch below and marks the call as failed.
                int considered_days = -1;
                if (parameters.Count == 2)
                    considered_days = Convert.ToInt32(parameters[1]);

                Tracking_Open tracking_open = new Tracking_Open();

                int last_access = 0;
                int opens = 0;
                int mobile_opens = 0;
                int mobile_os = 0;

                // Only the return value and mobile_opens decide the answer; last_access, opens
                // and mobile_os are filled by the lookup but not read here.
                if (!tracking_open.find(
                    parameters[0],
                    ref last_access,
                    ref opens,
                    ref mobile_opens,
                    ref mobile_os,
                    considered_days))
                {
                    // An address with no tracking record counts as "false", not as an error.
                    result = "false";
                    return true;
                }

                // A record that exists but has no mobile opens also gives "false".
                if (mobile_opens == 0)
                {
                    result = "false";
                    return true;
                }

                result = "true";
                return true;
            }
            catch
            {
                // catch any exception
            }
            // unexpected exception in this operator
            execution_failed = true;
            // Reached only after an exception, since every path inside the try returns.
            execution_failed_reason = longname + " failed.";
            return true;
        }

        // Evaluation of this Operator failed 
        execution_failed = true;
        // Reached with zero or more than two parameters; for example, IsMobilePhoneUser(a;7;x) has
        // three.
        execution_failed_reason = longname + " failed."; // default reason
        return true; // this commands was processed
    }
}
