/*
 * Asks for the server, user name, password and, when the kind wants one, the catalog (the folder
 * for mail servers). Mail servers (ipuserpass_mode 1) also choose what to fetch; those choices go
 * to aux1 as a BoolString, one '1' or '0' per SETTING_* position.
 */
using System.Windows.Forms;

namespace MineVan
{
    public class DataSource_EnterIPUserPass : DataSource_Dialog
    {
        public string username;
        public string password;
        public string serveraddress;
        public string catalog;
        public string aux1;
        private TextBox[] boxes;
        private CheckBox[] settings = new CheckBox[0];

        public DataSource_EnterIPUserPass(string source, string username_, string password_, string catalog_, bool ask_for_catalog, string usage_notes, int ipuserpass_mode, string aux1_)
            : base("Connect to Server")
        {
            aux1 = aux1_;
            if (usage_notes != "")
            {
                TextBox notes = add_row("", new TextBox());
                notes.Multiline = true;
                notes.ReadOnly = true;
                notes.ScrollBars = ScrollBars.Vertical;
                notes.Height = 100;
                notes.Text = usage_notes.Replace("\n", "\r\n");
            }
            boxes = new TextBox[] { add_row("Server:", new TextBox()), add_row("Username:", new TextBox()), add_row("Password:", new TextBox()),
                add_row(ipuserpass_mode == 1 ? "Folder:" : "Catalog:", new TextBox()) };
            boxes[0].Text = source;
            boxes[1].Text = username_;
            boxes[2].Text = password_;
            boxes[2].UseSystemPasswordChar = true;
            boxes[3].Text = catalog_;
            boxes[3].Enabled = ask_for_catalog;
            if (ipuserpass_mode == 1)
            {
                BoolString b = new BoolString(aux1_ ?? "");
                settings = new CheckBox[] { add_row("", new CheckBox()), add_row("", new CheckBox()), add_row("", new CheckBox()) };
                string[] texts = { "Download message bodies", "Unread messages only", "Unanswered messages only" };
                for (int i = 0; i < settings.Length; i++)
                {
                    settings[i].Text = Localization.localize2(texts[i]);
                    settings[i].AutoSize = true;
                    settings[i].Checked = b.get(i);
                }
            }
        }

        protected override bool accept()
        {
            serveraddress = boxes[0].Text;
            username = boxes[1].Text;
            password = boxes[2].Text;
            catalog = boxes[3].Text;
            if (settings.Length > 0)
            {
                aux1 = "";
                foreach (CheckBox c in settings) aux1 += c.Checked ? "1" : "0";
            }
            return serveraddress != "";
        }
    }
}
