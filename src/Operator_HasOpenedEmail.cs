/*
 * HasOpenedEmail, a function of the DynamicText template language: asks the open-tracking store
 * about an address. Failures are reported through execution_failed and execution_failed_reason
 * while evaluate still returns true; it returns false only when init_evaluate rejects the call.
 */
using System;
using System.Data;

/// <summary>
/// Yields "true" or "false" depending on whether Tracking_Open finds an open by the given address,
/// optionally within a day range.
/// </summary>
class Operator_HasOpenedEmail : Operator
{
    public Operator_HasOpenedEmail()
    {
        this.init();

        this.returns_parameter_list = false;
        this.name = "HasOpenedEmail";
        this.category = "Tracking";
        this.syntax = "HasOpenedEmail(s1[;n])";
        this.shortdescription = "Returns 'true', if recipient with email address s1 has opened an email. Returns 'false' otherwise. Optional parameter n specifies the considered time range in days (default = 60 days).";
        this.longname = this.name + " Function";
        this.important_notes = "Tracking Database is automatically built, " +
        "if you send a newsletter with activated 'Track Opened Emails'.";

        this.example = new Operator_Example();
        this.example.comment = "Determine if recipient with email address 'testtracking1@example.com' has opened an email in the past 60 days.";
        this.example.command = "Evaluate(HasOpenedEmail(testtracking1@example.com))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Determine if recipient with email address 'testtracking2@example.com' has opened an email in the past 60 days.";
        this.example.command = "Evaluate(HasOpenedEmail([Email_Address]))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testtracking2@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Determine if recipient with email address 'testtracking2@example.com' has opened an email in the past 7 days.";
        this.example.command = "Evaluate(HasOpenedEmail([Email_Address];7))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testtracking2@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Only send an email, if recipient with email address 'testtracking2@example.com' has not opened an email in the past 7 days.";
        this.example.command = "Evaluate(If(HasOpenedEmail([Email_Address];7);DoNotSend();))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testtracking2@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);
    }

    // returns whether evaluation was successful
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // init_evaluate prepares parameters from op; a false return here ends evaluation as
        // unsuccessful.
        if (this.init_evaluate(ref database_row, op, ref datasource) == false)
        {
            return false;
        }

        // Any other parameter count falls through to the failure report.
        if ((this.parameters.Count == 2) || (this.parameters.Count == 1))
        {
            // A row already marked donotsend, or a call that has already failed, returns at once
            // with result untouched.
            if (this.donotsend || this.execution_failed)
            {
                return true;
            }

            try
            {
                // -1 is passed to find when the day range is omitted.
                int days = -1;
                if (this.parameters.Count == 2)
                {
                    // A second parameter that is not an integer throws, and the catch turns that
                    // into the failure report.
                    days = Convert.ToInt32(this.parameters[1]);
                }

                Tracking_Open tracking_open = new Tracking_Open();
                int last_access, opens, mobile_opens, mobile_os;
                last_access = opens = mobile_opens = mobile_os = 0;
                // The values that find fills in are not used; only its bool decides the result.
                if (tracking_open.find(this.parameters[0], ref last_access, ref opens, ref mobile_opens, ref mobile_os, days) == false)
                {
                    result = "false";
                    return true;
                }
                else
                {
                    result = "true";
                    return true;
                }
            }
            catch
            {
            }
        }

        // execution failed
        this.execution_failed = true;
        this.execution_failed_reason = this.longname + " failed.";
        return true;
    }
}
