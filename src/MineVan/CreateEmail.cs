/*
 * The window to write an e-mail to a list: the list (given, or chosen through OpenDatabase), the
 * sender's name, the To template, the subject, the text and HTML parts and the tracking options.
 * Send runs the link check (InvalidURLs) and the spam check (SpamProtection), fills an Email and
 * hands it to the server. Open/Save keeps drafts as saved e-mails, each a MIME message on the
 * server whose To holds the template before a placeholder address. send_command_line sends
 * without a window for the command line's /user /pass /list /subject /loadhtml /loadtext.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MineVan
{
    public class CreateEmail : Form
    {
        private DataSource datasource;
        private Label label_list = new Label();
        private TextBox textBox_from = new TextBox();
        private TextBox textBox_to = new TextBox();
        private TextBox textBox_subject = new TextBox();
        private TextBox textBox_text = new TextBox();
        private TextBox textBox_html = new TextBox();
        private CheckBox checkBox_text = new CheckBox();
        private CheckBox checkBox_html = new CheckBox();
        private CheckBox checkBox_opened = new CheckBox();
        private CheckBox checkBox_clicked = new CheckBox();
        private CheckBox checkBox_geolocation = new CheckBox();
        private CheckBox checkBox_forwarded = new CheckBox();
        private CheckBox checkBox_readingtime = new CheckBox();
        private CheckBox checkBox_anonymize = new CheckBox();
        private const string title = "<Branding.Application_Name> :: Create Email";

        /// <summary>
        /// The list is kept in datasource. Choosing another list later changes only that field.
        /// </summary>
        public CreateEmail(ref DataSource ds)
        {
            datasource = ds;
            TableLayoutPanel t = SimpleForm.table(this, title, 680, 640);
            FlowLayoutPanel list = new FlowLayoutPanel();
            list.AutoSize = true;
            label_list.AutoSize = true;
            list.Controls.Add(label_list);
            SimpleForm.button(list, "Choose list...", button_list_Click);
            SimpleForm.row(t, "List:", list, 0);
            SimpleForm.row(t, "From (name):", textBox_from, 0);
            SimpleForm.row(t, "To (name template):", textBox_to, 0);
            SimpleForm.row(t, "Subject:", textBox_subject, 0);
            checkBox_text.Text = "Send text part:";
            checkBox_html.Text = "Send HTML part:";
            SimpleForm.row(t, "", checkBox_text, 0);
            SimpleForm.row(t, "", textBox_text, 150);
            SimpleForm.row(t, "", checkBox_html, 0);
            SimpleForm.row(t, "", textBox_html, 150);
            foreach (TextBox tb in new TextBox[] { textBox_text, textBox_html })
            {
                tb.Multiline = true;
                tb.ScrollBars = ScrollBars.Both;
                tb.AcceptsReturn = true;
            }
            // Typing into a part ticks its box. Setting the text from code does the same, which is
            // why load sets the boxes only after the texts, and why the command line's loaded
            // files mark their parts for sending.
            textBox_text.TextChanged += delegate { checkBox_text.Checked = true; };
            textBox_html.TextChanged += delegate { checkBox_html.Checked = true; };

            // each tracking option with its settings default and the feature it needs (-1: none)
            NetConfig netconfig = new NetConfig();
            netconfig.read(false);
            // A flat array in groups of four: check box, label, settings key and required feature.
            // The loop steps by 4 over the six groups.
            object[] options = {
                checkBox_opened, "Track opened emails", "default_TrackOpenedEmails", Features.TRACK_OPENED_EMAILS,
                checkBox_clicked, "Track clicked links", "default_TrackClickedLinks", Features.TRACK_CLICKED_LINKS,
                checkBox_geolocation, "Geolocation", "default_ActivateGeolocation", Features.TRACK_GEOLOCATION,
                checkBox_forwarded, "Track forwarded emails", "default_TrackForwardedEmails", Features.TRACK_FORWARDED_EMAILS,
                checkBox_readingtime, "Track reading time", "default_TrackReadingTime", Features.TRACK_READING_TIME,
                checkBox_anonymize, "Anonymize statistics", "default_TrackAnonymized", -1 };
            FlowLayoutPanel tracking = new FlowLayoutPanel();
            tracking.AutoSize = true;
            for (int i = 0; i < options.Length; i += 4)
            {
                CheckBox cb = (CheckBox)options[i];
                int feature = (int)options[i + 3];
                string value = "";
                netconfig.get((string)options[i + 2], ref value);
                cb.Text = (string)options[i + 1];
                cb.AutoSize = true;
                // Anonymize, with no feature, is ticked only when the stored value is exactly "1".
                // The others are ticked unless the value is "0" or "False", so a missing key ("")
                // counts as on when the feature is owned.
                cb.Checked = feature == -1 ? value == "1" : value != "0" && value != "False" && Features.has_feature(feature);
                if (feature != -1)
                    cb.CheckedChanged += delegate { if (cb.Checked && !Features.has_feature_popup(feature)) cb.Checked = false; };
                tracking.Controls.Add(cb);
            }
            SimpleForm.row(t, "Tracking:", tracking, 0);
            string from = "";
            netconfig.get("From", ref from);
            // The sender name is stored as UTF-8 by send_email and converted back here.
            textBox_from.Text = UTF8.ToStr(from);

            FlowLayoutPanel buttons = SimpleForm.buttons(t);
            SimpleForm.button(buttons, "Close", delegate { Close(); });
            SimpleForm.button(buttons, "Send", delegate { if (send_email(0)) Close(); });
            SimpleForm.button(buttons, "Open/Save...", button_opensave_Click);
            show_list();
            Load += new EventHandler(CreateEmail_Load);
        }

        private void CreateEmail_Load(object sender, EventArgs e)
        {
            // The sender name is saved and restored around Localization.localize, so the value
            // read from the settings comes through unchanged. show_list then runs again after
            // localizing.
            string from = textBox_from.Text;
            Localization.localize(this);
            textBox_from.Text = from;
            show_list();
        }

        private void show_list()
        {
            label_list.Text = datasource == null ? Localization.localize2("(no list chosen)") : datasource.name;
        }

        private void button_list_Click(object sender, EventArgs e)
        {
            OpenDatabase od = new OpenDatabase();
            if (od.ShowDialog() == DialogResult.OK)
                datasource = od.datasource;
            show_list();
        }

        private bool warn(string text)
        {
            MyMessageBox.Show(Localization.localize2(text), Localization.localize2(title), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Returns false so callers can write return warn(...).
            return false;
        }

        private Email make_email()
        {
            Email email = new Email();
            email.datasource = datasource;
            email.send_text = email.textpart_changed = checkBox_text.Checked;
            email.send_html = email.htmlpart_changed = checkBox_html.Checked;
            email.plaintext = textBox_text.Text;
            email.html = textBox_html.Text;
            email.subject = email.subject_unmodified = textBox_subject.Text;
            // Joins the trimmed template with the address token. For example, "Dear [Name]"
            // becomes "Dear [Name] <[ApplicationEmailAddressToken]>", and an empty template gives
            // only "<[ApplicationEmailAddressToken]>".
            email.to = (textBox_to.Text.Trim() == "" ? "" : textBox_to.Text.Trim() + " ") + "<[ApplicationEmailAddressToken]>";
            // Quotes are removed from the name before it is wrapped in quotes, and the address is
            // the logged-in Server.username.
            email.from = "\"" + textBox_from.Text.Replace("\"", "") + "\" <" + Server.username + ">";
            // Clicked links (2) takes precedence over opened (1). With neither box ticked,
            // tracking is 0.
            email.tracking = checkBox_clicked.Checked ? 2 : checkBox_opened.Checked ? 1 : 0;
            email.geolocation = checkBox_geolocation.Checked;
            email.track_forwarded_emails = checkBox_forwarded.Checked;
            email.track_reading_time = checkBox_readingtime.Checked;
            email.anonymize_statistics = checkBox_anonymize.Checked;
            email.delivery_time = 0;
            return email;
        }

        /// <summary>
        /// The checks before sending: a list, a part to send, the unsubscription link in every part
        /// sent, the links (without a window when windows are hidden, where any finding stops the
        /// mailing) and the spam check over the text and the list's addresses.
        /// </summary>
        private bool check(Email email)
        {
            if (datasource == null)
                return warn("Please choose a list.");
            if (!email.send_text && !email.send_html)
                return warn("Please write a text or an HTML part.");
            // Each part that is sent is checked on its own. A part that is not sent needs no link.
            if ((email.send_text && email.plaintext.IndexOf("[UNSUBSCRIPTIONLINK]") == -1) ||
                (email.send_html && email.html.IndexOf("[UNSUBSCRIPTIONLINK]") == -1))
                return warn("Each part you send must contain the unsubscription link [UNSUBSCRIPTIONLINK].");
            InvalidURLs iu = new InvalidURLs(email.send_text ? email.plaintext : "", email.send_html ? email.html : "", email.subject);
            // With hidden windows, the result of iu.check() decides. Otherwise, the dialog must
            // end with OK.
            if (Global.HideWindows() ? !iu.check() : iu.ShowDialog() != DialogResult.OK)
                return warn("The email contains invalid links or code.");

            // The reasons are cleared first because they are read back through static methods
            // after this check.
            SpamProtection.spamreasons_clear();
            SpamProtection sp = new SpamProtection();
            sp.add_message(email.subject + "\n" + (email.send_text ? email.plaintext : "") + "\n" + (email.send_html ? email.html : ""));
            // limit is turned off before open_table. The spam check then reads the address field
            // of every row in the opened table.
            datasource.limit = false;
            datasource.open_table();
            foreach (DataRow row in datasource.datatable().Rows)
                sp.add_email_address(row[datasource.email_address_field].ToString());
            sp.add_email_addresses_finalize();
            // A certain spam result stops the mailing. A possible one asks the user, and only Yes
            // continues.
            if (SpamProtection.getstatus() == SpamProtection.SPAMSURE)
                return warn(Localization.localize2("Your email was classified as spam and cannot be sent. Reasons:\n") + SpamProtection.get_spamreasons());
            if (SpamProtection.getstatus() == SpamProtection.SPAMPOSSIBLE &&
                MyMessageBox.Show(Localization.localize2("Your email may be classified as spam. Send it anyway? Reasons:\n") + SpamProtection.get_spamreasons(),
                    Localization.localize2(title), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return false;
            return true;
        }

        /// <summary>
        /// mode is 0 from the window and 1 from send_command_line. The sender name is saved to the
        /// settings before sending, so it is kept even when the send fails.
        /// </summary>
        private bool send_email(int mode)
        {
            Email email = make_email();
            if (!check(email))
                return false;
            NetConfig netconfig = new NetConfig();
            netconfig.read();
            netconfig.set("From", UTF8.ToUTF8(textBox_from.Text));
            netconfig.write();
            try
            {
                email.send(mode);
            }
            catch (Exception ex)
            {
                return warn(Localization.localize2("The email could not be sent: ") + ex.Message);
            }
            MyMessageBox.Show(Localization.localize2("Your email has been handed to the server for delivery. Emails sent: ") + email.sent_emails, Localization.localize2(title));
            return true;
        }

        /// <summary>
        /// A header text: quoted when it is a display name and plain ASCII, else an encoded word.
        /// </summary>
        private static string header(string s, bool name)
        {
            // UTF-8 uses one byte only for U+0000 to U+007F, so equal counts mean pure ASCII. For
            // example, "Jörg" has 4 characters but 5 bytes, so it becomes =?utf-8?B?...?=. An
            // empty name is returned as "" without quotes.
            if (Encoding.UTF8.GetByteCount(s) == s.Length)
                return name && s != "" ? "\"" + s.Replace("\"", "") + "\"" : s;
            return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(s)) + "?=";
        }

        private static string part(string boundary, string type, string body)
        {
            // Each part opens with the boundary line, and its UTF-8 body is base64 with line
            // breaks inserted.
            return "--" + boundary + "\r\nContent-Type: " + type + "; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n"
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(body), Base64FormattingOptions.InsertLineBreaks) + "\r\n";
        }

        /// <summary>
        /// The draft as a MIME message (ASCII only, as NetFile stores one byte per character).
        /// </summary>
        private string mailmessage()
        {
            string boundary = "=_MineVan_Part";
            // Both parts are always written, whatever the boxes show. The box states travel
            // separately as text_changed and html_changed. A placeholder address follows the To
            // template and is stripped again by load.
            return "From: " + header(textBox_from.Text, true) + " <" + Server.username + ">\r\n"
                + "To: " + header(textBox_to.Text.Trim(), true) + " <DUMMYADDRESS@ZENDENEX.COM>\r\n"
                + "Subject: " + header(textBox_subject.Text, false) + "\r\n"
                + "MIME-Version: 1.0\r\nContent-Type: multipart/alternative; boundary=\"" + boundary + "\"\r\n\r\n"
                + part(boundary, "text/plain", textBox_text.Text) + part(boundary, "text/html", textBox_html.Text)
                + "--" + boundary + "--\r\n";
        }

        private void load(SavedEmail savedemail)
        {
            // The saved message is written to a fixed file name in the cache folder and parsed
            // from there, so each load overwrites the previous file.
            string tmpFileName = Paths.cachedir() + "tmpemail";
            LocalFile.string_to_file(savedemail.get_mailmessage(), tmpFileName);
            Rebex.Mail.MailMessage msg = new Rebex.Mail.MailMessage();
            msg.Load(tmpFileName);
            textBox_text.Text = msg.BodyText;
            textBox_html.Text = msg.BodyHtml;
            textBox_subject.Text = msg.Subject;
            // Removes the placeholder together with its leading space, then removes it alone for a
            // To that had no name.
            textBox_to.Text = msg.To.ToString().Replace(" <DUMMYADDRESS@ZENDENEX.COM>", "").Replace("DUMMYADDRESS@ZENDENEX.COM", "");
            checkBox_text.Checked = savedemail.text_changed;
            checkBox_html.Checked = savedemail.html_changed;
        }

        private void button_opensave_Click(object sender, EventArgs e)
        {
            // The current window is packed as a draft so the selection dialog can save it.
            // Choosing an entry with OK loads that entry back.
            SavedEmail draft = new SavedEmail();
            draft.set_mailmessage(mailmessage());
            draft.text_changed = checkBox_text.Checked;
            draft.html_changed = checkBox_html.Checked;
            ListItemSelect form = new ListItemSelect(draft);
            if (form.ShowDialog() == DialogResult.OK)
                load((SavedEmail)form.selected);
        }

        /// <summary>
        /// Logs in, opens the list named by /list and sends /subject with the parts read from the
        /// /loadhtml and /loadtext files; no window is shown (Global.HideWindows).
        /// </summary>
        internal static bool send_command_line(CommandLine c)
        {
            // A successful login sets Server.username, which make_email uses as the sender
            // address.
            if (!Login.login(c["user"], c["pass"]))
            {
                Log.add("Login failed.");
                return false;
            }
            DataSource ds = null;
            NetConfig netconfig = new NetConfig();
            netconfig.read(false);
            // Lists are matched by name, and their open string is read from the settings under the
            // list's key. Each match overwrites ds, so with duplicate names the last match
            // decides, and a failed open there leaves ds null.
            foreach (ListItem li in new ListItems().get_all((new UserList()).ListItemName))
            {
                string open_string = "";
                if (li.name == c["list"] && netconfig.get(li.key, ref open_string))
                {
                    ds = new DataSource();
                    if (!new DataSources().open_by_string(li.key, open_string, ref ds))
                        ds = null;
                }
            }
            if (ds == null)
            {
                Log.add("Cannot open list '" + c["list"] + "'.");
                return false;
            }
            CreateEmail form = new CreateEmail(ref ds);
            // A missing /subject gives an empty subject.
            form.textBox_subject.Text = c["subject"] ?? "";
            if (c["loadtext"] != null)
                form.textBox_text.Text = File.ReadAllText(c["loadtext"]);
            if (c["loadhtml"] != null)
                form.textBox_html.Text = File.ReadAllText(c["loadhtml"]);
            return form.send_email(1);
        }
    }
}
