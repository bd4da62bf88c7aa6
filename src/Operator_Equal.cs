/*
 * Provides the Equal script function. The constructor sets its help text and examples, and
 * evaluate writes "true" or "false" by comparing its two arguments as plain strings.
 */
using System;
using System.Data;

class Operator_Equal : Operator
{
    public Operator_Equal() 
    {
        init();

        name = "Equal";
        category = "String";
        syntax = "Equal(s1;s2)";
        shortdescription = "Returns 'true' if string s1 and s2 are equal. Returns 'false' otherwise.";
        longdescription = "s1 and s2 can also be numbers.";

        longname = "Equal Function";
        example = new Operator_Example();
        example.command = "Evaluate(Equal(abc;abc))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Equal(abc;abcd))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(Equal(1;1))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "This evaluates if database field '[Age]' is equal to 20."; 
        example.command = "Evaluate(Equal([Age];20))";
        assumption = new Operator_Assumption();
        assumption.token = "[Age]";
        assumption.value = "20";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }
    
    public override bool evaluate(ref DataRow database_row,string op,ref string result,ref DataSource datasource)
    {
        if (init_evaluate(ref database_row, op, ref datasource) == false)
            return false;
                   		
		// Exactly two arguments are needed; any other count falls through to the failure branch.
		if (parameters.Count == 2)
		{
			if (donotsend == true || execution_failed == true)
                return true;
            try
            {
                // The comparison is ordinal and case-sensitive on the text, so numbers are not
                // parsed: "1" equals "1", but "1" and "1.0" or "abc" and "ABC" give false.
                if (parameters[0] == parameters[1])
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

		// The failure is flagged but the call returns true, because the operator itself was
		// recognised.
		execution_failed = true;
		execution_failed_reason = longname + " failed.";

		return true;			
    }
}
