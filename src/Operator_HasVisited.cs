/*
 * Implements the HasVisited tracking function, which answers "true" or "false" for whether an
 * email address has a tracking record for a page address. The constructor sets help text and four
 * examples. Some examples bind the [Email_Address] token to a sample address through an
 * Operator_Assumption. evaluate takes two or three parameters, queries a new Tracking instance in
 * full-match mode and turns its boolean result into the text answer.
 */
using System;
using System.Data;

internal class Operator_HasVisited : Operator
{
    public Operator_HasVisited()
    {
        init();

        returns_parameter_list = false;

        name = "HasVisited";
        category = "Tracking";
        syntax = "HasVisited(s1;s2[;n])";
        shortdescription = "Returns 'true', if recipient with email address s1 has visted web page with address s2. Returns 'false' otherwise. Optional parameter n specifies the considered time range in days (default = 60 days).";
        longname = name + " Function";

        important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Clicked Links'.\nActivate 'Website Tracking' to collect tracking data for your entire website.";

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking1@example.com' has visited 'http://www.example.com'";
        example.command = "Evaluate(HasVisited(testtracking1@example.com;http://www.example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking2@example.com' has visited 'http://www.example.com/test'";
        example.command = "Evaluate(HasVisited([Email_Address];http://www.example.com/test))";
        // Pairs the [Email_Address] token in this example's command with the sample address it
        // stands for.
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine if recipient with email address 'testtracking2@example.com' has visited 'http://www.example.com'.";
        example.command = "Evaluate(HasVisited([Email_Address];http://www.example.com))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "If recipient with email address 'testtracking2@example.com' has not visited web page 'http://www.example.com', add 'Please have a look at http://www.example.com' to the e-mail message.";
        example.command = "Evaluate(If(Not(HasVisited([Email_Address];http://www.example.com));Please have a look at http://www.example.com;))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override Boolean evaluate(ref DataRow database_row, String op, ref String result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Evaluation stops without output if sending was already cancelled or has failed.
        if (parameters.Count == 2 || parameters.Count == 3)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // -1 marks an omitted range; a non-numeric third parameter throws and is recorded
                // as a failure.
                int considered_time_range_days = -1;
                if (parameters.Count == 3)
                    considered_time_range_days = Convert.ToInt32(parameters[2]);

                Tracking tracking = new Tracking();

                int unixtime = 0;
                int clicks = 0;

                // Only find's return value decides the answer; the unixtime and click count it
                // fills are not used here.
                if (!tracking.find(parameters[0], parameters[1], Tracking.MODE_FULLMATCH, ref unixtime, ref clicks, considered_time_range_days))
                {
                    // No match is a normal outcome, not a failure.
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

        // A wrong parameter count or any exception during the lookup lands here: the failure is
        // recorded and true returned, with result unchanged.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
