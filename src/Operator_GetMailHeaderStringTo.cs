/*
 * Builds a raw MIME To header for a database row. Evaluation commands embedded in the one argument
 * are run through a new Operators each, and their results replace them in the text.
 * Operator_Database then resolves the rest against the row, and Rebex MimeHeader renders the
 * header. Failures of inner commands are collected into execution_failed and its reason, and
 * donotsend is passed up.
 */
using System;
using System.Data;

class Operator_GetMailHeaderStringTo : Operator
{
    public Operator_GetMailHeaderStringTo()
    {
        init();

        name = "GetMailHeaderStringTo";
        longname = name;
        category = "";

        email_header = true;
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (init_evaluate(ref database_row, op, ref datasource) == false)
            return false;
        if (parameters.Count == 1)
        {            
            if (donotsend == true || execution_failed == true)
                return true;
            try
            {
                // Set before any inner work, so an enclosing Evaluate skips its fallback
                // expression when this call fails.
                getmailheaderstring = true;

				// Evaluate			
				Evaluation evaluation = new Evaluation();
				string evaluate_string = parameters[0];
				// Fills evaluation.commands. Each command's field is the text in evaluate_string
				// that its result replaces below.
				evaluation.get_string_without_evaluation_commands(ref evaluate_string, "");
				foreach (Evaluation_Command command in evaluation.commands)
				{
					string evaluate_result = "";
					// A fresh Operators for each command keeps one command's flags out of the
					// next; only donotsend and failures are copied up, and the failure reasons
					// accumulate.
					Operators operators = new Operators();

					operators.evaluate(ref database_row, command.command, ref evaluate_result, ref datasource);
					if (operators.donotsend == true)
					{
						donotsend = true;
					}
					if (operators.execution_failed == true)
					{
						execution_failed = true;
						execution_failed_reason = execution_failed_reason + "Evaluation failed: " + operators.execution_failed_reason;
					}
					evaluate_string = evaluate_string.Replace(command.field, evaluate_result);
				}

				Operator_Database operator_database = new Operator_Database();
				operator_database.evaluate(ref database_row, evaluate_string, ref result, ref datasource);
				if (operator_database.execution_failed)
					throw new Exception();

                // Quotes are removed and the whole value is wrapped in one pair, so John "JJ" Doe
                // becomes "John JJ Doe" before Raw gives the rendered header text.
                result = new Rebex.Mime.MimeHeader("To", "\"" + result.Replace("\"", "") + "\"").Raw;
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
