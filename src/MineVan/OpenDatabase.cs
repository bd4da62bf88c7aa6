/*
 * Runs a wizard dialog that leaves the public datasource field holding the chosen or newly created
 * recipient list, and closes with DialogResult OK, or Abort if the user leaves early. Page 0 lists
 * the lists saved in the settings under the keys database0, database1 and so on. Pages 1 and 2 are
 * enabled only when the user chooses to create a list, so otherwise Next on page 0 skips straight
 * to the last page. The Next and Back handlers cancel the default step and move to the nearest
 * enabled page. Each page change runs that page's loader or creator in CurrentPageIndexChanged,
 * and reaching the last page sets dialogresult_ok and closes the form.
 */
using System;
using System.Windows;
using System.Data;
using System.Web;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SpottyDogSoftware;
using KellermanSoftware;

namespace MineVan
{
    public class OpenDatabase : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private KellermanSoftware.ThemedWizard.WelcomePage welcomePage1;
        private KellermanSoftware.ThemedWizard.Wizard wizard1;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage1;
        private KellermanSoftware.ThemedWizard.CompletionPage completionPage1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage3;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1_resize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2_resize;
        /// <summary>
        /// When a caller sets this to true before the form loads, the form checks "create a new
        /// list" and opens directly on the database-type page.
        /// </summary>
        public bool create_database = false;
        /// <summary>
        /// Set by the one-argument constructor; when true, Next on page 0 accepts a list even if
        /// open_by_string fails to open it.
        /// </summary>
        private bool continue_with_errors = false;
        /// <summary>
        /// The result for the caller: the opened list, or the created one (the destination source,
        /// if there is one).
        /// </summary>
        public DataSource datasource = null;
        /// <summary>
        /// Read only by OpenDatabase_FormClosing; it stays false unless the last page is reached or
        /// a new database is created, so Cancel and closing the window give Abort.
        /// </summary>
        private bool dialogresult_ok = false;

