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
        /// <summary>
        /// name and description are filled only by OK and stay null after Cancel.
        /// </summary>
        public string name;
        public string description;
        private TextBox textBox_name = new TextBox();
        private TextBox textBox_description = new TextBox();
        private ErrorProvider errorProvider = new ErrorProvider();

        public NewSavedEmail(string name_, string description_)
        {
            TableLayoutPanel t = SimpleForm.table(this, "<Branding.Application_Name> :: Save Email", 420, 110);
            SimpleForm.row(t, "Name:", textBox_name, 0);
            SimpleForm.row(t, "Description:", textBox_description, 0);
            FlowLayoutPanel buttons = SimpleForm.buttons(t);
            SimpleForm.button(buttons, "Cancel", delegate { DialogResult = DialogResult.Cancel; });
            AcceptButton = SimpleForm.button(buttons, "OK", button_ok_Click);
            // The text boxes are filled in Load, after Localization.localize has run on the form,
            // rather than in the constructor.
            Load += delegate { Localization.localize(this); textBox_name.Text = name_; textBox_description.Text = description_; };
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name sets an error mark on the name field. Since
            // DialogResult is not set, the dialog stays open.
            if (textBox_name.Text.Trim() == "")
            {
                errorProvider.SetError(textBox_name, Localization.localize2("Please enter a name."));
                return;
            }
            // The name is stored trimmed; the description is stored exactly as typed.
            name = textBox_name.Text.Trim();
            description = textBox_description.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
