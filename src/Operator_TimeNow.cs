/*
 * Script operator that returns the current local time as text, formatted by the current culture's
 * long time pattern.
 */
using System;
using System.Windows.Forms;
using System.Data;

class Operator_TimeNow : Operator
{
    public Operator_TimeNow()
    {
        init();

        name = "TimeNow";
        category = "Date";
        syntax = "TimeNow()";
        shortdescription =
            "Returns the current local time on this computer.";
        longname = "TimeNow Function";

        this.example = new Operator_Example();
        this.example.command = "Evaluate(TimeNow())";
        this.examples.Add(this.example);
    }

    public override bool evaluate(ref DataRow database_row, string op,
        ref string result, ref DataSource datasource)
    {

        if(!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Only a single empty parameter is accepted, so TimeNow() with anything between the
        // brackets fails.
        if(parameters.Count == 1 && parameters[0] == "")
        {
            if(donotsend ||
                execution_failed)
                return true;

            try
            {
                // ToLongTimeString follows the machine's culture, so the format differs between
                // systems.
                result = DateTime.Now.ToLongTimeString();
                return true;
            }
            catch
            {
            }
        }
        // Returns true with the failure flags set.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
