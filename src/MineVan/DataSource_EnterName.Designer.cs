using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;

namespace MineVan
{
    partial class DataSource_EnterName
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSource_EnterName));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.wizard1 = new KellermanSoftware.ThemedWizard.Wizard();
            this.welcomePage1 = new KellermanSoftware.ThemedWizard.WelcomePage();
            this.interiorPage1 = new KellermanSoftware.ThemedWizard.InteriorPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.completionPage1 = new KellermanSoftware.ThemedWizard.CompletionPage();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.interiorPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(18, 30);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(268, 20);
            this.textBox1.TabIndex = 8;
            // 
            // wizard1
            // 
            this.wizard1.BackButtonVisible = false;
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.FinishButtonText = "Next >";
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(562, 404);
            this.wizard1.WizardPages.AddRange(new KellermanSoftware.ThemedWizard.WizardPage[] {
            this.welcomePage1,
            this.interiorPage1,
            this.completionPage1});
            this.wizard1.CancelButtonClick += new EventHandler(this.wizard1_CancelButtonClick);
            this.wizard1.NextButtonClick += new KellermanSoftware.ThemedWizard.WizardNextButtonClickEventHandler(this.wizard1_NextButtonClick);
            this.wizard1.HelpButtonClick += new EventHandler(this.wizard1_HelpButtonClick);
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
            this.interiorPage1.Controls.Add(this.groupBox1);
            this.interiorPage1.ForeColor = System.Drawing.Color.White;
            this.interiorPage1.HeaderPanelBackgroundImage = ((System.Drawing.Image)(resources.GetObject("interiorPage1.HeaderPanelBackgroundImage")));
            this.interiorPage1.Icon = ((System.Drawing.Image)(resources.GetObject("interiorPage1.Icon")));
            this.interiorPage1.Name = "interiorPage1";
            this.interiorPage1.Subtitle = "Your mailing list needs to be identified by a name, which you can freely choose.";
            this.interiorPage1.Title = "Enter name for your list.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(12, 77);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(342, 69);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Please enter a name for your list";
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
            // DataSource_EnterName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 404);
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSource_EnterName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EnterName_FormClosing);
            this.Load += new System.EventHandler(this.EnterName_Load);
            this.interiorPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private KellermanSoftware.ThemedWizard.Wizard wizard1;
        private KellermanSoftware.ThemedWizard.WelcomePage welcomePage1;
        private KellermanSoftware.ThemedWizard.InteriorPage interiorPage1;
        private KellermanSoftware.ThemedWizard.CompletionPage completionPage1;
        private ErrorProvider errorProvider1;
        private GroupBox groupBox1;

    }
}
