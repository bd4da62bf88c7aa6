/*
 * Wizard dialog for subscriptions that have arrived but are not yet in the list. On load it asks
 * the data source for the new rows and shows them in a read-only grid, and the radio buttons set
 * add_now. Next either closes right away (add later) or calls add_new_subscribers. If adding
 * fails, it offers to export the grid rows to an Excel or CSV file chosen in ReportExport.
 * dialogresult_ok is set on every Next press and decides in FormClosed whether the caller gets OK
 * or Abort.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MineVan
{
    public partial class NewSubscriptions : Form
    {
        /// <summary>
        /// Both has_new_subscribers and add_new_subscribers are called on this caller-supplied data
        /// source.
        /// </summary>
        DataSource datasource;
        DataSourceCSV datasource_csv;
        bool dialogresult_ok = false;

        public NewSubscriptions(ref DataSource datasource_)
        {
            InitializeComponent();
            datasource = datasource_;
        }

        /// <summary>
        /// True while radioButton1 (add now) is checked, which is the designer default.
        /// </summary>
        bool add_now = true;
        private void radiobuttonchanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                add_now = true;
            }
            else
            {
                add_now = false;
            }

            
        }

        private void NewSubscriptions_Load(object sender, EventArgs e)
        {
            DataSource datasource_inserts = new DataSource();
            // If no new subscribers are reported, the form is closed. Otherwise the grid is bound
            // to the returned dataset's table named "Table".
            if (!datasource.has_new_subscribers(
                ref datasource_inserts))
            {
                this.Close();
            }

            dataGridView1.DataSource = datasource_inserts.dataset;
            dataGridView1.DataMember = "Table";

            Localization.localize(this);
        }

        private void NewSubscriptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any Next press gives OK, whether the rows were added now, kept for later, or the add
            // failed. Cancel or the close box gives Abort.
            if (dialogresult_ok == true)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Abort;
        }

        private void wizard1_CancelButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void wizard1_NextButtonClick(KellermanSoftware.ThemedWizard.Wizard sender, KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs args)
        {
            // Cancelling the page change keeps the wizard from moving to the completion page; the
            // form closes instead.
            args.Cancel = true;
            dialogresult_ok = true;

            if (add_now == false)
            {
                this.Close();
                return;
            }

            if (!datasource.add_new_subscribers())
            {
                // When windows are hidden, MyMessageBox logs this text and returns Yes, so the
                // export dialog is opened.
                DialogResult result = MyMessageBox.Show(
@"New subscriptions could only be added partly or not at all.

Reason: Either your database is read-only or the layout has changed while your subscription form was not updated.

Do you want to save the new subscribes to a file, so you can add them manually?
If you select no, these new subscribes will be lost.",
                    "Error while adding Subscription",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation);

                if (result == DialogResult.Yes)
                {
                    Global.export_table(ref dataGridView1);
                }

            }

            this.Close();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler acts only on the button that became checked, so together the two keep
            // add_now matching the selection.
            if (radioButton2.Checked)
                add_now = false;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
                add_now = true;
        }

        
    }
}
