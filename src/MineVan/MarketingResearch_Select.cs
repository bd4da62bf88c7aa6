/*
 * Shows a wizard dialog that lists report entries, grouped and localized, and returns the id of
 * the one the user picks. The caller passes the entries and titles to the constructor, calls
 * ShowDialog and, on DialogResult.OK, reads selected_entry. Load fills the list from the entries.
 * The Next handler stops the user from leaving the list page without a selection. A double-click
 * or reaching the completion page sets dialogresult_ok, which FormClosing turns into the dialog
 * result and the chosen id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KellermanSoftware.ThemedWizard;
using System.Management;
using System.Text.RegularExpressions;

namespace MineVan
{
    public class MarketingResearch_Select : Form
    {
        private KellermanSoftware.ThemedWizard.Wizard wizard1;
        private KellermanSoftware.ThemedWizard.WelcomePage welcomePage1;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage1;
        private System.Windows.Forms.ListView listView1_resize2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private KellermanSoftware.ThemedWizard.CompletionPage completionPage1;

        /// <summary>
        /// Set only just before Close, by a double-click or by reaching the completion page;
        /// FormClosing maps true to OK and false to Abort.
        /// </summary>
        private bool dialogresult_ok = false;
        private List<SelectEntry> entries;
        /// <summary>
        /// Id of the chosen entry, parsed back from the selected item's Name; assigned only when
        /// the dialog closes with OK.
        /// </summary>
        public int selected_entry;
        private String title, wizard_title, wizard_subtitle;

        #region Initialize

        #region InitializeComponent
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketingResearch_Select));
            this.wizard1 = new KellermanSoftware.ThemedWizard.Wizard();
            this.welcomePage1 = new KellermanSoftware.ThemedWizard.WelcomePage();
            this.interiorPage1 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.listView1_resize2 = new System.Windows.Forms.ListView();
            this.completionPage1 = new KellermanSoftware.ThemedWizard.CompletionPage();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.interiorPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.BackButtonVisible = false;
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(562, 404);
            this.wizard1.WizardPages.Add(this.welcomePage1);
            this.wizard1.WizardPages.Add(this.interiorPage1);
            this.wizard1.WizardPages.Add(this.completionPage1);
            this.wizard1.CancelButtonClick += new System.EventHandler(this.wizard1_CancelButtonClick);
            this.wizard1.CurrentPageIndexChanged += new System.EventHandler(this.wizard1_CurrentPageIndexChanged);
            this.wizard1.NextButtonClick += new KellermanSoftware.ThemedWizard.WizardNextButtonClickEventHandler(this.wizard1_NextButtonClick);
            // 
            // welcomePage1
            // 
            this.welcomePage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.welcomePage1.Icon = ((System.Drawing.Image)(resources.GetObject("welcomePage1.Icon")));
            this.welcomePage1.LeftPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("welcomePage1.LeftPanelBackgroundImage")));
            this.welcomePage1.Name = "welcomePage1";
            // 
            // interiorPage1
            // 
            this.interiorPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.interiorPage1.Controls.Add(this.listView1_resize2);
            this.interiorPage1.ForeColor = System.Drawing.Color.White;
            this.interiorPage1.HeaderPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("interiorPage1.HeaderPanelBackgroundImage")));
            this.interiorPage1.Icon = ((System.Drawing.Image)(resources.GetObject("interiorPage1.Icon")));
            this.interiorPage1.Name = "interiorPage1";
            this.interiorPage1.Subtitle = "Please select the marketing research report type.";
            this.interiorPage1.Title = "Select Report.";
            // 
            // listView1_resize2
            // 
            listView1_resize2.FullRowSelect = true;
            listView1_resize2.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView1_resize2.Location = new System.Drawing.Point(12, 75);
            listView1_resize2.MultiSelect = false;
            listView1_resize2.Name = "listView1_resize2";
            listView1_resize2.Size = new System.Drawing.Size(526, 276);
            listView1_resize2.Sorting = System.Windows.Forms.SortOrder.Ascending;
            listView1_resize2.TabIndex = 0;
            listView1_resize2.UseCompatibleStateImageBehavior = false;
            listView1_resize2.View = System.Windows.Forms.View.Details;
            listView1_resize2.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // completionPage1
            // 
            this.completionPage1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("completionPage1.BackgroundImage")));
            this.completionPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.completionPage1.Name = "completionPage1";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // MarketingResearch_Select
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 404);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MarketingResearch_Select";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Report";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MarketingResearch_Select_FormClosing);
            this.Load += new System.EventHandler(this.MarketingResearch_Select_Load);
            this.interiorPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent

        /// <summary>
        /// Only stores the arguments, because the list is built in Load; entries must be non-null
        /// by the time the form loads.
        /// </summary>
        public MarketingResearch_Select(List<SelectEntry> entries_, String title_, String wizard_title_, String wizard_subtitle_)
        {            
            InitializeComponent();
            this.entries = entries_;
            this.title = title_;
            this.wizard_subtitle = wizard_subtitle_;
            this.wizard_title = wizard_title_;
        }

        private void MarketingResearch_Select_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.dialogresult_ok)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;                
                // Load stores each entry's id as text in the item Name, so converting it back
                // gives the id; this needs one selected item.
                selected_entry = Convert.ToInt32(listView1_resize2.SelectedItems[0].Name);
            }
            else this.DialogResult = System.Windows.Forms.DialogResult.Abort;
        }

        private void MarketingResearch_Select_Load(object sender, EventArgs e)
        {            
            MineVan.Global.wizard_resize(wizard1);

            this.Text = title;

            InteriorPage p = (InteriorPage)wizard1.WizardPages[1];
            p.Title = wizard_title;
            p.Subtitle = wizard_subtitle;


            // With no entries, the dialog stays on the welcome page and the list is empty.
            if (entries.Count == 0)
            {                
                return;
            }

            wizard1.CurrentPageIndex = wizard1.CurrentPageIndex + 1; // skip welcome page             
            
            listView1_resize2.Items.Clear();

            // The entry at index 0 only supplies the column headers; data rows start at index 1.
            foreach (String s in entries[0].columns)
            {
                listView1_resize2.Columns.Add(s);
            }

            List<String> groups = new List<String>();
            for (int i = 1; i < entries.Count; i++)
            {
                if (groups.Contains(entries[i].group) == false) groups.Add(entries[i].group);
            }

            groups.Sort();

            foreach (String g in groups)
            {
                // The group key is the raw name and the header is the localized one; items below
                // look up their group by this key.
                listView1_resize2.Groups.Add(new ListViewGroup(g, Localization.localize2(g)));
            }
            
            ListViewItem item;
            ListViewItem first = null;            
            
            for (int i = 1; i < entries.Count; i++)
            {
                
                item = listView1_resize2.Items.Add(Localization.localize2(entries[i].columns[0]));
                item.Group = listView1_resize2.Groups[entries[i].group];
                item.Name = entries[i].id.ToString();

                if (i == 1) first = item;

                for (int j = 1; j < entries[i].columns.Count; j++)
                {
                    item.SubItems.Add(Localization.localize2(entries[i].columns[j]));
                }


            }

            listView1_resize2.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            // The first data row was added only so that its text counts when column widths are
            // fitted; removing it keeps it out of the list. With entries [header, A, B, C], only B
            // and C are shown.
            listView1_resize2.Items.Remove(first);
            listView1_resize2.Sort();

            Localization.localize(this);
            
           
        }

        private void wizard1_CancelButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            this.dialogresult_ok = true;
            Close();
        }

        private void wizard1_CurrentPageIndexChanged(object sender, EventArgs e)
        {
            // Next is cancelled on page 1 when nothing is selected, so arriving at page 2, the
            // completion page, means an item is chosen.
            if (wizard1.CurrentPageIndex==2)
            {
                this.dialogresult_ok = true;
                Close();
            }            
        }

        private void wizard1_NextButtonClick(Wizard sender, WizardNextButtonClickEventArgs args)
        {
            if (wizard1.CurrentPageIndex == 1)
            {
                if (listView1_resize2.SelectedItems.Count == 0)
                {
                    args.Cancel = true;
                    errorProvider1.SetError(listView1_resize2, Localization.localize2("Please select an entry."));
                }                
            }

        }        

        #endregion Initialize

        
    }
}
