/*
 * Formula operator TimeOfLastOpenedEmail(s[;n]). The constructor sets its help text and two
 * examples: one uses a literal address, and one reads [Email_Address] from the row. evaluate looks
 * the address up in the open-tracking store via Tracking_Open.find. It reads the value written
 * into last_access as a Unix time and returns it as a DateTime string in the current culture's format,
 * or returns Never when find reports no match.
 */
using System;
using System.Data;

/// Operator_TimeOfLastOpenedEmail: Returns the time when a recipient has last opened an email

class Operator_TimeOfLastOpenedEmail : Operator
{
    // ---------------------------------------------------
    public Operator_TimeOfLastOpenedEmail()
    {
        init();
        returns_parameter_list      = false;
        name                        = "TimeOfLastOpenedEmail";
        category                    = "Tracking";
        syntax                      = "TimeOfLastOpenedEmail(s[;n])";
        shortdescription            = "Returns the last time when recipient with email address s has opened an email. Returns 'Never' otherwise. Optional parameter n specifies the considered time range in days (default = 60 days).";
        longname                    = name + " Function";
        important_notes             = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Opened Emails'.";

        example                     = new Operator_Example();
        example.comment             = "Determine when recipient with email address 'testtracking1@example.com' has opened an email in the past 60 days.";
        example.command             = "Evaluate(TimeOfLastOpenedEmail(testtracking1@example.com))";
        examples.Add(example);

        example                     = new Operator_Example();
        example.comment             = "Determine when recipient with email address 'testtracking2@example.com' has opened an email in the past 60 days.";
        example.command             = "Evaluate(TimeOfLastOpenedEmail([Email_Address]))";
        assumption                  = new Operator_Assumption();
        assumption.token            = "[Email_Address]";
        assumption.value            = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    // ---------------------------------------------------
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // A false return passes op on to the next operator.
        if (!init_evaluate(ref database_row, op, ref datasource)) return false;

        // Accepts the address alone or the address plus a day range.
        if ((parameters.Count == 2) || (parameters.Count == 1)) {
            if (donotsend || execution_failed) return true;
        
            // Check for correct number types

            try {
                int maxdays = -1;
                int days;
                if ((parameters.Count == 2) && int.TryParse(parameters[1], out days)) maxdays = days;

                Tracking_Open tracking_open = new Tracking_Open();
                int last_access   = 0;
                int opens         = 0;
                int mobile_opens  = 0;
                int mobile_os     = 0;

                // Only last_access is used afterwards. The other counters are filled by find but
                // ignored by this operator.
                if (!tracking_open.find(parameters[0], ref last_access, ref opens, ref mobile_opens, ref mobile_os, maxdays)) {
                    result = "Never";
                    return true;
                }

                DateTime dt = new DateTime();
                // Converts the stored Unix time back to a DateTime before formatting it.
                Time.unixtime_to_time(last_access, ref dt);
                result = dt.ToString();
                return true;
            } catch {
            }
        }

        // Any other parameter count, or an exception during lookup or conversion, marks a failure
        // but still returns true, so no later operator is tried.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
