/*
 * Shows a wizard page for choosing how a CSV file is read: its delimiter, its character set and
 * whether the first row holds column names. A grid previews the file under the current choice. On
 * load, autosettings reads the file several times with different settings, keeps the delimiter
 * that gives the most columns, guesses the encoding and header, and then sets the radio buttons to
 * match. The public strings delimiter, characterset and header carry the choice, and gettable
 * reads them on every call, so each radio handler updates one string and then reloads the preview.
 * The caller reads these strings after the dialog closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MineVan
{
    public class DataSourceCSV_Delimiter : Form
    {
        private IContainer components;
        private KellermanSoftware.ThemedWizard.Wizard wizard1;
        private KellermanSoftware.ThemedWizard.WelcomePage welcomePage1;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage1;
        private GroupBox groupBox1;
        private RadioButton radioButton6;
        private RadioButton radioButton5;
        private RadioButton radioButton4;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private KellermanSoftware.ThemedWizard.CompletionPage completionPage1;
        private TextBox textBox1;
        private ErrorProvider errorProvider1;
        private GroupBox groupBox2;
        private RadioButton radioButton11;
        private RadioButton radioButton12;
        private GroupBox groupBox3;
        private RadioButton radioButton7;
        private DataGridView dataGridView1;
        private GroupBox groupBox4;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        /// <summary>
        /// Set true only by a successful Next click; FormClosing turns it into DialogResult.OK, and
        /// every other way of closing gives Abort.
        /// </summary>
        public bool dialogresult_ok;
        private string filename;
        /// <summary>
        /// Stays false until autosettings finishes, so the handlers ignore the CheckedChanged
        /// events raised while autosettings sets the buttons; autosettings refreshes the preview
        /// itself instead.
        /// </summary>
        private bool loaded;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (DataSourceCSV_Delimiter));
            this.wizard1 = new KellermanSoftware.ThemedWizard.Wizard();
            this.welcomePage1 = new KellermanSoftware.ThemedWizard.WelcomePage();
            this.interiorPage1 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.groupBox4 = new GroupBox();
            this.radioButton9 = new RadioButton();
            this.radioButton10 = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.groupBox2 = new GroupBox();
            this.radioButton7 = new RadioButton();
            this.radioButton11 = new RadioButton();
            this.radioButton12 = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.textBox1 = new TextBox();
            this.radioButton6 = new RadioButton();
            this.radioButton5 = new RadioButton();
            this.radioButton4 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.completionPage1 = new KellermanSoftware.ThemedWizard.CompletionPage();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.interiorPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize) (this.dataGridView1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) (this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            this.wizard1.BackButtonVisible = false;
            this.wizard1.Dock = DockStyle.Fill;
            this.wizard1.HelpButtonVisible = false;
            this.wizard1.Location = new Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new Size(560, 402);
            this.wizard1.WizardPages.Add(this.welcomePage1);
            this.wizard1.WizardPages.Add(this.interiorPage1);
            this.wizard1.WizardPages.Add(this.completionPage1);
            this.wizard1.CancelButtonClick += new EventHandler(this.wizard1_CancelButtonClick);
            this.wizard1.NextButtonClick += new KellermanSoftware.ThemedWizard.WizardNextButtonClickEventHandler(this.wizard1_NextButtonClick);
            this.welcomePage1.BackgroundImageLayout = ImageLayout.Stretch;
            this.welcomePage1.Icon = (Image) componentResourceManager.GetObject("welcomePage1.Icon");
            this.welcomePage1.LeftPanelBackgroundImage = (Image) componentResourceManager.GetObject("welcomePage1.LeftPanelBackgroundImage");
            this.welcomePage1.Name = "welcomePage1";
            this.interiorPage1.BackgroundImageLayout = ImageLayout.Stretch;
            this.interiorPage1.Controls.Add(this.groupBox4);
            this.interiorPage1.Controls.Add(this.groupBox3);
            this.interiorPage1.Controls.Add(this.groupBox2);
            this.interiorPage1.Controls.Add(this.groupBox1);
            this.interiorPage1.ForeColor = Color.White;
            this.interiorPage1.HeaderPanelBackgroundImage = (Image) componentResourceManager.GetObject("interiorPage1.HeaderPanelBackgroundImage");
            this.interiorPage1.Icon = (Image) componentResourceManager.GetObject("interiorPage1.Icon");
            this.interiorPage1.Name = "interiorPage1";
            this.interiorPage1.Subtitle = "In CSV files columns are seperated using a special character, which is called delimiter. Please choose the delimiter and encoding, which is used in your file.";
            this.interiorPage1.Title = "Choose Delimiter and Encoding";
            this.groupBox4.Controls.Add(this.radioButton9);
            this.groupBox4.Controls.Add(this.radioButton10);
            this.groupBox4.ForeColor = Color.Blue;
            this.groupBox4.Location = new Point(351, 77);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(102, 101);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Column Header";
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new Point(6, 42);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new Size(39, 17);
            this.radioButton9.TabIndex = 3;
            this.radioButton9.Text = "No";
            this.radioButton9.UseVisualStyleBackColor = true;
            this.radioButton9.CheckedChanged += new EventHandler(this.radioButton9_CheckedChanged);
            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new Point(6, 19);
            this.radioButton10.Checked = true;
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new Size(43, 17);
            this.radioButton10.TabIndex = 2;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "Yes";
            this.radioButton10.UseVisualStyleBackColor = true;
            this.radioButton10.CheckedChanged += new EventHandler(this.radioButton10_CheckedChanged);
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.ForeColor = Color.Black;
            this.groupBox3.Location = new Point(12, 184);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(536, 164);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Preview";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(3, 16);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new Size(530, 145);
            this.dataGridView1.TabIndex = 1;
            this.groupBox2.Controls.Add(this.radioButton7);
            this.groupBox2.Controls.Add(this.radioButton11);
            this.groupBox2.Controls.Add(this.radioButton12);
            this.groupBox2.ForeColor = Color.Blue;
            this.groupBox2.Location = new Point(243, 77);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(102, 101);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Encoding";
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new Point(6, 67);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new Size(49, 17);
            this.radioButton7.TabIndex = 4;
            this.radioButton7.Text = "OEM";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new EventHandler(this.radioButton7_CheckedChanged);
            this.radioButton11.AutoSize = true;
            this.radioButton11.Location = new Point(6, 42);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Size = new Size(65, 17);
            this.radioButton11.TabIndex = 3;
            this.radioButton11.Text = "Unicode";
            this.radioButton11.UseVisualStyleBackColor = true;
            this.radioButton11.CheckedChanged += new EventHandler(this.radioButton11_CheckedChanged);
            this.radioButton12.AutoSize = true;
            this.radioButton12.Location = new Point(6, 19);
            this.radioButton12.Checked = true;
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Size = new Size(45, 17);
            this.radioButton12.TabIndex = 2;
            this.radioButton12.TabStop = true;
            this.radioButton12.Text = "Ansi";
            this.radioButton12.UseVisualStyleBackColor = true;
            this.radioButton12.CheckedChanged += new EventHandler(this.radioButton12_CheckedChanged);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.radioButton6);
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.ForeColor = Color.Blue;
            this.groupBox1.Location = new Point(12, 77);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(225, 101);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Delimiters";
            this.textBox1.Location = new Point(152, 64);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(33, 20);
            this.textBox1.TabIndex = 8;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new Point(92, 65);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new Size(54, 17);
            this.radioButton6.TabIndex = 7;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "Other:";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new EventHandler(this.radioButton6_CheckedChanged);
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new Point(92, 42);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new Size(44, 17);
            this.radioButton5.TabIndex = 6;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "Tab";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new EventHandler(this.radioButton5_CheckedChanged);
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new Point(92, 19);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new Size(72, 17);
            this.radioButton4.TabIndex = 5;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Space \" \"";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new EventHandler(this.radioButton4_CheckedChanged);
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(6, 65);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(68, 17);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Colon \":\"";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new EventHandler(this.radioButton3_CheckedChanged);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(6, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(90, 17);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Semicolon \";\"";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(6, 19);
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(76, 17);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Comma \",\"";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.completionPage1.BackgroundImage = (Image) componentResourceManager.GetObject("completionPage1.BackgroundImage");
            this.completionPage1.BackgroundImageLayout = ImageLayout.Stretch;
            this.completionPage1.Name = "completionPage1";
            this.errorProvider1.ContainerControl = this;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(560, 402);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSourceCSV_Delimiter";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DataSourceCSV_Delimiter";
            this.FormClosing += new FormClosingEventHandler(this.DataSourceCSV_Delimiter_FormClosing);
            this.Load += new EventHandler(this.DataSourceCSV_Delimiter_Load);
            this.interiorPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((ISupportInitialize) (this.dataGridView1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize) (this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Settings in the string form gettable passes to the reader, such as "Delimited(;)",
        /// "TabDelimited", "ANSI" or "True". The defaults match the buttons checked in
        /// InitializeComponent, and autosettings overwrites them on load.
        /// </summary>
        public string delimiter = "Delimited(,)";
        public string characterset = "ANSI";
        public string header = "True";

        /// <summary>
        /// Only stores the path; the file is first read in the Load handler.
        /// </summary>
        public DataSourceCSV_Delimiter(string f)
        {
            this.InitializeComponent();
            this.filename = f;
        }

        private void wizard1_NextButtonClick(KellermanSoftware.ThemedWizard.Wizard sender,
            KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs args)
        {
            // The wizard is never allowed to move to the completion page. A valid choice closes
            // the form instead, and an invalid one keeps the user on this page with an error icon.
            args.Cancel = true;
            this.dialogresult_ok = false;
            if (this.delimiter == null)
            {
                this.errorProvider1.SetError(this.groupBox1, "Please select a delimitor.");
            }
            else if (this.delimiter == "")
            {
                this.errorProvider1.SetError(this.groupBox1, "Please select a delimitor.");
            }
            else
            {
                // With Other chosen and the box empty, delimiter is "Delimited()", which is
                // neither null nor empty, so this check is what stops an empty custom delimiter.
                if (this.radioButton6.Checked && this.textBox1.Text.Length == 0)
                {
                    this.errorProvider1.SetError(this.textBox1, "Please enter the delimitor into the text box.");
                    return;
                }

                this.dialogresult_ok = true;
                this.Close();
            }
        }

        private void wizard1_CancelButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DataSourceCSV_Delimiter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every way of closing, including Cancel and the window's close button, so
            // only the Next path gives OK.
            if (this.dialogresult_ok)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Abort;
        }

        private void DataSourceCSV_Delimiter_Load(object sender, EventArgs e)
        {
            // Index 1 is the interior page, so the welcome page is skipped and the options show at
            // once.
            this.wizard1.CurrentPageIndex = 1;
            this.autosettings();
            this.update_preview();
            Localization.localize(this);
        }

        private void radioButton12_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            // CheckedChanged fires both for the button losing the check and for the one gaining
            // it; returning unless this one is now checked means each change reloads the preview
            // once.
            if (!this.radioButton12.Checked)
                return;
            this.characterset = "ANSI";
            this.update_preview();
        }

        private void radioButton11_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton11.Checked)
                return;
            this.characterset = "Unicode";
            this.update_preview();
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton7.Checked)
                return;
            this.characterset = "OEM";
            this.update_preview();
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton1.Checked)
                return;
            this.delimiter = "Delimited(,)";
            this.update_preview();
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton4.Checked)
                return;
            this.delimiter = "Delimited( )";
            this.update_preview();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton2.Checked)
                return;
            this.delimiter = "Delimited(;)";
            this.update_preview();
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton5.Checked)
                return;
            this.delimiter = "TabDelimited";
            this.update_preview();
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton3.Checked)
                return;
            this.delimiter = "Delimited(:)";
            this.update_preview();
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton6.Checked)
                return;
            // Typing | gives "Delimited(|)"; with an empty box the delimiter is still stored, but
            // no preview is loaded.
            this.delimiter = "Delimited(" + this.textBox1.Text + ")";
            if (this.textBox1.Text.Length <= 0)
                return;
            this.update_preview();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton6.Checked)
                return;
            this.delimiter = "Delimited(" + this.textBox1.Text + ")";
            if (this.textBox1.Text.Length <= 0)
                return;
            this.update_preview();
        }

        private void autosettings()
        {
            int steps = 4;
            ProgressLocal progress = new ProgressLocal("Guessing database properties...");
            progress.set(0, 100);
            DataTable datatable = null;
            this.characterset = "ANSI";
            this.delimiter = "Delimited(;)";
            this.header = "False";
            // Only a file reported as ASCII is read as ANSI, and anything else is treated as
            // Unicode; OEM is never chosen here.
            if (LocalFile.getencoding(this.filename) == Encoding.ASCII)
                this.characterset = "ANSI";
            else
                this.characterset = "Unicode";
            // Column counts for semicolon, comma and tab; a read that fails leaves its count at 0.
            int semicolon_columns = 0;
            int comma_columns = 0;
            int tab_columns = 0;
            // Column counts are taken with header "False"; header only becomes "True" for the
            // later header check.
            this.delimiter = "Delimited(;)";
            if (this.gettable(ref datatable))
                semicolon_columns = datatable.Columns.Count;
            this.delimiter = "Delimited(,)";
            progress.set(1, steps);
            if (this.gettable(ref datatable))
                comma_columns = datatable.Columns.Count;
            this.delimiter = "TabDelimited";
            progress.set(2, steps);
            if (this.gettable(ref datatable))
                tab_columns = datatable.Columns.Count;
            // Semicolon wins ties and the case where every read fails (0, 0, 0), while comma or
            // tab must be strictly largest. For example, counts 1, 5, 1 pick comma, and 3, 3, 1
            // pick semicolon.
            if (semicolon_columns >= comma_columns && semicolon_columns >= tab_columns)
                this.delimiter = "Delimited(;)";
            if (comma_columns > semicolon_columns && comma_columns > tab_columns)
                this.delimiter = "Delimited(,)";
            if (tab_columns > semicolon_columns && tab_columns > comma_columns)
                this.delimiter = "TabDelimited";
            // Reads once more with the first line treated as column names. If any such name, with
            // each '#' replaced by '.', is a valid e-mail address, the first line is taken as data
            // and header drops back to "False". If this read fails, header stays "True".
            this.header = "True";
            progress.set(3, steps);
            if (this.gettable(ref datatable))
            {
                foreach (DataColumn dataColumn in datatable.Columns)
                {
                    if (Global.valid_email(dataColumn.ColumnName.Replace("#", ".")))
                        this.header = "False";
                }
            }

            // Checking buttons here raises CheckedChanged, but the handlers return early because
            // loaded is still false.
            if (this.header != null)
            {
                if (!(this.header == "True"))
                {
                    if (this.header == "False")
                        this.radioButton9.Checked = true;
                }
                else
                    this.radioButton10.Checked = true;
            }

            if (this.delimiter != null)
            {
                if (!(this.delimiter == "Delimited(;)"))
                {
                    if (!(this.delimiter == "Delimited(,)"))
                    {
                        if (this.delimiter == "TabDelimited")
                            this.radioButton5.Checked = true;
                    }
                    else
                        this.radioButton1.Checked = true;
                }
                else
                    this.radioButton2.Checked = true;
            }

            if (this.characterset != null)
            {
                if (!(this.characterset == "ANSI"))
                {
                    if (this.characterset == "Unicode")
                        this.radioButton11.Checked = true;
                }
                else
                    this.radioButton12.Checked = true;
            }

            this.update_preview();
            progress.set(4, steps);
            // Set only after every button shows the guess, so from now on user clicks update the
            // settings and the preview.
            this.loaded = true;
            progress.end();
        }
        /// <summary>
        /// Opens the file with the current delimiter, characterset and header fields and returns
        /// its first table, so callers must set those fields before calling. Any failed step or
        /// exception returns false and leaves datatable as it was.
        /// </summary>
        private bool gettable(ref DataTable datatable)
        {
            try
            {
                DataSourceCSV dataSourceCsv = new DataSourceCSV();
                dataSourceCsv.aux1 = this.delimiter;
                dataSourceCsv.aux2 = this.characterset;
                dataSourceCsv.aux3 = this.header;
                dataSourceCsv.source = this.filename;
                dataSourceCsv.limit = true;
                if (!dataSourceCsv.open_source())
                    return false;
                if (!dataSourceCsv.select_table())
                    return false;
                if (!dataSourceCsv.open_table())
                    return false;
                datatable = dataSourceCsv.dataset.Tables[0];
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void update_preview()
        {
            // Cleared first, so a failed read shows an empty grid rather than the table from the
            // previous settings.
            this.dataGridView1.DataSource = null;
            try
            {
                DataTable datatable = null;
                if (!this.gettable(ref datatable))
                    return;
                this.dataGridView1.DataSource = datatable;
            }
            catch
            {
            }
        }

        private void radioButton10_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton10.Checked)
                return;
            this.header = "True";
            this.update_preview();
        }

        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.loaded)
                return;
            if (!this.radioButton9.Checked)
                return;
            this.header = "False";
            this.update_preview();
        }
    }
}
