/*
 * Script operator that parses a date string and returns its month number as text, flagging a
 * failure when the string does not parse.
 */
using System;
using System.Windows.Forms;
using System.Data;

class Operator_GetMonth : Operator
{
    public Operator_GetMonth()
    {
        init();

        name = "GetMonth";
        category = "Date";
        syntax = "GetMonth(s)";
        shortdescription = "Gets the month from date string s.";
        longname = name + " Function";

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetMonth(12.06.2007))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetMonth(CultureGetDate(en-US;12/06/2007)))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetMonth(DateNow()))";
        this.examples.Add(this.example);
    }

    public override bool evaluate(ref DataRow database_row, string op,
        ref string result, ref DataSource datasource)
    {

        if(!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if(parameters.Count == 1)
        {
            if(donotsend ||
                execution_failed)
                return true;

            try
            {
                // DateTime.Parse uses the current culture, so "12.06.2007" can give a different
                // month on machines with different date formats. The result is 1 to 12 with no
                // leading zero.
                result =
                    DateTime.Parse(parameters[0]).Month.ToString();
                return true;
            }
            catch
            {
            }
        }
        // Unparseable input or a wrong parameter count is reported through the failure flags, and
        // the method still returns true.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
