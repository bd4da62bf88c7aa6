/*
 * Answers "true" when the second parameter contains a match for the pattern in the first, and
 * "false" otherwise. The pattern is compiled on each evaluation with default options, so matching
 * is case-sensitive and unanchored unless the pattern anchors itself, as the ^...$ example does.
 */
using System.Data;
using System.Text.RegularExpressions;

namespace MineVan
{
	/// <summary>
	/// Operator class
	/// </summary>
	
	class Operator_RegexIsMatch : Operator
	{
		public Operator_RegexIsMatch()
		{
			init();
			
			name = "RegexIsMatch";
			category = "Regex";
			syntax = "RegexIsMatch(ex;s)";
			shortdescription = "Returns true, if string s matches regular expression ex. Returns false otherwise.";
			longname = "RegexIsMatch Function";

			example = new Operator_Example();
			example.command = "Evaluate(RegexIsMatch(<<<^-?\\d+(\\.\\d{2})?$>>>;-42))";
			examples.Add(example);
		}
		
		public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
		{
			
			if (!init_evaluate(ref database_row, op, ref datasource)) {
				return false;
			}
			
			if (parameters.Count == 2) {
				if (donotsend || execution_failed) return true;
					try {
						// An invalid pattern throws here and is caught, which ends in the failure
						// branch.
						Regex r = new Regex(parameters[0]);						
						if (r.IsMatch(parameters[1])) {
							result = "true";
						} else {
							result = "false";
						}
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
