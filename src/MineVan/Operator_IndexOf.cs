/*
 * Writes as text the zero-based position of the first occurrence of the second parameter within
 * the first, or -1 if there is none. An optional third parameter sets where the search starts; a
 * wrong parameter count or any exception sets execution_failed.
 */
using System;
using System.Data;

namespace MineVan
{
	/// <summary>
	/// Description of Operator_IndexOf.
	/// </summary>
	class Operator_IndexOf : Operator
	{
		public Operator_IndexOf()
		{
			init();
			name = "IndexOf";
			category = "String";
			syntax = "IndexOf(s1;s2[;n])";
			shortdescription = "Returns the position of the first occurence of string s2 in string s2. Optional parameter n specifies the position, where the search starts. If s2 is not found, the value -1 is returned.";
			longname = name + " Function";

			example = new Operator_Example();
			example.command = "Evaluate(IndexOf(Hello World;World))";
			examples.Add(example);
			
			example = new Operator_Example();
			example.command = "Evaluate(IndexOf(Hello World;other Text))";
			examples.Add(example);			

			example = new Operator_Example();
			example.command = "Evaluate(IndexOf([First_Name];oh))";
			example.comment = "Searches for 'oh' in database field '[First_Name]'";
			assumption = new Operator_Assumption();
			assumption.token = "[First_Name]";
			assumption.value = "John";
			example.assumptions.Add(assumption);
			examples.Add(example);						
		}
		
		
		public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
		{
			if (!init_evaluate(ref database_row, op, ref datasource)) {
				return false;
			}
			
			if (parameters.Count == 2 || parameters.Count == 3) {
				if (donotsend || execution_failed) return true;
					try {
						int start = 0;
						// A third parameter that is not an integer leaves start at 0, because
						// TryParse sets it to 0 on failure. An integer is clamped to 0..length, so
						// 20 on "Hello World" becomes 11 and gives -1 instead of an exception.
						if (parameters.Count == 3 && int.TryParse(parameters[2], out start)) {
							start = Math.Min(Math.Max(start, 0), parameters[0].Length);
						}
						// Compares using the current culture; e.g. "Hello World" and "World" give
						// "6", and "John" and "oh" give "1".
						result = parameters[0].IndexOf(parameters[1], start).ToString();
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
