/*
 * Provides the EndsWith script function. The constructor sets its help text and examples, and
 * evaluate writes "true" or "false" depending on whether the first argument ends with the second.
 */
using System;
using System.Data;

class Operator_EndsWith : Operator
{
    public Operator_EndsWith() 
    {
        init();

        name = "EndsWith";
        category = "String";
        syntax = "EndsWith(s1;s2)";
        shortdescription = "Returns 'true', if string s1 ends with s2. Returns 'false' otherwise.";

        longname = "EndsWith Function";
        example = new Operator_Example();
        example.command = "Evaluate(EndsWith(Hello World;Hello))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(EndsWith(Hello World;World))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(EndsWith([First_Name];hn))";
        example.comment = "Evaluates if database field '[First_Name]' ends with string 'hn'.";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "John";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }
    
    public override bool evaluate(ref DataRow database_row,string op,ref string result,ref DataSource datasource)
    {
        // False means op is not an EndsWith call, and the caller then tries other operators.
        if (init_evaluate(ref database_row, op, ref datasource) == false)
            return false;
                          		
		if (parameters.Count == 2)
		{
			// When an inner argument has already set donotsend or a failure, result is left
			// untouched and that flag is passed on.
			if (donotsend == true || execution_failed == true)
                return true;
            try
            {
                // This uses the culture-sensitive String.EndsWith, so an empty second argument
                // always gives true; EndsWith(John;hn) gives true.
                if (parameters[0].EndsWith(parameters[1]))
                {
                    result = "true";
                }
                else
                {
                    result = "false";
                }
                return true;
            }
            catch
            {
            }
		}

		// Reached when the argument count is wrong or an exception was thrown; the call still
		// returns true, because the operator was recognised and the failure is reported by the
		// flag.
		execution_failed = true;
		execution_failed_reason = longname + " failed.";

		return true;			
    }
}
