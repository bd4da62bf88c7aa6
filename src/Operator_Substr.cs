/*
 * Script operator that returns part of a string, taking a zero-based start position and a
 * character count. Bad positions or non-numeric arguments are flagged as a failure.
 */
using System;
using System.Windows.Forms;
using System.Data;

class Operator_Substr : Operator
{
    public Operator_Substr()
    {
        init();

        name = "Substr";
        category = "String";
        syntax = "Substring(s;position;n)";
        shortdescription =
            "Extracts n characters from string s starting at position. First character is at position 0.";
        longname = "Substr Function";

        this.example = new Operator_Example();
        this.example.command = "Evaluate(Substr(abcd;1;2))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command =
            "Evaluate(if(GreaterThan(StringLength([First_Name]);2);Substr([First_Name];1;2);First_Name too short.))";
        this.example.comment =
            "Extracts character 1 and 2 of database field [First_Name], if string is longer then 2 characters.";

        this.assumption = new Operator_Assumption();
        this.assumption.token = "[First_Name]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);
    }

    public override bool evaluate(ref DataRow database_row, string op,
        ref string result, ref DataSource datasource)
    {

        if(!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly three parameters are required: the string, the position and the count.
        if(parameters.Count == 3)
        {
            if(donotsend ||
                execution_failed)
                return true;
            try
            {
                // String.Substring(start, length) is used, so Substr(abcd;1;2) gives "bc". A start
                // or length that runs past the end, or non-numeric text, throws and is caught
                // below.
                result = parameters[0].Substring(Convert.ToInt32(parameters[1]),
                    Convert.ToInt32(parameters[2]));
                return true;
            }
            catch
            {
            }
        }
        // Returns true even on failure. The outcome is carried in execution_failed and
        // execution_failed_reason.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
