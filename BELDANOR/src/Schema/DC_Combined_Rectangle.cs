using MahApps.Metro.Controls;
using Microsoft.Win32;
using BELDANOR.Propertygrid;
using BELDANOR.Schema;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using static System.Reflection.Metadata.BlobBuilder;

namespace BELDANOR.Schema
{
    /// <summary>
    /// A Grid that draws one rectangle as a single Path child. It sits on its parent Canvas at the
    /// top-left of its corner points, and the shape coordinates are relative to that spot. It is
    /// built either from two points on a SchemaCanvas or from a "Rectangle" XML element written by
    /// XSave.
    /// </summary>
    public class DC_Combined_Rectangle : Grid
    {
        /// <summary>
        /// The only visual child. Load_Geometry sets its geometry and styling and adds it to
        /// Children, while Update_Geometry replaces only its Data.
        /// </summary>
        private Path _Path = new Path();

        //Allgemeine Properties
        private bool IsSelected;
        /// <summary>
        /// Mirrors the panel's ZIndex as set in the constructors, and is the value XSave writes as
        /// "Z".
        /// </summary>
        private int Geometry_Z;
        private Guid ID;
        private Guid Group_ID;
        private Canvas _CanvasCombined;
        public DC_Group Group_DC_Parent;
        /// <summary>
        /// Corner points in canvas coordinates. The geometry methods read Points[0] and Points[1]
        /// as opposite corners, so at least two are needed, while XSave writes every point in the
        /// collection.
        /// </summary>
        public ObservableCollection<Point> Points;

        //Geometrieproperties
        private double Geometry_Rotation;
        private double Geometry_ScaleX;
        private double Geometry_ScaleY;
        /// <summary>
        /// One value serves as both RadiusX and RadiusY of the rectangle, and it is saved under
        /// both names.
        /// </summary>
        private double Geometry_Rounding;
        private PathGeometry Geometry_Path;

        //Properties
        private bool IsLocked;
        private double Geometry_Opacity;
        private string Name = "";
        private string Description = "";

        //Geometrieproperties Line
        private double Geometry_Thickness;
        private Color Geometry_Stroke;
        private Color Geometry_Fill;
        /// <summary>
        /// The text "0" means no dash array is put on the Path; any other text goes through
        /// StringToDoubleCollection.
        /// </summary>
        private string Geometry_Dash = "0";
        private PenLineCap Geometry_LineCap;
        private PenLineJoin Geometry_LineJoin;

        /// <summary>
        /// Builds a new rectangle from a start and end point in the default style (black stroke,
        /// transparent fill, round caps and joins), then adds itself to the canvas.
        /// </summary>
        public DC_Combined_Rectangle(SchemaCanvas _Canvas, Point _Startpunkt, Point _Endpunkt)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);

            //Allgemeine Properties
            IsSelected = false;

            //Schemaproperties
            IsLocked = false;
            Name = "";
            Description = "";

            //Linienstyle
            Geometry_Stroke = Colors.Black;
            Geometry_Fill = Colors.Transparent;
            Geometry_Thickness = 1.0;
            Geometry_Opacity = 1.0;
            Geometry_Rounding = 0.0;
            Geometry_LineCap = PenLineCap.Round;
            Geometry_LineJoin = PenLineJoin.Round;
            Geometry_Dash = "0";

            //Geometrieproperties
            ID = Guid.NewGuid();
            Group_ID = new Guid();
            // The Z index comes from the canvas's MaxZIndex and is copied into Geometry_Z so that
            // XSave writes the same value.
            SetZIndex(this, _Canvas.MaxZIndex());
            Geometry_Z = GetZIndex(this);

            Geometry_Rotation = 0.0;
            Geometry_ScaleX = 1.0;
            Geometry_ScaleY = 1.0;

            //Geometrieproperties Punkte
            Points = new ObservableCollection<Point>();
            Points.Add(_Startpunkt);
            Points.Add(_Endpunkt);

