/*
 * Maps a recipient's email address to a stored country name. The constructor only sets help text
 * and examples, some of which fill a row token such as [Email_Address] through assumptions.
 * evaluate relies on init_evaluate to split the operator text into parameters. It then looks up
 * the single parameter in a fresh Geolocation instance and writes the country, or "Unknown", into
 * the inherited result field.
 */
namespace NewsletterSystem
{
    class Operator_GetCountry : Operator
    {
        public Operator_GetCountry()
        {
            init();

            this.returns_parameter_list = false;

            name = "GetCountry";
            category = "GeoLocation";
            syntax = "GetCountry(s)";
            shortdescription = "Gets the country of recipient with email address s.";
            important_notes = "Recipient must be in GeoLocation database, otherwise 'Unknown' will be returned.\nGeoLocation Database is automatically built, if you send a newsletter with activated 'High-Resolution GeoLocation'.";
            longname = name + " Function";

            example = new Operator_Example();
            example.comment = "Gets the coutry of recipient with email address 'testgeolocation1@example.com', who is located in United States/New York/Manhattan.";
            example.command = "Evaluate(GetCountry(testgeolocation1@example.com))";
            examples.Add(example);


            example = new Operator_Example();
            example.comment = "Gets the coutry of recipient with email address 'testgeolocation2@example.com', who is located in United States/New York/State Island.";
            example.command = "Evaluate(GetCountry(testgeolocation2@example.com))";
            examples.Add(example);

            example = new Operator_Example();
            example.comment = "Gets the coutry of recipient with email address 'testgeolocation3@example.com', who is located in United Kingdom/London/Kensington.";
            example.command = "Evaluate(GetCountry(testgeolocation3@example.com))";
            examples.Add(example);


            example = new Operator_Example();
            example.comment = "Gets the coutry of recipient with email address 'testgeolocation4@example.com', whose location is unknown.";
            example.command = "Evaluate(GetCountry(testgeolocation4@example.com))";
            examples.Add(example);

            // In these examples the address is taken from the current row rather than typed
            // literally, and the assumption supplies the token's value for the demonstration.
            example = new Operator_Example();
            example.command = "Evaluate(GetCountry([Email_Address]))";
            assumption = new Operator_Assumption();
            assumption.token = "[Email_Address]";
            assumption.value = "testgeolocation1@example.com";
            example.assumptions.Add(assumption);
            examples.Add(example);

            example = new Operator_Example();
            example.command = "Evaluate(GetCountry([Email_Address]))";
            assumption = new Operator_Assumption();
            assumption.token = "[Email_Address]";
            assumption.value = "testgeolocation2@example.com";
            example.assumptions.Add(assumption);
            examples.Add(example);

            example = new Operator_Example();
            example.command = "Evaluate(GetCountry([Email_Address]))";
            assumption = new Operator_Assumption();
            assumption.token = "[Email_Address]";
            assumption.value = "testgeolocation3@example.com";
            example.assumptions.Add(assumption);
            examples.Add(example);
        }

        public override bool evaluate(ref System.Data.DataRow database_row, string op, ref string result, ref DataSource datasource)
        {
            // A false return from init_evaluate is passed straight up; every later path returns
            // true and signals problems through fields instead.
            if (!this.init_evaluate(ref database_row, op, ref datasource)) return false;

            if (this.parameters.Count == 1)
            {
                try
                {
                    // Skips the lookup when the row is already excluded from sending or an earlier
                    // step failed.
                    if (this.donotsend || this.execution_failed) return true;

                    // A new Geolocation is created on every call, so no lookup state carries over
                    // between rows.
                    Geolocation geo = new Geolocation();

                    Geolocation_entry entry = null;

                    // An address missing from the lookup is not an error: it yields "Unknown" and
                    // execution_failed stays false.
                    if (!geo.find_geolocation_entry(this.parameters[0], ref entry))
                    {
                        result = "Unknown";
                        return true;
                    }

                    if (entry.Country == "") { result = "Unknown"; return true; }

                    result = entry.Country;
                    return true;

                }
                catch
                {
                }
            }

            // Reached when the parameter count is not exactly one or the lookup throws; the reason
            // reads "GetCountry Function failed.".
            this.execution_failed = true;
            this.execution_failed_reason = this.longname + " failed.";

            return true;
        }
    }
}
