/*
 * Edits the SQL text a list appends after its SELECT (e.g. WHERE ... or ORDER BY ...); the
 * list's columns are shown for reference.
 */
using System.Data;
using System.Windows.Forms;

namespace MineVan
{
    public class DataSource_Where : DataSource_Dialog
    {
        public string where;
        private TextBox textBox1;

        public DataSource_Where(DataSource ds) : base("Filter List")
        {
            string columns = "";
            if (ds.dataset != null)
                foreach (DataColumn c in ds.datatable().Columns) columns += (columns == "" ? "" : ", ") + c.ColumnName;
            Label label = add_row("Columns:", new Label());
            label.Text = columns;
            label.AutoSize = true;
            label.MaximumSize = new System.Drawing.Size(360, 0);
            textBox1 = add_row("SQL appended to SELECT:", new TextBox());
            textBox1.Multiline = true;
            textBox1.Height = 60;
            textBox1.Text = ds.where;
        }

        protected override bool accept()
        {
            where = textBox1.Text;
            return true;
        }
    }
}
