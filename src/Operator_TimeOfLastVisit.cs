/*
 * Implements the TimeOfLastVisit tracking function, which gives the time an email address was last
 * recorded on a page, or "Never". The constructor sets help text and five examples. The last two
 * examples feed the result into GetTimeSpan against DateNow, so changing the text form affects
 * them. evaluate takes two or three parameters, queries a new Tracking instance in full-match mode
 * and converts the Unix time it returns into a DateTime string.
 */
using System;
using System.Data;

internal class Operator_TimeOfLastVisit : Operator
{
    public Operator_TimeOfLastVisit()
    {
        init();

        returns_parameter_list = false;

        name = "TimeOfLastVisit";
        category = "Tracking";
        syntax = "TimeOfLastVisit(s1;s2[;n])";
        shortdescription = "Returns the time of last visit of recipient with email address s1 on web page with address s2. Returns 'Never' otherwise. Optional parameter n specifies the considered time range in days (default = 60 days).";
        longname = name + " Function";

        important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Clicked Links'.\nActivate 'Website Tracking' to collect tracking data for your entire website.";

        example = new Operator_Example();
        example.comment = "Determine when recipient with email address 'testtracking1@example.com' has visited 'http://www.example.com'";
        example.command = "Evaluate(TimeOfLastVisit(testtracking1@example.com;http://www.example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine when recipient with email address 'testtracking2@example.com' has visited 'http://www.example.com/test'";
        example.command = "Evaluate(TimeOfLastVisit([Email_Address];http://www.example.com/test))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine when recipient with email address 'testtracking2@example.com' has visited 'http://www.example.com'.";
        example.command = "Evaluate(TimeOfLastVisit([Email_Address];http://www.example.com))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Calculate the number of days since the last visit of 'testtracking1@example.com' on web page 'http://www.example.com'.";
        // GetTimeSpan takes the current date and this function's result, which gives the days
        // since the last visit.
        example.command = "Evaluate(GetTimeSpan(DateNow();TimeOfLastVisit([Email_Address];http://www.example.com)))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking1@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Calculate the number of days since the last visit of 'testtracking1@example.com' on web page 'http://www.example.com' and only send an e-mail, if recipient has not visited this web page for more than 7 days.";
        // If the span exceeds 7, the If yields empty text and nothing else happens; otherwise
        // DoNotSend is evaluated.
        example.command = "Evaluate(If(GreaterThan(GetTimeSpan(DateNow();TimeOfLastVisit([Email_Address];http://www.example.com));7);;DoNotSend()))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking1@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override Boolean evaluate(ref DataRow database_row, String op, ref String result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 2 || parameters.Count == 3)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // -1 marks an omitted range; a non-numeric third parameter throws and ends in the
                // failure branch.
                int considered_time_range_days = -1;
                if (parameters.Count == 3)
                    considered_time_range_days = Convert.ToInt32(parameters[2]);

                Tracking tracking = new Tracking();

                int unixtime = 0;
                int clicks = 0;

                // Only the unixtime filled by find is used; the click count is ignored.
                if (!tracking.find(parameters[0], parameters[1], Tracking.MODE_FULLMATCH, ref unixtime, ref clicks, considered_time_range_days))
                {
                    // With no record, this literal is what GetTimeSpan receives in the chained
                    // examples.
                    result = "Never";
                    return true;
                }

                DateTime time = new DateTime();
                // The Unix time is converted into a DateTime; DateTime.ToString formats it by the
                // current culture, so the text layout varies with locale.
                Time.unixtime_to_time(unixtime, ref time);

                result = time.ToString();
                return true;
            }
            catch
            {
            }
        }

        // Wrong parameter counts and exceptions mark the evaluation failed but still return true;
        // false comes only from a failed init_evaluate.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
