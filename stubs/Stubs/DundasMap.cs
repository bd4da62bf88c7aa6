/*
 * Stands in for Dundas Map for Windows Forms (Dundas.Maps.WinControl), a renderer: a plain control
 * that keeps its shapes, fields, rules, legends and panels and draws only its symbols, as circles
 * placed by longitude and latitude on a plain grid (the shape outlines are not drawn).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dundas.Maps.WinControl
{
    public enum MarkerStyle { Circle, Rectangle }
    public enum Projection { Equirectangular, Robinson }

    public class MapPoint { public float X, Y; }
    public class MapSize { public float Width, Height; }

    public class MapPanel
    {
        public MapPoint Location = new MapPoint();
        public MapSize Size = new MapSize();
        public bool Visible;
    }

    public class MapCoordinate
    {
        public double Value;
        public MapCoordinate(double value) { Value = value; }
    }

    public class NamedElement { public string Name = ""; }

    public class CustomColor { public Color Color; }

    public class Field : NamedElement
    {
        public Type Type = typeof(string);
        public bool UniqueIdentifier;
    }

    public class Legend : NamedElement
    {
        public MapPoint Location = new MapPoint();
        public MapSize Size = new MapSize();
    }

    public class Shape : NamedElement
    {
        public Stream EncodedShapeData;
        public string FieldData = "";
    }

    public class ShapeRule : NamedElement
    {
        public List<CustomColor> CustomColors = new List<CustomColor>();
    }

    public class Symbol : NamedElement
    {
        public string ToolTip = "", Text = "";
        public MarkerStyle MarkerStyle;
        public float Height = 7, Width = 7;
        public MapCoordinate X = new MapCoordinate(0), Y = new MapCoordinate(0);
        public Color Color = Color.Red;
    }

    public class MapControl : Control
    {
        public List<Shape> Shapes = new List<Shape>();
        public List<Symbol> Symbols = new List<Symbol>();
        public List<Legend> Legends = new List<Legend>();
        public List<Field> ShapeFields = new List<Field>();
        public List<ShapeRule> ShapeRules = new List<ShapeRule>();
        public MapPanel ColorSwatchPanel = new MapPanel(), DistanceScalePanel = new MapPanel(), NavigationPanel = new MapPanel();
        public bool GridUnderContent;
        public Projection Projection;

        public MapControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); BackColor = Color.AliceBlue; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float w = ClientSize.Width, h = ClientSize.Height;
            for (int lon = -180; lon <= 180; lon += 30)
                e.Graphics.DrawLine(Pens.LightGray, (lon + 180) / 360f * w, 0, (lon + 180) / 360f * w, h);
            for (int lat = -90; lat <= 90; lat += 30)
                e.Graphics.DrawLine(Pens.LightGray, 0, (90 - lat) / 180f * h, w, (90 - lat) / 180f * h);
            foreach (Symbol s in Symbols)
            {
                // Symbols are placed by a plain equirectangular mapping of longitude and latitude
                // onto the client area, whatever Projection holds. Unlike Dundas Map, which
                // projects them, a Robinson setting leaves their positions unchanged here.
                float x = (float)((s.X.Value + 180) / 360 * w), y = (float)((90 - s.Y.Value) / 180 * h);
                using (Brush b = new SolidBrush(s.Color))
                    e.Graphics.FillEllipse(b, x - s.Width / 2, y - s.Height / 2, s.Width, s.Height);
                if (s.Text != "")
                    e.Graphics.DrawString(s.Text, Font, Brushes.Black, x + s.Width / 2, y);
            }
        }
    }
}
