/*
 * Provides the NumberOfVisits template function, which reports how often one email address visited
 * one web address according to tracking data. The constructor only fills in help text and
 * examples; evaluate does the work for each recipient. It lets init_evaluate parse the call into
 * parameters, asks a new Tracking object for the count and writes it into result as text. Failures
 * set execution_failed and execution_failed_reason but still return true, so false means only that
 * init_evaluate rejected the call.
 */
using System;
using System.Data;

class Operator_NumberOfVisits : Operator
{
	public Operator_NumberOfVisits()
	{
		init();
		returns_parameter_list = false;
		name = "NumberOfVisits";
		category = "Tracking";
		syntax = "NumberOfVisits(s1;s2[;n])";
		shortdescription = "Returns how many times recipient with email address s1 has visited web page with address s2. Optional parameter n specifies the considered time range in days (default = 60 days).";
		longname = name+" Function";
		important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Clicked Links'.\nActivate 'Website Tracking' to collect tracking data for your entire website.";
		
		example = new Operator_Example();
		example.comment = "Determine how many times recipient with email address 'testtracking1@example.com' has visited 'http://www.example.com'";
		example.command = "Evaluate(NumberOfVisits(testtracking1@example.com;http://www.example.com))";
		examples.Add(example);

		example = new Operator_Example();
		example.comment = "Determine how many times recipient with email address 'testtracking2@example.com' has visited 'http://www.example.com/test'";
		example.command = "Evaluate(NumberOfVisits([Email_Address];http://www.example.com/test))";
		assumption = new Operator_Assumption();
		assumption.token = "[Email_Address]";
		assumption.value = "testtracking2@example.com";
		example.assumptions.Add(assumption);
		examples.Add(example);

		example = new Operator_Example();		
		example.comment = "Determine how many times recipient with email address 'testtracking2@example.com' has visited 'http://www.example.com'.";
		example.command = "Evaluate(NumberOfVisits([Email_Address];http://www.example.com))";
		assumption = new Operator_Assumption();
		assumption.token = "[Email_Address]";
		assumption.value = "testtracking2@example.com";
		example.assumptions.Add(assumption);
		examples.Add(example);

		example = new Operator_Example();
		example.comment = "If recipient with email address 'testtracking2@example.com' has visited 'http://www.example.com/test' more than twice, send a special offer.";
		example.command = "Evaluate(If(GreaterThan(NumberOfVisits([Email_Address];http://www.example.com/test);2);Special offer for test.;))";
		assumption = new Operator_Assumption();
		assumption.token = "[Email_Address]";
		assumption.value = "testtracking2@example.com";
		example.assumptions.Add(assumption);
		examples.Add(example);
	}

	/// <summary>
	/// Accepts two or three parameters: email address, web address and an optional day count. Any
	/// other count, or an exception, ends in the failure block at the bottom.
	/// </summary>
	public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
	{		
		if (!init_evaluate(ref database_row, op, ref datasource))
			return false;

		if (parameters.Count == 2 || parameters.Count == 3)
		{			
			// Once a recipient is marked donotsend, or an earlier step has failed, result is left
			// untouched and no lookup is made.
			if (donotsend || execution_failed)
				return true;

			try
			{
				int time_range = -1;
				if (parameters.Count == 3)
				{
					// Convert.ToInt32 throws on text such as "abc", and the catch then sends
					// control to the failure block. Without a third parameter, -1 is passed on to
					// find.
					time_range = Convert.ToInt32(parameters[2]);
				}
				Tracking tracking = new Tracking();
				int last_access = 0;				
				int num_visits = 0;
				// A false return from find counts as no recorded visits, so an unknown address
				// gives "0" rather than a failure. last_access is filled in but not used here.
				if (!tracking.find(parameters[0], parameters[1], Tracking.MODE_FULLMATCH, ref last_access, ref num_visits, time_range))
				{					
					result = "0";
					return true;
				}

				result = num_visits.ToString();
				return true;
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
