/*
 * Lays out the plain dialogs (CreateEmail, NewSavedEmail, ListItemSelect, ScheduledTaskForm) as
 * one column of labelled rows with a row of buttons at the bottom.
 */
using System;
using System.Windows.Forms;

namespace MineVan
{
    /// <summary>
    /// Builds a two-column grid that fills the form: an auto-sized label column and a column taking
    /// the remaining width. Each call to row appends a row style and places its controls at the
    /// index of that style. Every row, including the button strip from buttons, must therefore go
    /// through row, or the indexes drift. button adds buttons right to left, so the first one added
    /// sits at the right edge.
    /// </summary>
    static class SimpleForm
    {
        public static TableLayoutPanel table(Form form, string title, int width, int height)
        {
            form.Text = title;
            form.ClientSize = new System.Drawing.Size(width, height);
            form.StartPosition = FormStartPosition.CenterParent;
            TableLayoutPanel t = new TableLayoutPanel();
            t.Dock = DockStyle.Fill;
            t.ColumnCount = 2;
            // AutoScroll lets rows that exceed the client height scroll instead of being cut off.
            t.AutoScroll = true;
            t.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            form.Controls.Add(t);
            return t;
        }

        /// <summary>
        /// Adds a row; an empty label lets the control span both columns.
        /// </summary>
        public static Control row(TableLayoutPanel t, string label, Control c, int height)
        {
            c.Dock = DockStyle.Fill;
            if (height > 0)
            {
                c.Height = height;
                // The 6 extra pixels leave a margin, so a height of 110 gives a 116-pixel row.
                t.RowStyles.Add(new RowStyle(SizeType.Absolute, height + 6));
            }
            else
                t.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (label == "")
            {
                // The style just added is the last one, so Count - 1 is the new row's index.
                t.Controls.Add(c, 0, t.RowStyles.Count - 1);
                t.SetColumnSpan(c, 2);
            }
            else
            {
                Label l = new Label();
                l.Text = label;
                l.AutoSize = true;
                l.Anchor = AnchorStyles.Left;
                t.Controls.Add(l, 0, t.RowStyles.Count - 1);
                t.Controls.Add(c, 1, t.RowStyles.Count - 1);
            }
            return c;
        }

        public static Button button(FlowLayoutPanel buttons, string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.Click += click;
            buttons.Controls.Add(b);
            return b;
        }

        public static FlowLayoutPanel buttons(TableLayoutPanel t)
        {
            FlowLayoutPanel p = new FlowLayoutPanel();
            p.AutoSize = true;
            p.FlowDirection = FlowDirection.RightToLeft;
            row(t, "", p, 0);
            return p;
        }
    }
}
