/*
 * Template function that parses a date string according to a named culture and returns it as a
 * long date string. The constructor fills the help text with one line per listed culture code.
 * evaluate builds a CultureInfo from the first argument, parses the second argument with it and
 * formats the result. The culture controls only how the input is read: the output comes from
 * DateTime.ToLongDateString, which formats with the current thread culture. The same call can
 * therefore produce different text on machines with different regional settings.
 */
using System;
using System.Data;

class Operator_CultureGetDate : Operator
{
    public Operator_CultureGetDate()
    {
        init();
        name = "CultureGetDate";
        category = "Date";
        syntax = "CultureGetDate(s1;s2)";
        shortdescription = "Converts the string s2 to the internal date format, where s1 defines the culture. The resulting string can be used in other date functions.";
        // The help text is built one line at a time: a culture code, tab characters, then its
        // display name, each line ending in a newline so entries stay separate.
        longdescription = "Valid values for culture string s1 are:\n\n";
        longdescription += "'' (empty string)\t\tinvariant culture\n";
        longdescription += "af\t\t\tAfrikaans\n";
        longdescription += "af-ZA\t\t\tAfrikaans - South Africa\n";
        longdescription += "sq\t\t\tAlbanian\n";
        longdescription += "sq-AL\t\t\tAlbanian - Albania\n";
        longdescription += "ar\t\t\tArabic\n";
        longdescription += "ar-DZ\t\t\tArabic - Algeria\n";
        longdescription += "ar-BH\t\t\tArabic - Bahrain\n";
        longdescription += "ar-EG\t\t\tArabic - Egypt\n";
        longdescription += "ar-IQ\t\t\tArabic - Iraq\n";
        longdescription += "ar-JO\t\t\tArabic - Jordan\n";
        longdescription += "ar-KW\t\t\tArabic - Kuwait\n";
        longdescription += "ar-LB\t\t\tArabic - Lebanon\n";
        longdescription += "ar-LY\t\t\tArabic - Libya\n";
        longdescription += "ar-MA\t\t\tArabic - Morocco\n";
        longdescription += "ar-OM\t\t\tArabic - Oman\n";
        longdescription += "ar-QA\t\t\tArabic - Qatar\n";
        longdescription += "ar-SA\t\t\tArabic - Saudi Arabia\n";
        longdescription += "ar-SY\t\t\tArabic - Syria\n";
        longdescription += "ar-TN\t\t\tArabic - Tunisia\n";
        longdescription += "ar-AE\t\t\tArabic - United Arab Emirates\n";
        longdescription += "ar-YE\t\t\tArabic - Yemen\n";
        longdescription += "hy\t\t\tArmenian\n";
        longdescription += "hy-AM\t\t\tArmenian - Armenia\n";
        longdescription += "az\t\t\tAzeri\n";
        // Longer codes such as this one get two tabs instead of three to keep the name column
        // aligned.
        longdescription += "Cy-az-AZ\t\tAzeri (Cyrillic) - Azerbaijan\n";
        longdescription += "Lt-az-AZ\t\tAzeri (Latin) - Azerbaijan\n";
        longdescription += "eu\t\t\tBasque\n";
        longdescription += "eu-ES\t\t\tBasque - Basque\n";
        longdescription += "be\t\t\tBelarusian\n";
        longdescription += "be-BY\t\t\tBelarusian - Belarus\n";
        longdescription += "bg\t\t\tBulgarian\n";
        longdescription += "bg-BG\t\t\tBulgarian - Bulgaria\n";
        longdescription += "ca\t\t\tCatalan\n";
        longdescription += "ca-ES\t\t\tCatalan - Catalan\n";
        longdescription += "zh-HK\t\t\tChinese - Hong Kong SAR\n";
        longdescription += "zh-MO\t\t\tChinese - Macau SAR\n";
        longdescription += "zh-CN\t\t\tChinese - China\n";
        longdescription += "zh-CHS\t\t\tChinese (Simplified)\n";
        longdescription += "zh-SG\t\t\tChinese - Singapore\n";
        longdescription += "zh-TW\t\t\tChinese - Taiwan\n";
        longdescription += "zh-CHT\t\t\tChinese (Traditional)\n";
        longdescription += "hr\t\t\tCroatian\n";
        longdescription += "hr-HR\t\t\tCroatian - Croatia\n";
        longdescription += "cs\t\t\tCzech\n";
        longdescription += "cs-CZ\t\t\tCzech - Czech Republic\n";
        longdescription += "da\t\t\tDanish\n";
        longdescription += "da-DK\t\t\tDanish - Denmark\n";
        longdescription += "div\t\t\tDhivehi\n";
        longdescription += "div-MV\t\t\tDhivehi - Maldives\n";
        longdescription += "nl\t\t\tDutch\n";
        longdescription += "nl-BE\t\t\tDutch - Belgium\n";
        longdescription += "nl-NL\t\t\tDutch - The Netherlands\n";
        // Neutral entries such as en name only a language, while regional entries such as en-GB
        // add a country; the same text can parse differently between regional entries, for example
        // 12/01/2007 is 1 December in en-US but 12 January in en-GB.
        longdescription += "en\t\t\tEnglish\n";
        longdescription += "en-AU\t\t\tEnglish - Australia\n";
        longdescription += "en-BZ\t\t\tEnglish - Belize\n";
        longdescription += "en-CA\t\t\tEnglish - Canada\n";
        longdescription += "en-CB\t\t\tEnglish - Caribbean\n";
        longdescription += "en-IE\t\t\tEnglish - Ireland\n";
        longdescription += "en-JM\t\t\tEnglish - Jamaica\n";
        longdescription += "en-NZ\t\t\tEnglish - New Zealand\n";
        longdescription += "en-PH\t\t\tEnglish - Philippines\n";
        longdescription += "en-ZA\t\t\tEnglish - South Africa\n";
        longdescription += "en-TT\t\t\tEnglish - Trinidad and Tobago\n";
        longdescription += "en-GB\t\t\tEnglish - United Kingdom\n";
        longdescription += "en-US\t\t\tEnglish - United States\n";
        longdescription += "en-ZW\t\t\tEnglish - Zimbabwe\n";
        longdescription += "et\t\t\tEstonian\n";
        longdescription += "et-EE\t\t\tEstonian - Estonia\n";
        longdescription += "fo\t\t\tFaroese\n";
        longdescription += "fo-FO\t\t\tFaroese - Faroe Islands\n";
        longdescription += "fa\t\t\tFarsi\n";
        longdescription += "fa-IR\t\t\tFarsi - Iran\n";
        longdescription += "fi\t\t\tFinnish\n";
        longdescription += "fi-FI\t\t\tFinnish - Finland\n";
        longdescription += "fr\t\t\tFrench\n";
        longdescription += "fr-BE\t\t\tFrench - Belgium\n";
        longdescription += "fr-CA\t\t\tFrench - Canada\n";
        longdescription += "fr-FR\t\t\tFrench - France\n";
        longdescription += "fr-LU\t\t\tFrench - Luxembourg\n";
        longdescription += "fr-MC\t\t\tFrench - Monaco\n";
        longdescription += "fr-CH\t\t\tFrench - Switzerland\n";
        longdescription += "gl\t\t\tGalician\n";
        longdescription += "gl-ES\t\t\tGalician - Galician\n";
        longdescription += "ka\t\t\tGeorgian\n";
        longdescription += "ka-GE\t\t\tGeorgian - Georgia\n";
        longdescription += "de\t\t\tGerman\n";
        longdescription += "de-AT\t\t\tGerman - Austria\n";
        longdescription += "de-DE\t\t\tGerman - Germany\n";
        longdescription += "de-LI\t\t\tGerman - Liechtenstein\n";
        longdescription += "de-LU\t\t\tGerman - Luxembourg\n";
        longdescription += "de-CH\t\t\tGerman - Switzerland\n";
        longdescription += "el\t\t\tGreek\n";
        longdescription += "el-GR\t\t\tGreek - Greece\n";
        longdescription += "gu\t\t\tGujarati\n";
        longdescription += "gu-IN\t\t\tGujarati - India\n";
        longdescription += "he\t\t\tHebrew\n";
        longdescription += "he-IL\t\t\tHebrew - Israel\n";
        longdescription += "hi\t\t\tHindi\n";
        longdescription += "hi-IN\t\t\tHindi - India\n";
        longdescription += "hu\t\t\tHungarian\n";
        longdescription += "hu-HU\t\t\tHungarian - Hungary\n";
        longdescription += "is\t\t\tIcelandic\n";
        longdescription += "is-IS\t\t\tIcelandic - Iceland\n";
        longdescription += "id\t\t\tIndonesian\n";
        longdescription += "id-ID\t\t\tIndonesian - Indonesia\n";
        longdescription += "it\t\t\tItalian\n";
        longdescription += "it-IT\t\t\tItalian - Italy\n";
        longdescription += "it-CH\t\t\tItalian - Switzerland\n";
        longdescription += "ja\t\t\tJapanese\n";
        longdescription += "ja-JP\t\t\tJapanese - Japan\n";
        longdescription += "kn\t\t\tKannada\n";
        longdescription += "kn-IN\t\t\tKannada - India\n";
        longdescription += "kk\t\t\tKazakh\n";
        longdescription += "kk-KZ\t\t\tKazakh - Kazakhstan\n";
        longdescription += "kok\t\t\tKonkani\n";
        longdescription += "kok-IN\t\t\tKonkani - India\n";
        longdescription += "ko\t\t\tKorean\n";
        longdescription += "ko-KR\t\t\tKorean - Korea\n";
        longdescription += "ky\t\t\tKyrgyz\n";
        longdescription += "ky-KZ\t\t\tKyrgyz - Kazakhstan\n";
        longdescription += "lv\t\t\tLatvian\n";
        longdescription += "lv-LV\t\t\tLatvian - Latvia\n";
        longdescription += "lt\t\t\tLithuanian\n";
        longdescription += "lt-LT\t\t\tLithuanian - Lithuania\n";
        longdescription += "mk\t\t\tMacedonian\n";
        longdescription += "mk-MK\t\t\tMacedonian - FYROM\n";
        longdescription += "ms\t\t\tMalay\n";
        longdescription += "ms-BN\t\t\tMalay - Brunei\n";
        longdescription += "ms-MY\t\t\tMalay - Malaysia\n";
        longdescription += "mr\t\t\tMarathi\n";
        longdescription += "mr-IN\t\t\tMarathi - India\n";
        longdescription += "mn\t\t\tMongolian\n";
        longdescription += "mn-MN\t\t\tMongolian - Mongolia\n";
        longdescription += "no\t\t\tNorwegian\n";
        longdescription += "nb-NO\t\t\tNorwegian ( Bokmål ) - Norway\n";
        longdescription += "nn-NO\t\t\tNorwegian (Nynorsk) - Norway\n";
        longdescription += "pl\t\t\tPolish\n";
        longdescription += "pl-PL\t\t\tPolish - Poland\n";
        longdescription += "pt\t\t\tPortuguese\n";
        longdescription += "pt-BR\t\t\tPortuguese - Brazil\n";
        longdescription += "pt-PT\t\t\tPortuguese - Portugal\n";
        longdescription += "pa\t\t\tPunjabi\n";
        longdescription += "pa-IN\t\t\tPunjabi - India\n";
        longdescription += "ro\t\t\tRomanian\n";
        longdescription += "ro-RO\t\t\tRomanian - Romania\n";
        longdescription += "ru\t\t\tRussian\n";
        longdescription += "ru-RU\t\t\tRussian - Russia\n";
        longdescription += "sa\t\t\tSanskrit\n";
        longdescription += "sa-IN\t\t\tSanskrit - India\n";
        longdescription += "Cy-sr-SP\t\tSerbian (Cyrillic) - Serbia\n";
        longdescription += "Lt-sr-SP\t\tSerbian (Latin) - Serbia\n";
        longdescription += "sk\t\t\tSlovak\n";
        longdescription += "sk-SK\t\t\tSlovak - Slovakia\n";
        longdescription += "sl\t\t\tSlovenian\n";
        longdescription += "sl-SI\t\t\tSlovenian - Slovenia\n";
        longdescription += "es\t\t\tSpanish\n";
        longdescription += "es-AR\t\t\tSpanish - Argentina\n";
        longdescription += "es-BO\t\t\tSpanish - Bolivia\n";
        longdescription += "es-CL\t\t\tSpanish - Chile\n";
        longdescription += "es-CO\t\t\tSpanish - Colombia\n";
        longdescription += "es-CR\t\t\tSpanish - Costa Rica\n";
        longdescription += "es-DO\t\t\tSpanish - Dominican Republic\n";
        longdescription += "es-EC\t\t\tSpanish - Ecuador\n";
        longdescription += "es-SV\t\t\tSpanish - El Salvador\n";
        longdescription += "es-GT\t\t\tSpanish - Guatemala\n";
        longdescription += "es-HN\t\t\tSpanish - Honduras\n";
        longdescription += "es-MX\t\t\tSpanish - Mexico\n";
        longdescription += "es-NI\t\t\tSpanish - Nicaragua\n";
        longdescription += "es-PA\t\t\tSpanish - Panama\n";
        longdescription += "es-PY\t\t\tSpanish - Paraguay\n";
        longdescription += "es-PE\t\t\tSpanish - Peru\n";
        longdescription += "es-PR\t\t\tSpanish - Puerto Rico\n";
        longdescription += "es-ES\t\t\tSpanish - Spain\n";
        longdescription += "es-UY\t\t\tSpanish - Uruguay\n";
        longdescription += "es-VE\t\t\tSpanish - Venezuela\n";
        longdescription += "sw\t\t\tSwahili\n";
        longdescription += "sw-KE\t\t\tSwahili - Kenya\n";
        longdescription += "sv\t\t\tSwedish\n";
        longdescription += "sv-FI\t\t\tSwedish - Finland\n";
        longdescription += "sv-SE\t\t\tSwedish - Sweden\n";
        longdescription += "syr\t\t\tSyriac\n";
        longdescription += "syr-SY\t\t\tSyriac - Syria\n";
        longdescription += "ta\t\t\tTamil\n";
        longdescription += "ta-IN\t\t\tTamil - India\n";
        longdescription += "tt\t\t\tTatar\n";
        longdescription += "tt-RU\t\t\tTatar - Russia\n";
        longdescription += "te\t\t\tTelugu\n";
        longdescription += "te-IN\t\t\tTelugu - India\n";
        longdescription += "th\t\t\tThai\n";
        longdescription += "th-TH\t\t\tThai - Thailand\n";
        longdescription += "tr\t\t\tTurkish\n";
        longdescription += "tr-TR\t\t\tTurkish - Turkey\n";
        longdescription += "uk\t\t\tUkrainian\n";
        longdescription += "uk-UA\t\t\tUkrainian - Ukraine\n";
        longdescription += "ur\t\t\tUrdu\n";
        longdescription += "ur-PK\t\t\tUrdu - Pakistan\n";
        longdescription += "uz\t\t\tUzbek\n";
        longdescription += "Cy-uz-UZ\t\tUzbek (Cyrillic) - Uzbekistan\n";
        longdescription += "Lt-uz-UZ\t\tUzbek (Latin) - Uzbekistan\n";
        longdescription += "vi\t\t\tVietnamese\n";
        longdescription += "vi-VN\t\t\tVietnamese - Vietnam\n";

        // longname is also used in the failure message that evaluate sets.
        longname = "CultureGetDate Function";
        example = new Operator_Example();
        // Under fr-FR the day comes first, so 12/01/2007 is read as 12 January 2007.
        example.command = "Evaluate(CultureGetDate(fr-FR;12/01/2007))";
        examples.Add(example);
        example = new Operator_Example();
        // Under en-US the month comes first, so the same text is read as 1 December 2007; together
        // the two examples show that the culture argument decides day and month order.
        example.command = "Evaluate(CultureGetDate(en-US;12/01/2007))";
        examples.Add(example);
    }
    /// <summary>
    /// Returns false only when op is not a CultureGetDate call; every other outcome returns true
    /// with either the result or the failure flag set.
    /// </summary>
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;
        // Exactly two arguments are required: the culture code and the date text.
        if (parameters.Count == 2)
        {
            // A row already marked not to send, or failed by an earlier function, is left without
            // parsing.
            if (donotsend || execution_failed)
                return true;

            try
            {
                DateTime dt;
                // Passing true lets the user's own Windows regional overrides apply when the named
                // culture is the user's current culture; an unknown code throws, which is caught
                // below and reported as a failure.
                IFormatProvider ifp = new System.Globalization.CultureInfo(parameters[0], true);
                // With NoCurrentDateDefault, a string holding only a time gets the date 1 January
                // of year 1 instead of today's date; text that cannot be parsed under the culture
                // throws a FormatException and ends as a failure.
                dt = DateTime.Parse(parameters[1], ifp, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                // Only the date part is returned, so any time of day in the input is dropped.
                result = dt.ToLongDateString();
                return true;
            }
            catch
            {
            }
        }
        // Both a wrong argument count and any parsing error end here; result is left unchanged,
        // the reason is recorded and true is still returned because the call was recognised.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}
