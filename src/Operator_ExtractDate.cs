/*
 * Provides the ExtractDate template function, which looks for one date inside a text. evaluate
 * tries three finders in turn and keeps the first success: extract_date with ".", extract_date
 * with "/", then extract_date2 for dates written with an English month name. The first two return
 * the date as it appears in the text, while extract_date2 builds a month/day/year string. No
 * match, or an exception, sets execution_failed and still returns true.
 */
using System;
using System.Data;

class Operator_ExtractDate : Operator
{
	public Operator_ExtractDate()
	{
		init();
		returns_parameter_list = false;
		name = "ExtractDate";
		category = "Extract Data";
		syntax = "ExtractDate(s)";
		shortdescription = "Tries to extract date from string s.";
		longdescription = "s may contain only one date.";
		longname = name+" Function";

		example = new Operator_Example();
		example.command = "Evaluate(ExtractDate(John Doe was born on 01/01/1970.))";
		examples.Add(example);

		example = new Operator_Example();
		example.command = "Evaluate(ExtractDate(John Doe was born on 01.01.1970.))";
		examples.Add(example);

		example = new Operator_Example();
		example.command = "Evaluate(ExtractDate(John Doe was born on 01.01.70.))";
		examples.Add(example);

		example = new Operator_Example();
		example.command = "Evaluate(ExtractDate(John Doe was born on January 1st, 1970.))";
		examples.Add(example);

		example = new Operator_Example();
		example.command = "Evaluate(ExtractDate(John Doe was born on 3rd February, 1970.))";
		examples.Add(example);

		example = new Operator_Example();
		example.command = "Evaluate(CultureGetDate(en-US;ExtractDate(John Doe was born on 4th March, 1970.)))";
		examples.Add(example);
	}

	/// <summary>
	/// Collects digits and separators into date. It succeeds as soon as date splits on separator
	/// into three pieces of 1–2, 1–2 and 2 or 4 digits. With '.', "born on 01.01.1970." returns
	/// "01.01.1970", and "01.01.70." returns "01.01.70". On false, date is "".
	/// </summary>
	bool extract_date(string str, char separator, ref string date)
	{	
		date = "";
		for (int i = 0; i < str.Length; i++)
		{
			switch (str[i])
			{
			case '0':
			case '1':
			case '2':
			case '3':
			case '4':
			case '5':
			case '6':
			case '7':
			case '8':
			case '9':
				date += str[i];
				break;
			default:
				// The check runs before the separator is added, so a date followed by the
				// separator character itself, such as the full stop in "01.01.1970.", is caught at
				// that point.
				if (str[i] == separator)
				{
					string[] str_arr = StringUtil.str_to_strarray(date, separator.ToString());
					if (str_arr.Length == 3)
					{
						// day
						if (str_arr[0].Length == 1 || str_arr[0].Length == 2)
						{							
							// month
							if (str_arr[1].Length == 1 || str_arr[1].Length == 2)
							{
								// year
								if (str_arr[2].Length == 2 || str_arr[2].Length == 4)
									return true;
							}
						}
					}

					date += str[i];
				}
				else
				{
					// Any other character ends a candidate. Three valid pieces return true;
					// anything else clears date, so stray digits are not joined onto a later date.
					string[] str_arr = StringUtil.str_to_strarray(date, separator.ToString());
					if (str_arr.Length == 3)
					{
						// day
						if (str_arr[0].Length == 1 || str_arr[0].Length == 2)
						{
							// month
							if (str_arr[1].Length == 1 || str_arr[1].Length == 2)
							{
								// year
								if (str_arr[2].Length == 2 || str_arr[2].Length == 4)
									return true;
							}
						}
					}
					date = "";
				}
				break;
			}
		}
		{
			// Checks what is left when the text ends, for a date at the very end such as "on
			// 01/01/1970".
			string[] str_arr = StringUtil.str_to_strarray(date, separator.ToString());
			if (str_arr.Length == 3)
			{
				// day
				if (str_arr[0].Length == 1 || str_arr[0].Length == 2)
				{
					// month
					if (str_arr[1].Length == 1 || str_arr[1].Length == 2)
					{
						// year
						if (str_arr[2].Length == 2 || str_arr[2].Length == 4)
							return true;
					}
				}
			}
		}
		
		date = "";
		return false;
	}

	/// <summary>
	/// Looks for a month name, an ordinal day and a year anywhere in the text. "3rd February, 1970"
	/// gives month "02", day "03" and year "1970", returned as "02/03/1970". If a piece is missing,
	/// the method returns false and result is left unchanged.
	/// </summary>
	bool extract_date2(string str, ref string result)
	{
		string day = null;
		string month = null;
		string year = null;

		// Every month name is tested, so when several appear, the one latest in the calendar wins.
		if (str.IndexOf("January") != -1)
			month = "01";
		if (str.IndexOf("February") != -1)
			month = "02";
		if (str.IndexOf("March") != -1)
			month = "03";
		if (str.IndexOf("April") != -1)
			month = "04";
		if (str.IndexOf("May") != -1)
			month = "05";
		if (str.IndexOf("June") != -1)
			month = "06";
		if (str.IndexOf("July") != -1)
			month = "07";
		if (str.IndexOf("August") != -1)
			month = "08";
		if (str.IndexOf("September") != -1)
			month = "09";
		if (str.IndexOf("October") != -1)
			month = "10";
		if (str.IndexOf("November") != -1)
			month = "11";
		if (str.IndexOf("December") != -1)
			month = "12";

		if (month == null)
			return false;

		// Counts down from 31 because "24th" also contains "4th" and "21st" contains "1st", so
		// the longer ordinal must be found first.
		for (int i = 31; i >= 1; i--)
		{
			string suffix = (i % 10 == 1 && i != 11) ? "st" : (i % 10 == 2 && i != 12) ? "nd" : (i % 10 == 3 && i != 13) ? "rd" : "th";
			if (str.IndexOf(i.ToString()+suffix) != -1)
			{
				day = i.ToString();

				if (day.Length != 1)
					break;

				day = "0" + day;
				break;
			}
		}

		if (day == null)
			return false;

		// Quick check before the year loop: every year from 1870 to 2100 starts with one of these
		// pairs.
		if (str.IndexOf("18") == -1 && str.IndexOf("19") == -1 && str.IndexOf("20") == -1 && str.IndexOf("21") == -1)
			return false;

		// The first year in ascending order that appears in the text is taken, so when two years
		// are present the earlier one wins.
		for (int i = 1870; i < 2101; i++)
		{
			if (str.IndexOf(i.ToString()) != -1)
			{
				year = i.ToString();
				break;
			}
		}

		if (year == null)
			return false;

		result = month+"/"+day+"/"+year;
		return true;
	}

	public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
	{		
		if (!init_evaluate(ref database_row, op, ref datasource))
			return false;

		if (parameters.Count == 1)
		{			
			if (donotsend || execution_failed)
				return true;

			try
			{
				// try to find date "01.01.1970"
				if (extract_date(parameters[0], '.', ref result))
					return true;

				// try to find date "01/01/1970"
				if (extract_date(parameters[0], '/', ref result))
					return true;

				// try to find date "January 1st, 1970"
				if (extract_date2(parameters[0], ref result))
					return true;
			}
			catch
			{
			}
		}

		execution_failed = true;
		execution_failed_reason = longname+" failed.";
		return true;
	}
}
