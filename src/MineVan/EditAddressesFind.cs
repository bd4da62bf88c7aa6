/*
 * Search window over a grid: each click on "Find Next" moves the current cell to the next cell,
 * after the current one and wrapping at the end, whose text contains the search text (ignoring
 * case), or equals it when whole_cell is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    public partial class EditAddressesFind : Form
    {
        private DataGridView datagridview;
        private bool whole_cell;
        private TextBox textbox = new TextBox();

        public EditAddressesFind(ref DataGridView dgv, bool whole_cell)
        {
            datagridview = dgv;
            this.whole_cell = whole_cell;
            textbox.SetBounds(8, 12, 220, 20);
            Button find = new Button();
            find.Text = "Find Next";
            find.SetBounds(236, 10, 90, 24);
            find.Click += new EventHandler(find_Click);
            Controls.Add(textbox);
            Controls.Add(find);
            AcceptButton = find;
            ClientSize = new Size(334, 44);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = Localization.localize2("Search");
        }

        private void find_Click(object sender, EventArgs e)
        {
            int columns = datagridview.Columns.Count, cells = datagridview.Rows.Count * columns;
            if (cells == 0 || textbox.Text == "") return;
            int start = datagridview.CurrentCell == null ? -1 : datagridview.CurrentCell.RowIndex * columns + datagridview.CurrentCell.ColumnIndex;
            string s = textbox.Text.ToLower();
            for (int i = 1; i <= cells; i++)
            {
                int n = (start + i) % cells;
                DataGridViewCell cell = datagridview.Rows[n / columns].Cells[n % columns];
                string v = Convert.ToString(cell.Value).ToLower();
                if (cell.Visible && (whole_cell ? v == s : v.Contains(s)))
                {
                    datagridview.CurrentCell = cell;
                    return;
                }
            }
            MyMessageBox.Show(Localization.localize2("Not found."));
        }
    }
}
