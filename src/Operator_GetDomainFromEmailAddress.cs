/*
 * Script operator that returns the domain part of an email address. It first checks the address
 * with Global.valid_email, then extracts the domain with Global.get_domain_from_email.
 */
using System.Windows.Forms;
using System.Data;

class Operator_GetDomainFromEmailAddress : Operator
{
    public Operator_GetDomainFromEmailAddress()
    {
        init();

        name = "GetDomainFromEmailAddress";
        category = "Email Address";
        syntax = "GetDomainFromEmailAddress(s)";
        shortdescription = "Extracts the domain part from email address s.";
        longname = name + " Function";

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetDomainFromEmailAddress(user@example.com))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetDomainFromEmailAddress([Email_Address]))";
        this.example.comment = "Extract domain from database field '[Email_Address]'";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "user@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);
    }

    public override bool evaluate(ref DataRow database_row, string op,
        ref string result, ref DataSource datasource)
    {

        if(!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Only a single argument is accepted. Any other count falls through to the failure flags.
        if(parameters.Count == 1)
        {
            if(donotsend ||
                execution_failed)
                return true;

            try
            {
                if(!Global.valid_email(parameters[0]))
                    throw new MyException("Invalid email address.");

                // Either check failing throws, and the catch turns that into a flagged failure
                // rather than an exception.
                if(!Global.get_domain_from_email(parameters[0],
                                                 ref result))
                    throw new MyException("Invalid email address.");

                return true;
            }
            catch
            {
            }
        }
        // Returns true even on failure. Callers must read execution_failed to tell the outcomes
        // apart.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
