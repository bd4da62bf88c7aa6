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
    /// <summary>
    /// The constructor builds the layout through SimpleForm, and the Load handler then fills every
    /// control from the task. The OK handler checks the input and writes it back into the same task
    /// object. The combo boxes show names, while the task stores keys; the emails and lists fields
    /// link the two by position. Days and hours travel as strings of '1' and '0' flags, one
    /// character per list entry, which the Load handler reads and flags writes. The dialog returns
    /// OK only after the task has been updated.
    /// </summary>
    public class ScheduledTaskForm : Form
    {
        private ScheduledTask task;
        private TextBox textBox_name = new TextBox();
        private TextBox textBox_description = new TextBox();
        private ComboBox comboBox_savedemail = new ComboBox();
        private ComboBox comboBox_list = new ComboBox();
        private CheckBox checkBox_active = new CheckBox();
        private CheckBox checkBox_predefinedtimes = new CheckBox();
        private NumericUpDown numericUpDown_interval = new NumericUpDown();
        private NumericUpDown numericUpDown_maxruns = new NumericUpDown();
        private CheckedListBox checkedListBox_days = new CheckedListBox();
        private CheckedListBox checkedListBox_hours = new CheckedListBox();
        /// <summary>
        /// fill adds one combo item per entry in order, so a combo index is also an index into
        /// these lists; button_ok_Click depends on this to turn a selection back into a key.
        /// </summary>
        private List<ListItem> emails;
        private List<ListItem> lists;

        public ScheduledTaskForm(ScheduledTask task_)
        {
            task = task_;
            TableLayoutPanel t = SimpleForm.table(this, "<Branding.Application_Name> :: Scheduled Task", 460, 520);
            SimpleForm.row(t, "Name:", textBox_name, 0);
            SimpleForm.row(t, "Description:", textBox_description, 0);
            SimpleForm.row(t, "Saved email:", comboBox_savedemail, 0);
            SimpleForm.row(t, "List:", comboBox_list, 0);
            checkBox_active.Text = "Active";
            SimpleForm.row(t, "", checkBox_active, 0);
            SimpleForm.row(t, "Interval (minutes):", numericUpDown_interval, 0);
            checkBox_predefinedtimes.Text = "Run on these days at these hours instead:";
            SimpleForm.row(t, "", checkBox_predefinedtimes, 0);
            // A height of 110 gives these lists a fixed row of 116 pixels; other rows size to
            // their control.
            SimpleForm.row(t, "Days:", checkedListBox_days, 110);
            SimpleForm.row(t, "Hours:", checkedListBox_hours, 110);
            SimpleForm.row(t, "Maximum runs (0: unlimited):", numericUpDown_maxruns, 0);
            FlowLayoutPanel buttons = SimpleForm.buttons(t);
            SimpleForm.button(buttons, "Cancel", delegate { DialogResult = DialogResult.Cancel; });
            // The OK handler sets DialogResult only when the input is valid, so Enter or OK with
            // missing fields keeps the dialog open.
            AcceptButton = SimpleForm.button(buttons, "OK", button_ok_Click);
            // DropDownList allows only listed items, so SelectedIndex is either -1 or a valid
            // position in emails or lists.
            comboBox_savedemail.DropDownStyle = comboBox_list.DropDownStyle = ComboBoxStyle.DropDownList;
            // The minimum stays at the control default of 0, so task.interval and task.max_runs
            // must lie between 0 and 1000000, or setting Value in the Load handler throws.
            numericUpDown_interval.Maximum = numericUpDown_maxruns.Maximum = 1000000;
            checkedListBox_days.Items.AddRange(new object[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" });
            // Item i is labelled with hour i, from "00:00" to "23:00", so a list index equals the
            // hour.
            for (int i = 0; i < 24; i++)
                checkedListBox_hours.Items.Add(i.ToString("00") + ":00");
            Load += new EventHandler(ScheduledTaskForm_Load);
        }

        /// <summary>
        /// Selects the last item whose key matches; with no match SelectedIndex stays -1 and OK
        /// refuses to save until the user picks one.
        /// </summary>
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
            fill(comboBox_savedemail, emails, task.savedemail);
            fill(comboBox_list, lists, task.list);
            textBox_name.Text = task.name;
            textBox_description.Text = task.description;
            checkBox_active.Checked = task.active;
            checkBox_predefinedtimes.Checked = task.predefinedtimes;
            numericUpDown_interval.Value = task.interval;
            numericUpDown_maxruns.Value = task.max_runs;
            // task.days needs at least 7 characters and task.times at least 24; only '1' ticks an
            // entry, e.g. "1111100" ticks Monday to Friday.
            for (int i = 0; i < 7; i++)
                checkedListBox_days.SetItemChecked(i, task.days[i] == '1');
            for (int i = 0; i < 24; i++)
                checkedListBox_hours.SetItemChecked(i, task.times[i] == '1');
        }

        /// <summary>
        /// Builds one character per item in list order, the inverse of the Load handler: Monday and
        /// Sunday ticked give "1000001".
        /// </summary>
        private static string flags(CheckedListBox c)
        {
            string s = "";
            for (int i = 0; i < c.Items.Count; i++)
                s += c.GetItemChecked(i) ? "1" : "0";
            return s;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // The name is tested after trimming, so a name of spaces alone counts as empty.
            if (textBox_name.Text.Trim() == "" || comboBox_savedemail.SelectedIndex < 0 || comboBox_list.SelectedIndex < 0)
            {
                MyMessageBox.Show(Localization.localize2("Please enter a name and select a saved email and a list."),
                    Localization.localize2("<Branding.Application_Name> :: Scheduled Task"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            task.name = textBox_name.Text.Trim();
            task.description = textBox_description.Text;
            task.savedemail = emails[comboBox_savedemail.SelectedIndex].key;
            task.list = lists[comboBox_list.SelectedIndex].key;
            task.active = checkBox_active.Checked;
            task.predefinedtimes = checkBox_predefinedtimes.Checked;
            task.interval = (int)numericUpDown_interval.Value;
            task.max_runs = (int)numericUpDown_maxruns.Value;
            task.days = flags(checkedListBox_days);
            task.times = flags(checkedListBox_hours);
            // Every OK stamps this computer's name and resets the error count, even if no value
            // changed.
            task.computer = Environment.MachineName;
            task.num_errors = 0;
            DialogResult = DialogResult.OK;
        }
    }
}
