/*
 * A wizard dialog that lets the user pick one name from a list the caller passes in, and reports
 * the choice through the public table field and the form's DialogResult. Load copies the names
 * into the list box. With no names the form closes and throws; with exactly one, that name is
 * taken without asking. Double-clicking a name or pressing Next on the list page records it and
 * closes, and FormClosing turns the recorded flag into OK or Abort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MineVan
{
    public partial class DataSource_SelectTable : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataSource_SelectTable"/> class.
        /// </summary>
        /// <param name="tables_">The tables_.</param>
        public DataSource_SelectTable(ref List<string> tables_)
            : base()
        {
            InitializeComponent();
            // The caller's list is kept by reference and only read here; Load copies it into the
            // list box.
            tables = tables_;
        }
        /// <summary>
        /// The table
        /// </summary>
        public string table;
        /// <summary>
        /// The tables
        /// </summary>
        private List<string> tables;
        /// <summary>
        /// The dialogresult_ ok
        /// </summary>
        private bool dialogresult_ok;
        /// <summary>
        /// Handles the DoubleClick event of the listBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            // Needs exactly one selected item, so a double-click on empty space leaves the dialog
            // open.
            if (listBox1.SelectedItems.Count == 1)
            {
                table = (string)listBox1.SelectedItem;
                // The flag must be set before Close, because FormClosing reads it to choose OK
                // rather than Abort.
                dialogresult_ok = true;
                Close();
            }
        }
        /// <summary>
        /// Handles the Load event of the SelectTable control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <exception cref="MyException">Database does not contain tables</exception>
        private void SelectTable_Load(object sender, EventArgs e)
        {
            // Index 1 is the page that holds the list box, so the welcome page is skipped.
            this.wizard1.CurrentPageIndex = 1;
            foreach (string s in tables)
            {
                listBox1.Items.Add(s);
            }
            if (listBox1.Items.Count == 0)
            {
                Close();
                // The flag is still false here, so closing gives Abort before the error is raised.
                throw new MyException("Database does not contain tables");
            }
            if (listBox1.Items.Count == 1)
            {
                dialogresult_ok = true;
                // With one name there is nothing to choose, so it is taken directly and the dialog
                // closes as OK.
                table = tables[0];
                Close();
            }
            Localization.localize(this);
        }
        /// <summary>
        /// Handles the FormClosing event of the SelectTable control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void SelectTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every way of closing passes here, including the wizard's cancel button and the
            // window's close box, so the result is OK only when a name was recorded.
            if (dialogresult_ok)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
        }
        /// <summary>
        /// Handles the NextButtonClick event of the wizard1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs"/> instance containing the event data.</param>
        private void wizard1_NextButtonClick(KellermanSoftware.ThemedWizard.Wizard sender, KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs args)
        {
            // Cancelling always stops the wizard from moving to its completion page; this handler
            // closes the form itself once a name is chosen.
            args.Cancel = true;
            if (this.wizard1.CurrentPageIndex != 1)
            {
                return;
            }
            if (listBox1.SelectedItems.Count == 1)
            {
                table = (string)listBox1.SelectedItem;
                dialogresult_ok = true;
                Close();
            }
            else
            {
                MyMessageBox.Show("Please select a table in your database.", "Please select a table.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Marks the list box so the missing choice stays visible after the message box is
                // dismissed.
                errorProvider1.SetError(listBox1, "Please select a table.");
            }
        }
        /// <summary>
        /// Handles the CancelButtonClick event of the wizard1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void wizard1_CancelButtonClick(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Handles the HelpButtonClick event of the wizard1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void wizard1_HelpButtonClick(object sender, EventArgs e)
        {
            Help.get(Help.CREATELIST);
        }
    }
}
