/*
 * Answers "true" or "false" depending on whether the great-circle distance between two
 * latitude/longitude points is within a limit. The constructor only fills in help text and
 * examples. evaluate converts the parsed parameters and calls distance, which uses deg2rad and
 * rad2deg. evaluate returns false only when init_evaluate fails; every other failure is reported
 * through execution_failed while still returning true.
 */
using System;
using System.Data;

namespace MineVan
{

/// <summary>
/// Operator class
/// </summary>

class Operator_IsNearBy : Operator
{
	/// <summary>
	/// Sets the function's help metadata and its worked examples. The shared example and assumption
	/// fields are reassigned before each entry is added, so every list entry is a separate object.
	/// </summary>
	public Operator_IsNearBy()
	{
		init();
		returns_parameter_list = false;
		name = "IsNearBy";
		category = "GeoLocation";
		syntax = "IsNearBy(n_1;n_2;n_3;n_4;n_5[;s])";
		shortdescription = "Returns 'true' if distance between two geographical points (n1;n2) and (n3;n3) is less than n_5 miles/kilometers/nautic miles. Returns 'false' otherwise. Optional parameter s specifies the unit of n_5.";		
		longdescription = "n1 must be latitude, n2 must be longitude of point 1.\nn3 must be latitude, n4 must be longitude of point 2.\nIf any coordinate n1..n4 is set to 'Unknown', function will return 'false'.\n\nValid values for s are:\n'M' - miles (default)\n'K' - kilometers\n'N' - nautical miles";
		longname = name + " Function";

		example = new Operator_Example();
		example.comment = "Determines if the distance between New York/Manhattan and New York/State Island is less than 50 miles.";
		example.command = "Evaluate(IsNearBy(40.5865;-74.1497;40.73;-73.95;50))";
		examples.Add(example);		

		example = new Operator_Example();
		example.comment = "Determines if the distance between New York/Manhattan and London/Kensington is less than 100 kilometers.";
		example.command = "Evaluate(IsNearBy(40.5865;-74.1497;51.4833;-0.1833;100;K))";
		examples.Add(example);		
		
		example = new Operator_Example();
		example.comment = "Determine if distance between recipients with email address 'testgeolocation1@example.com' and 'testgeolocation2@example.com' is less than 25 miles. 'testgeolocation1@example.com' is located in New York/Manhatten and 'testgeolocation2@example.com' in New York/State Island.";
		example.command = "Evaluate(IsNearBy(GetCoordinates([EmailAddress1]);GetCoordinates([EmailAddress2]);25))";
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
		example.comment = "Determine if distance between recipients with email address 'testgeolocation1@example.com' and 'testgeolocation2@example.com' is less than 25 miles. 'testgeolocation1@example.com' is located in New York/Manhatten and 'testgeolocation3@example.com' in London/Kensington.";
		example.command = "Evaluate(IsNearBy(GetCoordinates([EmailAddress1]);GetCoordinates([EmailAddress2]);25))";
		assumption = new Operator_Assumption();
		assumption.token = "[EmailAddress1]";
		assumption.value = "testgeolocation1@example.com";
		example.assumptions.Add(assumption);
		assumption = new Operator_Assumption();
		assumption.token = "[EmailAddress2]";
		assumption.value = "testgeolocation3@example.com";
		example.assumptions.Add(assumption);				
		examples.Add(example);
			
		example = new Operator_Example();
		example.comment = "Determine if distance between recipients with email address 'testgeolocation1@example.com' and 'testgeolocation2@example.com' is less than 25 miles. 'testgeolocation1@example.com' is located in New York/Manhatten. Location of 'testgeolocation4@example.com' is unknown.";
		example.command = "Evaluate(IsNearBy(GetCoordinates([EmailAddress1]);GetCoordinates([EmailAddress2]);25))";
		assumption = new Operator_Assumption();
		assumption.token = "[EmailAddress1]";
		assumption.value = "testgeolocation1@example.com";
		example.assumptions.Add(assumption);
		assumption = new Operator_Assumption();
		assumption.token = "[EmailAddress2]";
		assumption.value = "testgeolocation4@example.com";
		example.assumptions.Add(assumption);				
		examples.Add(example);
		
		example = new Operator_Example();
		example.comment = "Demonstrates the use of If/GetCoordinates/IsNearBy to send localized offers.\n\nIf recipient with email address [Email_Address] is located near by New York or London, 'Special offers for New York.' or 'Special offers for London.' is written to the email message. If recipient is not near by any of these locations, 'No special offers for your location.' is printed.\n\nIn this example 'testgeolocation1@example.com' is located in New York/Manhatten.";
		example.command = "Evaluate(If(IsNearBy(40.73;-73.95;GetCoordinates([Email_Address]);50);Special offers for New York.;If(IsNearBy(51.4833;-0.1833;GetCoordinates([Email_Address]);50);Special offers for London.;No special offers for your location.)))";
		assumption = new Operator_Assumption();
		assumption.token = "[Email_Address]";
		assumption.value = "testgeolocation1@example.com";
		example.assumptions.Add(assumption);				
		examples.Add(example);

		example = new Operator_Example();
		example.comment = "In this example 'testgeolocation3@example.com' is located in London/Kensington.";
		example.command = "Evaluate(If(IsNearBy(40.73;-73.95;GetCoordinates([Email_Address]);50);Special offers for New York.;If(IsNearBy(51.4833;-0.1833;GetCoordinates([Email_Address]);50);Special offers for London.;No special offers for your location.)))";
		assumption = new Operator_Assumption();
		assumption.token = "[Email_Address]";
		assumption.value = "testgeolocation3@example.com";
		example.assumptions.Add(assumption);				
		examples.Add(example);
		
		example = new Operator_Example();
		example.comment = "The location of 'testgeolocation4@example.com' is unknown.";
		example.command = "Evaluate(If(IsNearBy(40.73;-73.95;GetCoordinates([Email_Address]);50);Special offers for New York.;If(IsNearBy(51.4833;-0.1833;GetCoordinates([Email_Address]);50);Special offers for London.;No special offers for your location.)))";
		assumption = new Operator_Assumption();
		assumption.token = "[Email_Address]";
		assumption.value = "testgeolocation4@example.com";
		example.assumptions.Add(assumption);				
		examples.Add(example);
	}
	
