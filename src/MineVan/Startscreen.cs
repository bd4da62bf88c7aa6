/*
 * The start screen: the big logo and the program's name, shown modally at start. It closes itself
 * after a short time or on a click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MineVan
{
    /// <summary>
    /// Shows a borderless white 400 by 200 window centred on screen, with the logo filling it and
    /// the application name along the bottom. If the logo file cannot be loaded, the error is
    /// swallowed and only the name shows. A click on the logo closes the window, but a click on the
    /// label does not.
    /// </summary>
    public class Startscreen : Form
    {
        private Timer timer1 = new Timer();

        public Startscreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            Size = new Size(400, 200);
            ShowInTaskbar = false;
            PictureBox logo = new PictureBox();
            logo.Dock = DockStyle.Fill;
            logo.SizeMode = PictureBoxSizeMode.CenterImage;
            try
            {
                // Backslashes in the configured path are turned into forward slashes before
                // loading.
                logo.Image = Image.FromFile(Branding.LogoBig_Filename.Replace('\\', '/'));
            }
            catch
            {
            }
            Label label1 = new Label();
            label1.Dock = DockStyle.Bottom;
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Font = new Font(Font.FontFamily, 14F);
            label1.Height = 40;
            label1.Text = Branding.Application_Name;
            Controls.Add(logo);
            Controls.Add(label1);
            logo.Click += delegate { Close(); };
            timer1.Interval = 1500;
            // The timer is stopped before Close so it cannot tick again.
            timer1.Tick += delegate { timer1.Stop(); Close(); };
            timer1.Start();
        }
    }
}
