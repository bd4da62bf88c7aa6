/*
 * Central dispatcher of the formula language. init fills a static table with one instance of each
 * operator. evaluate offers an expression to each entry in table order, stops at the first one
 * that claims it, and copies that operator's flags into this Operators instance. A separate static
 * key/value list lets evaluations store and read values across calls until reset_static_values
 * replaces it. init must run before evaluate, and reset_static_values must run before
 * get_static_value or set_static_value.
 */
using System.Data;
using System.Collections.Generic;

/// <summary>
/// One key/value pair in the shared static_values list.
/// </summary>
class StaticOperatorValue
{
    public string key;
    public string value;
}

class Operators
{
    /// <summary>
    /// Stays null until reset_static_values runs; both the getter and the setter dereference it.
    /// </summary>
    public static List<StaticOperatorValue> static_values;

    // ------------------------------------------------------
    public static void reset_static_values()
    {
        // Replaces the list instead of clearing it, which drops every stored pair at once.
        static_values = new List<StaticOperatorValue>();
    }

    // ------------------------------------------------------
    public static bool get_static_value(string key, ref string value)
    {
        // Linear, case-sensitive search that returns the first pair whose key matches. When
        // nothing matches, value is left unchanged and false is returned.
        foreach (StaticOperatorValue sov in static_values) {
            if (sov.key == key) {
                value = sov.value;
                return true;
            }
        }
        return false;
    }
    
    // ------------------------------------------------------
    public static void set_static_value(string key, string value)
    {
        // Always appends, even when the key already exists. Because get_static_value returns the
        // first match, the earliest value stored for a key is the one read back.
        StaticOperatorValue sov = new StaticOperatorValue();
        sov.key = key;
        sov.value = value;
            
        static_values.Add(sov);
    }

        
    // ---------------------------------------------------
    public bool                         donotsend               = false;
    /// <summary>
    /// Outcome of the last evaluate call, copied from the operator that handled it.
    /// </summary>
    public bool                         donotaddtolist          = false;
    public bool                         execution_failed        = false; 
    public bool                         returns_parameter_list  = false;
    /// <summary>
    /// Shared DoNotSend store, created on first use by operators such as PermanentError and then
    /// reused by later calls.
    /// </summary>
    public static DoNotSend             unsubscribedatabase     = null;
    public string                       execution_failed_reason = "";
    /// <summary>
    /// Must equal the number of entries init assigns, which is 113. A smaller value makes init
    /// throw IndexOutOfRangeException, and a larger one leaves null slots that evaluate would
    /// dereference.
    /// </summary>
    private static int                  num_operators           = 113;
    /// <summary>
    /// Null until init runs, so evaluate depends on init having been called.
    /// </summary>
    public static Operator[]            operators               = null;

