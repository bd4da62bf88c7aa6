/*
 * Defines three functions of the DynamicText template language. Each is an Operator subclass whose
 * constructor fills in the name, category, syntax, descriptions and worked examples shown to
 * users, and whose evaluate override produces text for the current database row. DataBaseGet
 * replaces [column] tokens with row values, HasOpenedEmail asks the open-tracking store about an
 * address, and GetCoordinates returns an address's latitude and longitude from the geolocation
 * store. Failures are reported through execution_failed and execution_failed_reason while evaluate
 * still returns true. It returns false only when init_evaluate rejects the call.
 */
using System;
using System.Data;

/// <summary>
/// Substitutes column values into the raw operand text. Unlike the other functions it does not call
/// init_evaluate or work with a parameter list.
/// </summary>
class Operator_Database : Operator
{
    public Operator_Database()
    {
        this.init();

        this.longname = "DatabaseGet Function";
        this.name = "DataBaseGet";
        this.category = "Database";
        this.syntax = "[s]";
        this.shortdescription = "Gets the value of database field in column s of the current database row. Brackets [] must be used around the column name. The Evaluate Statement does not necessarily need to be used, if no other DynamicText function is executed.";

        // Each example and assumption is a new object added to the lists. The example and
        // assumption fields are scratch references, so each must be reassigned before it is
        // filled, or the earlier entry would be changed.
        this.example = new Operator_Example();
        this.example.command = "Evaluate([FirstName])";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[FirstName]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.example.comment = "Simplest example. This assumes that your database with column 'FirstName'. Replaces [FirstName] with database contents of the current database row.";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "[FirstName]";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[FirstName]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.example.comment = "Same example. The Evaluate Statement can be removed, because no other DynamicText Function is used.";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.command = "Evaluate(GetGender([FirstName];male;female;unknown))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[FirstName]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.example.comment = "Again, [FirstName] is replaced by database contents. Because the DynamicText Function GetGender is called, the Evaluate Statement must be used.";
        this.examples.Add(this.example);
    }

    // returns whether evaluation was successful
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        try
        {
            // Quotes are stripped first, so quoted text is substituted the same way as bare text.
            Operator.remove_quotes(ref op);

            // With no current row, the operand is returned unchanged apart from the quote removal.
            if (database_row != null)
            {
                foreach (DataColumn column in database_row.Table.Columns)
                {
                    // A token must use the column name as returned by Global.get_valid_fieldname.
                    // Replace handles every occurrence. Example: "Dear [FirstName], [FirstName]"
                    // with FirstName John gives "Dear John, John". Tokens that match no column
                    // stay as written.
                    if (op.IndexOf("[" + Global.get_valid_fieldname(column.ColumnName) + "]") != -1)
                    {
                        op = op.Replace("[" + Global.get_valid_fieldname(column.ColumnName) + "]", database_row[column].ToString());
                    }
                }
            }
            result = op;

            // success
            return true;
        }
        catch
        {
        }

        // execution failed
        this.execution_failed = true;
        // Reached only when an exception escapes the substitution.
        this.execution_failed_reason = this.longname + " failed.";
        return true;
    }
}

/// <summary>
/// Yields "true" or "false" depending on whether Tracking_Open finds an open by the given address,
/// optionally within a day range.
/// </summary>
class Operator_HasOpenedEmail : Operator
{
    public Operator_HasOpenedEmail()
    {
        this.init();

        this.returns_parameter_list = false;
        this.name = "HasOpenedEmail";
        this.category = "Tracking";
        this.syntax = "HasOpenedEmail(s1[;n])";
        this.shortdescription = "Returns 'true', if recipient with email address s1 has opened an email. Returns 'false' otherwise. Optional parameter n specifies the considered time range in days (default = 60 days).";
        this.longname = this.name + " Function";
        this.important_notes = "Tracking Database is automatically built, " +
        "if you send a newsletter with activated 'Track Opened Emails'.";

        this.example = new Operator_Example();
        this.example.comment = "Determine if recipient with email address 'testtracking1@example.com' has opened an email in the past 60 days.";
        this.example.command = "Evaluate(HasOpenedEmail(testtracking1@example.com))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Determine if recipient with email address 'testtracking2@example.com' has opened an email in the past 60 days.";
        this.example.command = "Evaluate(HasOpenedEmail([Email_Address]))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testtracking2@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Determine if recipient with email address 'testtracking2@example.com' has opened an email in the past 7 days.";
        this.example.command = "Evaluate(HasOpenedEmail([Email_Address];7))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testtracking2@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment = "Only send an email, if recipient with email address 'testtracking2@example.com' has not opened an email in the past 7 days.";
        this.example.command = "Evaluate(If(HasOpenedEmail([Email_Address];7);DoNotSend();))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Email_Address]";
        this.assumption.value = "testtracking2@example.com";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);
    }

    // returns whether evaluation was successful
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // init_evaluate prepares parameters from op; a false return here ends evaluation as
        // unsuccessful.
        if (this.init_evaluate(ref database_row, op, ref datasource) == false)
        {
            return false;
        }

        // Any other parameter count falls through to the failure report.
        if ((this.parameters.Count == 2) || (this.parameters.Count == 1))
        {
            // A row already marked donotsend, or a call that has already failed, returns at once
            // with result untouched.
            if (this.donotsend || this.execution_failed)
            {
                return true;
            }

            try
            {
                // -1 is passed to find when the day range is omitted.
                int days = -1;
                if (this.parameters.Count == 2)
                {
                    // A second parameter that is not an integer throws, and the catch turns that
                    // into the failure report.
                    days = Convert.ToInt32(this.parameters[1]);
                }

                Tracking_Open tracking_open = new Tracking_Open();
                int last_access, opens, mobile_opens, mobile_os;
                last_access = opens = mobile_opens = mobile_os = 0;
                // The values that find fills in are not used; only its bool decides the result.
                if (tracking_open.find(this.parameters[0], ref last_access, ref opens, ref mobile_opens, ref mobile_os, days) == false)
                {
                    result = "false";
                    return true;
                }
                else
                {
                    result = "true";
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
        return true;
    }
}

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
