using System;
using System.Windows.Forms;
using System.Drawing;
using Dundas.Charting.WinControl;

namespace MineVan
{
    #region class ViewReport
    public partial class ViewReport : Form
    {
        #region Private Methods

        private void InitializeMapPanel()
        {
            // 
            // label47
            // 
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // dataGridView6
            // 
            this.dataGridView6.AllowUserToAddRows = false;
            this.dataGridView6.AllowUserToDeleteRows = false;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView6.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView6.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView6.Location = new System.Drawing.Point(3, 113);
            this.dataGridView6.MultiSelect = false;
            this.dataGridView6.Name = "dataGridView6";
            this.dataGridView6.ReadOnly = true;
            this.dataGridView6.RowHeadersVisible = false;
            this.dataGridView6.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView6.Size = new System.Drawing.Size(187, 14);
            this.dataGridView6.TabIndex = 1;

            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Controls.Add(this.groupBox8, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.mapControl1, 0, 1);
            this.tableLayoutPanel14.Location = new System.Drawing.Point(319, 511);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 2;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(138, 112);
            this.tableLayoutPanel14.TabIndex = 25;
            this.tableLayoutPanel14.Visible = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.checkBox2);
            this.groupBox8.Controls.Add(this.checkBox1);
            this.groupBox8.Controls.Add(this.label48);
            this.groupBox8.Controls.Add(this.trackBar1);
            this.groupBox8.Controls.Add(this.radioButton6);
            this.groupBox8.Controls.Add(this.radioButton7);
            this.groupBox8.Controls.Add(this.radioButton8);
            this.groupBox8.Controls.Add(this.label46);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(3, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(132, 114);
            this.groupBox8.TabIndex = 24;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Geolocation World Map";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(194, 41);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(145, 17);
            this.checkBox2.TabIndex = 39;
            this.checkBox2.Text = "Show unknown locations";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(194, 18);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(127, 17);
            this.checkBox1.TabIndex = 38;
            this.checkBox1.Text = "Show location names";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(6, 61);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(143, 21);
            this.label48.TabIndex = 37;
            this.label48.Text = "Maximum symbol size:";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Location = new System.Drawing.Point(6, 83);
            this.trackBar1.Maximum = 200;
            this.trackBar1.Minimum = 7;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(185, 25);
            this.trackBar1.TabIndex = 36;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Value = 100;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(138, 41);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(42, 17);
            this.radioButton6.TabIndex = 35;
            this.radioButton6.Text = "City";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(73, 41);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(59, 17);
            this.radioButton7.TabIndex = 34;
            this.radioButton7.Text = "Region";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Checked = true;
            this.radioButton8.Location = new System.Drawing.Point(6, 41);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(61, 17);
            this.radioButton8.TabIndex = 33;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "Country";
            this.radioButton8.UseVisualStyleBackColor = true;
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(6, 16);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(143, 21);
            this.label46.TabIndex = 32;
            this.label46.Text = "Group by:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mapControl1
            // 
            this.mapControl1.ColorSwatchPanel.Location.Y = 15.95745F;
            this.mapControl1.ColorSwatchPanel.Size.Height = 80F;
            this.mapControl1.ColorSwatchPanel.Size.Width = 137F;
            this.mapControl1.ColorSwatchPanel.Visible = true;
            this.mapControl1.DistanceScalePanel.Location.X = 51.50376F;
            this.mapControl1.DistanceScalePanel.Location.Y = 42.55319F;
            this.mapControl1.DistanceScalePanel.Visible = true;
            this.mapControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapControl1.GridUnderContent = true;

            Dundas.Maps.WinControl.Legend legend1 = new Dundas.Maps.WinControl.Legend();
            legend1.Location.X = 13.1579F;
            legend1.Name = "Legend1";
            legend1.Size.Height = 90.52631F;
            legend1.Size.Width = 86.89139F;
            this.mapControl1.Legends.Add(legend1);
            this.mapControl1.Location = new System.Drawing.Point(3, 123);
            this.mapControl1.Name = "mapControl1";
            this.mapControl1.NavigationPanel.Visible = true;
            this.mapControl1.Projection = Dundas.Maps.WinControl.Projection.Robinson;

            Dundas.Maps.WinControl.Field field1 = new Dundas.Maps.WinControl.Field();
            field1.Name = "FIPS_CNTRY";
            field1.Type = typeof(string);
            field1.UniqueIdentifier = true;
            Dundas.Maps.WinControl.Field field2 = new Dundas.Maps.WinControl.Field();
            field2.Name = "CNTRY_NAME";
            field2.Type = typeof(string);
            field2.UniqueIdentifier = true;
            this.mapControl1.ShapeFields.Add(field1);
            this.mapControl1.ShapeFields.Add(field2);

            Dundas.Maps.WinControl.ShapeRule shapeRule1 = new Dundas.Maps.WinControl.ShapeRule();
            foreach (Dundas.Maps.WinControl.CustomColor customColor in new Dundas.Maps.WinControl.CustomColor[] {
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(114)))), ((int)(((byte)(213))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(121)))), ((int)(((byte)(208))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(246)))), ((int)(((byte)(206))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(121)))), ((int)(((byte)(124))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(188)))), ((int)(((byte)(224))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(133)))), ((int)(((byte)(205))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(149)))), ((int)(((byte)(184))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(253)))), ((int)(((byte)(240))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(148)))), ((int)(((byte)(154))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(238)))), ((int)(((byte)(101))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(244)))), ((int)(((byte)(249))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(251)))), ((int)(((byte)(250))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(101)))), ((int)(((byte)(192))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(252)))), ((int)(((byte)(237))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(149)))), ((int)(((byte)(222))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(249)))), ((int)(((byte)(132))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(238)))), ((int)(((byte)(180))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(105)))), ((int)(((byte)(188))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(186)))), ((int)(((byte)(116))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(117)))), ((int)(((byte)(229))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(227)))), ((int)(((byte)(107))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(138)))), ((int)(((byte)(133))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(253)))), ((int)(((byte)(193))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(212)))), ((int)(((byte)(132))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(215)))), ((int)(((byte)(153))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(127)))), ((int)(((byte)(203))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(179)))), ((int)(((byte)(154))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(119)))), ((int)(((byte)(255))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(230)))), ((int)(((byte)(239))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(129)))), ((int)(((byte)(164))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(104)))), ((int)(((byte)(239))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(124))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(234)))), ((int)(((byte)(111))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(157)))), ((int)(((byte)(251))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(193)))), ((int)(((byte)(125))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(213)))), ((int)(((byte)(146))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(113)))), ((int)(((byte)(159))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(210)))), ((int)(((byte)(194))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(132)))), ((int)(((byte)(208))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(128)))), ((int)(((byte)(164))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(225)))), ((int)(((byte)(224))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(251)))), ((int)(((byte)(208))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(149)))), ((int)(((byte)(252))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(228)))), ((int)(((byte)(148))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(185)))), ((int)(((byte)(121))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(181)))), ((int)(((byte)(181))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(128)))), ((int)(((byte)(116))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(126)))), ((int)(((byte)(115))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(164)))), ((int)(((byte)(149))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(143)))), ((int)(((byte)(186))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(222)))), ((int)(((byte)(206))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(139)))), ((int)(((byte)(188))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(166)))), ((int)(((byte)(197))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(255)))), ((int)(((byte)(163))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(106)))), ((int)(((byte)(140))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(233)))), ((int)(((byte)(125))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(115)))), ((int)(((byte)(206))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(133)))), ((int)(((byte)(255))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(212)))), ((int)(((byte)(198))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(123)))), ((int)(((byte)(187))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(103)))), ((int)(((byte)(106))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(212)))), ((int)(((byte)(106))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(244)))), ((int)(((byte)(145))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(132)))), ((int)(((byte)(114))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(156)))), ((int)(((byte)(129))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(143)))), ((int)(((byte)(119))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(251)))), ((int)(((byte)(187))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(228)))), ((int)(((byte)(128))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(145)))), ((int)(((byte)(188))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(155)))), ((int)(((byte)(182))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(173)))), ((int)(((byte)(143))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(114)))), ((int)(((byte)(251))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(239)))), ((int)(((byte)(150))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(167)))), ((int)(((byte)(245))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(238))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(142)))), ((int)(((byte)(232))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(195)))), ((int)(((byte)(169))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(233)))), ((int)(((byte)(128))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(133)))), ((int)(((byte)(131))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(186)))), ((int)(((byte)(166))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(247)))), ((int)(((byte)(188))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(199)))), ((int)(((byte)(214))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(142))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(150)))), ((int)(((byte)(160))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(197)))), ((int)(((byte)(183))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(145)))), ((int)(((byte)(243))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(144)))), ((int)(((byte)(103))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(236)))), ((int)(((byte)(216))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(166)))), ((int)(((byte)(196))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(110)))), ((int)(((byte)(236))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(180)))), ((int)(((byte)(153))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(216)))), ((int)(((byte)(176))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(116)))), ((int)(((byte)(140))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(220)))), ((int)(((byte)(168))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(192)))), ((int)(((byte)(144))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(210)))), ((int)(((byte)(136))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(158)))), ((int)(((byte)(244))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(187)))), ((int)(((byte)(142))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(218)))), ((int)(((byte)(110))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(206)))), ((int)(((byte)(133))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(211)))), ((int)(((byte)(219))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(169)))), ((int)(((byte)(226))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(241)))), ((int)(((byte)(236))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(141)))), ((int)(((byte)(129))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(122)))), ((int)(((byte)(179))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(121)))), ((int)(((byte)(144))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(103)))), ((int)(((byte)(211))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(170)))), ((int)(((byte)(208))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(176)))), ((int)(((byte)(248))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(176)))), ((int)(((byte)(253))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(184)))), ((int)(((byte)(165))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(105)))), ((int)(((byte)(108))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(128)))), ((int)(((byte)(122))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(102)))), ((int)(((byte)(225))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(193)))), ((int)(((byte)(116))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(196)))), ((int)(((byte)(165))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(227)))), ((int)(((byte)(196))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(155)))), ((int)(((byte)(202))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(214)))), ((int)(((byte)(140))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(170)))), ((int)(((byte)(249))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(252)))), ((int)(((byte)(164))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(197)))), ((int)(((byte)(213))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(195)))), ((int)(((byte)(116))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(243)))), ((int)(((byte)(249))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(254)))), ((int)(((byte)(101))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(104)))), ((int)(((byte)(233))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(132)))), ((int)(((byte)(236))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(148)))), ((int)(((byte)(205))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(199)))), ((int)(((byte)(128))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(186)))), ((int)(((byte)(146))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(192)))), ((int)(((byte)(213))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(195)))), ((int)(((byte)(106))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(172)))), ((int)(((byte)(251))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(252)))), ((int)(((byte)(100))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(147)))), ((int)(((byte)(240))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(200)))), ((int)(((byte)(156))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(191)))), ((int)(((byte)(210))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(176)))), ((int)(((byte)(137))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(151)))), ((int)(((byte)(203))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(181)))), ((int)(((byte)(253))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(255)))), ((int)(((byte)(109))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(202)))), ((int)(((byte)(150))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(248)))), ((int)(((byte)(159))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(181)))), ((int)(((byte)(187))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(136))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(134)))), ((int)(((byte)(100))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(210)))), ((int)(((byte)(255))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(119)))), ((int)(((byte)(250))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(160)))), ((int)(((byte)(116))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(116)))), ((int)(((byte)(144))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(200)))), ((int)(((byte)(246))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(229)))), ((int)(((byte)(252))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(178)))), ((int)(((byte)(200))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(167)))), ((int)(((byte)(207))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(205)))), ((int)(((byte)(109))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(181)))), ((int)(((byte)(143))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(133)))), ((int)(((byte)(116))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(250)))), ((int)(((byte)(227))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(213)))), ((int)(((byte)(236))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(134)))), ((int)(((byte)(141))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(215)))), ((int)(((byte)(231))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(193)))), ((int)(((byte)(236))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(239)))), ((int)(((byte)(159))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(243)))), ((int)(((byte)(211))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(130)))), ((int)(((byte)(142))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(230)))), ((int)(((byte)(169))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(168)))), ((int)(((byte)(234))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(174)))), ((int)(((byte)(238))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(211)))), ((int)(((byte)(206))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(255)))), ((int)(((byte)(115))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(232)))), ((int)(((byte)(143))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(155)))), ((int)(((byte)(208))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(238)))), ((int)(((byte)(112))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(182)))), ((int)(((byte)(198))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(217)))), ((int)(((byte)(146))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(147)))), ((int)(((byte)(219))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(206)))), ((int)(((byte)(239))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(128)))), ((int)(((byte)(222))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(161)))), ((int)(((byte)(140))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(243)))), ((int)(((byte)(237))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(177)))), ((int)(((byte)(239))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(123)))), ((int)(((byte)(111))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(252)))), ((int)(((byte)(231))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(171)))), ((int)(((byte)(247))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(213)))), ((int)(((byte)(241))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(245)))), ((int)(((byte)(213))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(222)))), ((int)(((byte)(163))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(190)))), ((int)(((byte)(148))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(205)))), ((int)(((byte)(204))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(252)))), ((int)(((byte)(249))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(239)))), ((int)(((byte)(251))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(253)))), ((int)(((byte)(105))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(195)))), ((int)(((byte)(193))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(249)))), ((int)(((byte)(150))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(250)))), ((int)(((byte)(135))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(109)))), ((int)(((byte)(170))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(126)))), ((int)(((byte)(171))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(156)))), ((int)(((byte)(121))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(144)))), ((int)(((byte)(242))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(111)))), ((int)(((byte)(174))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(246)))), ((int)(((byte)(100))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(122)))), ((int)(((byte)(187))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(127)))), ((int)(((byte)(216))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(177)))), ((int)(((byte)(149))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(157)))), ((int)(((byte)(229))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(253)))), ((int)(((byte)(196))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(139)))), ((int)(((byte)(196))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(197)))), ((int)(((byte)(225))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(240)))), ((int)(((byte)(183))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(211)))), ((int)(((byte)(208))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(123)))), ((int)(((byte)(184))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(227)))), ((int)(((byte)(102))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(106)))), ((int)(((byte)(228))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(252)))), ((int)(((byte)(237))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(255)))), ((int)(((byte)(204))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(164)))), ((int)(((byte)(254))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(161)))), ((int)(((byte)(146))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(177)))), ((int)(((byte)(228))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(129)))), ((int)(((byte)(149))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(159)))), ((int)(((byte)(137))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(122)))), ((int)(((byte)(171))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(217)))), ((int)(((byte)(154))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(100)))), ((int)(((byte)(186))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(218)))), ((int)(((byte)(247))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(165)))), ((int)(((byte)(143))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(178)))), ((int)(((byte)(197))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(155)))), ((int)(((byte)(176))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(182)))), ((int)(((byte)(150))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(228)))), ((int)(((byte)(202))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(140)))), ((int)(((byte)(197))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(119)))), ((int)(((byte)(202))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(199)))), ((int)(((byte)(229))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(202)))), ((int)(((byte)(138))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(157)))), ((int)(((byte)(163))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(177)))), ((int)(((byte)(198))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(178)))), ((int)(((byte)(111))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(120)))), ((int)(((byte)(206))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(109)))), ((int)(((byte)(104))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(175)))), ((int)(((byte)(195))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(202)))), ((int)(((byte)(244))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(109)))), ((int)(((byte)(215))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(116)))), ((int)(((byte)(199))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(133)))), ((int)(((byte)(222))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(148)))), ((int)(((byte)(232))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(226)))), ((int)(((byte)(254))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(116)))), ((int)(((byte)(105))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(105)))), ((int)(((byte)(150))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(127)))), ((int)(((byte)(120))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(101)))), ((int)(((byte)(109))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(229)))), ((int)(((byte)(123))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(144)))), ((int)(((byte)(255))))) },
            new Dundas.Maps.WinControl.CustomColor { Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(198)))), ((int)(((byte)(148))))) }})
            {
                shapeRule1.CustomColors.Add(customColor);
            }
            shapeRule1.Name = "ShapeRule1";
            this.mapControl1.ShapeRules.Add(shapeRule1);
        }

        #endregion
    }
    #endregion
}
