/*
 * Mail-merge function that returns "true" or "false" for one recipient address by querying a
 * Tracking_Open lookup, with an optional day count as the second argument. The constructor only
 * fills in the name, category, syntax, help text and examples that describe the function. evaluate
 * lets init_evaluate split the call into parameters. It then answers "true" only if the lookup
 * finds the address with a non-zero access count. Errors are caught and recorded in
 * execution_failed and its reason, while evaluate still returns true so the call counts as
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
            // This is the only false return: init_evaluate could not prepare the call. All other
            // outcomes return true and signal problems through execution_failed.
            return false;
        }

       
        // 1st function of this operator
        if (parameters.Count == 2 || parameters.Count == 1)
        {
            // An earlier DoNotSend() or failure in this row skips the call and leaves result
            // unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // -1 signals that n was omitted, and the lookup chooses the window itself. A value
                // like "abc" makes Convert.ToInt32 throw; the catch below then marks the call as
                // failed.
                int considered_days = -1;
                if (parameters.Count == 2)
                    considered_days = Convert.ToInt32(parameters[1]);

                Tracking_Open tracking_open = new Tracking_Open();

                int first_access = 0;
                int last_access = 0;
                int number_accesses = 0;
                int open_code = 0;

                // Only the return value and number_accesses are used; the other three out values
                // are filled by the lookup but ignored here.
                if (!tracking_open.find(
                    parameters[0],
                    ref first_access,
                    ref last_access,
                    ref number_accesses,
                    ref open_code,
                    considered_days))
                {
                    // An unknown address yields "false" rather than an error.
                    result = "false";
                    return true;
                }

                // A known address with no recorded accesses yields "false" as well.
                if (number_accesses == 0)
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
            // Reached only when the try block threw, because every path inside it returns.
            execution_failed_reason = longname + " failed.";
            return true;
        }

        // Evaluation of this Operator failed 
        execution_failed = true;
        // Reached when the call has no parameters or more than two; for example,
        // IsMobilePhoneUser(a;7;x).
        execution_failed_reason = longname + " failed."; // default reason
        return true; // this commands was processed
    }
}
