/*
 * Provides the HasBirthday script function, which compares month and day of date string s with
 * today's.
 */
using System;
using System.Data;

class Operator_HasBirthday : Operator
{
    public Operator_HasBirthday()
    {
        init();

        name = "HasBirthday";
        category = "Date";
        syntax = "HasBirthday(s)";
        shortdescription = "Returns 'true', if a person's birthday stored in date string s is today. Returns 'false' otherwise.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Today is everybody's birthday, who was born today.";
        example.command = "Evaluate(HasBirthday(DateNow()))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Congratulates the recipient, if database field '[Birthday]' is today.";
        example.command = "Evaluate(If(HasBirthday(CultureGetDate(en-US;[Birthday]));Happy Birthday!;))";
        assumption = new Operator_Assumption();
        assumption.token = "[Birthday]";
        assumption.value = "06/06/1950";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Compares only month and day, so the year in s does not matter. With the [Birthday] example,
    /// the result is 'true' on the same month and day each year and 'false' on every other day.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // DateTime.Parse reads s under the current culture. A string that is not a date
                // throws and ends in the failure report.
                DateTime dt = DateTime.Parse(parameters[0]);
                // Uses local time from DateTime.Now. A birthday on 29 February gives 'true' only
                // in leap years.
                if (dt.Month == DateTime.Now.Month && dt.Day == DateTime.Now.Day)
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached for a wrong parameter count or an unparsable date.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
