/*
 * A two-page wizard dialog that asks for an export format and then a target file, leaving the
 * choice in the public fields format and filename. Clicking Next never moves the wizard on: it
 * opens a save dialog filtered to the chosen format, and only when a file is picked does it set
 * dialogresult_ok and close the form. FormClosing then turns that flag into the dialog result, so
 * callers should read format and filename only when ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace MineVan
{
    public class ReportExport : Form
    {
        //---------------------------------------------------------------------
		private System.ComponentModel.IContainer components = null;
        private KellermanSoftware.ThemedWizard.Wizard wizard1;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage1;
        private KellermanSoftware.ThemedWizard.CompletionPage completionPage1;
        private GroupBox groupBox1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Label label5;
        private Label label3;
        /// <summary>
        /// Set only when Next is clicked: 0 if the Excel button is checked, 1 for any other choice.
        /// </summary>
        public int format;
        public string filename;
        /// <summary>
        /// Becomes true only after a file has been chosen in the save dialog, and FormClosing reads
        /// it.
        /// </summary>
        private bool dialogresult_ok = false;
        //---------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        //---------------------------------------------------------------------
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportExport));
            this.wizard1 = new KellermanSoftware.ThemedWizard.Wizard();
            this.interiorPage1 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.completionPage1 = new KellermanSoftware.ThemedWizard.CompletionPage();
            this.interiorPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.BackButtonVisible = false;
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.HelpButtonVisible = false;
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(560, 402);
            this.wizard1.WizardPages.Add(this.interiorPage1);
            this.wizard1.WizardPages.Add(this.completionPage1);
            this.wizard1.CancelButtonClick += new System.EventHandler(this.wizard1_CancelButtonClick);
            this.wizard1.NextButtonClick += new KellermanSoftware.ThemedWizard.WizardNextButtonClickEventHandler(this.wizard1_NextButtonClick);
            // 
            // interiorPage1
            // 
            this.interiorPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.interiorPage1.Controls.Add(this.groupBox1);
            this.interiorPage1.ForeColor = System.Drawing.Color.White;
            this.interiorPage1.HeaderPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("interiorPage1.HeaderPanelBackgroundImage")));
            this.interiorPage1.Icon = ((System.Drawing.Image)(resources.GetObject("interiorPage1.Icon")));
            this.interiorPage1.Name = "interiorPage1";
            this.interiorPage1.Subtitle = "Please select the format of the exported file.";
            this.interiorPage1.Title = "Select Export Format.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(12, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(536, 138);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Export Format";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(16, 77);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(71, 17);
            this.radioButton2.TabIndex = 10;
            this.radioButton2.Text = "CSV - File";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(16, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(97, 17);
            this.radioButton1.TabIndex = 9;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Microsoft Excel";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(13, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(425, 26);
            this.label5.TabIndex = 8;
            this.label5.Text = "Export your data to a CSV (Character Separated Values) File.\r\nFaster than Excel, " +
                "number of records is unlimited and can be imported by many programs.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(13, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(204, 26);
            this.label3.TabIndex = 7;
            this.label3.Text = "Export your data to a Microsoft Excel File.\r\nThe number of records is limited to" +
                " 65535.";
            // 
            // completionPage1
            // 
            this.completionPage1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("completionPage1.BackgroundImage")));
            this.completionPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.completionPage1.Name = "completionPage1";
            // 
            // ReportExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 402);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportExport_FormClosing);
            this.Load += new System.EventHandler(this.ReportExport_Load);
            this.interiorPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
        //---------------------------------------------------------------------
		public ReportExport()
		{
			InitializeComponent();
		}
        //---------------------------------------------------------------------
        private void wizard1_NextButtonClick(KellermanSoftware.ThemedWizard.Wizard sender, KellermanSoftware.ThemedWizard.WizardNextButtonClickEventArgs args)
        {
            // Next is always cancelled, so the completion page is never shown and the form closes
            // itself instead; if the save dialog is dismissed, the user stays on the format page.
            args.Cancel = true;
            if (radioButton1.Checked == true)
                format = 0;
            else
                format = 1;
            SaveFileDialog sfd= new SaveFileDialog();
            sfd.RestoreDirectory = true;
            sfd.InitialDirectory = Paths.personaldir();
            switch (format)
            {
                case 0:
                    {
                        sfd.Filter = "Excel File (*.xls)|*.xls";
                        break;
                    }
                case 1:
                    {
                        sfd.Filter = "CSV File (*.csv)|*.csv";
                        break;
                    }
            }
            // Returning here leaves filename unchanged and dialogresult_ok false.
            if (sfd.ShowDialog() != DialogResult.OK)
                return;
            filename = sfd.FileName;
            dialogresult_ok = true;
            Close();
            return;            
        }
        //---------------------------------------------------------------------
        private void ReportExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every way of closing passes through here (Next with a file, the Cancel button, the
            // title bar), so the result is OK only after a file was picked and Abort, not Cancel,
            // in every other case.
            if (dialogresult_ok)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Abort;
        }
        //---------------------------------------------------------------------
        private void wizard1_CancelButtonClick(object sender, EventArgs e)
        {
            Close();
        }
        //---------------------------------------------------------------------
        private void ReportExport_Load(object sender, EventArgs e)
        {
            Localization.localize(this);
        }
        //---------------------------------------------------------------------
    }
}
