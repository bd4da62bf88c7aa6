/*
 * Stands in for SpottyDogSoftware.Controls.XPGroupBox (a plain group box with a caption and a
 * list of items) and for the unnamed HTML editor control of the report view (HtmlEditorControl,
 * a read-only text box showing the document's text without its tags).
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SpottyDogSoftware.Controls
{
    public class XPGroupBoxItem
    {
        public string Text = "";
    }

    public class XPGroupBox : GroupBox
    {
        public string CaptionText { get { return Text; } set { Text = value; } }
        public List<XPGroupBoxItem> XPGroupBoxItemsList = new List<XPGroupBoxItem>();
    }
}

namespace HtmlEditorControl
{
    public class HtmlEditor : TextBox
    {
        public bool IsActiveContentEnabled, IsDesignMode;

        public HtmlEditor() { Multiline = true; ReadOnly = true; ScrollBars = ScrollBars.Vertical; }

        public void LoadDocument(string html)
        {
            string s = Regex.Replace(html ?? "", @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>|</p>|</div>|</tr>", "\r\n", RegexOptions.IgnoreCase);
            Text = System.Net.WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", ""));
        }
    }
}
