/*
 * Shows the loaded table and asks which column holds the e-mail addresses; clicking a cell picks
 * its column. With guess set, the guessed e-mail column is preselected.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace MineVan
{
    public class DataSource_SelectEmailField : DataSource_Dialog
    {
        public string column_name;
        private ComboBox comboBox1;

        public DataSource_SelectEmailField(ref DataSet ds, string title, string text, string label, bool guess) : base(title)
        {
            DataTable t = ds.Tables[0];
            Label info = add_row("", new Label());
            info.Text = Localization.localize2(text);
            info.MaximumSize = new System.Drawing.Size(360, 0);
            info.AutoSize = true;
            DataGridView grid = add_row("", new DataGridView());
            grid.Height = 200;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.DataSource = t;
            comboBox1 = add_row(label, new ComboBox());
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (DataColumn c in t.Columns) comboBox1.Items.Add(c.ColumnName);
            grid.CellClick += delegate(object s, DataGridViewCellEventArgs e) { if (e.ColumnIndex >= 0) comboBox1.SelectedItem = grid.Columns[e.ColumnIndex].DataPropertyName; };
            string column = "";
            if (guess && GuessColumn.guess_column(ref t, new GuessColumnModeEmailAddress(), ref column, new List<string>()))
                comboBox1.SelectedItem = column;
        }

        protected override bool accept()
        {
            column_name = (string)comboBox1.SelectedItem;
            return column_name != null;
        }
    }
}
