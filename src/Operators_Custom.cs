/*
 * Defines expression operators that the evaluator calls with an operator string and a database
 * row. Each evaluate checks that the string names its operator, splits out the parameters and
 * writes a text result through the ref result argument. Constructors only fill descriptive
 * metadata and worked examples with assumed field values, so all behaviour lives in evaluate.
 * Every evaluate returns early, with no result, when donotsend or execution_failed is already set,
 * and it turns any exception into execution_failed with a reason instead of throwing. The
 * operators read the open-tracking and geolocation stores, build a Subject header, choose one of
 * three expressions by gender, compute the distance between coordinates, and compute age in years.
 */
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Returns the raw number of tracked opens for one e-mail address, optionally limited to a number
/// of days.
/// </summary>
class Operator_NumberOfOpenedEmails : Operator
{
    public Operator_NumberOfOpenedEmails()
    {
        init();

        returns_parameter_list = false;

        name = "NumberOfOpenedEmails";
        category = "Tracking";
        syntax = "NumberOfOpenedEmails(s[;n])";
        shortdescription = "Returns how many emails were opened by recipient with email address s. Optional parameter n specifies the considered time range in days (default = 60 days).";
        longname = name + " Function";
        important_notes = "Tracking Database is automatically built, if you send a newsletter with activated 'Track Opened Emails'.";
        
        // Each example is a complete Evaluate command, and each assumption pairs a bracketed field
        // token in that command with the value the example assumes for it.
        example = new Operator_Example();
        example.comment = "Determine how many emails were opened by user with email address 'testracking1@example.com' in the past 60 days.";
        example.command = "Evaluate(" + name + "(testtracking1@example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine how many emails were opened by user with email address 'testracking2@example.com' in the past 60 days.";
        example.command = "Evaluate(" + name + "([Email_Address]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Determine how many emails were opened by user with email address 'testracking2@example.com' in the past 7 days.";
        example.command = "Evaluate(" + name + "([Email_Address];7))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testtracking2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Returns false only when init_evaluate rejects op. Every other path returns true, and a
    /// failure is reported through execution_failed and execution_failed_reason. One or two
    /// parameters are accepted; any other count falls through to the failure block.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // Defaulting Variables of Base Class
        if (!this.init_evaluate(ref database_row, op, ref datasource)) return false;

        // Evaluate Function
        if (parameters.Count == 1 || parameters.Count == 2)
        {
            // Do evaluate parameters, if mail should not be sent, this will be responded
            if (donotsend || execution_failed)
                return true;

            // Any exception in this block, such as from a non-numeric day count like "abc", is
            // swallowed by the empty catch and ends in the failure block below.
            try
            {
                // Without a second parameter, find receives -1 as the day range. With a second
                // parameter such as 7, that number is passed instead.
                int histdays = -1;
                if (parameters.Count == 2)
                    histdays = Convert.ToInt32(parameters[1]);

                Tracking_Open tracking = new Tracking_Open();

                int last_access = 0;
                int opens = 0;
                int mobile_opens = 0;
                int mobile_os = 0;

                // find fills all four values by reference, but only opens becomes the result. A
                // false return from find yields "0" rather than a failure.
                if (tracking.find(parameters[0], ref last_access, ref opens, ref mobile_opens, ref mobile_os, histdays) == false)
                {
                    result = "0";
                    return true;
                }
                result = opens.ToString();
                return true;
            }
            catch { }
        }

        // Evaluate Failed
        execution_failed = true;
        // The reason is assigned, not appended, so only this operator's message remains.
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/// <summary>
/// Looks up a recipient's region in the geolocation store by e-mail address.
/// </summary>
class Operator_GetRegion : Operator
{
    public Operator_GetRegion()
    {
        init();

        returns_parameter_list = false;

        name = "GetRegion";
        category = "GeoLocation";
        syntax = "GetRegion(s)";
        shortdescription = "Gets the geographical region of recipient with email address s.";
        important_notes = "Recipient must be in GeoLocation database, otherwise 'Unknown' will be returned.\n" +
            "GeoLocation Database is automatically built, if you send a newsletter with activated 'High-Resolution GeoLocation'.";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Gets the region of recipient with email address 'testgeolocation1@example.com', who is located in New York/Manhattan.";
        example.command = "Evaluate(" + name + "(testgeolocation1@example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Gets the region of recipient with email address 'testgeolocation2@example.com', who is located in New York/State Island.";
        example.command = "Evaluate(" + name + "(testgeolocation2@example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Gets the region of recipient with email address 'testgeolocation3@example.com', who is located in London/Kensington.";
        example.command = "Evaluate(" + name + "(testgeolocation3@example.com))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(" + name + "([Email_Address]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testgeolocation1@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(" + name + "([Email_Address]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testgeolocation2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(" + name + "([Email_Address]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testgeolocation3@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Exactly one parameter, the address, is accepted; any other count ends in the failure block.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // Defaulting Variables of Base Class
        if (!this.init_evaluate(ref database_row, op, ref datasource)) return false;

        // Evaluate Function
        if (parameters.Count == 1)
        {
            // Do evaluate parameters, if mail should not be sent, this will be responded
            if (donotsend || execution_failed)
                return true;

            try
            {
                Geolocation geolocation = new Geolocation();
                Geolocation_entry geolocation_entry = null;
                // geolocation_entry is read only after find_geolocation_entry returns true. A
                // missing entry and an entry with an empty Region both give the text "Unknown", so
                // callers cannot tell them apart. Only an exception sets execution_failed.
                if (geolocation.find_geolocation_entry(parameters[0], ref geolocation_entry) == false)
                {
                    result = "Unknown";
                }
                else if (geolocation_entry.Region == "")
                {
                    result = "Unknown";
                }
                else result = geolocation_entry.Region;
                return true;
            }
            catch { }
        }

        // Evaluate Failed
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/// <summary>
/// Turns a subject template, which may contain embedded evaluation commands and database field
/// references, into an encoded Subject header.
/// </summary>
class Operator_GetMailHeaderStringSubject : Operator
{
    public Operator_GetMailHeaderStringSubject()
    {
        init();

        // Unlike the other operators in this file, it sets no syntax, description or examples,
        // leaves category empty and sets email_header.
        name = "GetMailHeaderStringSubject";
        longname = name;
        category = "";

        email_header = true;
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // Defaulting Variables of Base Class
        if (!this.init_evaluate(ref database_row, op, ref datasource)) return false;

        // Evaluate Function
        if (parameters.Count == 1)
        {
            // Do evaluate parameters, if mail should not be sent, this will be responded
            if (donotsend || execution_failed)
                return true;

            try
            {
                getmailheaderstring = true;

                Evaluation evaluation = new Evaluation();
                string rest = parameters[0];
                // rest is passed by reference, and evaluation.commands is filled. Each command's
                // command text is evaluated below, and its field text in rest is then replaced by
                // the result.
                evaluation.get_string_without_evaluation_commands(ref rest, "");
                foreach (Evaluation_Command command in evaluation.commands)
                {
                    string evaluate_result = "";
                    // A fresh Operators instance evaluates each command, and its flags are copied
                    // onto this operator. donotsend is carried over, and a failure sets
                    // execution_failed and appends its reason with +=, so messages from several
                    // failed commands accumulate. The loop continues after a failure and the
                    // method still returns true, so callers must read execution_failed.
                    Operators operators = new Operators();
                    operators.evaluate(ref database_row, command.command, ref evaluate_result, ref datasource);
                    if (operators.donotsend == true) donotsend = true;
                    if (operators.execution_failed == true)
                    {
                        execution_failed = true;
                        execution_failed_reason += "Evaluation failed: " + operators.execution_failed_reason;
                    }
                    // Replace swaps every occurrence of the field text. A command written twice
                    // verbatim is therefore filled in everywhere by its first evaluation.
                    rest = rest.Replace(command.field, evaluate_result);
                }

                Operator_Database operator_database = new Operator_Database();
                // The text with the command results inserted is resolved by Operator_Database,
                // which writes the subject text into result.
                operator_database.evaluate(ref database_row, rest, ref result, ref datasource);
                if (operator_database.execution_failed)
                    throw new Exception();

                // The subject text is wrapped in a Rebex MimeHeader named Subject, and its Raw
                // form replaces the plain text as the returned result.
                result = new Rebex.Mime.MimeHeader("Subject", result).Raw;
                
                return true;
            }
            catch { }
        }

        // Evaluate Failed
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/// <summary>
/// Classifies a name, salutation or gender value as female, male or unknown, then evaluates the
/// matching one of three expressions.
/// </summary>
class Operator_GetGender : Operator
{
    public Operator_GetGender()
    {
        init();

        name = "GetGender";
        category = "Magic";
        syntax = "GetGender(s;ex1;ex2;ex3)";
        shortdescription = "Determines the gender from a varity of input formats (first name, solutation or gender field) in string s and executes expression ex1,ex2 or ex3.";
        longdescription = "Database contains approx. 16,000 entries of first names (English and international).\n" +
            "If first name is male, expression ex1 is executed.\n" +
            "If first name is female, expression ex2 is executed.\n" +
            "If the gender cannot be determined from first name, expression ex3 is executed.";
        longname = "GetGender Function";

        example = new Operator_Example();
        example.comment = "Evaluate if 'John' is male or female.";
        example.command = "Evaluate(" + name + "(John;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'John Doe' is male or female.";
        example.command = "Evaluate(" + name + "(John Doe;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'Mr. John Doe' is male or female.";
        example.command = "Evaluate(" + name + "(Mr. John Doe;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'Jane' is male or female.";
        example.command = "Evaluate(" + name + "(Jane;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'Alexander' is male or female.";
        example.command = "Evaluate(" + name + "(Alexander;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'Alex' is male or female. This name can be used for both genders, so 'unknown' is returned.";
        example.command = "Evaluate(" + name + "(Alex;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'Mr. Alex' is male or female. Salutation Mr. makes this string clearly male.";
        example.command = "Evaluate(" + name + "(Mr. Alex;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'Herr Alex' is male or female. Salutation Herr (German) makes this string clearly male.";
        example.command = "Evaluate(" + name + "(Herr Alex;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'm' is male or female.";
        example.command = "Evaluate(" + name + "(m;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'f' is male or female.";
        example.command = "Evaluate(" + name + "(f;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if 'true' is male or female.";
        example.command = "Evaluate(" + name + "(true;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Evaluate if '0' is male or female.";
        example.command = "Evaluate(" + name + "(0;male;female;unknown))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(" + name + "([First_Name];Dear Mr. [First_Name] [Last_Name];Dear Ms. [First_Name] [Last_Name];Dear Madam or Sir))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "John";
        example.assumptions.Add(assumption);
        assumption = new Operator_Assumption();
        assumption.token = "[Last_Name]";
        assumption.value = "Doe";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(" + name + "([First_Name];Dear Mr. [First_Name] [Last_Name];Dear Ms. [First_Name] [Last_Name];Dear Madam or Sir))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "Jane";
        example.assumptions.Add(assumption);
        assumption = new Operator_Assumption();
        assumption.token = "[Last_Name]";
        assumption.value = "Doe";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(" + name + "([First_Name];Dear Mr. [Last_Name];Dear Ms. [Last_Name];Dear Madam or Sir))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "abc";
        example.assumptions.Add(assumption);
        assumption = new Operator_Assumption();
        assumption.token = "[Last_Name]";
        assumption.value = "Doe";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "In this example the gender is computed from database field 'First_Name' and the e-mail is only sent, if the recipient is female.";
        example.command = "Evaluate(" + name + "([First_Name];DoNotSend();;DoNotSend()))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "John";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Same example as above. Now, 'First_Name' is set to Jane and the e-mail will be sent.";
        example.command = "Evaluate(" + name + "([First_Name];DoNotSend();;DoNotSend()))";
        assumption = new Operator_Assumption();
        assumption.token = "[First_Name]";
        assumption.value = "Jane";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }
    /// <summary>
    /// Unlike the others, this evaluate clears donotsend, execution_failed and donotaddtolist
    /// itself and parses op without init_evaluate. Only parameter 0 is evaluated up front, into
    /// result. Of the three branch expressions, only the chosen one is ever passed to
    /// evaluate_parameter, so a DoNotSend() in a branch not taken is never evaluated here. Exactly
    /// four parameters are required.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // Defaulting Variables of Base Class
        donotsend = false;
        execution_failed = false;
        donotaddtolist = false;

        // Compare, if function is requested
        if (!is_this_op(op)) return false;

        // Set up Parameter-List of Operator
        Operator.get_parameters(ref name, ref parameters, op);

        // Evaluate Function
        if (parameters.Count == 4)
        {
            // Evaluate Parameter[0]
            evaluate_parameter(ref database_row, parameters[0], ref result, ref datasource);

            // Do evaluate parameters, if mail should not be sent, this will be responded
            if (donotsend || execution_failed || donotaddtolist)
                return true;

            try
            {
                int gender = 2; // 0: female, 1: male, 2: unknown
                // Lower-casing and trimming come first, so both the whole-value switch and the
                // word checks compare against lower-case literals: "Male", " F " and "TRUE" all
                // match.
                result = result.ToLower();
                result = result.Trim();
                // The whole value is first read as a gender field. "0", "false", "w", "f",
                // "weiblich" and "female" mean female, while "1", "m", "male", "männlich" and
                // "true" mean male, so a boolean column is read as true = male.
                switch (result)
                {
                    case "0": case "false": case "w": case "f": case "weiblich": case "female":
                        { gender = 0; break; }
                    case "1": case "m": case "male": case "männlich": case "true":
                        { gender = 1; break; }
                }

                // Dots, commas and hyphens become spaces so that salutations and double names
                // split into words. For example, "mr. john doe" yields the words mr, john and doe,
                // and "anna-lena" yields anna and lena.
                result = result.Replace(".", " ");
                result = result.Replace(",", " ");
                result = result.Replace("-", " ");
                string[] words = StringUtil.str_to_strarray(result, " ");
                // Words are checked left to right, and the first word that produces 0 or 1 decides
                // and returns at once. A value already classified by the whole-value switch is
                // decided on its first word. If no word produces 0 or 1, the loop ends and ex3 is
                // evaluated.
                foreach (string word in words)
                {
                    string trimmed_word = word.Trim();
                    switch (trimmed_word)
                    {
                        // A salutation decides even when the name alone is ambiguous: "mr" or
                        // "herr" forces male and "ms" or "mrs" forces female, so "Mr. Alex" goes
                        // to ex1.
                        case "mr": case "herr": { gender = 1; break; }
                        case "ms": case "mrs": { gender = 0; break; }
                    }
                    // The name dictionary is consulted only while gender is still 2, that is, when
                    // neither the whole value nor a salutation in this word has decided.
                    if (gender == 2) // only, if still not a salutation
                        gender = Dictionaries.getgender(trimmed_word); // this line checks for all possible first names included
                    switch (gender)
                    {
                        // Parameter 2 is the female expression and parameter 1 the male one,
                        // matching the order in the syntax GetGender(s;ex1;ex2;ex3). The evaluated
                        // branch overwrites result, so the value of parameter 0 is not returned.
                        case 0: { evaluate_parameter(ref database_row, parameters[2], ref result, ref datasource); return true; }
                        case 1: { evaluate_parameter(ref database_row, parameters[1], ref result, ref datasource); return true; }
                    }
                }
                // This is reached when no word produced 0 or 1, and then ex3, the unknown branch,
                // becomes the result.
                evaluate_parameter(ref database_row, parameters[3], ref result, ref datasource);
                return true;
            }
            catch { }
        }

        // Evaluate Failed
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/// <summary>
/// Computes the distance between two latitude/longitude points in miles, kilometres or nautical
/// miles.
/// </summary>
class Operator_Distance : Operator
{
    public Operator_Distance()
    {
        init();

        returns_parameter_list = false;

        name = "Distance";
        category = "GeoLocation";
        syntax = "Distance(n1;n2;n3;n4[;s])";
        shortdescription = "Calculate the distance between two geographical points (n1;n2) and (n3;n3). Optional parameter s specifies the unit of result.";
        longdescription = "n1 must be latitude, n2 must be longitude of point 1.\n" +
            "n3 must be latitude, n4 must be longitude of point 2.\n\n" +
            "Valid values for s are:\n" +
            "'M' - miles (default)\n" +
            "'K' - kilometers\n" +
            "'N' - nautical miles";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Calculates the distance between New York and London in miles.";
        example.command = "Evaluate(" + name + "(40.5865;-74.1497;51.4833;-0.1833))";
        examples.Add(example);
        example = new Operator_Example();
        example.comment = "Calculates the distance between New York and London in kilometers.";
        example.command = "Evaluate(" + name + "(40.5865;-74.1497;51.4833;-0.1833;K))";
        examples.Add(example);

        // pre-set database values
        example = new Operator_Example();
        example.comment = "Calculates the distance between 2 recipients whose email addresses are stored in database fields [EmailAddress1] and [EmailAddress2]. " +
            "'testgeolocation1@example.com' is located in New York/Manhattan and 'testgeolocation2@example.com' in New York/State Island.";
        example.command = "Evaluate(" + name + "(" +
            "GetCoordinates([EmailAddress1]);GetCoordinates([EmailAddress2])))";
        assumption = new Operator_Assumption();
        assumption.token = "[EmailAddress1]";
        assumption.value = "testgeolocation1@example.com";
        example.assumptions.Add(assumption);
        assumption = new Operator_Assumption();
        assumption.token = "[EmailAddress2]";
        assumption.value = "testgeolocation2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Calculates the distance between 2 recipients whose email addresses are stored in database fields [EmailAddress1] and [EmailAddress2]. " +
            "'testgeolocation1@example.com' is located in New York/Manhattan and 'testgeolocation3@example.com' in London/Kensington.";
        example.command = "Evaluate(" + name + "(" +
            "GetCoordinates([EmailAddress1]);GetCoordinates([EmailAddress2])))";
        assumption = new Operator_Assumption();
        assumption.token = "[EmailAddress1]";
        assumption.value = "testgeolocation1@example.com";
        example.assumptions.Add(assumption);
        assumption = new Operator_Assumption();
        assumption.token = "[EmailAddress2]";
        assumption.value = "testgeolocation3@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    /// <summary>
    /// Applies the spherical law of cosines. The central angle between the points is converted to
    /// degrees, each degree counts as 60 nautical miles, and the factor 1.1515 turns that into
    /// statute miles; K and N then rescale from miles. For two equator points one degree of
    /// longitude apart, acos(cos 1°) gives 1°, and 60 × 1.1515 = 69.09 miles, which is 111.19 km or
    /// 60.0 nautical miles. Any unit other than K or N returns miles.
    /// </summary>
    private double distance(double lat1, double lon1, double lat2, double lon2, char unit)
    {
        double theta = lon1 - lon2;
        double dist = Math.Sin(deg2rad(lat1)) * Math.Sin(deg2rad(lat2)) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Cos(deg2rad(theta));
        dist = Math.Acos(Math.Max(-1.0, Math.Min(1.0, dist)));
        dist = rad2deg(dist);
        dist = dist * 60.0 * 1.1515;
        if (unit == 'K')
        {
            dist = dist * 1.609344;
        }
        else if (unit == 'N')
        {
            dist = dist * 0.8684;
        }
        return dist;
    }
    private double deg2rad(double deg)
    {
        return (deg * Math.PI / 180.0);
    }
    private double rad2deg(double rad)
    {
        return (rad / Math.PI * 180.0);
    }
    /// <summary>
    /// Four coordinates are required, latitude and longitude of each point, with an optional fifth
    /// unit parameter. Any other parameter count fails.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // Defaulting Variables of Base Class
        if (!this.init_evaluate(ref database_row, op, ref datasource)) return false;

        // Evaluate Function
        if (parameters.Count == 5 || parameters.Count == 4) 
        {
            // Do evaluate parameters, if mail should not be sent, this will be responded
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Parsing and the formatted result both use en-US regardless of the machine
                // culture. Coordinates must therefore use a dot as the decimal separator, and the
                // result is written with a dot as well.
                System.IFormatProvider ci = new System.Globalization.CultureInfo("en-US", true);
                double lat1 = Convert.ToDouble(parameters[0], ci);
                double lon1 = Convert.ToDouble(parameters[1], ci);
                double lat2 = Convert.ToDouble(parameters[2], ci);
                double lon2 = Convert.ToDouble(parameters[3], ci);
                string unit;
                if (parameters.Count == 5)
                {
                    unit = parameters[4];
                    // The unit must be exactly "M", "K" or "N". Lower case or any other text
                    // throws and ends in the failure block.
                    switch (parameters[4])
                    {
                        default:
                            {
                                throw new Exception();
                            }
                        case "M":
                        case "K":
                        case "N":
                            break;
                    }
                }
                else
                    unit = "M";
                // By this point unit is always one of the three one-letter strings, so unit[0]
                // passes its only character.
                result = Convert.ToString(distance(lat1, lon1, lat2, lon2, unit[0]), ci);

                return true;
            }
            catch { }
        }

        // Evaluate Failed
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/// <summary>
/// Returns the whole number of years between a date and now.
/// </summary>
class Operator_Age : Operator
{
    public Operator_Age()
    {
        init();

        name = "Age";
        category = "Date";
        syntax = "Age(s)";
        shortdescription = "Calculates the age in years from the birthday date in string s.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(" + name + "(CultureGetDate(en-US;06/06/1950)))";
        examples.Add(example);

        example = new Operator_Example();
        example.command = "Evaluate(" + name + "(CultureGetDate(en-US;[Birthday])))";
        example.comment = "Calculates the age from database field 'Brithday'.";
        assumption = new Operator_Assumption();
        assumption.token = "[Birthday]";
        assumption.value = "06/06/1975";
        example.assumptions.Add(assumption);
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // Defaulting Variables of Base Class
        if (!this.init_evaluate(ref database_row, op, ref datasource)) return false;

        // Evaluate Function
        if (parameters.Count == 1)
        {
            // Do evaluate parameters, if mail should not be sent, this will be responded
            if (donotsend || execution_failed)
                return true;

            try
            {
                // Convert.ToDateTime parses with the current thread culture, which is why the
                // examples pass the date through CultureGetDate first. Text that does not parse
                // throws and ends in the failure block.
                DateTime birthday = Convert.ToDateTime(parameters[0]);
                DateTime now = DateTime.Now;

                // Whole calendar years, one less while this year's birthday is still to come: the
                // birthday itself counts as a full year, and a future date gives a negative age.
                int age = now.Year - birthday.Year;
                if (now < birthday.AddYears(age))
                    age--;
                result = age.ToString();

                return true;
            }
            catch { }
        }

        // Evaluate Failed
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
