/*
 * Provides the HasVisitedRoot script function, the root-match counterpart of HasVisited: it
 * asks Tracking in MODE_ROOTMATCH.
 */
using System;
using System.Data;

class Operator_HasVisitedRoot : Operator
{
    /// <summary>
    /// Fills in the help metadata. The second and third examples use the [Email_Address] token,
    /// each with its own assumption giving a sample address.
    /// </summary>
    public Operator_HasVisitedRoot()
    {
        init();

        name = "HasVisitedRoot";
        category = "Tracking";
        syntax = "HasVisitedRoot(s1;s2[;n])";
        shortdescription = "Returns 'true', if recipient with email address s1 has visited any web page whose address starts with s2. Returns 'false' otherwise. Optional parameter n specifies the considered time range in days (default = 60 days).";
        important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Clicked Links'.\nActivate 'Website Tracking' to collect tracking data for your entire website.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking1@example.com' has visited any page of 'http://www.example.com'.";
        example.command = "Evaluate(HasVisitedRoot(testtracking1@example.com;http://www.example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking2@example.com' has visited any page of 'http://www.example.com'.";
        example.command = "Evaluate(HasVisitedRoot([Email_Address];http://www.example.com))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Adds a hint, if the recipient has not visited 'http://www.example.com' in the past 7 days.";
        example.command = "Evaluate(If(HasVisitedRoot([Email_Address];http://www.example.com;7);;Please have a look at http://www.example.com))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Answers 'true' or 'false' from Tracking.find, passing s1 as the address and s2 as the page
    /// address in MODE_ROOTMATCH. It returns false only when init_evaluate rejects the call.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Two or three parameters; other counts go straight to the failure report.
        if (parameters.Count == 2 || parameters.Count == 3)
        {
            // If donotsend or execution_failed is already set, nothing is looked up and result is
            // not written.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // -1 marks an omitted n and goes to find unchanged. A third parameter that is not
                // an integer throws into the catch.
                int considered_time_range_days = -1;
                if (parameters.Count == 3)
                    considered_time_range_days = Convert.ToInt32(parameters[2]);

                // unixtime and clicks are passed by reference for find to fill, but only the bool
                // that find returns is used here.
                Tracking tracking = new Tracking();
                int unixtime = 0;
                int clicks = 0;
                // Any exception thrown by find is caught below and reported as a failure instead
                // of propagating.
                if (tracking.find(parameters[0], parameters[1], Tracking.MODE_ROOTMATCH, ref unixtime, ref clicks, considered_time_range_days))
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached after a wrong parameter count or a caught exception. The failure is recorded in
        // execution_failed and execution_failed_reason, and evaluate still returns true.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
