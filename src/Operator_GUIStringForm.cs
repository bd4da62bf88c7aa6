/*
 * Plain dialog for the GUIString function: shows the prompt and a text box, and keeps the text
 * entered in value when the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    /// <summary>
    /// Modal prompt dialog. The caller reads value after the dialog has closed.
    /// </summary>
    public class Operator_GUIStringForm : Form
    {
        /// <summary>
        /// Stays "" until the form closes and then holds the text box contents.
        /// </summary>
        public string value = "";
        TextBox textbox = new TextBox();

        public Operator_GUIStringForm(string prompt)
        {
            Text = "GUIString";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 110);

            Label label = new Label();
            label.Text = prompt;
            label.SetBounds(10, 10, 340, 30);
            textbox.SetBounds(10, 45, 340, 20);
            Button ok = new Button();
            ok.Text = "OK";
            // With a DialogResult set on the buttons, clicking either one closes a dialog shown
            // with ShowDialog and sets its result, with no click handler needed.
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(194, 75, 75, 25);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(275, 75, 75, 25);
            // Enter triggers OK and Escape triggers Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label, textbox, ok, cancel });
            // The text is copied on every close, Cancel included, so the caller must check the
            // DialogResult to tell OK from Cancel.
            FormClosing += delegate { value = textbox.Text; };
        }
    }
}
