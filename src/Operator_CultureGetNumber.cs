/*
 * Template-language operator CultureGetNumber. Its constructor fills in its descriptive fields
 * and usage examples. Its evaluate override first calls init_evaluate to fill this.parameters,
 * then writes its output into result, or sets execution_failed and execution_failed_reason when
 * it cannot. It reparses each number under a chosen culture and reformats it in en-US notation.
 */
using System;
using System.Data;

/// <summary>
/// Template function that parses numbers written in a given culture and returns them in en-US
/// notation so other maths functions can read them.
/// </summary>
class Operator_CultureGetNumber : Operator
{
	public Operator_CultureGetNumber()
	{
		init();
		// Marks the output as a semicolon-separated parameter list, because one output entry is
		// produced for every number given.
		this.returns_parameter_list = true;
		this.name             	 = "CultureGetNumber";
		this.category			 = "Maths";
		this.syntax            	 = "CultureGetNumber(s;n_1;n_2;..;n_n)";
		this.shortdescription	 = "Converts numbers n_1..n_n to the internal number format, where s defines the culture used for conversion. The result can be used in other mathematical functions.";
		// The culture names below are help text only; the code passes parameters[0] straight to
		// CultureInfo and does not check it against this list.
		this.longdescription	 = "Valid values for culture string s are:\n\n";
		this.longdescription 	+= "'' (empty string)\t\tinvariant culture\n";
		this.longdescription    += "af\t\t\tAfrikaans\n";
		this.longdescription    += "af-ZA\t\t\tAfrikaans - South Africa\n";
		this.longdescription    += "sq\t\t\tAlbanian\n";
		this.longdescription    += "sq-AL\t\t\tAlbanian - Albania\n";
		this.longdescription    += "ar\t\t\tArabic\n";
		this.longdescription    += "ar-DZ\t\t\tArabic - Algeria\n";
		this.longdescription    += "ar-BH\t\t\tArabic - Bahrain\n";
		this.longdescription    += "ar-EG\t\t\tArabic - Egypt\n";
		this.longdescription    += "ar-IQ\t\t\tArabic - Iraq\n";
		this.longdescription    += "ar-JO\t\t\tArabic - Jordan\n";
		this.longdescription    += "ar-KW\t\t\tArabic - Kuwait\n";
		this.longdescription    += "ar-LB\t\t\tArabic - Lebanon\n";
		this.longdescription    += "ar-LY\t\t\tArabic - Libya\n";
		this.longdescription    += "ar-MA\t\t\tArabic - Morocco\n";
		this.longdescription    += "ar-OM\t\t\tArabic - Oman\n";
		this.longdescription    += "ar-QA\t\t\tArabic - Qatar\n";
		this.longdescription    += "ar-SA\t\t\tArabic - Saudi Arabia\n";
		this.longdescription    += "ar-SY\t\t\tArabic - Syria\n";
		this.longdescription    += "ar-TN\t\t\tArabic - Tunisia\n";
		this.longdescription    += "ar-AE\t\t\tArabic - United Arab Emirates\n";
		this.longdescription    += "ar-YE\t\t\tArabic - Yemen\n";
		this.longdescription    += "hy\t\t\tArmenian\n";
		this.longdescription    += "hy-AM\t\t\tArmenian - Armenia\n";
		this.longdescription    += "az\t\t\tAzeri\n";
		this.longdescription    += "Cy-az-AZ\t\tAzeri (Cyrillic) - Azerbaijan\n";
		this.longdescription    += "Lt-az-AZ\t\tAzeri (Latin) - Azerbaijan\n";
		this.longdescription    += "eu\t\t\tBasque\n";
		this.longdescription    += "eu-ES\t\t\tBasque - Basque\n";
		this.longdescription    += "be\t\t\tBelarusian\n";
		this.longdescription    += "be-BY\t\t\tBelarusian - Belarus\n";
		this.longdescription    += "bg\t\t\tBulgarian\n";
		this.longdescription    += "bg-BG\t\t\tBulgarian - Bulgaria\n";
		this.longdescription    += "ca\t\t\tCatalan\n";
		this.longdescription    += "ca-ES\t\t\tCatalan - Catalan\n";
		this.longdescription    += "zh-HK\t\t\tChinese - Hong Kong SAR\n";
		this.longdescription    += "zh-MO\t\t\tChinese - Macau SAR\n";
		this.longdescription    += "zh-CN\t\t\tChinese - China\n";
		this.longdescription    += "zh-CHS\t\t\tChinese (Simplified)\n";
		this.longdescription    += "zh-SG\t\t\tChinese - Singapore\n";
		this.longdescription    += "zh-TW\t\t\tChinese - Taiwan\n";
		this.longdescription    += "zh-CHT\t\t\tChinese (Traditional)\n";
		this.longdescription    += "hr\t\t\tCroatian\n";
		this.longdescription    += "hr-HR\t\t\tCroatian - Croatia\n";
		this.longdescription    += "cs\t\t\tCzech\n";
		this.longdescription    += "cs-CZ\t\t\tCzech - Czech Republic\n";
		this.longdescription    += "da\t\t\tDanish\n";
		this.longdescription    += "da-DK\t\t\tDanish - Denmark\n";
		this.longdescription    += "div\t\t\tDhivehi\n";
		this.longdescription    += "div-MV\t\t\tDhivehi - Maldives\n";
		this.longdescription    += "nl\t\t\tDutch\n";
		this.longdescription    += "nl-BE\t\t\tDutch - Belgium\n";
		this.longdescription    += "nl-NL\t\t\tDutch - The Netherlands\n";
		this.longdescription    += "en\t\t\tEnglish\n";
		this.longdescription    += "en-AU\t\t\tEnglish - Australia\n";
		this.longdescription    += "en-BZ\t\t\tEnglish - Belize\n";
		this.longdescription    += "en-CA\t\t\tEnglish - Canada\n";
		this.longdescription    += "en-CB\t\t\tEnglish - Caribbean\n";
		this.longdescription    += "en-IE\t\t\tEnglish - Ireland\n";
		this.longdescription    += "en-JM\t\t\tEnglish - Jamaica\n";
		this.longdescription    += "en-NZ\t\t\tEnglish - New Zealand\n";
		this.longdescription    += "en-PH\t\t\tEnglish - Philippines\n";
		this.longdescription    += "en-ZA\t\t\tEnglish - South Africa\n";
		this.longdescription    += "en-TT\t\t\tEnglish - Trinidad and Tobago\n";
		this.longdescription    += "en-GB\t\t\tEnglish - United Kingdom\n";
		this.longdescription    += "en-US\t\t\tEnglish - United States\n";
		this.longdescription    += "en-ZW\t\t\tEnglish - Zimbabwe\n";
		this.longdescription    += "et\t\t\tEstonian\n";
		this.longdescription    += "et-EE\t\t\tEstonian - Estonia\n";
		this.longdescription    += "fo\t\t\tFaroese\n";
		this.longdescription    += "fo-FO\t\t\tFaroese - Faroe Islands\n";
		this.longdescription    += "fa\t\t\tFarsi\n";
		this.longdescription    += "fa-IR\t\t\tFarsi - Iran\n";
		this.longdescription    += "fi\t\t\tFinnish\n";
		this.longdescription    += "fi-FI\t\t\tFinnish - Finland\n";
		this.longdescription    += "fr\t\t\tFrench\n";
		this.longdescription    += "fr-BE\t\t\tFrench - Belgium\n";
		this.longdescription    += "fr-CA\t\t\tFrench - Canada\n";
		this.longdescription    += "fr-FR\t\t\tFrench - France\n";
		this.longdescription    += "fr-LU\t\t\tFrench - Luxembourg\n";
		this.longdescription    += "fr-MC\t\t\tFrench - Monaco\n";
		this.longdescription    += "fr-CH\t\t\tFrench - Switzerland\n";
		this.longdescription    += "gl\t\t\tGalician\n";
		this.longdescription    += "gl-ES\t\t\tGalician - Galician\n";
		this.longdescription    += "ka\t\t\tGeorgian\n";
		this.longdescription    += "ka-GE\t\t\tGeorgian - Georgia\n";
		this.longdescription    += "de\t\t\tGerman\n";
		this.longdescription    += "de-AT\t\t\tGerman - Austria\n";
		this.longdescription    += "de-DE\t\t\tGerman - Germany\n";
		this.longdescription    += "de-LI\t\t\tGerman - Liechtenstein\n";
		this.longdescription    += "de-LU\t\t\tGerman - Luxembourg\n";
		this.longdescription    += "de-CH\t\t\tGerman - Switzerland\n";
		this.longdescription    += "el\t\t\tGreek\n";
		this.longdescription    += "el-GR\t\t\tGreek - Greece\n";
		this.longdescription    += "gu\t\t\tGujarati\n";
		this.longdescription    += "gu-IN\t\t\tGujarati - India\n";
		this.longdescription    += "he\t\t\tHebrew\n";
		this.longdescription    += "he-IL\t\t\tHebrew - Israel\n";
		this.longdescription    += "hi\t\t\tHindi\n";
		this.longdescription    += "hi-IN\t\t\tHindi - India\n";
		this.longdescription    += "hu\t\t\tHungarian\n";
		this.longdescription    += "hu-HU\t\t\tHungarian - Hungary\n";
		this.longdescription    += "is\t\t\tIcelandic\n";
		this.longdescription    += "is-IS\t\t\tIcelandic - Iceland\n";
		this.longdescription    += "id\t\t\tIndonesian\n";
		this.longdescription    += "id-ID\t\t\tIndonesian - Indonesia\n";
		this.longdescription    += "it\t\t\tItalian\n";
		this.longdescription    += "it-IT\t\t\tItalian - Italy\n";
		this.longdescription    += "it-CH\t\t\tItalian - Switzerland\n";
		this.longdescription    += "ja\t\t\tJapanese\n";
		this.longdescription    += "ja-JP\t\t\tJapanese - Japan\n";
		this.longdescription    += "kn\t\t\tKannada\n";
		this.longdescription    += "kn-IN\t\t\tKannada - India\n";
		this.longdescription    += "kk\t\t\tKazakh\n";
		this.longdescription    += "kk-KZ\t\t\tKazakh - Kazakhstan\n";
		this.longdescription    += "kok\t\t\tKonkani\n";
		this.longdescription    += "kok-IN\t\t\tKonkani - India\n";
		this.longdescription    += "ko\t\t\tKorean\n";
		this.longdescription    += "ko-KR\t\t\tKorean - Korea\n";
		this.longdescription    += "ky\t\t\tKyrgyz\n";
		this.longdescription    += "ky-KZ\t\t\tKyrgyz - Kazakhstan\n";
		this.longdescription    += "lv\t\t\tLatvian\n";
		this.longdescription    += "lv-LV\t\t\tLatvian - Latvia\n";
		this.longdescription    += "lt\t\t\tLithuanian\n";
		this.longdescription    += "lt-LT\t\t\tLithuanian - Lithuania\n";
		this.longdescription    += "mk\t\t\tMacedonian\n";
		this.longdescription    += "mk-MK\t\t\tMacedonian - FYROM\n";
		this.longdescription    += "ms\t\t\tMalay\n";
		this.longdescription    += "ms-BN\t\t\tMalay - Brunei\n";
		this.longdescription    += "ms-MY\t\t\tMalay - Malaysia\n";
		this.longdescription    += "mr\t\t\tMarathi\n";
		this.longdescription    += "mr-IN\t\t\tMarathi - India\n";
		this.longdescription    += "mn\t\t\tMongolian\n";
		this.longdescription    += "mn-MN\t\t\tMongolian - Mongolia\n";
		this.longdescription    += "no\t\t\tNorwegian\n";
		this.longdescription    += "nb-NO\t\t\tNorwegian ( Bokmål ) - Norway\n";
		this.longdescription    += "nn-NO\t\t\tNorwegian (Nynorsk) - Norway\n";
		this.longdescription    += "pl\t\t\tPolish\n";
		this.longdescription    += "pl-PL\t\t\tPolish - Poland\n";
		this.longdescription    += "pt\t\t\tPortuguese\n";
		this.longdescription    += "pt-BR\t\t\tPortuguese - Brazil\n";
		this.longdescription    += "pt-PT\t\t\tPortuguese - Portugal\n";
		this.longdescription    += "pa\t\t\tPunjabi\n";
		this.longdescription    += "pa-IN\t\t\tPunjabi - India\n";
		this.longdescription    += "ro\t\t\tRomanian\n";
		this.longdescription    += "ro-RO\t\t\tRomanian - Romania\n";
		this.longdescription    += "ru\t\t\tRussian\n";
		this.longdescription    += "ru-RU\t\t\tRussian - Russia\n";
		this.longdescription    += "sa\t\t\tSanskrit\n";
		this.longdescription    += "sa-IN\t\t\tSanskrit - India\n";
		this.longdescription    += "Cy-sr-SP\t\tSerbian (Cyrillic) - Serbia\n";
		this.longdescription    += "Lt-sr-SP\t\tSerbian (Latin) - Serbia\n";
		this.longdescription    += "sk\t\t\tSlovak\n";
		this.longdescription    += "sk-SK\t\t\tSlovak - Slovakia\n";
		this.longdescription    += "sl\t\t\tSlovenian\n";
		this.longdescription    += "sl-SI\t\t\tSlovenian - Slovenia\n";
		this.longdescription    += "es\t\t\tSpanish\n";
		this.longdescription    += "es-AR\t\t\tSpanish - Argentina\n";
		this.longdescription    += "es-BO\t\t\tSpanish - Bolivia\n";
		this.longdescription    += "es-CL\t\t\tSpanish - Chile\n";
		this.longdescription    += "es-CO\t\t\tSpanish - Colombia\n";
		this.longdescription    += "es-CR\t\t\tSpanish - Costa Rica\n";
		this.longdescription    += "es-DO\t\t\tSpanish - Dominican Republic\n";
		this.longdescription    += "es-EC\t\t\tSpanish - Ecuador\n";
		this.longdescription    += "es-SV\t\t\tSpanish - El Salvador\n";
		this.longdescription    += "es-GT\t\t\tSpanish - Guatemala\n";
		this.longdescription    += "es-HN\t\t\tSpanish - Honduras\n";
		this.longdescription    += "es-MX\t\t\tSpanish - Mexico\n";
		this.longdescription    += "es-NI\t\t\tSpanish - Nicaragua\n";
		this.longdescription    += "es-PA\t\t\tSpanish - Panama\n";
		this.longdescription    += "es-PY\t\t\tSpanish - Paraguay\n";
		this.longdescription    += "es-PE\t\t\tSpanish - Peru\n";
		this.longdescription    += "es-PR\t\t\tSpanish - Puerto Rico\n";
		this.longdescription    += "es-ES\t\t\tSpanish - Spain\n";
		this.longdescription    += "es-UY\t\t\tSpanish - Uruguay\n";
		this.longdescription    += "es-VE\t\t\tSpanish - Venezuela\n";
		this.longdescription    += "sw\t\t\tSwahili\n";
		this.longdescription    += "sw-KE\t\t\tSwahili - Kenya\n";
		this.longdescription    += "sv\t\t\tSwedish\n";
		this.longdescription    += "sv-FI\t\t\tSwedish - Finland\n";
		this.longdescription    += "sv-SE\t\t\tSwedish - Sweden\n";
		this.longdescription    += "syr\t\t\tSyriac\n";
		this.longdescription    += "syr-SY\t\t\tSyriac - Syria\n";
		this.longdescription    += "ta\t\t\tTamil\n";
		this.longdescription    += "ta-IN\t\t\tTamil - India\n";
		this.longdescription    += "tt\t\t\tTatar\n";
		this.longdescription    += "tt-RU\t\t\tTatar - Russia\n";
		this.longdescription    += "te\t\t\tTelugu\n";
		this.longdescription    += "te-IN\t\t\tTelugu - India\n";
		this.longdescription    += "th\t\t\tThai\n";
		this.longdescription    += "th-TH\t\t\tThai - Thailand\n";
		this.longdescription    += "tr\t\t\tTurkish\n";
		this.longdescription    += "tr-TR\t\t\tTurkish - Turkey\n";
		this.longdescription    += "uk\t\t\tUkrainian\n";
		this.longdescription    += "uk-UA\t\t\tUkrainian - Ukraine\n";
		this.longdescription    += "ur\t\t\tUrdu\n";
		this.longdescription    += "ur-PK\t\t\tUrdu - Pakistan\n";
		this.longdescription    += "uz\t\t\tUzbek\n";
		this.longdescription    += "Cy-uz-UZ\t\tUzbek (Cyrillic) - Uzbekistan\n";
		this.longdescription    += "Lt-uz-UZ\t\tUzbek (Latin) - Uzbekistan\n";
		this.longdescription    += "vi\t\t\tVietnamese\n";
		this.longdescription    += "vi-VN\t\t\tVietnamese - Vietnam\n";
		this.longname       	 = this.name + " Function";

		this.example						 = new Operator_Example();
		this.example.comment		 = "Converts a number which uses a decimal comma.";
		// "4,5" parsed under de-DE gives the decimal 4.5, which is then formatted under
		// en-US as 4.5 before quoting.
		this.example.command		 = "Evaluate(CultureGetNumber(de-DE;4,5))";
		this.examples.Add(this.example);
		
		this.example				   = new Operator_Example();
		this.example.comment	 = "Converts and adds several numbers which use a decimal comma.";
		// Produces four converted entries joined by semicolons, one for each number; the code in
		// evaluate does not sum them.
		this.example.command	 = "Evaluate(CultureGetNumber(de-DE;4,5;4,1;3,1;2,6))";
		this.examples.Add(this.example);
	}
	/// <summary>
	/// Same flow as the other operators: false only when init_evaluate fails, otherwise true, with
	/// failure reported through execution_failed.
	/// </summary>
	public override bool evaluate (ref DataRow database_row, String op, ref String result, ref DataSource datasource)
	{
		if (init_evaluate(ref database_row, op, ref datasource) == false)
			return false;
		
		// Needs a culture name plus at least one number; a lone culture name or no parameters
		// falls through to the failure block.
		if (this.parameters.Count >= 2)
		{
			if (donotsend || execution_failed)
				return true;
			
			try
			{
				decimal					dec;
				// The second argument true lets the user's regional overrides for that culture
				// apply. An empty name gives the invariant culture. An unknown name throws, which
				// the catch turns into the generic failure.
				System.IFormatProvider	locale	= new System.Globalization.CultureInfo(parameters[0], true);
				// Output always uses en-US notation, with a period as decimal separator, whatever
				// culture the input used.
				System.IFormatProvider  numberformat = new System.Globalization.CultureInfo("en-US", true);
				
				// Cleared so the loop can append entries; from here on, result no longer holds its
				// earlier value.
				result = "";
				
				// Starts at 1 because parameters[0] is the culture name, not a number.
				for (int i=1; i<parameters.Count; i++)
				{
					// Text that does not parse under the chosen culture throws a FormatException
					// and fails the whole call, not just that entry.
					dec = Convert.ToDecimal(parameters[i], locale);
					
					// A separator goes before every entry except the first, so "de-DE;4,5;4,1"
					// yields two entries with one semicolon between them.
					if (i != 1)
						result += ";";
					
					// Each converted value is wrapped by Operator.add_quotes before it is appended
					// to the list.
					result += Operator.add_quotes(Convert.ToString(dec, numberformat));
				}
				return true;
			}
			catch
			{

			}
		}
		// Reached on too few parameters or on any exception while building or parsing the
		// cultures.
		execution_failed				= true;
		execution_failed_reason = longname + " failed.";
		
		return true;
	}
}
