/*
 * The login window. The user name and password go to Login.login, which connects to the account
 * server while the window waits; a refused login or an empty field is shown and the window stays.
 * When start_program is set, success opens the main window and closing the window otherwise ends
 * the program. user fills the user name field ("" takes the last user name saved in the local
 * config); with login_now the window logs in at once with that user and Server.password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    public class LoginForm : Form
    {
        private bool start_program;
        private bool logged_in = false;
        private TextBox textBox_user = new TextBox();
        private TextBox textBox_password = new TextBox();
        private Label label_error = new Label();

        public LoginForm(bool start_program, string user, bool login_now)
        {
            this.start_program = start_program;
            Text = "Login";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 170);
            Label l1 = new Label();
            l1.Text = "Username:";
            l1.SetBounds(10, 15, 90, 20);
            textBox_user.SetBounds(110, 12, 200, 22);
            Label l2 = new Label();
            l2.Text = "Password:";
            l2.SetBounds(10, 50, 90, 20);
            textBox_password.SetBounds(110, 47, 200, 22);
            textBox_password.UseSystemPasswordChar = true;
            label_error.SetBounds(10, 80, 300, 40);
            label_error.ForeColor = Color.Red;
            Button button_login = new Button();
            button_login.Text = "Login";
            button_login.SetBounds(235, 130, 75, 28);
            button_login.Click += delegate { do_login(); };
            Controls.AddRange(new Control[] { l1, textBox_user, l2, textBox_password, label_error, button_login });
            AcceptButton = button_login;
            Localization.localize(this);

            if (user == "")
            {
                Config c = new LocalConfig();
                c.read(false);
                c.get("username", ref user);
            }
            textBox_user.Text = user;
            FormClosed += LoginForm_FormClosed;
            if (login_now)
            {
                textBox_password.Text = Server.password;
                Shown += delegate { do_login(); };
            }
        }

        /// <summary>
        /// Logs in with the fields' values; true when the server accepted them.
        /// </summary>
        public bool do_login()
        {
            label_error.Text = "";
            if (textBox_user.Text == "" || textBox_password.Text == "")
            {
                label_error.Text = Localization.localize2("Please enter your username and password.");
                return false;
            }
            Cursor = Cursors.WaitCursor;
            bool ok = Login.login(textBox_user.Text, textBox_password.Text);
            Cursor = Cursors.Default;
            if (!ok)
            {
                label_error.Text = Localization.localize2(Login.error_text);
                return false;
            }
            Config c = new LocalConfig();
            c.read();
            c.set("username", textBox_user.Text);
            c.write();
            logged_in = true;
            if (start_program)
                new MainWindow().Visible = true;
            Close();
            return true;
        }

        private void LoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!start_program || logged_in)
                return;
            Global.exit = true;
            Application.Exit();
        }
    }
}
