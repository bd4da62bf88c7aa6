/*
 * Encodes strings for storage. ToUTF8 returns text with one byte per character, no newlines and
 * no leading "UTF8" unchanged, and otherwise returns "UTF8" plus the Base64 of its UTF-8 bytes;
 * ToStr reverses that.
 */
using System;
using System.Text;

class UTF8
{
    public static string ToStr(string str)
    {
        if (str == null)
            return null;

        if (str.StartsWith("UTF8") && (str.IndexOf(Global.Delimiter) == -1))
        {
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
            return utf8.GetString(System.Convert.FromBase64String(str.Substring(4, str.Length - 4)));
        }

        return str;
    }

    public static string ToUTF8(string str)
    {
        if (str == null)
            return "";

        if (str == "")
            return "";

        System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();

        // Example: "café" has 4 characters but 5 UTF-8 bytes, so it is encoded; any text
        // containing a newline, or starting with the "UTF8" marker, is encoded too.
        if (str.Length == utf8.GetBytes(str).Length && (str.IndexOf("\n") == -1) && !str.StartsWith("UTF8"))
            return str;

        return "UTF8" + System.Convert.ToBase64String(utf8.GetBytes(str));
    }
}
