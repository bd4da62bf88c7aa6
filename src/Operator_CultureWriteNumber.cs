/*
 * Provides the CultureWriteNumber script function, the counterpart of CultureGetNumber. Each
 * number is read with en-US rules, written with culture s and quoted, and the values are
 * returned as a parameter list.
 */
using System;
using System.Data;
using System.Globalization;

class Operator_CultureWriteNumber : Operator
{
    public Operator_CultureWriteNumber()
    {
        init();

        name = "CultureWriteNumber";
        category = "Maths";
        syntax = "CultureWriteNumber(s;n_1;n_2;..;n_n)";
        shortdescription = "Converts numbers n_1..n_n from the internal number format to the number format of culture s, for example to write them to an e-mail message.";
        longdescription = "s must be a culture name such as en-US, de-DE or fr-FR.";
        longname = name + " Function";
        // One quoted entry is produced for each input number, so the output is marked as a
        // parameter list.
        returns_parameter_list = true;

        example = new Operator_Example();
        example.command = "Evaluate(CultureWriteNumber(de-DE;4.5))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(CultureWriteNumber(de-DE;Add(1.25;1)))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(CultureWriteNumber(fr-FR;[Price]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Price]";
        assumption.value = "1234.5";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // A culture name and at least one number are needed. A culture name on its own falls
        // through to failure.
        if (parameters.Count >= 2)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // locale is the output culture. An unknown culture name throws here, and the catch
                // reports the generic failure.
                IFormatProvider locale = new CultureInfo(parameters[0], true);
                // numberformat is the input culture. Numbers are read with en-US rules, where the
                // period is the decimal separator.
                IFormatProvider numberformat = new CultureInfo("en-US", true);
                // result is cleared before the loop appends entries. Any earlier value is lost
                // even if a later entry fails.
                result = "";
                for (int i = 1; i < parameters.Count; i++)
                {
                    if (i != 1)
                        result += ";";
                    // For example, de-DE with 4.5 is read as 4.5 and written as 4,5 before
                    // quoting. Text that cannot be read fails the whole call, not just that entry.
                    result += Operator.add_quotes(Convert.ToString(Convert.ToDecimal(parameters[i], numberformat), locale));
                }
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
