/*
 * Asks for the file of a file-based list; Browse opens a file dialog with the kind's filter.
 */
using System.Windows.Forms;

namespace MineVan
{
    public class DataSource_OpenFile : DataSource_Dialog
    {
        public string filename;
        private TextBox textBox1;

        public DataSource_OpenFile(string filter) : base("Select File")
        {
            textBox1 = add_row("File:", new TextBox());
            Button browse = add_row("", new Button());
            browse.Text = Localization.localize2("Browse...");
            browse.Click += delegate
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = filter;
                if (dlg.ShowDialog() == DialogResult.OK) textBox1.Text = dlg.FileName;
            };
        }

        protected override bool accept()
        {
            filename = textBox1.Text;
            return filename != "";
        }
    }
}
