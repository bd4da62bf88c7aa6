/*
 * Asks where a new Access list file goes and creates it there from the template of the given mode
 * (0: empty table, 1: table with all fields); OK only when the file was made.
 */
using System.Windows.Forms;

namespace MineVan
{
    public class Datasource_SaveDatabase : DataSource_Dialog
    {
        public string filename;
        private TextBox textBox1;
        private DataSource datasource;
        private int mode;

        public Datasource_SaveDatabase(DataSource ds, int mode_) : base("Save Database")
        {
            datasource = ds;
            mode = mode_;
            textBox1 = add_row("Database file:", new TextBox());
            Button browse = add_row("", new Button());
            browse.Text = Localization.localize2("Browse...");
            browse.Click += delegate
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Microsoft Access (*.mdb)|*.mdb";
                if (dlg.ShowDialog() == DialogResult.OK) textBox1.Text = dlg.FileName;
            };
        }

        protected override bool accept()
        {
            filename = textBox1.Text;
            if (filename != "" && datasource.create_empty_access_database(filename, mode)) return true;
            MyMessageBox.Show("Cannot create database file.", "Save Database", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
    }
}