    // ---------------------------------------------------
    public static void init()
    {
        // Each call builds a new table of fresh operator instances and discards the previous ones.
        operators = new Operator[num_operators];
        int pos = 0;
        // Order matters, because evaluate tries entries from front to back and the first operator
        // that accepts an expression wins.
        operators[pos++] = new Operator_GreaterThan();
        operators[pos++] = new Operator_Evaluate();
        operators[pos++] = new Operator_Add();
        operators[pos++] = new Operator_Sub();
        operators[pos++] = new Operator_Abs();
        operators[pos++] = new Operator_If();
        operators[pos++] = new Operator_Not();
        operators[pos++] = new Operator_DoNotSend();
        operators[pos++] = new Operator_DoNotAddToList();
        operators[pos++] = new Operator_IsEmpty();
        operators[pos++] = new Operator_Concat();
        operators[pos++] = new Operator_ToUpper();
        operators[pos++] = new Operator_ToLower();
        operators[pos++] = new Operator_StringLength();
        operators[pos++] = new Operator_Trim();
        operators[pos++] = new Operator_Substr();
        operators[pos++] = new Operator_Find();
        operators[pos++] = new Operator_Replace();
        operators[pos++] = new Operator_StartsWith();
        operators[pos++] = new Operator_EndsWith();
        operators[pos++] = new Operator_And();
        operators[pos++] = new Operator_Or();
        operators[pos++] = new Operator_Random();
        operators[pos++] = new Operator_LessThan();
        operators[pos++] = new Operator_LessThanOrEqualTo();
        operators[pos++] = new Operator_GreaterThanOrEqualTo();
        operators[pos++] = new Operator_Mul();
        operators[pos++] = new Operator_Div();
        operators[pos++] = new Operator_Mod();
        operators[pos++] = new Operator_Capitalize();
        operators[pos++] = new Operator_GettingStarted();
        operators[pos++] = new Operator_DateNow();
        operators[pos++] = new Operator_ShortDateNow();
        operators[pos++] = new Operator_TimeNow();
        operators[pos++] = new Operator_ShortTimeNow();
        operators[pos++] = new Operator_GetDate();
        operators[pos++] = new Operator_CultureGetDate();
        operators[pos++] = new Operator_Age();
        operators[pos++] = new Operator_Day();
        operators[pos++] = new Operator_Month();
        operators[pos++] = new Operator_Year();
        operators[pos++] = new Operator_GetYear();
        operators[pos++] = new Operator_GetMonth();
        operators[pos++] = new Operator_GetDay();
        operators[pos++] = new Operator_Equal();
        operators[pos++] = new Operator_HasBirthday();        
        operators[pos++] = new Operator_HasBirthdayThisMonth();
        operators[pos++] = new Operator_HasBirthdayInLessThanDays();
        operators[pos++] = new Operator_Round();
        operators[pos++] = new Operator_Floor();
        operators[pos++] = new Operator_Ceiling();
        operators[pos++] = new Operator_CultureGetNumber();
        operators[pos++] = new Operator_CultureWriteNumber();
        operators[pos++] = new Operator_ExtractNumbers();
        operators[pos++] = new Operator_ExtractDate();
        // Gender
        operators[pos++] = new Operator_GetGender();
        // Geolocation
        operators[pos++] = new Operator_GetCoordinates();
        operators[pos++] = new Operator_GetCity();
        operators[pos++] = new Operator_GetCountry();
        operators[pos++] = new Operator_GetRegion();
        // Distance
        operators[pos++] = new Operator_Distance();
        operators[pos++] = new Operator_IsNearBy();
        // Tracking     
        operators[pos++] = new Operator_HasVisited();
        operators[pos++] = new Operator_HasVisitedRoot();
        operators[pos++] = new Operator_TimeOfLastVisit();
        operators[pos++] = new Operator_TimeOfLastVisitRoot();
        operators[pos++] = new Operator_NumberOfVisits();
        // Tracking: Open Operators
        operators[pos++] = new Operator_TimeOfLastOpenedEmail();
        operators[pos++] = new Operator_NumberOfOpenedEmails();
        operators[pos++] = new Operator_HasOpenedEmail();
        operators[pos++] = new Operator_NumberOfVisitsRoot();
        // Tracking
        operators[pos++] = new Operator_GetTimeSpan();
        // Reorder
        operators[pos++] = new Operator_Reorder();
        // Regex
        operators[pos++] = new Operator_RegexIsMatch();
        operators[pos++] = new Operator_RegexMatch();
        operators[pos++] = new Operator_StringQuotation();
        // Execute
        operators[pos++] = new Operator_Execute();
        operators[pos++] = new Operator_ReadFile();
        operators[pos++] = new Operator_WriteFile();
        operators[pos++] = new Operator_AppendFile();
        operators[pos++] = new Operator_FileExists();
        operators[pos++] = new Operator_IndexOf();
        operators[pos++] = new Operator_LastIndexOf();
        // Email Address
        operators[pos++] = new Operator_GetUserFromEmailAddress();
        operators[pos++] = new Operator_GetDomainFromEmailAddress();
        operators[pos++] = new Operator_IsValidEmailAddress();
        operators[pos++] = new Operator_GetMailHeaderStringSubject();
        operators[pos++] = new Operator_GetMailHeaderStringTo();
        operators[pos++] = new Operator_HasReceivedEmail();
        operators[pos++] = new Operator_TimeOfLastReceivedEmail();
        // GUI
        operators[pos++] = new Operator_GUIString();
        // Email Address
        operators[pos++] = new Operator_Unsubscribed();
        operators[pos++] = new Operator_PermanentError();
        // Others
        operators[pos++] = new Operator_DatabaseSet();
        operators[pos++] = new Operator_GetWebPage();
        operators[pos++] = new Operator_IsNewSubscriber();
        operators[pos++] = new Operator_EvaluateString();
        operators[pos++] = new Operator_StripHTML();
        // Mobile Phone
        operators[pos++] = new Operator_IsMobilePhoneUser();
        operators[pos++] = new Operator_GetMobilePhoneOS();
        // Other
        operators[pos++] = new Operator_IsSurname();
        // Email Analysis
        operators[pos++] = new Operator_GetWord();
        operators[pos++] = new Operator_GetWordNextTo();
        operators[pos++] = new Operator_GetSentence();
        operators[pos++] = new Operator_GetLine();
        operators[pos++] = new Operator_GetLineWhichStartsWith();
        operators[pos++] = new Operator_GetSentenceWhichStartsWith();
        operators[pos++] = new Operator_GetLineWhichContains();
        operators[pos++] = new Operator_ExtractEmailAddresses();
        // External Database
        operators[pos++] = new Operator_ExternalDatabaseSet();
        operators[pos++] = new Operator_ExternalDatabaseNew();
        operators[pos++] = new Operator_ExternalDatabaseGet();
        // Database Access
        operators[pos++] = new Operator_Database();
    }

    // ---------------------------------------------------
    public void evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        // Clears the three flags for this call. execution_failed_reason and returns_parameter_list
        // are not reset, so they keep their earlier values when no operator matches.
        donotsend               = false;
        execution_failed        = false;
        donotaddtolist          = false;

        // When no operator accepts op, result is left untouched and the three flags stay false.
        for (int i = 0; i < num_operators; i++) {
            // A true return from evaluate2 means this operator handled op, so its flags are taken
            // and the search ends. Each try runs on a copy of the entry, so nested calls of one
            // function keep their own parameters.
            Operator o = operators[i].copy();
            if (o.evaluate2(ref database_row, op, ref result, ref datasource)) {
                donotsend               = o.donotsend;
                execution_failed        = o.execution_failed;
                execution_failed_reason = o.execution_failed_reason;
                donotaddtolist          = o.donotaddtolist;
                returns_parameter_list  = o.returns_parameter_list;
                return;
            }
        }
    }    
};
