/*
 * Reports whether a date string falls in the current month, ignoring day and year. The constructor
 * only fills in help text and examples. evaluate runs per data row: init_evaluate first splits the
 * operator text into parameters, then "true" or "false" goes into the inherited result field.
 */
using System;

namespace NewsletterSystem
{
    class Operator_HasBirthdayThisMonth : Operator
    {
        public Operator_HasBirthdayThisMonth()
        {
            init();

            name = "HasBirthdayThisMonth";
            category = "Date";
            syntax = "HasBirthdayThisMonth(s)";
            shortdescription = "Returns 'true', if a person's birthday stored in date string s is in the current month. Returns 'false' otherwise.";
            longname = name + " Function";

            example = new Operator_Example();
            example.command = "Evaluate(HasBirthdayThisMonth(01.01.2007))";
            examples.Add(example);


            example = new Operator_Example();
            example.comment = "This computes a birthday date within the current month.";
            example.command = "Evaluate(HasBirthdayThisMonth(Concat(01.;GetMonth(DateNow());.2000)))";
            examples.Add(example);
        }

        public override bool evaluate(ref System.Data.DataRow database_row, string op, ref string result, ref DataSource datasource)
        {
            if (!this.init_evaluate(ref database_row, op, ref datasource)) return false;

            if (this.parameters.Count == 1)
            {
                try
                {
                    // An evaluation that is already suppressed or failed is left untouched and
                    // still counts as handled.
                    if (this.donotsend || this.execution_failed) return true;

                    DateTime dt;

                    // DateTime.Parse uses the current culture; "01.01.2007" gives month 1, which
                    // matches only in January.
                    dt = DateTime.Parse(this.parameters[0]);

                    if (dt.Month == DateTime.Now.Month)
                        result = "true";
                    else
                        result = "false";

                    return true;
                }
                catch
                {
                }
            }

            // A wrong parameter count or an unparsable date ends here; failure is recorded on the
            // instance rather than returned, so callers must check execution_failed.
            this.execution_failed = true;
            this.execution_failed_reason = this.longname + " failed.";

            return true;
        }
    }
}
