/*
 * The window of the account's users (admin): the user list and the server statistics that
 * AdminUsers reads, and buttons to add, modify, link and rename users through the server. The
 * edit dialog shows one field of AdminUserParameters a row.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MineVan
{
    /// <summary>
    /// Shows the users held in AdminUsers.users, one row per user. Each row's Tag keeps the user
    /// object, so the buttons work on the objects themselves. Every button action ends with
    /// refresh(true), so the list is reread after the call.
    /// </summary>
    public class AdminUsersWindow : Form
    {
        private ListView listView1 = new ListView();
        private Label label_stats = new Label();
        /// <summary>
        /// Each entry must name a public field of AdminUserParameters, because refresh reads them
        /// by reflection. Entry 0 becomes the item text, and the rest become subitems.
        /// </summary>
        static string[] columns = { "username", "realname", "license", "active", "sent_emails", "max_emails" };

        public AdminUsersWindow()
        {
            Text = "Users";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(620, 420);
            listView1.View = View.Details;
            listView1.FullRowSelect = true;
            listView1.SetBounds(10, 10, 600, 300);
            foreach (string c in columns)
                listView1.Columns.Add(c, 95);
            label_stats.SetBounds(10, 315, 600, 55);
            Controls.Add(listView1);
            Controls.Add(label_stats);
            // On Add, the user is sent only when the dialog ends with OK, but the list is
            // refreshed either way.
            add_button("Add", 0, delegate { AdminUserParameters u = new AdminUserParameters(); if (edit(u, null)) AdminUsers.adduser(u); refresh(true); });
            add_button("Modify", 1, delegate { AdminUserParameters u = selected(0); if (u != null && edit(u, null)) AdminUsers.moduser(u); refresh(true); });
            // Link needs two selected rows: the first goes as the first argument and the second as
            // the second. With fewer than two rows selected, nothing is sent.
            add_button("Link", 2, delegate { if (selected(1) != null) AdminUsers.linkusers(selected(0), selected(1)); refresh(true); });
            add_button("Rename", 3, button_rename_Click);
            add_button("Refresh", 4, delegate { refresh(true); });
            Localization.localize(this);
            // The first display calls refresh(false), while the buttons pass true.
            Load += delegate { refresh(false); };
        }

        private void add_button(string text, int n, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            // Buttons sit 95 pixels apart in one row. For example, n = 4 puts Refresh at x = 390.
            b.SetBounds(10 + n * 95, 380, 85, 28);
            b.Click += click;
            Controls.Add(b);
        }

        /// <summary>
        /// The n-th selected user, or null.
        /// </summary>
        private AdminUserParameters selected(int n)
        {
            // Returns null when fewer than n + 1 rows are selected, so selected(1) is null with
            // only one row selected.
            if (listView1.SelectedItems.Count <= n)
                return null;
            return (AdminUserParameters)listView1.SelectedItems[n].Tag;
        }

        private void refresh(bool force)
        {
            try
            {
                // If the update fails, the error is shown and the list below is still rebuilt from
                // AdminUsers.users as it stands.
                AdminUsers.update(force);
            }
            catch (Exception e)
            {
                MyMessageBox.Show(e.Message, "Users", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            listView1.Items.Clear();
            foreach (AdminUserParameters u in AdminUsers.users)
            {
                ListViewItem li = listView1.Items.Add(u.username);
                for (int i = 1; i < columns.Length; i++)
                    li.SubItems.Add(typeof(AdminUserParameters).GetField(columns[i]).GetValue(u).ToString());
                li.Tag = u;
            }
            label_stats.Text = Localization.localize2("Users") + ": " + AdminUsers.no_users() + ", " + Localization.localize2("Sent e-mails") + ": "
                + AdminUsers.count_emails() + ", " + Localization.localize2("Quota") + ": " + AdminUsers.overall_quota + "\n" + AdminUsers.server_stats;
        }

        private void button_rename_Click(object sender, EventArgs e)
        {
            AdminUserParameters u1 = selected(0);
            if (u1 == null)
                return;
            // A fresh object carrying only the old username. The dialog shows just that field, and
            // rename receives both the old and the new object.
            AdminUserParameters u2 = new AdminUserParameters();
            u2.username = u1.username;
            if (edit(u2, new string[] { "username" }))
                AdminUsers.rename(u1, u2);
            refresh(true);
        }

        /// <summary>
        /// Shows the named fields of u (all when names is null) for editing; true on OK.
        /// </summary>
        public static bool edit(AdminUserParameters u, string[] names)
        {
            Form f = new Form();
            f.Text = "User";
            f.StartPosition = FormStartPosition.CenterParent;
            FieldInfo[] fields = typeof(AdminUserParameters).GetFields();
            TextBox[] boxes = new TextBox[fields.Length];
            int y = 10;
            for (int i = 0; i < fields.Length; i++)
            {
                // With a names list, the fields not in it get no box, so their boxes[i] stay null
                // and are skipped when the values are written back.
                if (names != null && Array.IndexOf(names, fields[i].Name) < 0)
                    continue;
                Label l = new Label();
                l.Text = fields[i].Name;
                l.SetBounds(10, y + 3, 150, 20);
                boxes[i] = new TextBox();
                boxes[i].SetBounds(170, y, 200, 22);
                object v = fields[i].GetValue(u);
                // A null field shows as an empty box.
                boxes[i].Text = v == null ? "" : v.ToString();
                f.Controls.Add(l);
                f.Controls.Add(boxes[i]);
                y += 27;
            }
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(295, y + 5, 75, 28);
            f.Controls.Add(ok);
            f.AcceptButton = ok;
            // Each shown field adds 27 pixels, so the form's height grows with the number of rows.
            // For example, 3 rows end at y = 91, giving a height of 131.
            f.ClientSize = new Size(380, y + 40);
            Localization.localize(f);
            if (f.ShowDialog() != DialogResult.OK)
                return false;
            for (int i = 0; i < fields.Length; i++)
                if (boxes[i] != null)
                    fields[i].SetValue(u, Convert.ChangeType(boxes[i].Text, fields[i].FieldType));
            return true;
        }
    }
}
