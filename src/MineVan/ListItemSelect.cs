/*
 * The window for the list items of one kind (saved e-mails, scheduled tasks): it lists them by
 * name and description, creates a new one from the prototype it is given, and modifies, deletes
 * or opens the selected one. Open closes with OK and leaves the item in selected. Changes to
 * scheduled tasks are mirrored to this computer's local copies at once.
 */
using System;
using System.Windows.Forms;

namespace MineVan
{
    public class ListItemSelect : Form
    {
        public ListItem selected;
        private ListItem prototype;
        private ListView listView1 = new ListView();

        public ListItemSelect(ListItem prototype_)
        {
            prototype = prototype_;
            TableLayoutPanel t = SimpleForm.table(this, "<Branding.Application_Name> :: " + prototype.WindowTitle, 520, 340);
            Label label1 = new Label();
            label1.Text = prototype.SubTitle;
            label1.AutoSize = true;
            SimpleForm.row(t, "", label1, 0);
            listView1.View = View.Details;
            listView1.FullRowSelect = true;
            listView1.MultiSelect = false;
            listView1.Columns.Add("Name", 180);
            listView1.Columns.Add("Description", 300);
            listView1.DoubleClick += button_open_Click;
            SimpleForm.row(t, "", listView1, 240);
            FlowLayoutPanel buttons = SimpleForm.buttons(t);
            SimpleForm.button(buttons, "Cancel", delegate { DialogResult = DialogResult.Cancel; });
            AcceptButton = SimpleForm.button(buttons, "Open", button_open_Click);
            SimpleForm.button(buttons, "Delete", button_delete_Click);
            SimpleForm.button(buttons, "Modify", button_modify_Click);
            SimpleForm.button(buttons, "New", delegate { changed(prototype.create2()); });
            Load += delegate { Localization.localize(this); fill(); };
        }

        private void fill()
        {
            listView1.Items.Clear();
            foreach (ListItem li in new ListItems().get_all(prototype.ListItemName))
            {
                ListViewItem item = listView1.Items.Add(li.name);
                item.SubItems.Add(li.description);
                item.Tag = li;
            }
        }

        private void changed(bool ok)
        {
            if (ok && prototype is ScheduledTask)
                HandleScheduledTasks.sync_net_to_local();
            fill();
        }

        private ListItem current()
        {
            if (listView1.SelectedItems.Count == 1)
                return (ListItem)listView1.SelectedItems[0].Tag;
            MyMessageBox.Show(Localization.localize2("Please select an entry."), Localization.localize2(prototype.WindowTitle));
            return null;
        }

        private void button_modify_Click(object sender, EventArgs e)
        {
            ListItem li = current();
            if (li == null)
                return;
            // a saved e-mail uploads its message again under the new name
            if (li is SavedEmail)
                ((SavedEmail)li).get_mailmessage();
            changed(li.modify2());
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            ListItem li = current();
            if (li != null && MyMessageBox.Show(Localization.localize2("Do you really want to delete '") + li.name + "'?",
                Localization.localize2(prototype.WindowTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                changed(li.delete2());
        }

        private void button_open_Click(object sender, EventArgs e)
        {
            selected = current();
            if (selected != null)
                DialogResult = DialogResult.OK;
        }
    }
}