    /// <summary>
    /// Uses the spherical law of cosines: the acos term is the central angle, which is converted to
    /// degrees, then multiplied by 60 nautical miles per degree and by 1.1515 statute miles per
    /// nautical mile to give miles. K and N rescale that result, and any other unit stays in miles.
    /// E.g. two equator points one degree of longitude apart give cos(1°), then 1°, then 60 ×
    /// 1.1515 ≈ 69.09 miles, or about 111.19 km.
    /// </summary>
    private double distance(double lat1, double lon1, double lat2, double lon2, char unit)
    {
    	double theta = lon1 - lon2;
    	double dist = Math.Sin(deg2rad(lat1)) * Math.Sin(deg2rad(lat2)) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Cos(deg2rad(theta));
		// Rounding can put the sum for equal or opposite points just past 1 or -1, where
		// Math.Acos would give NaN.
		dist = Math.Acos(Math.Max(-1.0, Math.Min(1.0, dist)));
		dist = rad2deg(dist);
		dist = dist * 60 * 1.1515;
		if (unit == 'K') {
			dist = dist * 1.609344; 
		} else if (unit == 'N') {
			dist = dist * 0.8684;
		}
		return (dist);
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
	/// Expects lat1, lon1, lat2, lon2, the limit and an optional unit of M, K or N. Answers "true"
	/// when the distance is less than or equal to the limit, so a distance exactly equal to it
	/// counts as near.
	/// </summary>
	public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
	{
			if (!init_evaluate(ref database_row, op, ref datasource)) {
				return false;
			}
			
			if (parameters.Count == 5 || parameters.Count == 6) {
				// If either flag is already set, nothing is computed and result keeps its previous
				// value.
				if (donotsend || execution_failed) return true;
					try {
						// Only the four coordinates are checked for "Unknown"; an unknown
						// coordinate gives "false" rather than a failure.
						if (parameters[0] == "Unknown" ||
							parameters[1] == "Unknown" ||
							parameters[2] == "Unknown" ||
							parameters[3] == "Unknown") {
							result = "false";
							return true;
						}
						// A fixed en-US culture makes "." the decimal separator whatever the
						// machine's culture, so "40.5865" is read as 40.5865; text that fails to
						// parse throws and ends in the failure branch.
						IFormatProvider ic = new System.Globalization.CultureInfo("en-US", true);
						double lat1 = Convert.ToDouble(parameters[0], ic);
						double lon1= Convert.ToDouble(parameters[1], ic);
						double lat2 = Convert.ToDouble(parameters[2], ic);
						double lon2= Convert.ToDouble(parameters[3], ic);
						double max_distance = Convert.ToDouble(parameters[4], ic);
						string unit;
						bool valid_unit = true;
						if (parameters.Count == 6) {
							unit = parameters[5];
							// The unit check is case-sensitive, so "k" is rejected and leads to
							// the failure branch.
							switch(unit) {
								case "M":
								case "K":
								case "N":
									break;
								default:
									valid_unit = false;
									break;
							}
						}
						else {
							unit = "M";
						}
						if (valid_unit) {
							// unit[0] passes the letter as a char; "M" matches none of distance's
							// checks and so stays in miles.
							if (distance(lat1, lon1, lat2, lon2, unit[0]) <= max_distance) { 
								result = "true";
							} else {
								result = "false";
							}
							return true;
						}
					} catch {
					} 
			}
	
			// Reached on a wrong parameter count, an invalid unit or any exception; it returns
			// true, and the caller reads the failure from execution_failed.
			execution_failed =  true;
			execution_failed_reason = longname + " failed.";
			return true;			
	}
}

}
