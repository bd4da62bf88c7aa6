/*
 * Stands in for KellermanSoftware.ThemedWizard: a plain wizard control. The pages fill the area
 * above a row of Back/Next/Cancel/Help buttons, one page shown at a time, each drawing its title,
 * subtitle and icon in a 55-pixel header. Next and Back raise their events and then move one page
 * unless a handler cancels; on the last page Next reads Finish and raises FinishButtonClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace KellermanSoftware.ThemedWizard
{
    public delegate void WizardNextButtonClickEventHandler(Wizard sender, WizardNextButtonClickEventArgs e);
    public delegate void WizardClickEventHandler(Wizard sender, WizardClickEventArgs e);

    public class WizardClickEventArgs : EventArgs
    {
        public bool Cancel;
    }

    public class WizardNextButtonClickEventArgs : WizardClickEventArgs
    {
        public WizardNextButtonClickEventArgs(Wizard wizard) { }
    }

    public class WizardPage : Panel
    {
        private string title = "", subtitle = "";
        private Image icon;
        public string Title { get { return title; } set { title = value; Invalidate(); } }
        public string Subtitle { get { return subtitle; } set { subtitle = value; Invalidate(); } }
        public Image Icon { get { return icon; } set { icon = value; Invalidate(); } }

        public WizardPage() { Dock = DockStyle.Fill; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.White, 0, 0, Width, 55);
            e.Graphics.DrawLine(Pens.Gray, 0, 55, Width, 55);
            using (Font bold = new Font(Font, FontStyle.Bold))
                e.Graphics.DrawString(title, bold, Brushes.Black, 10, 8);
            e.Graphics.DrawString(subtitle, Font, Brushes.Black, new RectangleF(20, 26, Width - 90, 28));
            if (icon != null)
                e.Graphics.DrawImage(icon, Width - 55, 4, 48, 48);
        }
    }

    public class WelcomePage : WizardPage
    {
        public Image LeftPanelBackgroundImage { get; set; }
    }

    public class InteriorPage : WizardPage
    {
        public Image HeaderPanelBackgroundImage { get; set; }
    }

    public class CompletionPage : WizardPage { }

    /// <summary>The wizard's pages; adding one places it in the wizard's page area.</summary>
    public class WizardPageCollection : List<WizardPage>
    {
        private Wizard wizard;
        internal WizardPageCollection(Wizard w) { wizard = w; }
        public new void Add(WizardPage page) { base.Add(page); wizard.page_added(page); }
        public new void AddRange(IEnumerable<WizardPage> pages) { foreach (WizardPage p in pages) Add(p); }
    }

    public class Wizard : UserControl
    {
        private Panel pages_area = new Panel();
        private Button back = new Button(), next = new Button(), cancel = new Button(), help = new Button();
        private string next_text = "Next >", finish_text = "Finish";
        private bool back_visible = true, help_visible = true;
        private int current = 0;

        public WizardPageCollection WizardPages { get; private set; }

        public event WizardNextButtonClickEventHandler NextButtonClick;
        public event WizardClickEventHandler BackButtonClick;
        public event EventHandler FinishButtonClick, CancelButtonClick, HelpButtonClick, CurrentPageIndexChanged;

        public Wizard()
        {
            WizardPages = new WizardPageCollection(this);
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Size = new Size(560, 45) };
            back.Text = "< Back"; cancel.Text = "Cancel"; help.Text = "Help";
            Button[] row = { help, back, next, cancel };
            for (int i = 0; i < row.Length; i++)
            {
                row[i].Size = new Size(80, 25);
                row[i].Location = new Point(i == 0 ? 10 : 100 + i * 90, 10);
                row[i].Anchor = i == 0 ? AnchorStyles.Left | AnchorStyles.Top : AnchorStyles.Right | AnchorStyles.Top;
                buttons.Controls.Add(row[i]);
            }
            pages_area.Dock = DockStyle.Fill;
            Controls.Add(pages_area);
            Controls.Add(buttons);
            Size = new Size(560, 400);
            back.Click += delegate { back_click(); };
            next.Click += delegate { next_click(); };
            cancel.Click += delegate { if (CancelButtonClick != null) CancelButtonClick(this, EventArgs.Empty); };
            help.Click += delegate { if (HelpButtonClick != null) HelpButtonClick(this, EventArgs.Empty); };
            show_page();
        }

        public string BackButtonText { get { return back.Text; } set { back.Text = value; } }
        public string NextButtonText { get { return next_text; } set { next_text = value; show_page(); } }
        public string FinishButtonText { get { return finish_text; } set { finish_text = value; show_page(); } }
        public string CancelButtonText { get { return cancel.Text; } set { cancel.Text = value; } }
        public string HelpButtonText { get { return help.Text; } set { help.Text = value; } }
        public bool BackButtonVisible { get { return back_visible; } set { back_visible = value; show_page(); } }
        public bool HelpButtonVisible { get { return help_visible; } set { help_visible = value; help.Visible = value; } }

        public int CurrentPageIndex
        {
            get { return current; }
            set
            {
                if (value < 0 || value >= WizardPages.Count)
                    throw new ArgumentOutOfRangeException("CurrentPageIndex");
                if (value == current)
                    return;
                current = value;
                show_page();
                if (CurrentPageIndexChanged != null)
                    CurrentPageIndexChanged(this, EventArgs.Empty);
            }
        }

        private bool last_page { get { return current >= WizardPages.Count - 1; } }

        internal void page_added(WizardPage page)
        {
            pages_area.Controls.Add(page);
            show_page();
        }

        private void show_page()
        {
            for (int i = 0; i < WizardPages.Count; i++)
                WizardPages[i].Visible = i == current;
            back.Visible = back_visible;
            back.Enabled = current > 0;
            next.Text = last_page ? finish_text : next_text;
        }

        private void next_click()
        {
            if (last_page)
            {
                if (FinishButtonClick != null)
                    FinishButtonClick(this, EventArgs.Empty);
                return;
            }
            WizardNextButtonClickEventArgs args = new WizardNextButtonClickEventArgs(this);
            int start = current;
            if (NextButtonClick != null)
                NextButtonClick(this, args);
            if (!args.Cancel && current == start && !IsDisposed)
                CurrentPageIndex = current + 1;
        }

        private void back_click()
        {
            WizardClickEventArgs args = new WizardClickEventArgs();
            int start = current;
            if (BackButtonClick != null)
                BackButtonClick(this, args);
            if (!args.Cancel && current == start && current > 0)
                CurrentPageIndex = current - 1;
        }
    }
}
