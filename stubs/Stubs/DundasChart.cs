/*
 * Stands in for Dundas Chart for Windows Forms (Dundas.Charting.WinControl), a renderer: a plain
 * control that keeps its series and draws each point as a bar, the series side by side, labelled
 * with the point's X value. SaveAsImage writes the same drawing to an image file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    public enum SeriesChartType { Column, Bar, Line, Pie }
    public enum GradientType { None, HorizontalCenter }
    public enum ChartImageFormat { Bmp, Jpeg, Emf, Gif, Png, Tiff }

    public class DataPoint
    {
        public string ToolTip = "", XValue = "";
        public double YValue;
    }

    public class DataPointCollection : List<DataPoint>
    {
        public int AddXY(object x, params object[] y)
        {
            Add(new DataPoint { XValue = Convert.ToString(x), YValue = y.Length > 0 ? Convert.ToDouble(y[0]) : 0 });
            return Count - 1;
        }
    }

    public class Series
    {
        public string Name;
        public SeriesChartType Type = SeriesChartType.Column;
        public Color Color = Color.SteelBlue;
        public GradientType BackGradientType;
        public DataPointCollection Points = new DataPointCollection();
    }

    public class SeriesCollection : List<Series>
    {
        public Series Add(string name)
        {
            Series s = new Series { Name = name };
            Add(s);
            return s;
        }
    }

    public class Chart : Control
    {
        public SeriesCollection Series = new SeriesCollection();

        public Chart() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); BackColor = Color.White; }

        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); draw(e.Graphics, ClientSize); }

        /// <summary>
        /// Every series is drawn as side-by-side bars scaled to the largest Y value of all series,
        /// whatever its Type or BackGradientType says. A Line or Pie series therefore still shows
        /// as columns here, unlike Dundas Chart, which draws each series in its own chart type.
        /// </summary>
        private void draw(Graphics g, Size size)
        {
            int n = Series.Count == 0 ? 0 : Series.Max(s => s.Points.Count);
            double max = Series.SelectMany(s => s.Points).Select(p => p.YValue).DefaultIfEmpty(0).Max();
            if (n == 0 || max <= 0)
                return;
            float slot = (size.Width - 20f) / n, bar = slot * 0.8f / Series.Count, height = size.Height - 40f;
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < Series.Count; j++)
                {
                    if (i >= Series[j].Points.Count)
                        continue;
                    float h = (float)(Series[j].Points[i].YValue / max * height);
                    using (Brush b = new SolidBrush(Series[j].Color))
                        g.FillRectangle(b, 10 + i * slot + slot * 0.1f + j * bar, 10 + height - h, bar, h);
                }
                string x = Series.Where(s => i < s.Points.Count).Select(s => s.Points[i].XValue).FirstOrDefault() ?? "";
                g.DrawString(x, Font, Brushes.Black, new RectangleF(10 + i * slot, size.Height - 28, slot, 26));
            }
        }

        public void SaveAsImage(string file, ChartImageFormat format)
        {
            ImageFormat[] formats = { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Emf, ImageFormat.Gif, ImageFormat.Png, ImageFormat.Tiff };
            Size size = new Size(Math.Max(Width, 400), Math.Max(Height, 300));
            using (Bitmap bmp = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    draw(g, size);
                }
                // A bitmap cannot be written as a metafile, so Emf is written as PNG.
                bmp.Save(file, format == ChartImageFormat.Emf ? ImageFormat.Png : formats[(int)format]);
            }
        }
    }
}
