namespace MineVan
{
    partial class NewSubscriptions
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSubscriptions));
            this.wizard1 = new KellermanSoftware.ThemedWizard.Wizard();
            this.interiorPage1 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.completionPage1 = new KellermanSoftware.ThemedWizard.CompletionPage();
            this.interiorPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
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
            this.interiorPage1.Subtitle = "There have been new subscriptions to your list.";
            this.interiorPage1.Title = "New Subscriptions";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(0, 63);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(560, 296);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.ForeColor = System.Drawing.Color.Black;
            this.radioButton2.Location = new System.Drawing.Point(12, 272);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(206, 17);
            this.radioButton2.TabIndex = 5;
            this.radioButton2.Text = "I want to add these subscriptions later.";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.ForeColor = System.Drawing.Color.Black;
            this.radioButton1.Location = new System.Drawing.Point(12, 8);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(272, 17);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "I want to add these new subscriptions to my list now.";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 31);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(536, 235);
            this.dataGridView1.TabIndex = 3;
            // 
            // completionPage1
            // 
            this.completionPage1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("completionPage1.BackgroundImage")));
            this.completionPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.completionPage1.Name = "completionPage1";
            // 
            // NewSubscriptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 402);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewSubscriptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Subscriptions";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewSubscriptions_FormClosed);
            this.Load += new System.EventHandler(this.NewSubscriptions_Load);
            this.interiorPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private KellermanSoftware.ThemedWizard.Wizard wizard1;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage1;
        private KellermanSoftware.ThemedWizard.CompletionPage completionPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
