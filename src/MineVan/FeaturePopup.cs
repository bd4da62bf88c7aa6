/*
 * The dialog Features.has_feature_popup opens for a feature the account lacks: it names the
 * feature and offers the registration or upgrade page (the button text and address the caller
 * gives), the feature's help article, and closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    public class FeaturePopup : Form
    {
        public FeaturePopup(string feature_name, int help_topic, string url, string button_text)
        {
            Text = feature_name;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 120);
            Label label1 = new Label();
            label1.SetBounds(10, 10, 400, 60);
            label1.Text = "'" + feature_name + "' is not available with your account.";
            Button upgrade = new Button();
            upgrade.Text = button_text;
            upgrade.SetBounds(130, 80, 90, 28);
            upgrade.Click += delegate { Global.open_url(url); Close(); };
            Button help = new Button();
            help.Text = "Help";
            help.SetBounds(225, 80, 90, 28);
            help.Click += delegate { Help.get(help_topic); };
            Button close = new Button();
            close.Text = "Close";
            close.SetBounds(320, 80, 90, 28);
            close.Click += delegate { Close(); };
            Controls.Add(label1);
            Controls.Add(upgrade);
            Controls.Add(help);
            Controls.Add(close);
            CancelButton = close;
            Localization.localize(this);
        }
    }
}
