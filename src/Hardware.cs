/*
 * Builds a machine fingerprint from WMI data, and also defines date and rounding script operators
 * plus several preset audience queries. The fingerprint path is computerid, which joins the C:
 * volume serial, the address of an IP-enabled network adapter and the first processor id, passes
 * the text to Global.MD5 and caches the outcome in the static hashed_id. Each WMI reader swallows
 * any exception and returns an empty string, so a missing part shrinks the input instead of
 * stopping the fingerprint. The operators follow the usual evaluate pattern, and the
 * MarketingResearch subclasses only set a script in code plus the field it reads.
 */
using System;
using System.Management;
using System.Data;

public class Hardware
{
    /// <summary>
    /// Cache for computerid; the empty string marks the value as not yet computed, and once set it
    /// is kept for the life of the process.
    /// </summary>
    public static string hashed_id = "";

    public static string GetVolumeSerial(string strDriveLetter)
    {
        try
        {
            // A null or empty letter falls back to drive C; the letter is wrapped into a WMI
            // object path, so 'D' queries win32_logicaldisk.deviceid="D:".
            if (strDriveLetter == "" || strDriveLetter == null)
            {
                strDriveLetter = "C";
            }
            ManagementObject dsk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + strDriveLetter + @":""");
            // Get loads the disk instance; any exception here or in reading the serial, for
            // example for an unknown drive, ends in the empty string below.
            dsk.Get();
            return dsk["VolumeSerialNumber"].ToString();
        }
        catch {;}

        return "";
    }
    public static string GetMACAddress()
    {
        try
        {
            //create out management class object using the
            //Win32_NetworkAdapterConfiguration class to get the attributes
            //of the network adapter
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");

            //create our ManagementObjectCollection to get the attributes with
            ManagementObjectCollection moc = mc.GetInstances();

            string MACAddress = String.Empty;
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"] == true)
                {
                    // The address is stored with a trailing newline, which inside computerid
                    // separates it from the processor id that follows.
                    MACAddress = mo["MacAddress"].ToString() + "\n";
                }
                // Each adapter instance is disposed as soon as it has been read.
                mo.Dispose();
            }

            // Colons are removed, so 00:1A:2B:3C:4D:5E becomes 001A2B3C4D5E followed by the
            // newline; with no IP-enabled adapter the result stays the empty string.
            MACAddress = MACAddress.Replace(":", "");
            return MACAddress;
        }
        catch { ;}

        return "";
    }
    public static string GetCPUId()
    {
        string cpuInfo = string.Empty;

        try
        {
            //Create out management class object using the
            //Win32_Processor class. This class includes attributes
            //for details about the Processor.
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            // Every processor is enumerated but only the first ProcessorId is kept; a null value
            // would make ToString throw and the method return the empty string.
            foreach (ManagementObject mo in moc)
            {
                if (cpuInfo == string.Empty)
                {
                    //The only time this will be empty is the first time through the loop
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }
            }
            return cpuInfo;
        }
        catch { ;}

        return "";
    }

    public static string computerid()
    {
        // Only the first call queries WMI; later calls return the cached hash without touching the
        // hardware again.
        if (hashed_id != "")
        {
            return hashed_id;
        }

        // The input is serial, newline, MAC text with its own trailing newline, then CPU id, e.g.
        // '1234ABCD\n001A2B3C4D5E\nABCD1234'; changing the order, separators or drive letter
        // changes the resulting hash on every machine.
        string id = GetVolumeSerial("C") + "\n" + GetMACAddress() + GetCPUId();

        hashed_id = Global.MD5(id);
        return hashed_id;
    }
}
class Operator_GetTimeSpan : Operator
{
    public Operator_GetTimeSpan()
    {
        init();

        name            =  "GetTimeSpan";
        category        =  "Date";
        syntax          =  "GetTimeSpan(s1;s2)";
        shortdescription =
            "Returns the time span between date s1 and date s2 in days.";
        longname        =  "GetTimeSpan Function";

        example         =  new Operator_Example();
        example.command =  "Evaluate(GetTimeSpan(01.01.2007;01.01.2006))";
        examples.Add(example);
    }
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if(init_evaluate(ref database_row, op, ref datasource) == false) { return false; }

