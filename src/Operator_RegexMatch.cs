/*
 * Provides the RegexMatch script function; RegexIsMatch only tells whether a match exists. An
 * invalid expression makes the call fail.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

class Operator_RegexMatch : Operator
{
    public Operator_RegexMatch()
    {
        init();

        name = "RegexMatch";
        category = "String";
        syntax = "RegexMatch(ex;s)";
        shortdescription = "Returns the first part of string s which matches regular expression ex. Returns an empty string, if nothing matches.";
        longdescription = "Regular expressions usually need string quotation.";
        longname = name + " Function";

        example = new Operator_Example();
        // The <<< and >>> marks are the string quotation the long description refers to. \d+ on
        // this text yields 4711.
        example.command = "Evaluate(RegexMatch(<<<\\d+>>>;Your order 4711 has been shipped.))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Extracts a ticket number from database field '[Subject]'.";
        // On 'Re: Ticket AB-1234 solved' this pattern yields AB-1234.
        example.command = "Evaluate(RegexMatch(<<<[A-Z]{2}-\\d{4}>>>;[Subject]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Subject]";
        assumption.value = "Re: Ticket AB-1234 solved";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly two arguments are required. Other counts fail.
        if (parameters.Count == 2)
        {
            // A DoNotSend or an earlier failure skips matching and keeps result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // The pattern comes first and the text second, the reverse of Regex.Match's own
                // order. Value is the empty string when nothing matches, so a miss gives '' rather
                // than a failure; only an invalid pattern throws. No options are passed, so
                // matching is case-sensitive.
                result = Regex.Match(parameters[1], parameters[0]).Value;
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
