/*
 * Script operator LessThan: compares two numbers. Its constructor fills the help text and
 * examples; evaluate first calls init_evaluate, reads its arguments from parameters and writes its
 * output into result. A bad call is reported by setting execution_failed and a reason, not by
 * returning false; false is returned only when init_evaluate fails.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Web;

class Operator_LessThan : Operator
{
    public Operator_LessThan()
    {
        init();

        name            =  "LessThan";
        category        =  "Maths";
        syntax          =  "LessThan(n1;n2)";
        shortdescription =
            "Returns 'true' if n1 is less than n2. "
            + "Returns 'false' otherwise."
        ;
        longdescription  =
            "n1 and n2 must be numbers. "
            + "Decimal point (\".\") must be used as decimal separator. "
            + "If your numbers use another separator, have a look at the CultureGetNumber Function."
        ;
        longname        =  "LessThan Function";

        example                =  new Operator_Example();
        example.command        =  "Evaluate(LessThan(0;1))";
        examples.Add(example);

       example                =  new Operator_Example();
        example.command        =  "Evaluate(LessThan(1;1.1))";
        examples.Add(example);

        example                 =  new Operator_Example();
        example.comment         =  "This evaluates if database field '[Age]' is less than 40.";
        example.command         =  "Evaluate(LessThan([Age];40))";
        assumption              =  new Operator_Assumption();
        assumption.token        =  "[Age]";
        assumption.value        =  "30";
        example.assumptions.Add(assumption);

        examples.Add(example);
    }
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if(init_evaluate(ref database_row, op, ref datasource) == false) { return false; }

        // parameter checking
        if(parameters.Count == 2)
        {
            // Needs exactly two arguments; an earlier DoNotSend or failure makes the call a no-op
            // that leaves result unchanged.
            if((donotsend)||(execution_failed))
            {
                return true;
            }

            try
            {
                decimal op1,op2;
                // Both operands are parsed with en-US rules so '.' is the decimal separator
                // whatever the machine's locale; text such as 'Unknown' throws and ends in the
                // failure branch.
                System.IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);

                op1 = Convert.ToDecimal(parameters[0], culture);
                op2 = Convert.ToDecimal(parameters[1], culture);

                // Strict comparison on decimals: LessThan(0;1) and LessThan(1;1.1) give 'true',
                // LessThan(1;1) gives 'false'.
                if(op1 < op2)
                {
                    result = "true";
                }
                else
                {
                    result = "false";
                }
                return true;
            }
            catch { ;}
        }
        execution_failed                =  true;
        execution_failed_reason         =  longname + " failed.";

        return true;
    }
}
