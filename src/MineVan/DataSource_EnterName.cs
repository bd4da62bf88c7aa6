/*
 * Dialog for naming a new mailing list. It opens straight on the wizard's name-entry page, and on
 * Next it checks the typed name against existing lists and for emptiness before closing. Callers
 * read DialogResult and, when it is OK, take the name from listname. Every other way of closing,
 * including Cancel and the window's close box, reports Abort.
 */
using System;

using System.Windows.Forms;

namespace MineVan
{
    public partial class DataSource_EnterName : Form
    {
        public string listname;
        /// <summary>
        /// Set only after a name passes both checks; FormClosing turns it into the dialog result.
        /// </summary>
        bool dialogresult_ok=false;

        public DataSource_EnterName()
        {
            InitializeComponent();
        }

        private void EnterName_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dialogresult_ok)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Abort;
        }


        private void wizard1_NextButtonClick(KellermanSoftware.ThemedWizard.Wizard sender, KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs args)
        {
            // Only page 1, the name page, is validated; Load jumps there directly, skipping the
            // welcome page.
            if (wizard1.CurrentPageIndex == 1)
            {
                UserList ul = new UserList();


                // Uniqueness is checked before emptiness, so an empty name is first looked up
                // among the existing lists.
                if (!ul.isunique(this.textBox1.Text))
                {
                    this.errorProvider1.SetError(this.textBox1, Localization.localize2("This name was already used for another list. Please choose a different name."));
                    // Cancelling keeps the wizard on this page so the user can correct the name
                    // marked by the error icon.
                    args.Cancel = true;
                    return;
                }
                if (this.textBox1.Text != "")
                {
                    listname = this.textBox1.Text;
                    dialogresult_ok = true;
                    // Close raises FormClosing, which reads dialogresult_ok, so the flag has to be
                    // set before this call.
                    this.Close();
                }
                else
                {
                    this.errorProvider1.SetError(this.textBox1, Localization.localize2("Please enter a name for your list."));
                    args.Cancel = true;
                    return;
                }
            }
        }

        private void EnterName_Load(object sender, EventArgs e)
        {
            this.wizard1.CurrentPageIndex = 1;
            Localization.localize(this);
        }

        private void wizard1_CancelButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void wizard1_HelpButtonClick(object sender, EventArgs e)
        {
            Help.get(Help.CREATELIST);
        }
    }
}
