/*
 * Conversions between unix time (seconds since 1970-01-01 UTC) and local DateTime values, and the
 * send time encoded in a job id: the id starts with the UTC time as yyyyMMddHHmmss, and any
 * characters after those fourteen digits only keep ids of the same second apart.
 */
using System;
using System.Globalization;

class Time
{
    static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static void unixtime_to_time(int unixtime, ref DateTime dt)
    {
        dt = unixtime_to_time(unixtime);
    }

    public static DateTime unixtime_to_time(int unixtime)
    {
        return epoch.AddSeconds(unixtime).ToLocalTime();
    }

    public static int time_to_unixtime(DateTime dt)
    {
        return (int)(dt.ToUniversalTime() - epoch).TotalSeconds;
    }

    public static bool id_to_datetime(string id, ref DateTime dt)
    {
        DateTime t;
        if (id == null || id.Length < 14 || !DateTime.TryParseExact(id.Substring(0, 14), "yyyyMMddHHmmss",
            CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out t))
            return false;
        dt = t;
        return true;
    }
}
