/*
 * Lets the user pick the language of the program: English and each language whose translation
 * file ships. OK sets Localization.language and saves it as "Language" in the local config;
 * Cancel ends the start.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MineVan
{
    public class ChooseLanguage : Form
    {
        /// <summary>
        /// Language names by number; number N is offered when translation/N.txt ships (0 needs
        /// no file).
        /// </summary>
        public static string[] languages = { "English", "Deutsch" };
        private ListBox listBox1 = new ListBox();

        public ChooseLanguage()
        {
            Text = "Select Language";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 220);
            listBox1.SetBounds(10, 10, 240, 160);
            for (int i = 0; i < languages.Length; i++)
                if (i == 0 || File.Exists(Paths.translation_file(i)))
                    listBox1.Items.Add(new ListItemLanguage(i));
            listBox1.SelectedIndex = 0;
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(90, 180, 75, 28);
            ok.Click += button_ok_Click;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(175, 180, 75, 28);
            cancel.Click += delegate { Global.exit = true; Close(); };
            Controls.Add(listBox1);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            choose(((ListItemLanguage)listBox1.SelectedItem).language);
            Close();
        }

        public static void choose(int language)
        {
            Localization.language = language;
            Config c = new LocalConfig();
            c.read();
            c.set("Language", language);
            c.write();
        }

        class ListItemLanguage
        {
            public int language;

            public ListItemLanguage(int l)
            {
                language = l;
            }

            public override string ToString()
            {
                return languages[language];
            }
        }
    }
}