        // parameter checking
        if(parameters.Count == 2)
        {
            if((donotsend)||(execution_failed))
            {
                return true;
            }

            try
            {
                // The en-US culture is used only to format the output; the two dates are parsed
                // with the computer's current culture.
                System.IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
                DateTime dt1, dt2;
                dt1     = new DateTime();
                dt2     = new DateTime();

                dt1 = DateTime.Parse(parameters[0]);
                dt2 = DateTime.Parse(parameters[1]);

                // s1 minus s2, so the sign is negative when s1 is earlier:
                // GetTimeSpan(01.01.2007;01.01.2006) gives 365, and swapping the arguments gives
                // -365.
                TimeSpan time   =  dt1-dt2;

                // TotalDays is fractional when times are part of the dates, e.g. a 12-hour gap
                // gives 0.5, written with '.' under en-US.
                result          =  Convert.ToString(time.TotalDays, culture);
                return true;
            }
            catch { ;}
        }
        execution_failed                =  true;
        execution_failed_reason         =  longname + " failed.";

        return true;
    }
}
class Operator_GetDay : Operator
{
    public Operator_GetDay()
    {
        init();

        name            =  "GetDay";
        category        =  "Date";
        syntax          =  "GetDay(s)";
        shortdescription =
            "Gets the day from date string s.";
        longname        =  name + " Function";

        example                =  new Operator_Example();
        example.command        =  "Evaluate(GetDay(12.06.2007))";

        examples.Add(example);

        example                =  new Operator_Example();
        example.command        =  "Evaluate(GetDay(CultureGetDate(en-US;12/06/2007)))";

        examples.Add(example);

        example                =  new Operator_Example();
        example.command        =  "Evaluate(GetDay(DateNow()))";

        examples.Add(example);
    }
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if(init_evaluate(ref database_row, op, ref datasource) == false) { return false; }

        // parameter checking
        if(parameters.Count == 1)
        {
            if((donotsend)||(execution_failed))
            {
                return true;
            }

            try
            {
                // Parsed with the current culture, so text like 12.06.2007 can yield day 12 or day
                // 6 depending on the machine's date order; unparseable text goes to the failure
                // branch.
                result = DateTime.Parse(parameters[0]).Day.ToString();
                return true;
            }
            catch { ;}
        }
        execution_failed                =  true;
        execution_failed_reason         =  longname + " failed.";

        return true;
    }
}
class Operator_Ceiling : Operator
{
    public Operator_Ceiling()
    {
        init();

        name            =  "Ceiling";
        category        =  "Maths";
        syntax          =  "Ceiling(n)";
        shortdescription =
            "Returns the smallest whole number greater than or equal to number n.";
        longdescription  =
            "n must be a number. "
            + "Decimal point (\".\") must be used as decimal separator. "
            + "If your numbers use another separator, have a look at the CultureGetNumber Function."
        ;

        longname        =  name + " Function";

        example         =  new Operator_Example();
        example.command =  "Evaluate(Ceiling(1.5))";

        examples.Add(example);

        example         =  new Operator_Example();
        example.command =  "Evaluate(Ceiling(2.5))";

        examples.Add(example);

        example         =  new Operator_Example();
        example.command =  "Evaluate(Ceiling(3.1))";

        examples.Add(example);

        example         =  new Operator_Example();
        example.command =  "Evaluate(Ceiling(4.7))";

        examples.Add(example);

        example         =  new Operator_Example();
        example.command =  "Evaluate(Ceiling(4.55))";

        examples.Add(example);
    }
    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if(init_evaluate(ref database_row, op, ref datasource) == false) { return false; }

