/*
 * Template function IsSurname. evaluate looks up its single parameter with Dictionaries.is_surname
 * and returns the text true or false. The constructor supplies only the help text and examples.
 */
using System.Data;

class Operator_IsSurname : Operator
{

    public Operator_IsSurname()
    {
        init();

        name = "IsSurname";
        category = "Magic";
        syntax = "IsSurname(s)";
        shortdescription = "Returns 'true', if string s is a surname. Returns 'false' otherwise.";
        longdescription = "Database contains approx. 150,000 entries of surnames (English and international).";
        longname = "IsSurname Function";

        example = new Operator_Example();
        example.comment = "Evaluate if 'Doe' is a surname.";
        example.command = "Evaluate(IsSurname(Doe))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evalute if database field [Last_Name] is a surname.";
        example.command = "Evaluate(IsSurname(Smith))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evalute if database field [Last_Name] is a surname.";
        example.command = "Evaluate(IsSurname(xyz))";
        examples.Add(example);
    }




    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Exactly one parameter is required; any other count is a failure.
        if (parameters.Count == 1)
        {
            try
            {
                // When sending is suppressed or an earlier function failed, the lookup is skipped
                // and result keeps its previous value.
                if (donotsend || execution_failed)
                    return true;

                if (Dictionaries.is_surname(parameters[0]))
                {
                    // The answer is the literal text true or false, since every function result
                    // here is a string.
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

        // Wrong parameter counts and exceptions from the lookup both end here; the method still
        // returns true and signals the failure through execution_failed.
        execution_failed = true;
        execution_failed_reason = this.longname + " failed.";

        return true;
    }

}