        /// <summary>
        /// components owns errorProvider1, so disposing it here also releases the error provider.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The wizard holds the pages in the order interiorPage1, interiorPage2, interiorPage3,
        /// completionPage1, which gives indices 0 to 3. The page-index switches below depend on
        /// that order, and welcomePage1 is never added to the wizard.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenDatabase));            
            this.wizard1 = new KellermanSoftware.ThemedWizard.Wizard();
            this.welcomePage1 = new KellermanSoftware.ThemedWizard.WelcomePage();
            this.interiorPage1 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.tableLayoutPanel1_resize = new System.Windows.Forms.TableLayoutPanel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.interiorPage2 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.tableLayoutPanel2_resize = new System.Windows.Forms.TableLayoutPanel();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.interiorPage3 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.completionPage1 = new KellermanSoftware.ThemedWizard.CompletionPage();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.interiorPage1.SuspendLayout();
            this.tableLayoutPanel1_resize.SuspendLayout();
            this.interiorPage2.SuspendLayout();
            this.tableLayoutPanel2_resize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // welcomePage1
            // 
            this.welcomePage1.Name = "welcomePage1";
            this.welcomePage1.Title = "Welcome to the Send Wizard.";
            // 
            // wizard1
            // 
            this.wizard1.Location = new System.Drawing.Point(2, 3);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(557, 404);
            this.wizard1.WizardPages.Add(this.interiorPage1);
            this.wizard1.WizardPages.Add(this.interiorPage2);
            this.wizard1.WizardPages.Add(this.interiorPage3);
            this.wizard1.WizardPages.Add(this.completionPage1);
            this.wizard1.HelpButtonClick +=new EventHandler(wizard1_HelpButtonClick);
            this.wizard1.CurrentPageIndexChanged += new System.EventHandler(this.wizard1_CurrentPageIndexChanged);
            this.wizard1.NextButtonClick += new KellermanSoftware.ThemedWizard.WizardNextButtonClickEventHandler(this.wizard1_NextButtonClick);
            this.wizard1.BackButtonClick +=new KellermanSoftware.ThemedWizard.WizardClickEventHandler(this.wizard1_BackButtonClick);
            this.wizard1.CancelButtonClick += new System.EventHandler(this.wizard1_CancelButtonClick);
            // 
            // interiorPage1
            // 
            this.interiorPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.interiorPage1.Controls.Add(this.tableLayoutPanel1_resize);
            this.interiorPage1.ForeColor = System.Drawing.Color.White;
            this.interiorPage1.HeaderPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("interiorPage1.HeaderPanelBackgroundImage")));
            this.interiorPage1.Icon = ((System.Drawing.Image)(resources.GetObject("interiorPage1.Icon")));
            this.interiorPage1.Name = "interiorPage1";
            this.interiorPage1.Subtitle = "Please choose or create a list of recipients.";
            this.interiorPage1.Title = "Select list";
            // 
            // tableLayoutPanel1_resize
            // 
            this.tableLayoutPanel1_resize.ColumnCount = 1;
            this.tableLayoutPanel1_resize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1_resize.Controls.Add(this.listView1, 0, 1);
            this.tableLayoutPanel1_resize.Controls.Add(this.radioButton2, 0, 2);
            this.tableLayoutPanel1_resize.Controls.Add(this.radioButton1, 0, 0);
            this.tableLayoutPanel1_resize.Location = new System.Drawing.Point(3, 68);
            this.tableLayoutPanel1_resize.Name = "tableLayoutPanel1_resize";
            this.tableLayoutPanel1_resize.RowCount = 3;
            this.tableLayoutPanel1_resize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1_resize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1_resize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1_resize.Size = new System.Drawing.Size(545, 293);
            this.tableLayoutPanel1_resize.TabIndex = 3;
            // 
            // listView1
            // 
            
            this.listView1.BackColor = System.Drawing.SystemColors.Window;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.columnHeader1,
                                                                                        this.columnHeader2,
                                                                                        this.columnHeader3});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(3, 27);
            this.listView1.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(522, 239);
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "List";
            this.columnHeader1.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 95;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Location";
            this.columnHeader3.Width = 226;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.ForeColor = System.Drawing.Color.Black;
            this.radioButton2.Location = new System.Drawing.Point(3, 272);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(146, 17);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.Text = "I want to create a new list";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.select_or_create_list);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.ForeColor = System.Drawing.Color.Black;
            this.radioButton1.Location = new System.Drawing.Point(3, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(166, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "I want to use the following list:";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.select_or_create_list);
            // 
            // interiorPage2
            // 
            this.interiorPage2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.interiorPage2.Controls.Add(this.tableLayoutPanel2_resize);
            this.interiorPage2.Enabled = false;
            this.interiorPage2.ForeColor = System.Drawing.Color.White;
            this.interiorPage2.HeaderPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("interiorPage2.HeaderPanelBackgroundImage")));
            this.interiorPage2.Icon = ((System.Drawing.Image)(resources.GetObject("interiorPage2.Icon")));
            this.interiorPage2.Name = "interiorPage2";
            this.interiorPage2.Subtitle = "Please select a database type or create a new database.";
            this.interiorPage2.Title = "Select database type.";
            // 
            // tableLayoutPanel2_resize
            // 
            this.tableLayoutPanel2_resize.ColumnCount = 1;
            this.tableLayoutPanel2_resize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2_resize.Controls.Add(this.radioButton3, 0, 2);
            this.tableLayoutPanel2_resize.Controls.Add(this.radioButton4, 0, 0);
            this.tableLayoutPanel2_resize.Controls.Add(this.listView2, 0, 1);
            this.tableLayoutPanel2_resize.Location = new System.Drawing.Point(9, 68);
            this.tableLayoutPanel2_resize.Name = "tableLayoutPanel2_resize";
            this.tableLayoutPanel2_resize.RowCount = 3;
            this.tableLayoutPanel2_resize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2_resize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2_resize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2_resize.Size = new System.Drawing.Size(545, 293);
            this.tableLayoutPanel2_resize.TabIndex = 6;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.ForeColor = System.Drawing.Color.Black;
            this.radioButton3.Location = new System.Drawing.Point(3, 272);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(178, 17);
            this.radioButton3.TabIndex = 5;
            this.radioButton3.Text = "I want to create a new database";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.open_or_create_new_database);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Checked = true;
            this.radioButton4.ForeColor = System.Drawing.Color.Black;
            this.radioButton4.Location = new System.Drawing.Point(3, 3);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(303, 17);
            this.radioButton4.TabIndex = 4;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "I want to open an existing database with the following type:";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.columnHeader10,
                                                                                        this.columnHeader11});
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.FullRowSelect = true;
            this.listView2.Location = new System.Drawing.Point(3, 27);
            this.listView2.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(522, 239);
            this.listView2.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView2.TabIndex = 3;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Database Type";
            this.columnHeader10.Width = 180;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Details";
            this.columnHeader11.Width = 321;
            // 
            // interiorPage3
            // 
            this.interiorPage3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.interiorPage3.Enabled = false;
            this.interiorPage3.ForeColor = System.Drawing.Color.White;
            this.interiorPage3.HeaderPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("interiorPage3.HeaderPanelBackgroundImage")));
            this.interiorPage3.Icon = ((System.Drawing.Image)(resources.GetObject("interiorPage3.Icon")));
            this.interiorPage3.Name = "interiorPage3";
            this.interiorPage3.Subtitle = "";
            this.interiorPage3.Title = "";
            // 
            // completionPage1
            // 
            this.completionPage1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("completionPage1.BackgroundImage")));
            this.completionPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.completionPage1.Name = "completionPage1";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "List";
            this.columnHeader4.Width = 180;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Type";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Location";
            this.columnHeader6.Width = 293;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "List";
            this.columnHeader7.Width = 180;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Type";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Location";
            this.columnHeader9.Width = 293;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // OpenDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 404);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenDatabase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Open List";
            this.Load += new System.EventHandler(this.OpenDatabase_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OpenDatabase_FormClosing);
            this.interiorPage1.ResumeLayout(false);
            this.tableLayoutPanel1_resize.ResumeLayout(false);
            this.tableLayoutPanel1_resize.PerformLayout();
            this.interiorPage2.ResumeLayout(false);
            this.tableLayoutPanel2_resize.ResumeLayout(false);
            this.tableLayoutPanel2_resize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        public OpenDatabase()
        {            
            InitializeComponent();
        }

        public OpenDatabase(bool continue_with_errors_)
        {            
            InitializeComponent();
            this.continue_with_errors = continue_with_errors_;
        }
        
        /// <summary>
        /// Both radio buttons on page 0 raise this handler. Enabling pages 1 and 2 is what routes
        /// Next into the creation steps, while disabling them makes the Next and Back loops skip
        /// past them.
        /// </summary>
        private void select_or_create_list(object sender, System.EventArgs e)
        {
            if (this.radioButton2.Checked == false)
            {
                this.listView1.Enabled = true;
                this.wizard1.WizardPages[1].Enabled = false;
                this.wizard1.WizardPages[2].Enabled = false;
            }
            else if (this.radioButton2.Checked == true)
            {
                this.listView1.Enabled = false;
                this.wizard1.WizardPages[1].Enabled = true;
                this.wizard1.WizardPages[2].Enabled = true;
            }

        }

        private void wizard1_CancelButtonClick(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads page 0 from the settings. read_open_string fills datasource by ref on every
        /// match, so afterwards datasource holds the last list read, not a selection.
        /// </summary>
        private void chooselist()
        {
            DataSources sources = new DataSources();
            datasource = new DataSource();
            System.Windows.Forms.ListViewItem li;
            Config c = new NetConfig();
            string opendb = "";
            int i;

            c.read(false);
            listView1.Items.Clear();

            // Keys may have gaps, so every index up to 100000 is probed instead of stopping at the
            // first missing key; each row's Name stores its settings key for later lookup.
            for (i = 0; i < 100000; i++)
            {
                if (c.get("database" + i.ToString(), ref opendb)
                    && sources.read_open_string("database" + i.ToString(), opendb, ref datasource))
                {
                    li = this.listView1.Items.Add(datasource.name);
                    li.SubItems.Add(datasource.type());
                    li.SubItems.Add(datasource.source);
                    li.Name = "database" + i.ToString();
                }
            }

            // With no saved lists, "use existing" is disabled and "create" is checked, which also
            // enables pages 1 and 2 through select_or_create_list.
            if (this.listView1.Items.Count == 0)
            {
                this.radioButton1.Enabled = false;
                this.radioButton2.Checked = true;
            }
            // A single list is preselected so Next works without a click.
            if (this.listView1.Items.Count == 1)
            {
                this.listView1.Items[0].Selected = true;
                this.listView1.Select();
            }

        }

        /// <summary>
        /// Fills page 1 with the available database types. Entry 0 of sources.source is never
        /// listed, because the loop starts at 1.
        /// </summary>
        private void createlist()
        {
            DataSources sources = new DataSources();
            datasource = new DataSource();
            System.Windows.Forms.ListViewItem li;

            listView2.Items.Clear();
            for (int i = 1; i < sources.Count; i++)
            {
                // ids no kind uses have no entry.
                if (sources.source[i] == null) continue;
                datasource = sources.source[i];
                li = this.listView2.Items.Add(datasource.type());
                li.SubItems.Add(datasource.details());
                // open_existing_database later converts this Name back to an integer and uses it as
                // the index into sources.source.
                li.Name = datasource.id().ToString();
            }
        }

        /// <summary>
        /// Runs on entering page 2 when "open existing database" is checked. On success it stores
        /// the list and advances to the last page; otherwise it steps back to page 1, which reruns
        /// createlist.
        /// </summary>
        private void open_existing_database()
        {
            DataSources sources = new DataSources();
            datasource = new DataSource();

            datasource = sources.source[Convert.ToInt32(listView2.SelectedItems[0].Name)];

            // The form is hidden while open_by_user runs and is shown again on every path at the
            // end of this method.
            this.Visible = false;
            if (datasource.open_by_user())
            {
                Config c = new NetConfig();
                c.read();

                // Finds the first unused settings key by counting up from database0. For example,
                // with database0 and database1 present and database2 absent, i ends at 2 and the
                // list is saved as database2. This fills the first gap, unlike the full scan in
                // chooselist.
                int i = 0;
                string opendb = "";
                while (c.get("database" + i.ToString(), ref opendb))
                    i++;

                c.set("database" + i.ToString(), datasource.generate_open_string());
                datasource.database_name = "database" + i.ToString();
                c.write();

                // When the opened source has a destination, that destination gets the same
                // settings key and becomes the form's result.
                if (datasource.datasource_dest != null)
                {
                    datasource.datasource_dest.database_name = datasource.database_name;
                    datasource = datasource.datasource_dest;
                }

                MyMessageBox.Show(Localization.localize2("Successfully created list '") + datasource.name + Localization.localize2("'.\n\nYou can now start to send newsletters to this list."),
                    Localization.localize2("<Branding.Application_Name> :: List created"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Moving to the last page closes the form from inside the page-change handler; any
                // exception raised by that step is ignored so the success path completes.
                try
                {
                    wizard1.CurrentPageIndex += 1;
                }
                catch { }
            }
            else
            {
                wizard1.CurrentPageIndex -= 1;
            }
            this.Visible = true;
        }

        /// <summary>
        /// Runs on entering page 2 when "create a new database" is checked. It builds a local
        /// database file through the save dialog, registers it in the settings under the first free
        /// databaseN key, and then advances, or steps back to page 1 on abort or failure.
        /// </summary>
        private void create_new_database()
        {
            DataSource sourcesaccess = new DataSourceAccess();

            Datasource_SaveDatabase dlg = new Datasource_SaveDatabase(sourcesaccess, 1);
            if (dlg.ShowDialog() == DialogResult.Abort)
            {
                dlg.Dispose();
                wizard1.CurrentPageIndex -= 1;
                return;
            }

            // The table and e-mail column names must be set before open_source and open_table,
            // since the email_address_field value is then used to write the first row.
            sourcesaccess.source = dlg.filename;
            dlg.Dispose();
            sourcesaccess.table = "Table";
            sourcesaccess.email_address_field = "Email Address";
            sourcesaccess.open_source();
            sourcesaccess.open_table();
            datasource = sourcesaccess;

            // Seeds the new table with one row whose e-mail address is Server.username, and
            // update() writes it to the file before the list is named.
            System.Data.DataRow dtrow = datasource.dataset.Tables[0].NewRow();
            dtrow[datasource.email_address_field] = Server.username;
            datasource.dataset.Tables[0].Rows.Add(dtrow);
            datasource.update();

            if (datasource.enter_name())
            {
                Config c = new NetConfig();
                c.read();

                // Same first-free-key search as in open_existing_database: with database0 taken and
                // database1 free, the new list is stored as database1.
                int i = 0;
                string opendb = "";
                while (c.get("database" + i.ToString(), ref opendb))
                    i++;

                c.set("database" + i.ToString(), datasource.generate_open_string());
                c.write();

                datasource.database_name = "database" + i.ToString();
                // Set here as well as on the last page, so the result is OK even if the move below
                // throws.
                dialogresult_ok = true;

                MyMessageBox.Show(Localization.localize2("Successfully created list '") + datasource.name + Localization.localize2("'.\n\nYou can now start to add recipients to this list."),
                    Localization.localize2("<Branding.Application_Name> :: List Created"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                try
                {
                    wizard1.CurrentPageIndex += 1;
                }
                catch { }
            }
            else
            {
                wizard1.CurrentPageIndex -= 1;
            }
        }

        /// <summary>
        /// Each page's work runs on arrival at that page, whether by Next, Back, a double-click or
        /// the index changes made in OpenDatabase_Load and the creation methods. Changing
        /// CurrentPageIndex from inside this handler raises it again for the new page.
        /// </summary>
        private void wizard1_CurrentPageIndexChanged(object sender, System.EventArgs e)
        {
            switch (wizard1.CurrentPageIndex)
            {
                case 0:
                    #region Page1
                    this.chooselist();
                    break;
                #endregion

                case 1:
                    #region Page2
                    this.createlist();
                    break;
                #endregion

                case 2:
                    #region Page3
                    if (this.radioButton4.Checked == true)
                    {
                        this.open_existing_database();
                    }
                    else
                    {
                        this.create_new_database();
                    }
                    break;
                #endregion

                // Arriving at the completion page ends the wizard with an OK result.
                case 3:
                    #region Page4
                    dialogresult_ok = true;
                    this.Close();
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Stepping is done here rather than by the wizard, since args.Cancel is always set.
        /// Validation failures return before the loop at the end, so the page stays unchanged.
        /// </summary>
        private void wizard1_NextButtonClick(KellermanSoftware.ThemedWizard.Wizard sender, KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs args)
        {
            int i;
            int startindex = wizard1.CurrentPageIndex;
            args.Cancel = true;

            switch (wizard1.CurrentPageIndex)
            {
                case 0:
                    #region Page1
                    // In "use existing" mode exactly one list must be selected; in "create" mode
                    // neither branch runs and page 0 only goes through the access check.
                    if (this.radioButton1.Checked == true && this.listView1.SelectedItems.Count != 1)
                    {
                        errorProvider1.SetError(listView1, Localization.localize2("Please select a list."));
                        return;
                    }
                    else if (this.radioButton1.Checked == true && this.listView1.SelectedItems.Count == 1)
                    {
                        DataSources sources = new DataSources();
                        datasource = new DataSource();
                        Config c = new NetConfig();
                        string opendb = "";
                        c.read(false);

                        // The selected key may have left the settings since the list was shown. In
                        // that case the list is reloaded and the user must choose again.
                        if (!c.get(listView1.SelectedItems[0].Name, ref opendb))
                        {
                            chooselist();
                            MyMessageBox.Show("List has been removed from server. Please select a valid list.", "Select list.",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            errorProvider1.SetError(listView1, Localization.localize2("Please select a list."));
                            return;
                        }
                        else if (!sources.open_by_string(listView1.SelectedItems[0].Name, opendb, ref datasource) && continue_with_errors == false)
                        {

                            MyMessageBox.Show(Localization.localize2("Cannot open list. Please select a valid list."),
                                Localization.localize2("<Branding.Application_Name> :: Open Database"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            errorProvider1.SetError(listView1, Localization.localize2("Please select a list."));
                            return;
                        }
                    }
                    errorProvider1.SetError(listView1, "");
                    // If has_access_popup(7) returns false, the wizard stays on page 0.
                    if (AccessRights.has_access_popup(7) == false)
                        return;
                    #endregion

                    break;

                case 1:
                    #region Page2
                    //select a db type
                    if (this.listView2.SelectedItems.Count != 1 && this.listView2.Enabled == true)
                    {
                        MyMessageBox.Show(Localization.localize2("Please select a database type."),
                            Localization.localize2("<Branding.Application_Name> :: Open Database"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        errorProvider1.SetError(listView2, Localization.localize2("Please select a database type."));
                        return;
                    }
                    errorProvider1.SetError(listView2, "");
                    #endregion
                    break;

                case 2:
                    break;
            }


            // Advances to the next enabled page. For example, from page 0 with pages 1 and 2
            // disabled, i runs from 1 to 3, lands on the completion page and the form closes. If
            // no later page is enabled, nothing moves.
            for (i = startindex + 1; i < wizard1.WizardPages.Count; i++)
            {
                if (wizard1.WizardPages[i].Enabled == true)
                {
                    wizard1.CurrentPageIndex = i;
                    return;
                }
            }

        }

        /// <summary>
        /// Mirrors the Next loop in reverse, stepping back to the nearest enabled earlier page and
        /// staying put if none exists.
        /// </summary>
        private void wizard1_BackButtonClick(KellermanSoftware.ThemedWizard.Wizard sender, KellermanSoftware.ThemedWizard.WizardClickEventArgs args)
        {
            int i;
            int startindex = wizard1.CurrentPageIndex;
            args.Cancel = true;

            for (i = startindex - 1; i >= 0; i--)
            {
                if (wizard1.WizardPages[i].Enabled)
                {
                    wizard1.CurrentPageIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// chooselist must run before the create_database check so that an empty list can already
        /// switch the mode. Checking radioButton2 enables page 1 before the index is raised, which
        /// runs createlist.
        /// </summary>
        private void OpenDatabase_Load(object sender, System.EventArgs e)
        {
            chooselist();

            this.Focus();

            if (create_database == true)
            {
                radioButton2.Checked = true;
                wizard1.CurrentPageIndex += 1;
            }

            Localization.localize(this);

            Global.wizard_resize(wizard1);
        }

        /// <summary>
        /// Turns the dialogresult_ok flag into the form's DialogResult, whichever way the form is
        /// closed.
        /// </summary>
        private void OpenDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dialogresult_ok)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// Only radioButton3 raises this handler. Because radioButton4 is in the same group,
        /// unchecking either one updates the state.
        /// </summary>
        private void open_or_create_new_database(object sender, EventArgs e)
        {
            if (radioButton4.Checked)
                listView2.Enabled = true;
            else
                listView2.Enabled = false;
        }

        /// <summary>
        /// Double-clicking acts as pressing Next. The handler reads only this.wizard1 and sets
        /// Cancel on the new args, so the new wizard objects passed in do not affect navigation.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 1)
                this.wizard1_NextButtonClick(new KellermanSoftware.ThemedWizard.Wizard(),
                    new KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs(new KellermanSoftware.ThemedWizard.Wizard()));
        }

        private void wizard1_HelpButtonClick(object sender, EventArgs e)
        {
            Help.get(Help.MANAGELISTS);
        }

        /// <summary>
        /// Same shortcut as on page 0, for choosing a database type.
        /// </summary>
        private void listView2_DoubleClick(object sender, EventArgs e)
        {
            if (listView2.SelectedItems.Count == 1)
                this.wizard1_NextButtonClick(new KellermanSoftware.ThemedWizard.Wizard(),
                    new KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs(new KellermanSoftware.ThemedWizard.Wizard()));
        }

    }
}
