/*
 * Writes the current month of the local clock as a number from 1 to 12 with no leading zero, e.g.
 * "3" for March. Only a call whose single parameter is empty is accepted; anything else sets
 * execution_failed and still returns true.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MineVan
{
	/// <summary>
	/// Description of Operator_Month.
	/// </summary>
	
	class Operator_Month : Operator
	{
		public Operator_Month()
		{
			init();
			name = "Month";
			category = "Date";
			syntax = "Month()";
			shortdescription = "Returns the current month.";
			longname = name + " Function";

			example = new Operator_Example();
			example.command = "Evaluate(Month())";
			examples.Add(example);						
		}
		
		
		public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
		{
			if (!init_evaluate(ref database_row, op, ref datasource)) {
				return false;
			}
			
			if (parameters.Count == 1 && parameters[0] == "") {
				if (donotsend || execution_failed) return true;
					try {
						result = DateTime.Now.Month.ToString();
						return true;
					} catch {
					} 
			}
	
			execution_failed =  true;
			execution_failed_reason = longname + " failed.";
			return true;
		}
	}
}
