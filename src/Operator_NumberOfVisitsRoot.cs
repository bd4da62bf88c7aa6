/*
 * Template function that returns, as text, the total number of recorded visits by one email
 * address to any tracked URL beginning with a given prefix. It gets the total from a root-match
 * lookup on Tracking, and its optional third argument widens the time range of the loaded click
 * data.
 */
using System;
using System.Data;

class Operator_NumberOfVisitsRoot : Operator
{
    public Operator_NumberOfVisitsRoot()
    {
        init();
        returns_parameter_list = false;
        name = "NumberOfVisitsRoot";
        category = "Tracking";
        syntax = "NumberOfVisitsRoot(s1;s2[;n])";
        shortdescription = "Returns how many times recipient with email address s1 has visited web pages starting with address s2. Optional parameter n specifies the considered time range in days (default = 60 days).";
        longname = name + " Function";
        important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Clicked Links'.\nActivate 'Website Tracking' to collect tracking data for your entire website.";

        example = new Operator_Example();
        example.comment = "Determine how many times recipient with email address 'testtracking1@example.com' has visited root of 'http://www.example.com'";
        example.command = "Evaluate(NumberOfVisitsRoot(testtracking1@example.com;http://www.example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine how many times recipient with email address 'testtracking2@example.com' has visited root of 'http://www.example.com/test'";
        example.command = "Evaluate(NumberOfVisitsRoot([Email_Address];http://www.example.com/test))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine how many times recipient with email address 'testtracking2@example.com' has visited root of 'http://www.example.com'.";
        example.command = "Evaluate(NumberOfVisitsRoot([Email_Address];http://www.example.com))";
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
        if (parameters.Count == 2 ||
            parameters.Count == 3)
        {
            if (donotsend || execution_failed)
                return true;
            try
            {
                // -1 is passed when n is omitted; Tracking.find adopts only positive ranges, so
                // the data keeps whatever range is loaded, 60 days after a reset. A non-numeric n
                // throws and ends as a failure.
                int days = -1;
                if (parameters.Count == 3)
                    days = Convert.ToInt32(parameters[2]);

                // A new Tracking starts its search cursor at 0 but shares the loaded click data
                // with all other instances.
                Tracking tracking = new Tracking();
                int last_access = 0;
                int times_accessed = 0;
                if (!tracking.find(parameters[0], parameters[1], Tracking.MODE_ROOTMATCH, ref last_access, ref times_accessed, days))
                {
                    // An address or prefix with no recorded visits gives 0 rather than a failure.
                    result = "0";
                    return true;
                }

                result = times_accessed.ToString();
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
