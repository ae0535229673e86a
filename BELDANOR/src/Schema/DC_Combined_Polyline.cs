/*
 * A schema shape that draws straight segments through all its points on a canvas, optionally
 * closed back to the first point, and that reads itself from and writes itself to an XML
 * "Polyline" element. Both constructors set the style fields and Points, then Load_Geometry builds
 * a PathGeometry relative to the smallest point coordinates and adds the styled Path as a child.
 * Update_Geometry rebuilds the geometry and moves the element after points change, reusing that
 * Path, so Load_Geometry must run first. XSave writes the attributes the loading constructor
 * reads, plus a Label attribute the constructor does not read.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Xps.Serialization;
using System.Xml.Linq;
using static System.Windows.Forms.AxHost;

namespace BELDANOR.Schema
{
    /// <summary>
    /// A Grid positioned through Canvas.Left and Canvas.Top, holding one Path whose coordinates
    /// start at the grid's own origin.
    /// </summary>
    public class DC_Combined_Polyline : Grid
    {
        #region Initialize
        private bool IsSelected;
        private int Geometry_Z;
        private Guid ID;
        private Guid Group_ID;
        /// <summary>
        /// The single drawn child: Load_Geometry styles it and adds it, and Update_Geometry only
        /// replaces its Data.
        /// </summary>
        private Path _Path = new Path();
        private System.Windows.Controls.Canvas _CanvasCombined;
        public DC_Group Group_DC_Parent;
        /// <summary>
        /// Vertices in canvas coordinates. The first is the figure's start and each later one adds
        /// a segment; Points[0] is read, so at least one point must exist.
        /// </summary>
        public ObservableCollection<System.Windows.Point> Points;
        private double Geometry_Rotation;
        private double Geometry_ScaleX;
        private double Geometry_ScaleY;
        /// <summary>
        /// Geometry rebuilt from Points on each geometry call. In the closed case it is frozen,
        /// which makes that instance read-only.
        /// </summary>
        private PathGeometry Geometry_Path;
        private bool IsLocked;
        private double Geometry_Opacity;
        private string Name = "";
        private string Description = "";
        private double Geometry_Thickness;
        private System.Windows.Media.Color Geometry_Stroke;
        private System.Windows.Media.Color Geometry_Fill;
        /// <summary>
        /// Dash pattern text: "0" leaves no dash array set, and any other value goes through
        /// StringToDoubleCollection.
        /// </summary>
        private string Geometry_Dash = "0";
        private PenLineCap Geometry_LineCap;
        private PenLineJoin Geometry_LineJoin;
        /// <summary>
        /// When true, a final segment back to the first point ends the figure.
        /// </summary>
        private bool Geometry_Closed;
        #endregion Initialize

        #region Start
        /// <summary>
        /// Starts a new open, two-point polyline with default style, at the Z index that
        /// SchemaCanvas.MaxZIndex returns, and adds it to the canvas after building its visual.
        /// </summary>
        public DC_Combined_Polyline(SchemaCanvas _Canvas, System.Windows.Point _Startpunkt, System.Windows.Point _Endpunkt)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            IsSelected = false;
            IsLocked = false;
            Name = "";
            Description = "";
            Geometry_Stroke = Colors.Black;
            Geometry_Fill = Colors.Transparent;
            Geometry_Thickness = 1;
            Geometry_Opacity = 1;
            Geometry_LineCap = PenLineCap.Round;
            Geometry_LineJoin = PenLineJoin.Round;
            Geometry_Dash = "0";
            Geometry_Closed = false;
            ID = Guid.NewGuid();
            Group_ID = new Guid();
            Panel.SetZIndex(this, _Canvas.MaxZIndex());
            Geometry_Z = Panel.GetZIndex(this);
            Geometry_Rotation = 0;
            Geometry_ScaleX = 1;
            Geometry_ScaleY = 1;

            Points = new ObservableCollection<System.Windows.Point>();
            Points.Add(_Startpunkt);
            Points.Add(_Endpunkt);

            Load_Geometry();
            _Canvas.Children.Add(this);
        }

        /// <summary>
        /// Rebuilds a polyline from a saved element, shifting every point by the offset. Rotation
        /// and scale are not stored for polylines; the fields are set here but the shown geometry
        /// code never reads them. Any failure is swallowed, leaving a partly set up element; its
        /// points are set first and its name, description and dash have defaults, so XSave still
        /// works.
        /// </summary>
        public DC_Combined_Polyline(Canvas _CanvasCombined, XElement _xElement, double _OffsetX, double _OffsetY)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            this._CanvasCombined = _CanvasCombined;
            IsSelected = false;

            try
            {
                Points = new ObservableCollection<System.Windows.Point>();
                foreach (XElement _xList in _xElement.Elements("Point").ToList())
                {
                    // Points saved as "x;y" are split on the semicolon, and text without one, such
                    // as "x,y", falls back to the comma. Both numbers are parsed with the current
                    // culture, unlike the style attributes below.
                    string[] _XY = _xList.Value.Split(';');
                    if (_XY.Length < 2)
                    {
                        _XY = _xList.Value.Split(',');
                    }
                    Points.Add(new System.Windows.Point(double.Parse(_XY[0]) + _OffsetX, double.Parse(_XY[1]) + _OffsetY));
                }

                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                // Only the exact text "TRUE" locks the shape.
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;

                Geometry_Thickness = double.Parse(_xElement.Attribute("Thickness").Value, CultureInfo.InvariantCulture);
                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                Geometry_Stroke = (System.Windows.Media.Color)ColorConverter.ConvertFromString(_xElement.Attribute("StrokeColor").Value);
                Geometry_Fill = (System.Windows.Media.Color)ColorConverter.ConvertFromString(_xElement.Attribute("FillColor").Value);
                Geometry_LineCap = (PenLineCap)System.Enum.Parse(typeof(PenLineCap), _xElement.Attribute("LineCap").Value);
                Geometry_LineJoin = (PenLineJoin)System.Enum.Parse(typeof(PenLineJoin), _xElement.Attribute("LineJoin").Value);
                // As with IsLocked, only "TRUE" closes the figure.
                Geometry_Closed = _xElement.Attribute("Closed").Value == "TRUE" ? true : false;
                Geometry_Dash = _xElement.Attribute("Dash").Value;
                // Z is parsed with the current culture and becomes the element's Panel.ZIndex,
                // which Geometry_Z copies for saving.
                Panel.SetZIndex(this, int.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = Panel.GetZIndex(this);
                Geometry_Rotation = 0;
                Geometry_ScaleX = 0;
                Geometry_ScaleY = 0;

                // Added to the canvas before Load_Geometry, unlike the drawing constructor, which
                // adds it afterwards.
                _CanvasCombined.Children.Add(this);
                Load_Geometry();
            }
            catch
            {
            }
        }
        #endregion Start

        #region Save
        /// <summary>
        /// Serialises the shape to a "Polyline" element with no rotation or scale attributes,
        /// Closed as TRUE or FALSE, and an empty Label. Each point becomes an "x;y" child written
        /// in the current culture's number format, which the loader's current-culture parse reads
        /// back under the same culture.
        /// </summary>
        public XElement XSave()
        {
            XElement _xElement_Polyline = new XElement("Polyline");
            _xElement_Polyline.Add(new XAttribute("Name", Name));
            _xElement_Polyline.Add(new XAttribute("Description", Description));
            _xElement_Polyline.Add(new XAttribute("ID", ID));
            _xElement_Polyline.Add(new XAttribute("Group_ID", Group_ID));
            _xElement_Polyline.Add(new XAttribute("IsLocked", IsLocked == true ? "TRUE" : "FALSE"));
            // Always FALSE for this type, whatever Group_ID holds.
            _xElement_Polyline.Add(new XAttribute("IsGroup", "FALSE"));
            _xElement_Polyline.Add(new XAttribute("Z", this.Geometry_Z));
            _xElement_Polyline.Add(new XAttribute("Thickness", this.Geometry_Thickness));
            _xElement_Polyline.Add(new XAttribute("Opacity", this.Geometry_Opacity));
            _xElement_Polyline.Add(new XAttribute("LineCap", this.Geometry_LineCap));
            _xElement_Polyline.Add(new XAttribute("LineJoin", this.Geometry_LineJoin));
            _xElement_Polyline.Add(new XAttribute("Dash", this.Geometry_Dash));
            _xElement_Polyline.Add(new XAttribute("StrokeColor", this.Geometry_Stroke));
            _xElement_Polyline.Add(new XAttribute("FillColor", this.Geometry_Fill));
            _xElement_Polyline.Add(new XAttribute("Closed", this.Geometry_Closed == true ? "TRUE" : "FALSE"));
            _xElement_Polyline.Add(new XAttribute("Label", ""));

            foreach (var _point in this.Points)
            {
                XElement _xElement_Point = new XElement("Point", _point.X.ToString() + ";" + _point.Y.ToString());
                _xElement_Polyline.Add(_xElement_Point);
            }

            return _xElement_Polyline;
        }
        #endregion Save
        /// <summary>
        /// Places the element at the smallest X and Y over all points, builds the figure with every
        /// point shifted by that corner, styles the Path and adds it as a child. Later point
        /// changes go through Update_Geometry, which adds no children.
        /// </summary>
        public void Load_Geometry()
        {
            var minX = double.MaxValue;
            var minY = double.MaxValue;

            foreach (var p in this.Points)
            {
                double _X = p.X, _Y = p.Y;
                // A NaN coordinate resets the running minimum to 0; later points can still lower
                // it below that.
                minX = double.IsNaN(_X) ? 0 : Math.Min(_X, minX);
                minY = double.IsNaN(_Y) ? 0 : Math.Min(_Y, minY);
            }

            Canvas.SetLeft(this, minX - 0);
            Canvas.SetTop(this, minY - 0);

            this.Geometry_Path = new PathGeometry();
            // For points (10,20), (50,5) and (30,40), the corner is (10,5). The figure starts at
            // (0,15) with segments to (40,0) and (20,35), and the closed branch adds one more back
            // to (0,15).
            if (Geometry_Closed == false)
            {
                PathFigure _PathFigure = new PathFigure();
                _PathFigure.StartPoint = new System.Windows.Point(Points[0].X - minX, Points[0].Y - minY);
                PathSegmentCollection _PathSegmentCollection = new PathSegmentCollection();
                // With a single point, the loop adds nothing and the figure is only its start
                // point.
                for (int i = 1; i < Points.Count; i++)
                {
                    LineSegment linebit = new LineSegment();
                    linebit.Point = new System.Windows.Point(Points[i].X - minX, Points[i].Y - minY);
                    _PathSegmentCollection.Add(linebit);
                }
                _PathFigure.Segments = _PathSegmentCollection;
                this.Geometry_Path.Figures.Add(_PathFigure);
            }
            else
            {
                PathFigure _PathFigure = new PathFigure();
                _PathFigure.StartPoint = new System.Windows.Point(Points[0].X - minX, Points[0].Y - minY);
                PathSegmentCollection _PathSegmentCollection = new PathSegmentCollection();
                for (int i = 1; i < Points.Count; i++)
                {
                    LineSegment linebit = new LineSegment();
                    linebit.Point = new System.Windows.Point(Points[i].X - minX, Points[i].Y - minY);
                    _PathSegmentCollection.Add(linebit);
                }
                // The figure is closed by a last segment back to the start, while
                // PathFigure.IsClosed keeps its default.
                LineSegment _LineSegment = new LineSegment();
                _LineSegment.Point = new System.Windows.Point(Points[0].X - minX, Points[0].Y - minY);
                _PathSegmentCollection.Add(_LineSegment);
                _PathFigure.Segments = _PathSegmentCollection;
                this.Geometry_Path.Figures.Add(_PathFigure);
                // Frozen only in this branch; the open geometry is left unfrozen.
                this.Geometry_Path.Freeze();
            }
            // The Path does not take part in hit testing, so hits do not stop on the drawn lines.
            _Path.IsHitTestVisible = false;
            _Path.Data = Geometry_Path;
            _Path.StrokeThickness = Geometry_Thickness;
            _Path.Stroke = new SolidColorBrush(Geometry_Stroke);
            _Path.Fill = new SolidColorBrush(Geometry_Fill);
            _Path.Opacity = Geometry_Opacity;
            _Path.StrokeStartLineCap = Geometry_LineCap;
            _Path.StrokeEndLineCap = Geometry_LineCap;
            _Path.StrokeLineJoin = Geometry_LineJoin;
            _Path.StrokeDashCap = Geometry_LineCap;
            // With "0", no dash array is set and the stroke stays solid.
            if (Geometry_Dash != "0")
            {
                _Path.StrokeDashArray = StringToDoubleCollection(Geometry_Dash);
            }
            this.Children.Add(_Path);
        }
        /// <summary>
        /// Rebuilds the figure from the current Points and Closed flag and puts it into the
        /// existing Path, leaving the style untouched. The element sits 0.1 left of and above the
        /// smallest coordinates, while the figure is still measured from the exact minimum;
        /// Load_Geometry places it at the minimum itself.
        /// </summary>
        public void Update_Geometry()
        {
            var minX = double.MaxValue;
            var minY = double.MaxValue;

            foreach (var p in this.Points)
            {
                double _X = p.X, _Y = p.Y;
                minX = double.IsNaN(_X) ? 0 : Math.Min(_X, minX);
                minY = double.IsNaN(_Y) ? 0 : Math.Min(_Y, minY);
            }

            Canvas.SetLeft(this, minX - 0.1);
            Canvas.SetTop(this, minY - 0.1);

            this.Geometry_Path = new PathGeometry();
            if (Geometry_Closed == false)
            {
                PathFigure _PathFigure = new PathFigure();
                _PathFigure.StartPoint = new System.Windows.Point(Points[0].X - minX, Points[0].Y - minY);
                PathSegmentCollection _PathSegmentCollection = new PathSegmentCollection();
                for (int i = 1; i < Points.Count; i++)
                {
                    LineSegment linebit = new LineSegment();
                    linebit.Point = new System.Windows.Point(Points[i].X - minX, Points[i].Y - minY);
                    _PathSegmentCollection.Add(linebit);
                }
                _PathFigure.Segments = _PathSegmentCollection;
                this.Geometry_Path.Figures.Add(_PathFigure);
            }
            else
            {
                PathFigure _PathFigure = new PathFigure();
                _PathFigure.StartPoint = new System.Windows.Point(Points[0].X - minX, Points[0].Y - minY);
                PathSegmentCollection _PathSegmentCollection = new PathSegmentCollection();
                for (int i = 1; i < Points.Count; i++)
                {
                    LineSegment linebit = new LineSegment();
                    linebit.Point = new System.Windows.Point(Points[i].X - minX, Points[i].Y - minY);
                    _PathSegmentCollection.Add(linebit);
                }
                LineSegment _LineSegment = new LineSegment();
                _LineSegment.Point = new System.Windows.Point(Points[0].X - minX, Points[0].Y - minY);
                _PathSegmentCollection.Add(_LineSegment);
                _PathFigure.Segments = _PathSegmentCollection;
                this.Geometry_Path.Figures.Add(_PathFigure);
                this.Geometry_Path.Freeze();
            }
            _Path.Data = Geometry_Path;
        }

        /// <summary>
        /// Turns dash text into a DoubleCollection. Null, "0" and text that DoubleCollection.Parse
        /// rejects all give {0, 0}. For "4 2", the stroke draws 4 and skips 2, both in multiples of
        /// StrokeThickness.
        /// </summary>
        private DoubleCollection StringToDoubleCollection(string Input)
        {
            try
            {
                if (Input == null)
                {
                    return new DoubleCollection { 0, 0 };
                }
                else if (Input == "0")
                {
                    return new DoubleCollection { 0, 0 };
                }
                else
                {
                    return DoubleCollection.Parse(Input);
                }
            }
            catch
            {
                return new DoubleCollection { 0, 0 };
            }
        }
    }
}
