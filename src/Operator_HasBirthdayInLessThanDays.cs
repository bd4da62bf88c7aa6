/*
 * Provides the HasBirthdayInLessThanDays script function. The next birthday is the birthday in
 * this year or, if that has passed, in the next year.
 */
using System;
using System.Data;

class Operator_HasBirthdayInLessThanDays : Operator
{
    public Operator_HasBirthdayInLessThanDays()
    {
        init();

        name = "HasBirthdayInLessThanDays";
        category = "Date";
        syntax = "HasBirthdayInLessThanDays(s;n)";
        shortdescription = "Returns 'true', if a person's next birthday stored in date string s is in less than n days (today counts as 0 days). Returns 'false' otherwise.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "A birthday in 3 days is in less than 7 days.";
        example.command = "Evaluate(HasBirthdayInLessThanDays(DateNow(3);7))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(HasBirthdayInLessThanDays(DateNow(10);7))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(If(HasBirthdayInLessThanDays(CultureGetDate(en-US;[Birthday]);30);Your birthday is coming soon!;))";
        assumption = new Operator_Assumption();
        assumption.token = "[Birthday]";
        assumption.value = "06/06/1950";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Works out the next birthday and tests whether the days until it are fewer than n.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 2)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                DateTime birthday = DateTime.Parse(parameters[0]);
                DateTime today = DateTime.Today;
                // AddYears moves the birthday into this year and keeps its month and day. A 29
                // February birthday becomes 28 February in a non-leap year.
                DateTime next = birthday.AddYears(today.Year - birthday.Year);
                // If this year's birthday has passed, the next year is used. A birthday today
                // stays in this year and gives 0 days, while a birthday three days ago lands about
                // 362 days ahead.
                if (next < today)
                    next = birthday.AddYears(today.Year + 1 - birthday.Year);
                // The test is strict less-than. With n = 7, a birthday in 3 days gives 'true' but
                // one in exactly 7 days gives 'false', and n = 0 always gives 'false'.
                if ((next - today).TotalDays < Convert.ToInt32(parameters[1]))
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached for a wrong parameter count, an unparsable date or a non-integer n.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
