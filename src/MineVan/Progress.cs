/*
 * The progress window ProgressThread drives: a title line and a bar. set_title and set_progress run
 * on the window's thread and take their values from ProgressThread's title, value and maximum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    public class Progress : Form
    {
        private Label label1 = new Label();
        private ProgressBar progressBar1 = new ProgressBar();

        public Progress(string title)
        {
            Text = Branding.Application_Name;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ClientSize = new Size(360, 70);
            label1.SetBounds(10, 10, 340, 20);
            label1.Text = title;
            progressBar1.SetBounds(10, 35, 340, 22);
            Controls.Add(label1);
            Controls.Add(progressBar1);
        }

        public void set_title()
        {
            ProgressThread.mutex.WaitOne();
            label1.Text = ProgressThread.title;
            ProgressThread.mutex.ReleaseMutex();
        }

        public void set_progress()
        {
            ProgressThread.mutex.WaitOne();
            progressBar1.Maximum = Math.Max(ProgressThread.maximum, 1);
            progressBar1.Value = Math.Max(0, Math.Min(ProgressThread.value, progressBar1.Maximum));
            ProgressThread.mutex.ReleaseMutex();
            Application.DoEvents();
        }
    }
}
