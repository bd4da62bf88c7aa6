/*
 * Provides the ExtractNumbers template function, which scans one text argument character by
 * character and returns every number in it as a list joined by ";". Digits are collected into
 * number, and one "." or "," after a digit is kept as its decimal separator. Any other character
 * ends the number and appends it to result. For "$9.95 USD and $5.95 USD." the result is
 * "9.95;5.95".
 */
using System.Data;

class Operator_ExtractNumbers : Operator
{
	public Operator_ExtractNumbers()
	{
		init();
		returns_parameter_list = true;
		name = "ExtractNumbers";
		category = "Extract Data";
		syntax = "ExtractNumbers(s)";
		shortdescription = "Extracts a list of numbers from string s.";
		longdescription = "If you want to process resulting numbers with further mathematical functions, a decimal point (\".\") must be used as decimal separator. If your numbers use another separator, have a look at the CultureGetNumber Function.";
		longname = name+" Function";

		example = new Operator_Example();
		example.command = "Evaluate(ExtractNumbers(0 This 1 text 2 contains 3 some 4 numbers 5.))";
		examples.Add(example);

		example = new Operator_Example();
		example.command = "Evaluate(ExtractNumbers(Customer has bought goods with $9.95 USD and $5.95 USD.))";
		examples.Add(example);

		example = new Operator_Example();
		example.comment = "Extract numbers which use a decimal comma.";
		example.command = "Evaluate(CultureGetNumber(de-DE;ExtractNumbers(9,95 € and 5,95 €)))";
		examples.Add(example);		

		example = new Operator_Example();
		example.comment = "Extract and sum numbers which use a decimal comma.";
		example.command = "Evaluate(Add(CultureGetNumber(de-DE;ExtractNumbers(9,95 € and 5,95 €))))";
		examples.Add(example);		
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
				// found_digit is true exactly when number holds at least one digit, so
				// number[number.Length-1] below always exists. found_separator records whether
				// number already has its one separator.
				bool found_separator = false, found_digit = false;
				string number = "";

				// result is reset first, so empty text, or text without digits, returns "" with
				// true.
				result = "";

				for (int i = 0; i < parameters[0].Length; i++)
				{
					switch (parameters[0][i])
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
						found_digit = true;
						number += parameters[0][i];
						break;
					case '.':
					case ',':
						// A separator with no digit before it, as in ",5", is dropped and does not
						// start a number.
						if (found_digit)
						{
							if (!found_separator)
							{
								found_separator = true;
								number += parameters[0][i];
							}
							else
							{
								// A second separator closes the number and is not kept: "1.2.3"
								// yields "1.2", and the "3" that follows starts a new number.
								if (result != "")
									result += ";";
								if (number[number.Length-1] == '.' || number[number.Length-1] == ',')
									number = number.Remove(number.Length-1);
								result += number;
								found_digit = false;
								found_separator = false;
								number = "";
							}
						}											
						break;					
					default:
						if (found_digit)
						{
							if (result != "")
								result += ";";

							// A separator just before this character is not part of the number, so
							// "5. next" appends "5".
							if (number[number.Length-1] == '.' || number[number.Length-1] == ',')
								number = number.Remove(number.Length-1);

							result += number;
						}
						
						found_digit = false;
						found_separator = false;
						number = "";						
						break;
					}
				}

				// A number still open at the end of the text is flushed here. In "numbers 5." the
				// final "5." is cut to "5" and passed through add_quotes before it is appended.
				if (found_digit)
				{
					if (result != "")
						result += ";";

					if (number[number.Length-1] == '.' || number[number.Length-1] == ',')
						number = number.Remove(number.Length-1);

					result += add_quotes(number);
				}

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
