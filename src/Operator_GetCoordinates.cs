/*
 * GetCoordinates, a function of the DynamicText template language: returns an address's latitude
 * and longitude from the geolocation store. Failures are reported through execution_failed and
 * execution_failed_reason while evaluate still returns true; it returns false only when
 * init_evaluate rejects the call.
 */
using System;
using System.Data;

/// <summary>
/// Returns "latitude;longitude" for an address from the geolocation store, or "Unknown;Unknown"
/// when it has no usable entry.
/// </summary>
class Operator_GetCoordinates : Operator
{
    public Operator_GetCoordinates()
    {
        this.init();

        // Marks the result as a parameter list, so the two numbers separated by ';' can be used as
        // separate values.
        this.returns_parameter_list = true;
        this.name = "GetCoordinates";
        this.category = "GeoLocation";
        this.syntax = "GetCoordinates(s)";
        this.shortdescription = "Gets the geographical coordinates of recipient with email address s. Returns a list with two numbers, representing Latitude phi (φ) and Longitude lambda (λ).";
        this.important_notes = "Recipient must be in GeoLocation database, otherwise 'Unknown;Unknown' will be returned.\n" +
        "GeoLocation Database is automatically built, if you send a newsletter with activated 'High-Resolution GeoLocation'.";
        this.longname = this.name + " Function";

        this.example = new Operator_Example();
        this.example.comment = "Gets the coordinates of recipient with email address 'testgeolocation1@example.com', who is located in New York/Manhattan.";
        this.example.command = "Evaluate(GetCoordinates(testgeolocation1@example.com))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Gets the coordinates of recipient with email address 'testgeolocation2@example.com', who is located in New York/State Island.";
        this.example.command = "Evaluate(GetCoordinates(testgeolocation2@example.com))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Gets the coordinates of recipient with email address 'testgeolocation3@example.com', who is located in London/Kensington.";
        this.example.command = "Evaluate(GetCoordinates(testgeolocation3@example.com))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Gets the coordinates of recipient with email address 'testgeolocation4@example.com', whose location is unknown.";
        this.example.command = "Evaluate(GetCoordinates(testgeolocation4@example.com))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetCoordinates([Email_Address]))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testgeolocation1@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetCoordinates([Email_Address]))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testgeolocation2@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetCoordinates([Email_Address]))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testgeolocation3@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);
    }

    // returns whether evaluation was successful
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (this.init_evaluate(ref database_row, op, ref datasource) == false)
        {
            return false;
        }

        if (this.parameters.Count == 1)
        {
            if (this.donotsend || this.execution_failed)
            {
                return true;
            }

            try
            {
                // The en-US culture makes the decimal separator a period on every machine, so a
                // number never contains the ';' used between the two values.
                System.IFormatProvider ifp = new System.Globalization.CultureInfo("en-US", true);

                Geolocation geolocation = new Geolocation();
                Geolocation_entry entry = null;

                if (geolocation.find_geolocation_entry(this.parameters[0], ref entry) == false)
                {
                    result = "Unknown;Unknown";
                    return true;
                }
                else
                {
                    try
                    {
                        // A stored value of 1000 in either coordinate produces "Unknown;Unknown"
                        // instead of numbers.
                        if ((entry.Latitude != 1000) && (entry.Longitude != 1000))
                        {
                            result = Convert.ToString(entry.Latitude, ifp) + ";" + Convert.ToString(entry.Longitude, ifp);
                        }
                        else
                        {
                            result = "Unknown;Unknown";
                        }
                    }
                    catch
                    {
                        // A conversion error also falls back to "Unknown;Unknown" instead of
                        // failing the function.
                        result = "Unknown;Unknown";
                    }
                    return true;
                }
            }
            catch
            {
            }
        }

        // execution failed
        this.execution_failed = true;
        this.execution_failed_reason = this.longname + " failed.";
        // A wrong parameter count or an exception from the lookup ends here, with the failure
        // recorded and true returned.
        return true;
    }
}
