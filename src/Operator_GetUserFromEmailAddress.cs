/*
 * Provides the GetUserFromEmailAddress template function, which takes exactly one argument and
 * writes the user part of that email address into result. The argument must pass
 * Global.valid_email before Global.get_user_from_email is asked for the user. An invalid address,
 * a false return or an exception all mark the execution as failed, and true is still returned.
 */
using System.Data;

class Operator_GetUserFromEmailAddress : Operator
{
	public Operator_GetUserFromEmailAddress()
	{
		init();
		name = "GetUserFromEmailAddress";
		category = "Email Address";
		syntax = "GetUserFromEmailAddress(s)";
		shortdescription = "Extracts the user part from email address s.";
		longname = name+" Function";

		example = new Operator_Example();
		example.command = "Evaluate(GetUserFromEmailAddress(user@example.com))";
		examples.Add(example);

		example = new Operator_Example();
		example.command = "Evaluate(GetUserFromEmailAddress([Email_Address]))";
		example.comment = "Extract user from database field '[Email_Address]'";
		assumption = new Operator_Assumption();
		assumption.token = "[Email_Address]";
		assumption.value = "user@example.com";		
		example.assumptions.Add(assumption);
		examples.Add(example);
	}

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
				if (Global.valid_email(parameters[0]))
				{
					if (Global.get_user_from_email(parameters[0], ref result))
						return true;
				}
			}
			catch
			{
			}
		}

		execution_failed = true;
		execution_failed_reason = longname+" failed.";
		return true;
	}
}
