/// <summary>
/// Formula function GetCity. The constructor fills in the help text and sample calls shown for the
/// function. evaluate looks up its single argument, an email address, in the geolocation store and
/// writes the entry's city into result. A lookup miss or an entry with an empty city gives
/// "Unknown". A wrong argument count or any exception sets execution_failed with a reason instead.
/// evaluate returns true in every case except when init_evaluate refuses the call, so callers read
/// failure from execution_failed and not from the return value.
/// </summary>
class Operator_GetCity: Operator
{
    public Operator_GetCity()
    {
        init();
        #region definition
        returns_parameter_list = false;
        name = "GetCity";
        category = "GeoLocation";
        syntax = "GetCity(s)";
        shortdescription = "Gets the city of recipient with email address s.";
        longdescription = "For large cities the district name will be returned.";
        longname = name + " Function";
        important_notes = "Recipient must be in GeoLocation database, otherwise 'Unknown' will be returned.\nGeoLocation Database is automatically built, if you send a newsletter with activated 'High-Resolution GeoLocation'.\n" +
                         "If you want to send localized e-mails to cities, it is recommended to use the IsNearBy Function.";
        #endregion
        #region example
        // Each example is a new object added to examples; reusing one instance would make every
        // list entry the same object.
        example = new Operator_Example();
        example.comment = "Gets the city of recipient with email address 'testgeolocation1@example.com', who is located in New York/Manhattan.";
        example.command = "Evaluate(GetCity(testgeolocation1@example.com))";
        examples.Add(example); 
        example = new Operator_Example();
        example.comment = "Gets the city of recipient with email address 'testgeolocation2@example.com', who is located in New York/State Island.";
        example.command = "Evaluate(GetCity(testgeolocation2@example.com))";
        examples.Add(example); 
        example = new Operator_Example();
        example.comment = "Gets the city of recipient with email address 'testgeolocation3@example.com', who is located in London/Kensington.";
        example.command = "Evaluate(GetCity(testgeolocation3@example.com))";
        examples.Add(example); 
        example = new Operator_Example();
        example.command = "Evaluate(GetCity([Email_Address]))";
        // Pairs the [Email_Address] token with one of the test addresses for this example.
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testgeolocation1@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
        example = new Operator_Example();
        example.command = "Evaluate(GetCity([Email_Address]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testgeolocation2@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
        example = new Operator_Example();
        example.command = "Evaluate(GetCity([Email_Address]))";
        assumption = new Operator_Assumption();
        assumption.token = "[Email_Address]";
        assumption.value = "testgeolocation3@example.com";
        example.assumptions.Add(assumption);
        examples.Add(example);
        #endregion
    }

    public override bool evaluate(ref System.Data.DataRow database_row, string op,
                                  ref string result, ref DataSource datasource)
    {
      if (!init_evaluate(ref database_row, op, ref datasource))
        return false;

      // Exactly one parameter is accepted; any other count falls through to the failure branch
      // below.
      if (parameters.Count == 1)
      {
        // An earlier step already decided to skip this recipient or already failed, so result is
        // left untouched.
        if (donotsend || execution_failed)
          return true;

        try
        {
          Geolocation geolocation = new Geolocation();
          Geolocation_entry entry = null;

          if (!geolocation.find_geolocation_entry(parameters[0], ref entry))
          {
            result = "Unknown";
            return true;
          }

          // A found entry can still lack a city, and that empty value is reported as Unknown as
          // well.
          if (entry.City == "")
          {
            result = "Unknown";
            return true;
          }

          result = entry.City;
          return true;
        }
        catch
        {
        }
      }

      // Reached on a wrong parameter count or when the lookup threw, since the catch block
      // swallows the exception.
      execution_failed = true;
      execution_failed_reason = longname + " failed.";

      return true;
    }
}
