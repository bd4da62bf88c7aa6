/*
 * Template-language operator TimeOfLastReceivedEmail. Its constructor fills in its descriptive
 * fields and usage examples. Its evaluate override first calls init_evaluate to fill
 * this.parameters, then writes its output into result, or sets execution_failed and
 * execution_failed_reason when it cannot. It asks Tracking_Delivery for a recipient's last
 * delivery as a unix time and formats it.
 */
using System;
using System.Data;

/// <summary>
/// Template function that reports when the given address last received mail, or the text Never when
/// Tracking_Delivery finds no delivery.
/// </summary>
class Operator_TimeOfLastReceivedEmail : Operator
{
	/// <summary>
	/// Only sets descriptive metadata and examples; all lookup work happens in evaluate.
	/// </summary>
	public Operator_TimeOfLastReceivedEmail()
	{
		init();
		// The output is a single value rather than a semicolon-separated list, unlike
		// CultureGetNumber below.
		this.returns_parameter_list = false;
		this.name               = "TimeOfLastReceivedEmail";
		this.category			= "Tracking";
		this.syntax             = "TimeOfLastReceivedEmail(s[;n])";
		this.shortdescription   = "Returns the time of the last received email of recipient with email address s. Returns 'Never' otherwise. Optional parameter n specifies the considered time range in days (default = 7 days).";
		this.longname           = this.name + " Function";

		// this.example and this.assumption are reused as scratch fields: each block creates a new
		// object, fills it and adds it, so a block must create its new object before setting
		// fields or it would change the entry added before it.
		this.example						= new Operator_Example();
		this.example.comment		= "Determine when recipient with email address 'testtracking1@example.com' has received his last email.";
		this.example.command		= "Evaluate(TimeOfLastReceivedEmail(testtracking1@example.com))";
		this.examples.Add(this.example);
		
		this.example						   = new Operator_Example();
		this.example.comment		= "Determine when recipient with email address 'testtracking2@example.com' has received his last email.";
		this.example.command		= "Evaluate(TimeOfLastReceivedEmail([Email_Address]))";
		// An assumption pairs a placeholder token used in the example command with the value it
		// stands for when the example is shown.
		this.assumption         = new Operator_Assumption();
		this.assumption.token   = "[Email_Address]";
		this.assumption.value   = "testtracking2@example.com";
		this.example.assumptions.Add(this.assumption);
		this.examples.Add(this.example);

		this.example			   = new Operator_Example();
		this.example.comment	= "Calculate the number of days since the last received email of recipient 'testtracking1@example.com'.";
		this.example.command	= "Evaluate(GetTimeSpan(DateNow();TimeOfLastReceivedEmail([Email_Address])))";
		this.assumption         = new Operator_Assumption();
		this.assumption.token   = "[Email_Address]";
		this.assumption.value   = "testtracking1@example.com";
		this.example.assumptions.Add(this.assumption);
		this.examples.Add(this.example);
		
		this.example			   = new Operator_Example();
		this.example.comment	= "Calculate the number of days since the last received email of recipient 'testtracking1@example.com' and only send an e-mail, if recipient has not received an email for 7 days or longer.";
		this.example.command	= "Evaluate(If(GreaterThan(GetTimeSpan(DateNow();TimeOfLastReceivedEmail([Email_Address]));7);;DoNotSend()))";
		this.assumption         = new Operator_Assumption();
		this.assumption.token   = "[Email_Address]";
		this.assumption.value   = "testtracking1@example.com";
		this.example.assumptions.Add(this.assumption);
		this.examples.Add(this.example);
	}
	/// <summary>
	/// Returns false only when init_evaluate fails; every other path returns true, and failure is
	/// reported through execution_failed instead of the return value.
	/// </summary>
	public override bool evaluate (ref DataRow database_row, String op, ref String result, ref DataSource datasource)
	{
		if (init_evaluate(ref database_row, op, ref datasource) == false)
			return false;
		
		// One parameter is the address and an optional second is the day range; any other count
		// skips straight to the failure block at the end.
		if (this.parameters.Count == 1 || this.parameters.Count == 2)
		{
			// A row already marked do-not-send or already failed is left alone, and result keeps
			// whatever it held before.
			if (donotsend || execution_failed)
				return true;
			
			try
			{
				// Stays -1 when no range is given, and that value goes to find unchanged; only a
				// second parameter replaces it.
				int		interval = -1;
				
				// A non-numeric range such as "abc" makes Convert.ToInt32 throw, which the catch
				// turns into the generic failure below.
				if (parameters.Count == 2)
					interval = Convert.ToInt32(this.parameters[1]);
				
				Tracking_Delivery T = new Tracking_Delivery();
				
				int		unixtime = 0;
				
				// find reports through its return value whether a delivery was found and hands
				// back the time as unix seconds through the ref argument.
				if (T.find(parameters[0], 
						   ref unixtime,
						   interval) == false)
				{
					// No delivery yields the literal text Never rather than a failure, so callers
					// such as GetTimeSpan in the examples receive this string.
					result	= "Never";
					return true;
				}
				
				DateTime dt = new DateTime();
				
				// Time.unixtime_to_time converts the seconds into the DateTime passed by ref,
				// replacing the default value created just above.
				Time.unixtime_to_time(unixtime, ref dt);
				
				// DateTime.ToString() with no arguments formats with the current thread culture,
				// so the text depends on the machine's regional settings.
				result	= dt.ToString();

				return true;
			}
			catch
			{

			}
		}
						
		// Reached on a wrong parameter count or on any exception inside the try block; the reason
		// text only names the function.
		execution_failed				= true;
		this.execution_failed_reason 	= this.longname + " failed.";
		
		return true;
	}
}
