/*
 * Provides the GetMobilePhoneOS script function. It asks Tracking_Open for the mobile phone OS
 * of the address and writes its name.
 */
using System;
using System.Data;

class Operator_GetMobilePhoneOS : Operator
{
    /// <summary>
    /// Fills in the help metadata shown for the function: name, category, syntax, descriptions and
    /// two worked examples.
    /// </summary>
    public Operator_GetMobilePhoneOS()
    {
        init();

        name = "GetMobilePhoneOS";
        category = "Tracking";
        syntax = "GetMobilePhoneOS(s[;n])";
        shortdescription = "Returns the operating system of the mobile phone, which recipient with email address s uses to read your emails (iOS, Android, Windows Phone, BlackBerry or Symbian). Returns 'None', if the recipient has not opened an email with a mobile phone, and 'Unknown', if the recipient is not in the tracking database. Optional parameter n specifies the considered time range in days (default = 60 days).";
        important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Opened Emails'.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Determine which mobile phone recipient with email address 'testtracking1@example.com' uses to read emails.";
        example.command = "Evaluate(GetMobilePhoneOS(testtracking1@example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine which mobile phone recipient with email address 'testtracking2@example.com' uses to read emails.";
        example.command = "Evaluate(GetMobilePhoneOS([Email_Address]))";
        // The second example uses the [Email_Address] token, and its assumption pairs that token
        // with a sample address.
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Returns false only when init_evaluate rejects the call. Every other path returns true, and a
    /// failure is signalled through execution_failed and execution_failed_reason instead.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // One or two parameters are accepted; any other count skips to the failure report below.
        if (parameters.Count == 1 || parameters.Count == 2)
        {
            // When donotsend or execution_failed is already set, the call returns at once and
            // result is left unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // -1 stands for an omitted n and is passed to find as is. A second parameter that
                // is not an integer throws here.
                int considered_days = -1;
                if (parameters.Count == 2)
                    considered_days = Convert.ToInt32(parameters[1]);

                Tracking_Open tracking_open = new Tracking_Open();
                int last_access = 0;
                int opens = 0;
                int mobile_opens = 0;
                int mobile_os = 0;
                // find fills four counters, but only mobile_os is used, as an index into
                // Tracking_Open.mobile_os_names. An address that find reports as not found gives
                // 'Unknown', and an index outside that table throws into the catch.
                if (tracking_open.find(parameters[0], ref last_access, ref opens, ref mobile_opens, ref mobile_os, considered_days))
                    result = Tracking_Open.mobile_os_names[mobile_os];
                else
                    result = "Unknown";
                return true;
            }
            catch
            {
            }
        }

        // Reached after a wrong parameter count or any exception.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
