namespace MineVan
{
    partial class DataSource_SelectTable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSource_SelectTable));
            this.wizard1 = new KellermanSoftware.ThemedWizard.Wizard();
            this.welcomePage1 = new KellermanSoftware.ThemedWizard.WelcomePage();
            this.interiorPage2 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.completionPage1 = new KellermanSoftware.ThemedWizard.CompletionPage();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.interiorPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(562, 404);
            this.wizard1.WizardPages.Add(this.welcomePage1);
            this.wizard1.WizardPages.Add(this.interiorPage2);
            this.wizard1.WizardPages.Add(this.completionPage1);
            this.wizard1.CancelButtonClick += new System.EventHandler(this.wizard1_CancelButtonClick);
            this.wizard1.NextButtonClick += new KellermanSoftware.ThemedWizard.WizardNextButtonClickEventHandler(this.wizard1_NextButtonClick);
            this.wizard1.HelpButtonClick += new System.EventHandler(this.wizard1_HelpButtonClick);
            // 
            // welcomePage1
            // 
            this.welcomePage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.welcomePage1.Icon = ((System.Drawing.Image)(resources.GetObject("welcomePage1.Icon")));
            this.welcomePage1.LeftPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("welcomePage1.LeftPanelBackgroundImage")));
            this.welcomePage1.Name = "welcomePage1";
            // 
            // interiorPage2
            // 
            this.interiorPage2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.interiorPage2.Controls.Add(this.listBox1);
            this.interiorPage2.ForeColor = System.Drawing.Color.White;
            this.interiorPage2.HeaderPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("interiorPage2.HeaderPanelBackgroundImage")));
            this.interiorPage2.Icon = ((System.Drawing.Image)(resources.GetObject("interiorPage2.Icon")));
            this.interiorPage2.Name = "interiorPage2";
            this.interiorPage2.Subtitle = "Your database contains multiple tables. Please select the one which contains your data.";
            this.interiorPage2.Title = "Select table";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(12, 82);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(525, 264);
            this.listBox1.Sorted = true;
            this.listBox1.TabIndex = 8;
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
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
            // DataSource_SelectTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 404);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSource_SelectTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectTable_FormClosing);
            this.Load += new System.EventHandler(this.SelectTable_Load);
            this.interiorPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private KellermanSoftware.ThemedWizard.Wizard wizard1;
        private KellermanSoftware.ThemedWizard.WelcomePage welcomePage1;
        private KellermanSoftware.ThemedWizard.CompletionPage completionPage1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage2;
        private System.Windows.Forms.ListBox listBox1;
    }
}
