/*
 * Shows the table of a data source in a grid, with a search over it. The grid can be edited only
 * when the source allows it. Tracking_Database marks the window as the view of the tracking data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    public partial class EditAddresses : Form
    {
        private DataSource datasource;
        private DataGridView datagridview = new DataGridView();
        public bool Tracking_Database;

        public EditAddresses(ref DataSource ds)
        {
            datasource = ds;
            datagridview.Dock = DockStyle.Fill;
            datagridview.ReadOnly = ds.read_only || ds.cannot_be_edited;
            datagridview.AllowUserToAddRows = datagridview.AllowUserToDeleteRows = !datagridview.ReadOnly;
            datagridview.DataSource = ds.dataset.Tables[0];
            Button search = new Button();
            search.Text = "Search";
            search.Dock = DockStyle.Top;
            search.Click += new EventHandler(search_Click);
            Controls.Add(datagridview);
            Controls.Add(search);
            ClientSize = new Size(700, 500);
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(EditAddresses_Load);
            FormClosing += new FormClosingEventHandler(EditAddresses_FormClosing);
        }

        private void EditAddresses_Load(object sender, EventArgs e)
        {
            Text = Localization.localize2(Tracking_Database ? "Tracking Database" : "Edit Addresses") + " - " + datasource.name;
            Localization.localize(this);
        }

        private void search_Click(object sender, EventArgs e)
        {
            new EditAddressesFind(ref datagridview, true).Show(this);
        }

        private void EditAddresses_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!datagridview.ReadOnly) datasource.update();
        }
    }
}