            // Geometry is built before the panel joins the canvas here, while the XML constructor
            // adds the panel first.
            Load_Geometry();
            _Canvas.Children.Add(this);
        }

        /// <summary>
        /// Both offsets are added to every loaded point, so one stored element can be placed at a
        /// shifted position.
        /// </summary>
        public DC_Combined_Rectangle(Canvas _CanvasCombined, XElement _xElement, double _OffsetX, double _OffsetY)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            this._CanvasCombined = _CanvasCombined;
            IsSelected = false;

            // A missing required attribute or a value that fails to parse throws and is caught
            // below. The object then keeps only the fields read so far, and stays off the canvas
            // if the failure came before the panel was added.
            try
            {
                Points = new ObservableCollection<Point>();
                foreach (XElement tElement in _xElement.Elements("Point"))
                {
                    // Each point is stored as "x;y", in older files saved with a dot decimal
                    // separator as "x,y". Its coordinates are parsed with the current culture, unlike
                    // the other numbers, which use the invariant culture.
                    string[] PointTeil = tElement.Value.Split(tElement.Value.Contains(';') ? ';' : ',');
                    Points.Add(new Point(double.Parse(PointTeil[0]) + _OffsetX, double.Parse(PointTeil[1]) + _OffsetY));
                }

                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                // Only the exact text "TRUE" counts as locked; XSave writes "TRUE" or "FALSE".
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;

                Geometry_Thickness = double.Parse(_xElement.Attribute("Thickness").Value, CultureInfo.InvariantCulture);
                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                Geometry_Stroke = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("StrokeColor").Value);
                Geometry_Fill = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("FillColor").Value);
                Geometry_LineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _xElement.Attribute("LineCap").Value);
                Geometry_LineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _xElement.Attribute("LineJoin").Value);
                Geometry_Dash = _xElement.Attribute("Dash").Value;

                Geometry_Rounding = 0.0;
                // RadiusX is optional, so elements without it load with square corners. RadiusY is
                // not read because one value serves both radii.
                if (_xElement.Attribute("RadiusX") != null)
                {
                    Geometry_Rounding = double.Parse(_xElement.Attribute("RadiusX").Value, CultureInfo.InvariantCulture);
                }

                SetZIndex(this, int.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = GetZIndex(this);

                Geometry_Rotation = 0.0;
                Geometry_ScaleX = 0.0;
                Geometry_ScaleY = 0.0;

                _CanvasCombined.Children.Add(this);
                Load_Geometry();
            }
            catch
            {

            }
        }

        public XElement XSave()
        {
            // Attribute formats match the loader. XAttribute writes doubles in invariant form,
            // colors as "#AARRGGBB" text that ColorConverter reads back, and enums by name for
            // Enum.Parse.
            XElement xfm_Rectangle = new XElement("Rectangle");
            xfm_Rectangle.Add(new XAttribute("Name", Name));
            xfm_Rectangle.Add(new XAttribute("Description", Description));
            xfm_Rectangle.Add(new XAttribute("ID", ID));
            xfm_Rectangle.Add(new XAttribute("Group_ID", Group_ID));
            xfm_Rectangle.Add(new XAttribute("IsLocked", IsLocked ? "TRUE" : "FALSE"));
            // IsGroup and Label are written into the element but are not read by the XML
            // constructor.
            xfm_Rectangle.Add(new XAttribute("IsGroup", "FALSE"));
            xfm_Rectangle.Add(new XAttribute("Z", Geometry_Z));

            xfm_Rectangle.Add(new XAttribute("Thickness", Geometry_Thickness));
            xfm_Rectangle.Add(new XAttribute("Opacity", Geometry_Opacity));
            xfm_Rectangle.Add(new XAttribute("LineCap", Geometry_LineCap));
            xfm_Rectangle.Add(new XAttribute("LineJoin", Geometry_LineJoin));
            xfm_Rectangle.Add(new XAttribute("Dash", Geometry_Dash));

            xfm_Rectangle.Add(new XAttribute("StrokeColor", Geometry_Stroke));
            xfm_Rectangle.Add(new XAttribute("FillColor", Geometry_Fill));
            xfm_Rectangle.Add(new XAttribute("Label", ""));

            xfm_Rectangle.Add(new XAttribute("RadiusX", Geometry_Rounding));
            xfm_Rectangle.Add(new XAttribute("RadiusY", Geometry_Rounding));

            foreach (Point tPoint in Points)
            {
                // A Point is written as "x;y" in the current culture, which matches the Split(';')
                // in the loader.
                XElement xfm_Punkt = new XElement("Point", tPoint.X.ToString() + ";" + tPoint.Y.ToString());
                xfm_Rectangle.Add(xfm_Punkt);
            }

            return xfm_Rectangle;
        }

        public void Load_Geometry()
        {
            // Finds the smallest X and Y over all points. A NaN coordinate sets the running
            // minimum for that axis to 0, and later points are compared against that.
            double MinLeft = double.MaxValue;
            double MinTop = double.MaxValue;
            foreach (var tPoint in Points)
            {
                var x = tPoint.X;
                var y = tPoint.Y;
                MinLeft = double.IsNaN(x) ? 0 : Math.Min(x, MinLeft);
                MinTop = double.IsNaN(y) ? 0 : Math.Min(y, MinTop);
            }

            //Canvaspositionierung
            Canvas.SetLeft(this, MinLeft - 0.0);
            Canvas.SetTop(this, MinTop - 0.0);

            //Pfad
            Geometry_Path = new PathGeometry();
            // Rechteck zeichnen
            var rect = new RectangleGeometry(new Rect(new Point(Points[0].X - MinLeft, Points[0].Y - MinTop), new Point(Points[1].X - MinLeft, Points[1].Y - MinTop)));
            rect.RadiusX = Geometry_Rounding;
            rect.RadiusY = Geometry_Rounding;

            Geometry_Path.AddGeometry(rect);
            // A frozen geometry can no longer be changed, so each rebuild creates a new
            // PathGeometry instead of editing the old one.
            Geometry_Path.Freeze();

            // Keeps the drawn shape itself out of mouse hit testing.
            _Path.IsHitTestVisible = false;
            _Path.Data = Geometry_Path;
            _Path.StrokeThickness = Geometry_Thickness;
            _Path.Stroke = new SolidColorBrush(Geometry_Stroke);
            _Path.Fill = new SolidColorBrush(Geometry_Fill);
            _Path.Opacity = Geometry_Opacity;
            _Path.StrokeStartLineCap = Geometry_LineCap;
            _Path.StrokeEndLineCap = Geometry_LineCap;
            _Path.StrokeLineJoin = Geometry_LineJoin;
            // The dash ends use the same cap as the line ends.
            _Path.StrokeDashCap = Geometry_LineCap;
            if (Geometry_Dash != "0")
            {
                _Path.StrokeDashArray = StringToDoubleCollection(Geometry_Dash);
            }
            // Later shape changes go through Update_Geometry, which swaps only the Path's Data
            // rather than adding the Path again.
            Children.Add(_Path);
        }

        /// <summary>
        /// Recomputes the position and rectangle after Points change, in the same way as
        /// Load_Geometry. Stroke, fill, opacity, caps and dash stay on the Path as they are, and
        /// the new RectangleGeometry here gets no corner radius.
        /// </summary>
        public void Update_Geometry()
        {
            double MinLeft = double.MaxValue;
            double MinTop = double.MaxValue;
            foreach (var tPoint in Points)
            {
                var x = tPoint.X;
                var y = tPoint.Y;
                MinLeft = double.IsNaN(x) ? 0 : Math.Min(x, MinLeft);
                MinTop = double.IsNaN(y) ? 0 : Math.Min(y, MinTop);
            }

            //Canvaspositionierung
            Canvas.SetLeft(this, MinLeft - 0.1);
            Canvas.SetTop(this, MinTop - 0.1);

            //Pfad
            Geometry_Path = new PathGeometry();
            // Rechteck zeichnen
            var rect = new RectangleGeometry(new Rect(new Point(Points[0].X - MinLeft, Points[0].Y - MinTop), new Point(Points[1].X - MinLeft, Points[1].Y - MinTop)));

            Geometry_Path.AddGeometry(rect);
            Geometry_Path.Freeze();
            _Path.Data = Geometry_Path;
        }

        /// <summary>
        /// Turns a dash string into a DoubleCollection. Null, "0" or text that fails to parse gives
        /// {0, 0}; anything else goes to DoubleCollection.Parse, where "4 2" means dashes of 4 and
        /// gaps of 2 times the stroke thickness.
        /// </summary>
        private DoubleCollection StringToDoubleCollection(string Input)
        {
            try
            {
                if (Input == null)
                {
                    var tSource = new List<double>();
                    tSource.Add(0.0);
                    tSource.Add(0.0);

                    return new DoubleCollection(tSource);
                }
                else if (Input == "0")
                {
                    var tSource = new List<double>();
                    tSource.Add(0.0);
                    tSource.Add(0.0);

                    return new DoubleCollection(tSource);
                }
                else
                {
                    return DoubleCollection.Parse(Input);
                }
            }
            catch
            {
                var tSource = new List<double>();
                tSource.Add(0.0);
                tSource.Add(0.0);

                return new DoubleCollection(tSource);
            }
        }
    }
}
