/*
 * The end-user agreement, shown at the first start. Accepting saves "enduseragreementdisplayed"
 * in the local config and opens the login window; declining ends the program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    /// <summary>
    /// Accepting and declining both end in Close, so the real outcome is decided in
    /// Intro_FormClosed by the accepted flag.
    /// </summary>
    public class Intro : Form
    {
        /// <summary>
        /// Set only by the accept button. A close that did not come through accepting, whether from
        /// Decline or the window's own close box, then exits the program.
        /// </summary>
        private bool accepted = false;

        public Intro()
        {
            Text = "Welcome to <Branding.Application_Name>";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(480, 330);
            TextBox textBox1 = new TextBox();
            textBox1.Multiline = true;
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.SetBounds(10, 10, 460, 270);
            textBox1.Text = "End-User License Agreement\r\n\r\nThis software is provided as is, without any warranty. You may use it to send e-mails only to recipients who agreed to receive them. Unsubscriptions must be honoured.\r\n\r\nPlease read the agreement and accept it to continue.";
            Button accept = new Button();
            accept.Text = "I Accept";
            accept.SetBounds(290, 290, 85, 28);
            accept.Click += button_accept_Click;
            Button decline = new Button();
            decline.Text = "Decline";
            decline.SetBounds(385, 290, 85, 28);
            decline.Click += delegate { Close(); };
            Controls.Add(textBox1);
            Controls.Add(accept);
            Controls.Add(decline);
            Localization.localize(this);
            FormClosed += Intro_FormClosed;
        }

        /// <summary>
        /// Steps are ordered. The config is written and accepted is set before Close, because Close
        /// raises FormClosed, and that handler checks the flag. The login window is made visible
        /// first so it stays open when this one closes.
        /// </summary>
        private void button_accept_Click(object sender, EventArgs e)
        {
            Config c = new LocalConfig();
            c.read();
            c.set("enduseragreementdisplayed", "true");
            c.write();
            accepted = true;
            new LoginForm(true, "", false).Visible = true;
            Close();
        }

        private void Intro_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (accepted)
                return;
            // Sets Global.exit before Application.Exit ends the message loops.
            Global.exit = true;
            Application.Exit();
        }
    }
}
