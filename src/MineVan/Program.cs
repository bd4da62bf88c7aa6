/*
 * Entry point that starts the dictionary load on a background thread, prepares operators, and
 * quits when Branding.get fails. A "scheduler" argument runs the scheduled jobs without any
 * window. Otherwise it shows the start screen, applies the saved language, and opens the language
 * and agreement flow or the login form.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Security;
using System.Security.Principal;
using System.Threading;

namespace MineVan
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Dictionaries load concurrently with the rest of start-up; nothing here waits for
            // that thread to finish.
            Thread t = new Thread(new ThreadStart(Dictionaries.init));
            t.Start();

            Garbage.new_garbage();

            if (Branding.get() == false)
            {
                return;
            }

            Operators.init();

            // Other arguments are ignored and the interactive start-up continues.
            if (args.Length > 0)
            {
                CommandLine c = new CommandLine();
                c.init(args);
                if (c["scheduler"] != null)
                {
                    HandleScheduledTasks.doit();
                    return;
                }
                if (c["user"] != null)
                {
                    CreateEmail.send_command_line(c);
                    return;
                }
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Startscreen s = new Startscreen();
            s.ShowDialog();

            Config c_ = new LocalConfig();
            c_.read();

            string o = "";
            string n = "";

            // An unreadable stored language leaves Localization.language unchanged.
            if (c_.get("Language", ref n))
            {
                try
                {
                    Localization.language = Convert.ToInt32(n);
                }
                catch
                {
                }
            }

            // A missing agreement flag and any value other than "true" both lead to the language
            // choice and then the intro.
            if (c_.get("enduseragreementdisplayed", ref o) == false)
            {
                ChooseLanguage c2 = new ChooseLanguage();
                c2.ShowDialog();

                Intro intro = new Intro();
                intro.Visible = true;
            }
            else if (o != "true")
            {
                ChooseLanguage c2 = new ChooseLanguage();
                c2.ShowDialog();

                Intro intro = new Intro();
                intro.Visible = true;
            }
            else
            {
                LoginForm login = new LoginForm(true, "", false);
                login.Visible = true;
            }

            // Application.Run without a form keeps the message loop alive for the windows opened
            // above. If Global.exit was set during the dialogs, the loop is skipped.
            if (Global.exit == false)
            {
                Application.Run();
            }
        }
    }
}
