/*
 * Turns an HTML document into plain text: script and style blocks and comments are dropped, line
 * breaking tags (br, p, div, tr, li, headings) become line breaks, other tags are removed,
 * entities are decoded and runs of blanks are reduced to one.
 */
using System.Text.RegularExpressions;

public class StripHTML
{
    public static void doit(string html, ref string text)
    {
        string s = Regex.Replace(html == null ? "" : html, @"<!--.*?-->|<(script|style)\b[^>]*>.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"[\r\n]+", " ");
        s = Regex.Replace(s, @"<br\s*/?>|</?(p|div|tr|li|h[1-6])\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
        s = System.Web.HttpUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", ""));
        s = Regex.Replace(s, @"[ \t\u00a0]+", " ");
        text = Regex.Replace(s, @" ?(\r\n) ?(\s*\r\n)*", "$1").Trim();
    }
}
