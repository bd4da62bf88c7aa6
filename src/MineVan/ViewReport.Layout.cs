/*
 * The report window's controls, constructor and InitializeComponent. The constructor takes the jobs
 * whose reports are shown and numbers them for the summary's "#" column. InitializeComponent
 * creates the tree on the left and, on the right, one panel per kind of view (the data grid, the
 * e-mail preview, the graphs, the geolocation grids and the map); only the panel of the selected
 * view is visible. It then runs InitializeMapPanel, which lays out the map panel, and
 * InitializeMapShapes, which adds the map shapes from the form's resources.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    public partial class ViewReport : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private const int STYLE_OPENSUMMARY = 7;
        private Cache cache;
        private CSVParser csvparser = new CSVParser();
        private Logs logs = new Logs();
        private bool sendreporttop5_finished;
        private bool openclickgraph_alldone;
        private JobInfo jobinfo;
        private JobInfo jobinfo_display_email;
        /// <summary>
        /// The same list passed to the constructor, whose jobs carry their 1-based nr.
        /// </summary>
        private List<JobInfo> jobinfos;
        private List<string> top_urls_list = new List<string>();
        private EditAddressesFind searchform;
        private string geolocation_path = "";
        private string sendreport_path = "";
        private int stepsize = 3600;
        private int mode_summary_geolocation;
        private int group_mode_map;
        private TreeNode node_root;
        private TreeNode node_summary;

        private DataGridView datagridview, dataGridView5, dataGridView6;
        private Label datatable_label1, datatable_label3, datatable_label5, label46, label47, label48, label49, label67;
        private Label LabelFrom, LabelFrom2, LabelTo, LabelSubject;
        private TextBox TextTo, TextSubject;
        private RichTextBox richTextBox1, richTextBox11;
        private ComboBox comboBox1, comboBox11, combobox;
        private TableLayoutPanel tablelayout_email, OpenClickTableLayout, tableLayoutPanel10, tableLayoutPanel13, tableLayoutPanel14, tableLayoutPanel23;
        private TableLayoutPanel tablelayout_graphics, tablelayout_column_chart, tablelayout_display_datatable;
        private GroupBox groupBox1, groupBox8, groupBox9, groupbox_display_table;
        private TabControl tabControl1;
        private TreeView treeView1;
        private Panel panel1;
        private MenuStrip menuStrip1;
        private StatusStrip statusStrip1;
        private SplitContainer splitContainer1;
        private CheckBox checkBox1, checkBox2;
        private TrackBar trackBar1;
        private RadioButton radioButton6, radioButton7, radioButton8;
        private Dundas.Charting.WinControl.Chart chart1, chart4, column_chart, openclickgraph, sendreportgraph;
        private Dundas.Maps.WinControl.MapControl mapControl1;
        private HtmlEditorControl.HtmlEditor htmlEditor1;

        /// <summary>
        /// Numbers the jobs in list order from 1, so a list of three gets 1, 2 and 3. The numbers
        /// are written into the caller's JobInfo objects. The numbering comes before the Cache is
        /// built and InitializeComponent runs last, so the cache is built from jobs that already
        /// have their numbers.
        /// </summary>
        public ViewReport(List<JobInfo> jobinfos)
        {
            this.jobinfos = jobinfos;
            // A null list throws here at Count, and an empty list leaves nothing to number.
            for (int i = 0; i < jobinfos.Count; i++) jobinfos[i].nr = i + 1;
            // The cache is given the field by reference, not the constructor parameter.
            cache = new Cache(ref this.jobinfos);
            InitializeComponent();
        }

        /// <summary>
        /// Builds an auto-sized button wired to the given click handler. Callers place it by
        /// Location, by Dock or in a table cell.
        /// </summary>
        private static Button new_button(string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.Click += click;
            return b;
        }

        /// <summary>
        /// Builds a hidden table whose columns share the width equally and whose rows follow the
        /// given heights. For example, new_tablelayout(1, 130, 0) gives one full-width column with
        /// a 130-pixel row above a row that takes the rest, and a table with three columns gets
        /// 33.3 percent per column.
        /// </summary>
        private static TableLayoutPanel new_tablelayout(int columns, params float[] rows)
        {
            TableLayoutPanel t = new TableLayoutPanel();
            t.ColumnCount = columns;
            for (int i = 0; i < columns; i++) t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / columns));
            t.RowCount = rows.Length;
            // A row height of 0 stands for "the rest", every other height is in pixels.
            foreach (float r in rows) t.RowStyles.Add(r == 0 ? new RowStyle(SizeType.Percent, 100F) : new RowStyle(SizeType.Absolute, r));
            // Panels start hidden, so a view appears only after something makes it visible.
            t.Visible = false;
            return t;
        }

        /// <summary>
        /// Creates every control first and only then sets properties and nests them, ending with
        /// the map setup once all other controls are on the form. The radio buttons are added from
        /// last to first while docked to the top, which puts Country, the checked one, at the top
        /// of groupBox9. tableLayoutPanel14 is made without new_tablelayout, so it gets no row or
        /// column styles and is not hidden there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            datagridview = new DataGridView(); dataGridView5 = new DataGridView(); dataGridView6 = new DataGridView();
            datatable_label1 = new Label(); datatable_label3 = new Label(); datatable_label5 = new Label();
            label46 = new Label(); label47 = new Label(); label48 = new Label(); label49 = new Label(); label67 = new Label();
            LabelFrom = new Label(); LabelFrom2 = new Label(); LabelTo = new Label(); LabelSubject = new Label();
            TextTo = new TextBox(); TextSubject = new TextBox();
            richTextBox1 = new RichTextBox(); richTextBox11 = new RichTextBox();
            comboBox1 = new ComboBox(); comboBox11 = new ComboBox(); combobox = new ComboBox();
            tablelayout_email = new_tablelayout(1, 0, 35);
            OpenClickTableLayout = new_tablelayout(1, 30, 0);
            tableLayoutPanel10 = new_tablelayout(1, 0);
            tableLayoutPanel13 = new_tablelayout(3, 35, 0);
            tableLayoutPanel14 = new TableLayoutPanel();
            tableLayoutPanel23 = new_tablelayout(2, 30, 0);
            tablelayout_graphics = new_tablelayout(1, 35, 0, 0, 0, 0, 0);
            tablelayout_column_chart = new_tablelayout(1, 0);
            tablelayout_display_datatable = new_tablelayout(1, 130, 0);
            groupBox1 = new GroupBox(); groupBox8 = new GroupBox(); groupBox9 = new GroupBox(); groupbox_display_table = new GroupBox();
            tabControl1 = new TabControl();
            treeView1 = new TreeView();
            panel1 = new Panel();
            menuStrip1 = new MenuStrip();
            statusStrip1 = new StatusStrip();
            splitContainer1 = new SplitContainer();
            checkBox1 = new CheckBox(); checkBox2 = new CheckBox();
            trackBar1 = new TrackBar();
            radioButton6 = new RadioButton(); radioButton7 = new RadioButton(); radioButton8 = new RadioButton();
            chart1 = new Dundas.Charting.WinControl.Chart(); chart4 = new Dundas.Charting.WinControl.Chart();
            column_chart = new Dundas.Charting.WinControl.Chart(); openclickgraph = new Dundas.Charting.WinControl.Chart();
            sendreportgraph = new Dundas.Charting.WinControl.Chart();
            mapControl1 = new Dundas.Maps.WinControl.MapControl();
            htmlEditor1 = new HtmlEditorControl.HtmlEditor();

            // menuStrip1, statusStrip1
            ToolStripMenuItem menu_file = new ToolStripMenuItem("File");
            menu_file.DropDownItems.Add("Exit", null, exitToolStripMenuItem_Click);
            ToolStripMenuItem menu_help = new ToolStripMenuItem("Help");
            menu_help.DropDownItems.Add("Online Documentation", null, onlineDocumentationToolStripMenuItem_Click);
            menu_help.DropDownItems.Add("Send an Email to Customer Support", null, sendAnEmailToCustomerSupportToolStripMenuItem_Click);
            menu_help.DropDownItems.Add("Submit Bug Report", null, submitBugReportToolStripMenuItem_Click);
            menu_help.DropDownItems.Add("About", null, aboutToolStripMenuItem_Click);
            menuStrip1.Items.AddRange(new ToolStripItem[] { menu_file, menu_help });

            // treeView1 with its images: index 1 tables, 2 and 7 delivery graphs, 4 map, 6 tracking
            // graphs, 8 rate graphs (blank placeholders).
            ImageList imagelist = new ImageList(this.components);
            for (int i = 0; i < 9; i++) imagelist.Images.Add(new Bitmap(16, 16));
            treeView1.ImageList = imagelist;
            treeView1.Dock = DockStyle.Fill;
            treeView1.HideSelection = false;
            treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);

            // tablelayout_display_datatable: the data grid under its heading
            datatable_label1.SetBounds(8, 18, 600, 18);
            datatable_label3.SetBounds(8, 38, 600, 18);
            datatable_label3.Text = "Click a column header to sort, or a mailing name to display its e-mail.";
            datatable_label5.SetBounds(8, 58, 600, 18);
            datatable_label5.Text = "The buttons export, search or write to the addresses in the table.";
            combobox.SetBounds(8, 98, 400, 21);
            combobox.DropDownStyle = ComboBoxStyle.DropDownList;
            combobox.SelectedIndexChanged += new EventHandler(comboBox7_SelectedIndexChanged);
            groupbox_display_table.Dock = DockStyle.Fill;
            groupbox_display_table.Text = "Report";
            groupbox_display_table.Controls.AddRange(new Control[] { datatable_label1, datatable_label3, datatable_label5, combobox });
            Button b = new_button("Export", button_export_datatable_Click); b.Location = new Point(420, 96); groupbox_display_table.Controls.Add(b);
            b = new_button("Send Email", button_minevan_Click); b.Location = new Point(510, 96); groupbox_display_table.Controls.Add(b);
            b = new_button("Search", button_search_Click); b.Location = new Point(610, 96); groupbox_display_table.Controls.Add(b);
            datagridview.Dock = DockStyle.Fill;
            datagridview.AllowUserToAddRows = false;
            datagridview.AllowUserToDeleteRows = false;
            datagridview.ReadOnly = true;
            datagridview.RowHeadersVisible = false;
            datagridview.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(datagridview_ColumnHeaderMouseClick);
            datagridview.CellContentClick += new DataGridViewCellEventHandler(datagridview_CellContentClick);
            tablelayout_display_datatable.Controls.Add(groupbox_display_table, 0, 0);
            tablelayout_display_datatable.Controls.Add(datagridview, 0, 1);

            // tablelayout_email: header, the HTML view, the HTML source and the text of the e-mail
            LabelFrom.Text = "From:"; LabelTo.Text = "To:"; LabelSubject.Text = "Subject:";
            LabelFrom.Width = LabelTo.Width = LabelSubject.Width = 60;
            TextTo.ReadOnly = TextSubject.ReadOnly = true;
            panel1.Dock = DockStyle.Top;
            panel1.Height = 84;
            panel1.Controls.AddRange(new Control[] { LabelFrom, LabelFrom2, LabelTo, TextTo, LabelSubject, TextSubject });
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.TabPages.Add("HTML");
            tabControl1.TabPages.Add("HTML Source");
            tabControl1.TabPages.Add("Text");
            htmlEditor1.Dock = richTextBox1.Dock = richTextBox11.Dock = DockStyle.Fill;
            richTextBox1.ReadOnly = richTextBox11.ReadOnly = true;
            tabControl1.TabPages[0].Controls.Add(htmlEditor1);
            tabControl1.TabPages[1].Controls.Add(richTextBox1);
            tabControl1.TabPages[2].Controls.Add(richTextBox11);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Controls.Add(tabControl1);
            groupBox1.Controls.Add(panel1);
            tablelayout_email.Controls.Add(groupBox1, 0, 0);
            tablelayout_email.Controls.Add(new_button("Back", button5_Click), 0, 1);

            // tablelayout_graphics: the export button over the graph panels; graphics_style gives
            // the visible one the space.
            sendreportgraph.Dock = chart1.Dock = chart4.Dock = column_chart.Dock = openclickgraph.Dock = DockStyle.Fill;
            sendreportgraph.Visible = false;
            tablelayout_column_chart.Controls.Add(column_chart, 0, 0);
            tableLayoutPanel10.Controls.Add(chart1, 0, 0);
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Width = 200;
            comboBox1.Items.AddRange(new object[] { "5 Minutes", "10 Minutes", "30 Minutes", "1 Hour", "2 Hours", "4 Hours", "6 Hours", "12 Hours", "1 Day", "2 Days", "1 Week", "2 Weeks", "4 Weeks" });
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            OpenClickTableLayout.Controls.Add(comboBox1, 0, 0);
            OpenClickTableLayout.Controls.Add(openclickgraph, 0, 1);
            label67.Text = "Domains:";
            tableLayoutPanel23.Controls.Add(label67, 0, 0);
            tableLayoutPanel23.Controls.Add(comboBox11, 1, 0);
            tableLayoutPanel23.Controls.Add(chart4, 0, 1);
            tableLayoutPanel23.SetColumnSpan(chart4, 2);
            tablelayout_graphics.Controls.Add(new_button("Export Graph", button8_Click), 0, 0);
            tablelayout_graphics.Controls.Add(sendreportgraph, 0, 1);
            tablelayout_graphics.Controls.Add(tablelayout_column_chart, 0, 2);
            tablelayout_graphics.Controls.Add(OpenClickTableLayout, 0, 3);
            tablelayout_graphics.Controls.Add(tableLayoutPanel10, 0, 4);
            tablelayout_graphics.Controls.Add(tableLayoutPanel23, 0, 5);

            // tableLayoutPanel13: geolocation data
            dataGridView5.Dock = DockStyle.Fill;
            dataGridView5.AllowUserToAddRows = false;
            dataGridView5.ReadOnly = true;
            tableLayoutPanel13.Controls.Add(new_button("Export", button13_Click), 0, 0);
            tableLayoutPanel13.Controls.Add(new_button("Send Email", button12_Click), 1, 0);
            tableLayoutPanel13.Controls.Add(new_button("Search", button11_Click), 2, 0);
            tableLayoutPanel13.Controls.Add(dataGridView5, 0, 1);
            tableLayoutPanel13.SetColumnSpan(dataGridView5, 3);

            // groupBox9: geolocation summary, grouped by the radio buttons
            groupBox9.Text = "Geolocation Summary";
            groupBox9.Visible = false;
            groupBox9.Controls.Add(dataGridView6);
            RadioButton[] radiobuttons = new RadioButton[4];
            string[] groups = { "Country", "Country and Region", "Country and City", "Time Zone" };
            EventHandler[] handlers = { radioButton1_CheckedChanged, radioButton2_CheckedChanged, radioButton3_CheckedChanged, radioButton4_CheckedChanged };
            for (int i = 3; i >= 0; i--)
            {
                radiobuttons[i] = new RadioButton();
                radiobuttons[i].Text = groups[i];
                radiobuttons[i].Dock = DockStyle.Top;
                radiobuttons[i].Checked = i == 0;
                radiobuttons[i].CheckedChanged += handlers[i];
                groupBox9.Controls.Add(radiobuttons[i]);
            }
            b = new_button("Export", button17_Click); b.Dock = DockStyle.Bottom; groupBox9.Controls.Add(b);

            // label49: shown for tree nodes without a view
            label49.Text = "Please select a report.";
            label49.TextAlign = ContentAlignment.MiddleCenter;
            label49.Visible = false;

            splitContainer1.Panel1.Controls.Add(treeView1);
            splitContainer1.Panel2.Controls.AddRange(new Control[] { tablelayout_email, label49, tablelayout_display_datatable, tablelayout_graphics, tableLayoutPanel13, groupBox9, tableLayoutPanel14 });

            this.Controls.Add(splitContainer1);
            this.Controls.Add(statusStrip1);
            this.Controls.Add(menuStrip1);
            this.MainMenuStrip = menuStrip1;
            this.ClientSize = new Size(1000, 700);
            this.Text = "Reports";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(ViewReport_Load);
            this.Resize += new EventHandler(resize);
            this.FormClosing += new FormClosingEventHandler(ViewReport_FormClosing);

            InitializeMapPanel();
            InitializeMapShapes();
        }
    }
}
