/*
 * Edits a scheduled mailing: name, description, the saved e-mail and the list, whether it is
 * active, and when it runs (every interval minutes, or on the ticked days at the ticked hours),
 * and how often at most. OK writes the values back into the task, sets it to run on this computer
 * and clears its error count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MineVan
{
    public class ScheduledTaskForm : Form
    {
        private ScheduledTask task;
        private TextBox textBox1 = new TextBox();
        private TextBox textBox2 = new TextBox();
        private ComboBox comboBox1 = new ComboBox();
        private ComboBox comboBox2 = new ComboBox();
        private CheckBox checkBox1 = new CheckBox();
        private CheckBox checkBox2 = new CheckBox();
        private NumericUpDown numericUpDown1 = new NumericUpDown();
        private NumericUpDown numericUpDown2 = new NumericUpDown();
        private CheckedListBox checkedListBox1 = new CheckedListBox();
        private CheckedListBox checkedListBox2 = new CheckedListBox();
        private List<ListItem> emails;
        private List<ListItem> lists;

        public ScheduledTaskForm(ScheduledTask task_)
        {
            task = task_;
            TableLayoutPanel t = SimpleForm.table(this, "<Branding.Application_Name> :: Scheduled Task", 460, 520);
            SimpleForm.row(t, "Name:", textBox1, 0);
            SimpleForm.row(t, "Description:", textBox2, 0);
            SimpleForm.row(t, "Saved email:", comboBox1, 0);
            SimpleForm.row(t, "List:", comboBox2, 0);
            checkBox1.Text = "Active";
            SimpleForm.row(t, "", checkBox1, 0);
            SimpleForm.row(t, "Interval (minutes):", numericUpDown1, 0);
            checkBox2.Text = "Run on these days at these hours instead:";
            SimpleForm.row(t, "", checkBox2, 0);
            SimpleForm.row(t, "Days:", checkedListBox1, 110);
            SimpleForm.row(t, "Hours:", checkedListBox2, 110);
            SimpleForm.row(t, "Maximum runs (0: unlimited):", numericUpDown2, 0);
            FlowLayoutPanel buttons = SimpleForm.buttons(t);
            SimpleForm.button(buttons, "Cancel", delegate { DialogResult = DialogResult.Cancel; });
            AcceptButton = SimpleForm.button(buttons, "OK", button_ok_Click);
            comboBox1.DropDownStyle = comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            numericUpDown1.Maximum = numericUpDown2.Maximum = 1000000;
            checkedListBox1.Items.AddRange(new object[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" });
            for (int i = 0; i < 24; i++)
                checkedListBox2.Items.Add(i.ToString("00") + ":00");
            Load += new EventHandler(ScheduledTaskForm_Load);
        }

        private static void fill(ComboBox c, List<ListItem> items, string key)
        {
            foreach (ListItem li in items)
            {
                c.Items.Add(li.name);
                if (li.key == key)
                    c.SelectedIndex = c.Items.Count - 1;
            }
        }

        private void ScheduledTaskForm_Load(object sender, EventArgs e)
        {
            Localization.localize(this);
            ListItems li = new ListItems();
            emails = li.get_all((new SavedEmail()).ListItemName);
            lists = li.get_all((new UserList()).ListItemName);
            fill(comboBox1, emails, task.savedemail);
            fill(comboBox2, lists, task.list);
            textBox1.Text = task.name;
            textBox2.Text = task.description;
            checkBox1.Checked = task.active;
            checkBox2.Checked = task.predefinedtimes;
            numericUpDown1.Value = task.interval;
            numericUpDown2.Value = task.max_runs;
            for (int i = 0; i < 7; i++)
                checkedListBox1.SetItemChecked(i, task.days[i] == '1');
            for (int i = 0; i < 24; i++)
                checkedListBox2.SetItemChecked(i, task.times[i] == '1');
        }

        private static string flags(CheckedListBox c)
        {
            string s = "";
            for (int i = 0; i < c.Items.Count; i++)
                s += c.GetItemChecked(i) ? "1" : "0";
            return s;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (textBox1.Text.Trim() == "" || comboBox1.SelectedIndex < 0 || comboBox2.SelectedIndex < 0)
            {
                MyMessageBox.Show(Localization.localize2("Please enter a name and select a saved email and a list."),
                    Localization.localize2("<Branding.Application_Name> :: Scheduled Task"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            task.name = textBox1.Text.Trim();
            task.description = textBox2.Text;
            task.savedemail = emails[comboBox1.SelectedIndex].key;
            task.list = lists[comboBox2.SelectedIndex].key;
            task.active = checkBox1.Checked;
            task.predefinedtimes = checkBox2.Checked;
            task.interval = (int)numericUpDown1.Value;
            task.max_runs = (int)numericUpDown2.Value;
            task.days = flags(checkedListBox1);
            task.times = flags(checkedListBox2);
            task.computer = Environment.MachineName;
            task.num_errors = 0;
            DialogResult = DialogResult.OK;
        }
    }
}
