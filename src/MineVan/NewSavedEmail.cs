/*
 * Asks for the name and description of a saved e-mail. OK hands them to the caller in name and
 * description; an empty name is refused.
 */
using System;
using System.Windows.Forms;

namespace MineVan
{
    public class NewSavedEmail : Form
    {
        public string name;
        public string description;
        private TextBox textBox1 = new TextBox();
        private TextBox textBox2 = new TextBox();
        private ErrorProvider errorProvider1 = new ErrorProvider();

        public NewSavedEmail(string name_, string description_)
        {
            TableLayoutPanel t = SimpleForm.table(this, "<Branding.Application_Name> :: Save Email", 420, 110);
            SimpleForm.row(t, "Name:", textBox1, 0);
            SimpleForm.row(t, "Description:", textBox2, 0);
            FlowLayoutPanel buttons = SimpleForm.buttons(t);
            SimpleForm.button(buttons, "Cancel", delegate { DialogResult = DialogResult.Cancel; });
            AcceptButton = SimpleForm.button(buttons, "OK", button_ok_Click);
            Load += delegate { Localization.localize(this); textBox1.Text = name_; textBox2.Text = description_; };
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (textBox1.Text.Trim() == "")
            {
                errorProvider1.SetError(textBox1, Localization.localize2("Please enter a name."));
                return;
            }
            name = textBox1.Text.Trim();
            description = textBox2.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
