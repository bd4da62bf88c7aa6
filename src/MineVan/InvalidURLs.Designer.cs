namespace MineVan
{
	partial class InvalidURLs
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvalidURLs));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.wizard1 = new KellermanSoftware.ThemedWizard.Wizard();
			this.interiorPage1 = new KellermanSoftware.ThemedWizard.InteriorPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.interiorPage1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// wizard1
			// 
			this.wizard1.BackButtonVisible = false;
			this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizard1.Location = new System.Drawing.Point(0, 0);
			this.wizard1.Name = "wizard1";
			this.wizard1.Size = new System.Drawing.Size(558, 400);
			this.wizard1.WizardPages.Add(this.interiorPage1);
			this.wizard1.CancelButtonClick += new System.EventHandler(this.wizard1_CancelButtonClick);
			this.wizard1.FinishButtonClick += new System.EventHandler(this.wizard1_FinishButtonClick);
			this.wizard1.HelpButtonClick += new System.EventHandler(this.wizard1_HelpButtonClick);
			// 
			// interiorPage1
			// 
			this.interiorPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.interiorPage1.Controls.Add(this.groupBox1);
			this.interiorPage1.ForeColor = System.Drawing.Color.White;
			this.interiorPage1.HeaderPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("interiorPage1.HeaderPanelBackgroundImage")));
			this.interiorPage1.Icon = ((System.Drawing.Image)(resources.GetObject("interiorPage1.Icon")));
			this.interiorPage1.Name = "interiorPage1";
			this.interiorPage1.Subtitle = "Your email contains invalid links or content. Click on 'Cancel' to correct these errors or 'Finish' to continue.";
			this.interiorPage1.Title = "Invalid Links or Content";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dataGridView1);
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(3, 69);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(552, 279);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Errors:";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Cyan;
			this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(3, 16);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(546, 260);
			this.dataGridView1.TabIndex = 0;
			// 
			// InvalidURLs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(558, 400);
			this.Controls.Add(this.wizard1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "InvalidURLs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Invalid Links or Content";
			this.Resize += new System.EventHandler(this.InvalidURLs_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InvalidURLs_FormClosing);
			this.Load += new System.EventHandler(this.InvalidURLs_Load);
			this.interiorPage1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}

		private KellermanSoftware.ThemedWizard.Wizard wizard1;
		private KellermanSoftware.ThemedWizard.InteriorPage interiorPage1;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.GroupBox groupBox1;
	}
}