        // parameter checking
        if(parameters.Count == 1)
        {
            if((donotsend)||(execution_failed))
            {
                return true;
            }

            try
            {
                System.IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
                // Parsed with en-US rules so '.' is the decimal separator; a non-number throws and
                // sets execution_failed.
                decimal num = Convert.ToDecimal(parameters[0], culture);

                // Rounds toward positive infinity: 1.5 gives 2, 3.1 gives 4, 4.55 gives 5 and -1.5
                // gives -1, written back with en-US formatting.
                result = Convert.ToString(Math.Ceiling(num), culture);
                return true;
            }
            catch { ;}
        }
        execution_failed                =  true;
        execution_failed_reason         =  longname + " failed.";

        return true;
    }
}
/// <summary>
/// Preset query whose script counts, per address, the pages visited in the last 7 days; it leaves
/// returns_value at the base class setting.
/// </summary>
class MarketingResearch_Visits7 : MarketingResearch
{
    public MarketingResearch_Visits7()
        : base()
    {
        group                       =  "Tracking";
        name                        =  "Visits7";
        description                 =  "Shows the number of visited pages in the last 7 days.";
        code                        =  "NumberOfVisitsRoot([Email_Address];http://;7)";

        MarketingResearchColumn column;
        column                      =  new MarketingResearchColumn();
        // codefieldname must match the [Email_Address] token spelled in code exactly.
        column.codefieldname        =  "[Email_Address]";
        column.description          =  "email address";
        columns.Add(column);
    }
}
class MarketingResearch_HasVisited30 : MarketingResearch
{
    public MarketingResearch_HasVisited30()
        : base()
    {
        returns_value               =  false;
        group                       =  "Tracking";
        name                        =  "Visited30";
        description                 =  "Get users who have visited your website in the last 30 days.";
        // Keeps addresses for which HasVisitedRoot over 30 days is true; all others reach
        // DoNotAddToList.
        code                        =  "If(HasVisitedRoot([Email_Address];http://;30);true;DoNotAddToList())";

        MarketingResearchColumn column;
        column                      =  new MarketingResearchColumn();
        column.codefieldname        =  "[Email_Address]";
        column.description          =  "email address";
        columns.Add(column);
    }
}
class MarketingResearch_HasNotReceivedEmail : MarketingResearch
{
    public MarketingResearch_HasNotReceivedEmail()
        : base()
    {
        returns_value               =  false;
        group                       =  "Tracking";
        name                        =  "Not Received60";
        description                 =  "Get users who have not received an email in the last 60 days.";
        // Inverted test: an address that did receive mail within 60 days reaches DoNotAddToList,
        // the rest yield the text 'Has Not Received'; the day count in the script has to match the
        // name and description.
        code                        =  "If(HasReceivedEmail([Email_Address];60);DoNotAddToList();Has Not Received)";

        MarketingResearchColumn column;
        column                      =  new MarketingResearchColumn();
        column.codefieldname        =  "[Email_Address]";
        column.description          =  "email address";
        columns.Add(column);
    }
}
class MarketingResearch_HasNotReceivedEmail30 : MarketingResearch
{
    public MarketingResearch_HasNotReceivedEmail30()
        : base()
    {
        returns_value               =  false;
        group                       =  "Tracking";
        name                        =  "Not Received30";
        description                 =  "Get users who have not received an email in the last 30 days.";
        // Same script as Not Received60 with a 30-day window.
        code                        =  "If(HasReceivedEmail([Email_Address];30);DoNotAddToList();Has Not Received)";

        MarketingResearchColumn column;
        column                  =  new MarketingResearchColumn();
        column.codefieldname    =  "[Email_Address]";
        column.description      =  "email address";
        columns.Add(column);
    }
}
class MarketingResearch_HasNotReceivedEmail7 : MarketingResearch
{
    public MarketingResearch_HasNotReceivedEmail7()
        : base()
    {
        returns_value               =  false;
        group                       =  "Tracking";
        name                        =  "Not Received7";
        description                 =  "Get users who have not received an email in the last 7 days.";
        // Same script as Not Received60 with a 7-day window.
        code                        =  "If(HasReceivedEmail([Email_Address];7);DoNotAddToList();Has Not Received)";

        MarketingResearchColumn column;
        column                      =  new MarketingResearchColumn();
        column.codefieldname        =  "[Email_Address]";
        column.description          =  "email address";
        columns.Add(column);
    }
}
