/*
 * Provides the IsNewSubscriber script function. It looks the address up in the sorted
 * new_subscribers list that DataSource.add_new_subscribers fills for the current list.
 */
using System;
using System.Data;

class Operator_IsNewSubscriber : Operator
{
    public Operator_IsNewSubscriber()
    {
        init();

        name = "IsNewSubscriber";
        category = "Email Address";
        syntax = "IsNewSubscriber(s)";
        shortdescription = "Returns 'true', if recipient with email address s has just been added to the current list from new subscriptions. Returns 'false' otherwise.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Welcomes recipients, who have just subscribed.";
        example.command = "Evaluate(If(IsNewSubscriber([Email_Address]);Welcome to our newsletter!;))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "john.doe@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // A false return is reserved for a failed init_evaluate. Argument errors still return true
        // and go through execution_failed.
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            // DoNotSend or an earlier failure skips the lookup and keeps result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // A non-negative BinarySearch index means found. The answer is reliable only if
                // new_subscribers is sorted the way List.BinarySearch's default string comparer
                // expects. For example, in the list (a@x, b@x), b@x is found at 1 and gives
                // 'true', while c@x gives a negative index and 'false'. A null datasource or list
                // gives 'false' rather than a failure.
                if (datasource != null && datasource.new_subscribers != null && datasource.new_subscribers.BinarySearch(parameters[0]) >= 0)
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Any argument count other than one, or an exception from the search, ends here.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
