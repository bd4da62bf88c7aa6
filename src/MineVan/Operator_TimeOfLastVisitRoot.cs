/*
 * Template function TimeOfLastVisitRoot(s1;s2[;n]). It asks the tracking store for the latest
 * root-type visit by address s1 under web address s2, optionally limited by n. The result is the
 * visit time as a string, or "Never" when the store finds none. The constructor only fills in the
 * descriptive metadata and worked examples for the function list. evaluate does the work,
 * reporting bad input through the inherited execution_failed flag.
 */
using System;
using System.Data;

namespace MineVan
{
    class Operator_TimeOfLastVisitRoot : Operator
    {
        public Operator_TimeOfLastVisitRoot()
            : base()
        {
            init();

            // The result is a single value, so post_evaluate wraps it in <<< >>>.
            returns_parameter_list = false;
            name = "TimeOfLastVisitRoot";

            category = "Tracking";
            syntax = "TimeOfLastVisitRoot(s1;s2[;n])";
            shortdescription = "Returns the time of last visit of recipient with email address s1 on all web pages starting with address s2. Returns 'Never' otherwise. Optional parameter n specifies the considered time range in days (default = 60 days).";
            longname = name + " Function";

            important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Clicked Links'.\nActivate 'Website Tracking' to collect tracking data for your entire website.";

            example = new Operator_Example();
            example.comment = "Determine when recipient with email address 'testtracking1@example.com' has visited root of 'http://www.example.com'";
            example.command = "Evaluate(TimeOfLastVisitRoot(testtracking1@example.com;http://www.example.com))";
            examples.Add(example);

            example = new Operator_Example();
            example.comment = "Determine when recipient with email address 'testtracking2@example.com' has visited  root of 'http://www.example.com/test'";
            example.command = "Evaluate(TimeOfLastVisitRoot([Email_Address];http://www.example.com/test))";
            assumption = new Operator_Assumption();
            assumption.token = "[Email_Address]";
            assumption.value = "testtracking2@example.com";
            example.assumptions.Add(assumption);
            examples.Add(example);

            example = new Operator_Example();
            example.comment = "Determine when recipient with email address 'testtracking2@example.com' has visited  root of 'http://www.example.com'";
            example.command = "Evaluate(TimeOfLastVisitRoot([Email_Address];http://www.example.com))";
            assumption = new Operator_Assumption();
            assumption.token = "[Email_Address]";
            assumption.value = "testtracking2@example.com";
            example.assumptions.Add(assumption);
            examples.Add(example);

            example = new Operator_Example();
            example.comment = "Calculate the number of days since the last visit of 'testtracking1@example.com' on website 'http://www.example.com'.";
            example.command = "Evaluate(GetTimeSpan(DateNow();TimeOfLastVisitRoot([Email_Address];http://www.example.com)))";
            assumption = new Operator_Assumption();
            assumption.token = "[Email_Address]";
            assumption.value = "testtracking1@example.com";
            example.assumptions.Add(assumption);
            examples.Add(example);

            example = new Operator_Example();
            example.comment = "Calculate the number of days since the last visit of 'testtracking1@example.com' on website 'http://www.example.com' and only send an e-mail, if recipient has not visited your website for more than 7 days.";
            example.command = "Evaluate(If(GreaterThan(GetTimeSpan(DateNow();TimeOfLastVisitRoot([Email_Address];http://www.example.com));7);;DoNotSend()))";
            assumption = new Operator_Assumption();
            assumption.token = "[Email_Address]";
            assumption.value = "testtracking1@example.com";
            example.assumptions.Add(assumption);
            examples.Add(example);
        }

        /// <summary>
        /// Returns false only when op is not this function. Every other outcome returns true, with
        /// failure signalled through execution_failed.
        /// </summary>
        public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
        {
            if (!init_evaluate(ref database_row, op, ref datasource))
                return false;

            if (parameters.Count == 2 || parameters.Count==3)
            {
                // If a nested parameter already asked to skip the recipient or failed, the result
                // is left untouched and the flags propagate upward.
                if (donotsend || execution_failed)
                {
                    return true;
                }

                try
                {
                    // Without a third parameter, -1 is passed to Tracking.find as the day limit. A
                    // non-numeric third parameter throws here and lands in the failure path below.
                    int days=-1;
                    if (parameters.Count == 3)
                    {
                        days = Convert.ToInt32(parameters[2]);
                    }
                    Tracking tracking = new Tracking();
                    int unixtime = 0;
                    int clicks = 0;
                    if (!tracking.find(parameters[0], parameters[1], Tracking.MODE_ROOTMATCH, ref unixtime, ref clicks, days))
                    {
                        result = "Never";
                        return true;
                    }
                    DateTime time = default(DateTime);
                    Time.unixtime_to_time(unixtime, ref time);
                    // The DateTime is formatted with the current culture's default pattern, so the
                    // text varies with the machine's regional settings.
                    result = time.ToString();
                    return true;                    
                }
                catch
                {
                }
            }
            // Reached for a wrong argument count or any exception, for example StartsWith-style
            // input with one parameter or four.
            execution_failed = true;
            execution_failed_reason = longname + " failed.";
            return true;
        }
    }
}
