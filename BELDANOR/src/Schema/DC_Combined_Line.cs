/*
 * Draws one schema connector as a WPF Path inside a Grid, routed between the first two entries of
 * Points in one of several styles: straight, orthogonal with one or two corners, or cubic Bézier
 * curves. A line is either created from two points on a schema canvas with default styling, or
 * restored from a "Line" XML element whose attributes XSave writes. Load_Geometry does the first
 * build: it places the grid at the top-left corner of the points' bounding box, has a style
 * builder produce a figure relative to that corner, and then styles and adds the single Path
 * child. Update_Geometry later rebuilds only that figure from the current Points and style.
 */
using BELDANOR.Enums;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Points must hold at least two entries whenever geometry is built. The bounding-box corner is
    /// taken over all entries, but every style builder reads only Points[0] and Points[1].
    /// </summary>
    public class DC_Combined_Line : Grid
    {
        private bool IsSelected;
        /// <summary>
        /// Copy of the panel z-index, taken in each constructor; XSave writes this copy, not the
        /// attached value current at save time.
        /// </summary>
        private int Geometry_Z;
        private Guid ID;
        private Guid Group_ID;
        /// <summary>
        /// The grid's only drawn child. Load_Geometry adds it and sets its brushes and stroke
        /// settings, while Update_Geometry only swaps its Data.
        /// </summary>
        private Path _Path = new Path();
        /// <summary>
        /// Assigned only by the XML constructor; the point-based constructor leaves it null.
        /// </summary>
        private Canvas _CanvasCombined;

        #region Properties

        public DC_Group Group_DC_Parent;
        public ObservableCollection<Point> Points;

        private double Geometry_Rotation;
        private double Geometry_ScaleX;

        private double Geometry_ScaleY;

        private PathGeometry Geometry_Path;
        private Boolean IsLocked;
        private double Geometry_Opacity;
        private String Name = "";
        private String Description = "";

        private double Geometry_Thickness;
        private Color Geometry_Stroke;
        private Color Geometry_Fill;
        /// <summary>
        /// Dash pattern text. For "0" Load_Geometry sets no dash array, so the line is drawn solid;
        /// any other text goes through StringToDoubleCollection.
        /// </summary>
        private String Geometry_Dash = "0";
        private PenLineCap Geometry_LineCap;
        private PenLineJoin Geometry_LineJoin;
        private LineStyle Geometry_Style;
        #endregion

        /// <summary>
        /// Builds a new two-point line with a black 1-unit stroke, transparent fill, round caps and
        /// joins, and the direct style. It takes its z-index from the value returned by
        /// _Canvas.MaxZIndex().
        /// </summary>
        public DC_Combined_Line(SchemaCanvas _Canvas, Point _Startpunkt, Point _Endpunkt)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            this.IsSelected = false;
            this.IsLocked = false;
            this.Name = "";
            this.Description = "";
            this.Geometry_Stroke = Colors.Black;
            this.Geometry_Fill = Colors.Transparent;
            this.Geometry_Thickness = 1;
            this.Geometry_Opacity = 1;
            this.Geometry_LineCap = PenLineCap.Round;
            this.Geometry_LineJoin = PenLineJoin.Round;
            this.Geometry_Dash = "0";
            this.Geometry_Style = LineStyle.direct;
            this.ID = Guid.NewGuid();
            this.Group_ID = new Guid();
            Panel.SetZIndex(this, _Canvas.MaxZIndex());
            // The attached value is read back so that Geometry_Z matches what XSave will store.
            this.Geometry_Z = Panel.GetZIndex(this);
            this.Geometry_Rotation = 0.0;
            this.Geometry_ScaleX = 1.0;
            this.Geometry_ScaleY = 1.0;

            Points = new ObservableCollection<Point>();
            Points.Add(_Startpunkt);
            Points.Add(_Endpunkt);
            // Geometry is built before the line joins the canvas. Load_Geometry adds _Path to this
            // grid, so it must run only once per instance.
            this.Load_Geometry();
            _Canvas.Children.Add(this);
        }

        /// <summary>
        /// Restores a line from a "Line" element in the form XSave writes, shifting every point by
        /// the offsets. For example, a stored point 10;20 with offsets 5 and -5 becomes (15, 15).
        /// </summary>
        public DC_Combined_Line(Canvas _CanvasCombined,XElement _xElement,double _OffsetX, double _OffsetY)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            this._CanvasCombined = _CanvasCombined;
            this.IsSelected = false;
            try
            {
                this.Points = new ObservableCollection<Point>();
                // Point text is split on ';', or on ',' when no ';' is present, into an X part and a Y part.
                foreach (XElement xPoint in _xElement.Elements("Point"))
                {
                    // Coordinates are parsed with the current culture, as XSave writes them. Under
                    // a culture with a decimal comma, "12,5;7" therefore splits on ';' and reads
                    // as (12.5, 7).
                    string[] coord = xPoint.Value.Split(xPoint.Value.Contains(';') ? ';' : ',');
                    Points.Add(new Point(Double.Parse(coord[0]) + _OffsetX, Double.Parse(coord[1]) + _OffsetY));
                }
                this.ID = new Guid(_xElement.Attribute("ID").Value);
                this.Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                // Only the exact text TRUE locks the line; "true" or any other value leaves it
                // unlocked.
                this.IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                this.Name = _xElement.Attribute("Name").Value;
                this.Description = _xElement.Attribute("Description").Value;
                // Invariant culture matches XSave, where XAttribute formats double values
                // culture-independently.
                this.Geometry_Thickness = Double.Parse(_xElement.Attribute("Thickness").Value, System.Globalization.CultureInfo.InvariantCulture);
                this.Geometry_Opacity = Double.Parse(_xElement.Attribute("Opacity").Value, System.Globalization.CultureInfo.InvariantCulture);
                // Colors arrive as the #AARRGGBB text that Color.ToString produces in XSave, which
                // ColorConverter reads back.
                this.Geometry_Stroke = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("StrokeColor").Value);
                this.Geometry_Fill = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("FillColor").Value);
                this.Geometry_LineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _xElement.Attribute("LineCap").Value);
                this.Geometry_LineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _xElement.Attribute("LineJoin").Value);
                // Style names are matched ignoring case, whereas LineCap and LineJoin must match
                // the enum names exactly.
                this.Geometry_Style = (LineStyle)Enum.Parse(typeof(LineStyle), _xElement.Attribute("Style").Value.ToString(), true);
                this.Geometry_Dash = _xElement.Attribute("Dash").Value;
                Panel.SetZIndex(this, int.Parse(_xElement.Attribute("Z").Value));
                this.Geometry_Z = Panel.GetZIndex(this);
                this.Geometry_Rotation = 0.0;
                this.Geometry_ScaleX = 0.0;
                this.Geometry_ScaleY = 0.0;
                // Unlike the point-based constructor, this one adds the grid to the canvas before
                // its geometry is built.
                _CanvasCombined.Children.Add(this);
                Load_Geometry();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes every attribute the XML constructor reads, plus IsGroup and Label, which that
        /// constructor does not read. Enum values are written by name and colors as #AARRGGBB text.
        /// Points are stored as held, so any offset added at load time stays in them.
        /// </summary>
        public XElement XSave()
        {
            XElement _Line = new XElement("Line");
            _Line.Add(new XAttribute("Name", Name));
            _Line.Add(new XAttribute("Description", Description));
            _Line.Add(new XAttribute("ID", ID));
            _Line.Add(new XAttribute("Group_ID", Group_ID));
            _Line.Add(new XAttribute("IsLocked", IsLocked == true ? "TRUE" : "FALSE"));
            _Line.Add(new XAttribute("IsGroup", "FALSE"));
            // Writes the stored copy, so a z-index set on the panel after construction is only
            // saved if Geometry_Z is updated as well.
            _Line.Add(new XAttribute("Z", Geometry_Z));
            _Line.Add(new XAttribute("Thickness", Geometry_Thickness));
            _Line.Add(new XAttribute("Opacity", Geometry_Opacity));
            _Line.Add(new XAttribute("LineCap", Geometry_LineCap));
            _Line.Add(new XAttribute("LineJoin", Geometry_LineJoin));
            _Line.Add(new XAttribute("Dash", Geometry_Dash));
            _Line.Add(new XAttribute("StrokeColor", Geometry_Stroke));
            _Line.Add(new XAttribute("FillColor", Geometry_Fill));
            _Line.Add(new XAttribute("Style", Geometry_Style));
            _Line.Add(new XAttribute("Label", ""));

            // Die Punkte der Linie speichern
            foreach (Point _Point in Points)
            {
                // Current-culture formatting with a ';' separator keeps a decimal comma from
                // clashing with the reader's split.
                XElement _xPoint = new XElement("Point", _Point.X.ToString() + ";" + _Point.Y.ToString());
                _Line.Add(_xPoint);
            }

            return _Line;
        }

        /// <summary>
        /// Example: points (10,20) and (50,80) put the grid at Left 10, Top 20, and the direct
        /// figure then runs from (0,0) to (40,60). Stroke, fill, opacity, caps, join and dash are
        /// applied only here.
        /// </summary>
        public void Load_Geometry()
        {
            double minLeft = Double.MaxValue;
            double minTop = Double.MaxValue;

            foreach (Point _Pt in Points)
            {
                double left = _Pt.X;
                double top = _Pt.Y;

                // A NaN coordinate resets the running minimum to 0, and later points keep taking
                // their minimum against that 0.
                minLeft = double.IsNaN(left) ? 0 : Math.Min(left, minLeft);
                minTop = double.IsNaN(top) ? 0 : Math.Min(top, minTop);
            }

            Canvas.SetLeft(this, minLeft);
            Canvas.SetTop(this, minTop);
            Point _Startpunkt = Points[0];
            Point _Endpunkt = Points[1];

            Geometry_Path = new PathGeometry();

            // Each style maps to a builder and a flag, and a style not listed falls back to the
            // straight line.
            switch (Geometry_Style)
            {
                case LineStyle.direct: Geometry_Path.Figures.Add(Create_Style_Direct(minLeft, minTop)); break;
                case LineStyle.rect_vertical: Geometry_Path.Figures.Add(Create_Style_Rect(minLeft, minTop,true)); break;
                case LineStyle.rect_horizontal: Geometry_Path.Figures.Add(Create_Style_Rect(minLeft, minTop, false)); break;
                case LineStyle.rect_bottom: Geometry_Path.Figures.Add(Create_Style_Rect_TopBottom(minLeft, minTop,true)); break;
                case LineStyle.rect_top: Geometry_Path.Figures.Add(Create_Style_Rect_TopBottom(minLeft, minTop,false)); break;
                case LineStyle.curve_bottom: Geometry_Path.Figures.Add(Create_Style_Curve_TopBottom(minLeft, minTop,true)); break;
                case LineStyle.curve_top: Geometry_Path.Figures.Add(Create_Style_Curve_TopBottom(minLeft, minTop,false)); break;
                case LineStyle.bezier_horizontal: Geometry_Path.Figures.Add(Create_Style_Bezier(minLeft, minTop,false)); break;
                case LineStyle.bezier_verical: Geometry_Path.Figures.Add(Create_Style_Bezier(minLeft, minTop,true)); break;
                default: Geometry_Path.Figures.Add(Create_Style_Direct(minLeft, minTop)); break;
            }

            // A frozen geometry is read-only, so each rebuild creates a new PathGeometry rather
            // than editing this one.
            Geometry_Path.Freeze();

            // The shape itself receives no pointer input.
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

            if (Geometry_Dash != "0")
            {
                _Path.StrokeDashArray = StringToDoubleCollection(Geometry_Dash);
            }

            // Adding a path that already has this grid as its parent throws, which is why redraws
            // go through Update_Geometry instead of calling this method again.
            Children.Add(_Path);
        }

        /// <summary>
        /// Rebuilds only the figure after Points or Geometry_Style change, reusing the _Path that
        /// is already added. Thickness, colors, opacity, caps and dash keep the values
        /// Load_Geometry applied.
        /// </summary>
        public void Update_Geometry()
        {
            double minLeft = Double.MaxValue;
            double minTop = Double.MaxValue;

            foreach (Point _Pt in Points)
            {
                double left = _Pt.X;
                double top = _Pt.Y;

                minLeft = double.IsNaN(left) ? 0 : Math.Min(left, minLeft);
                minTop = double.IsNaN(top) ? 0 : Math.Min(top, minTop);
            }

            // The grid is placed 0.1 above and to the left of the corner, while the figure stays
            // relative to the unshifted corner. The drawing therefore sits 0.1 units up and left
            // of where Load_Geometry puts it; for example, min (10,20) gives Left 9.9 and Top
            // 19.9.
            Canvas.SetLeft(this, minLeft - 0.1);
            Canvas.SetTop(this, minTop - 0.1);
            Point _Startpunkt = Points[0];
            Point _Endpunkt = Points[1];

            Geometry_Path = new PathGeometry();

            switch (Geometry_Style)
            {
                case LineStyle.direct: Geometry_Path.Figures.Add(Create_Style_Direct(minLeft, minTop)); break;
                case LineStyle.rect_vertical: Geometry_Path.Figures.Add(Create_Style_Rect(minLeft, minTop, true)); break;
                case LineStyle.rect_horizontal: Geometry_Path.Figures.Add(Create_Style_Rect(minLeft, minTop, false)); break;
                case LineStyle.rect_bottom: Geometry_Path.Figures.Add(Create_Style_Rect_TopBottom(minLeft, minTop, true)); break;
                case LineStyle.rect_top: Geometry_Path.Figures.Add(Create_Style_Rect_TopBottom(minLeft, minTop, false)); break;
                case LineStyle.curve_bottom: Geometry_Path.Figures.Add(Create_Style_Curve_TopBottom(minLeft, minTop, true)); break;
                case LineStyle.curve_top: Geometry_Path.Figures.Add(Create_Style_Curve_TopBottom(minLeft, minTop, false)); break;
                case LineStyle.bezier_horizontal: Geometry_Path.Figures.Add(Create_Style_Bezier(minLeft, minTop, false)); break;
                case LineStyle.bezier_verical: Geometry_Path.Figures.Add(Create_Style_Bezier(minLeft, minTop, true)); break;
                default: Geometry_Path.Figures.Add(Create_Style_Direct(minLeft, minTop)); break;
            }

            Geometry_Path.Freeze();

            _Path.Data = Geometry_Path;
        }

        /// <summary>
        /// Turns dash text such as "4 2" into a dash array of 4 on and 2 off, in multiples of the
        /// stroke thickness. Null, "0" and text that DoubleCollection.Parse rejects all give {0,
        /// 0}.
        /// </summary>
        private DoubleCollection StringToDoubleCollection(string Input)
        {
            try
            {
                if (Input == null) return new DoubleCollection() { 0, 0 };
                if (Input == "0") return new DoubleCollection() { 0, 0 };

                return DoubleCollection.Parse(Input);
            }
            catch
            {
                return new DoubleCollection() { 0, 0 };
            }
        }

        /// <summary>
        /// A single straight segment from the first point to the second, both shifted by the corner
        /// passed in.
        /// </summary>
        private PathFigure Create_Style_Direct(double minLeft, double minTop)
        {
            PathFigure _Line = new PathFigure();
            _Line.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);

            LineSegment _Lines = new LineSegment();
            _Lines.Point = new Point(Points[1].X - minLeft, Points[1].Y - minTop);

            PathSegmentCollection _P = new PathSegmentCollection();
            _P.Add(_Lines);

            _Line.Segments = _P;

            return _Line;
        }

        /// <summary>
        /// Three-leg orthogonal route through the midpoint of the two points. With relative points
        /// (0,0) and (40,60), vertical true turns at the middle Y, giving corners (0,30), (40,30)
        /// and then (40,60). Vertical false turns at the middle X instead: (20,0), (20,60),
        /// (40,60).
        /// </summary>
        private PathFigure Create_Style_Rect(double minLeft, double minTop, bool vertical)
        {
            if (vertical)
            {
                PathFigure _Line = new PathFigure();
                _Line.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);

                PolyLineSegment _Lines = new PolyLineSegment();
                Point _Middle = new Point(0, 0);
                _Middle = new Point((Points[0].X - minLeft + Points[1].X - minLeft) / 2, (Points[0].Y - minTop + Points[1].Y - minTop) / 2);

                _Lines.Points.Add(new Point(Points[0].X - minLeft, _Middle.Y));
                _Lines.Points.Add(new Point(Points[1].X - minLeft, _Middle.Y));
                _Lines.Points.Add(new Point(Points[1].X - minLeft, Points[1].Y - minTop));

                PathSegmentCollection _P = new PathSegmentCollection();
                _P.Add(_Lines);

                _Line.Segments = _P;

                return _Line;
            }
            else
            {
                PathFigure _Line = new PathFigure();
                _Line.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);

                PolyLineSegment _Lines = new PolyLineSegment();
                Point _Middle = new Point(0, 0);
                _Middle = new Point((Points[0].X - minLeft + Points[1].X - minLeft) / 2, (Points[0].Y - minTop + Points[1].Y - minTop) / 2);

                _Lines.Points.Add(new Point(_Middle.X, Points[0].Y - minTop));
                _Lines.Points.Add(new Point(_Middle.X, Points[1].Y - minTop));

                _Lines.Points.Add(new Point(Points[1].X - minLeft, Points[1].Y - minTop));

                PathSegmentCollection _P = new PathSegmentCollection();
                _P.Add(_Lines);

                _Line.Segments = _P;

                return _Line;
            }
        }

        /// <summary>
        /// Two-leg route with a single corner. For (0,0) to (40,60), bottom true runs horizontally
        /// first and turns at (40,0), while bottom false runs vertically first and turns at (0,60).
        /// </summary>
        private PathFigure Create_Style_Rect_TopBottom(double minLeft, double minTop, bool bottom)
        {
            PathFigure _Line = new PathFigure();
            _Line.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);

            if (bottom)
            {
                PolyLineSegment _Lines = new PolyLineSegment();
                _Lines.Points.Add(new Point(Points[1].X - minLeft, Points[0].Y - minTop));
                _Lines.Points.Add(new Point(Points[1].X - minLeft, Points[1].Y - minTop));

                PathSegmentCollection _P = new PathSegmentCollection();
                _P.Add(_Lines);

                _Line.Segments = _P;

                return _Line;
            }
            else
            {
                PolyLineSegment _Lines = new PolyLineSegment();
                _Lines.Points.Add(new Point(Points[0].X - minLeft, Points[1].Y - minTop));
                _Lines.Points.Add(new Point(Points[1].X - minLeft, Points[1].Y - minTop));

                PathSegmentCollection _P = new PathSegmentCollection();
                _P.Add(_Lines);

                _Line.Segments = _P;

                return _Line;
            }
        }

        /// <summary>
        /// Cubic Bézier whose first control point sits on the start and whose second sits on the
        /// corner Create_Style_Rect_TopBottom would use, so the curve bends toward that corner
        /// without reaching it. For (0,0) to (40,60), that control point is (40,0) when bottom is
        /// true and (0,60) otherwise.
        /// </summary>
        private PathFigure Create_Style_Curve_TopBottom(double minLeft, double minTop, bool bottom)
        {
            if (bottom)
            {
                PathFigure _Line = new PathFigure();
                _Line.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);

                BezierSegment _Lines = new BezierSegment();
                Point _Middle = new Point(0, 0);
                _Middle = new Point((Points[0].X - minLeft + Points[1].X - minLeft) / 2, (Points[0].Y - minTop + Points[1].Y - minTop) / 2);

                _Lines.Point1 = new Point(Points[0].X - minLeft, Points[0].Y - minTop);
                _Lines.Point2 = new Point(Points[1].X - minLeft, Points[0].Y - minTop);
                _Lines.Point3 = new Point(Points[1].X - minLeft, Points[1].Y - minTop);

                PathSegmentCollection _P = new PathSegmentCollection();
                _P.Add(_Lines);

                _Line.Segments = _P;

                return _Line;
            }
            else
            {
                PathFigure _Line = new PathFigure();
                _Line.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);

                BezierSegment _Lines = new BezierSegment();
                Point _Middle = new Point(0, 0);
                _Middle = new Point((Points[0].X - minLeft + Points[1].X - minLeft) / 2, (Points[0].Y - minTop + Points[1].Y - minTop) / 2);

                _Lines.Point1 = new Point(Points[0].X - minLeft, Points[0].Y - minTop);
                _Lines.Point2 = new Point(Points[0].X - minLeft, Points[1].Y - minTop);
                _Lines.Point3 = new Point(Points[1].X - minLeft, Points[1].Y - minTop);


                PathSegmentCollection _P = new PathSegmentCollection();
                _P.Add(_Lines);

                _Line.Segments = _P;

                return _Line;
            }
        }

        /// <summary>
        /// S-shaped cubic Bézier whose control points stick out from each end by half the gap
        /// between the points along the chosen axis.
        /// </summary>
        private PathFigure Create_Style_Bezier(double minLeft, double minTop,bool verical)
        {
            double xdiff = Math.Abs(Points[0].X - Points[1].X);
            double ydiff = Math.Abs(Points[0].Y - Points[1].Y);

            // Nearly aligned points still get a visible bend: a 4-unit gap becomes 19, giving
            // control offsets of 9.5.
            if (xdiff < 10) xdiff += 15;
            if (ydiff < 10) ydiff += 15;

            // The first control point lies above the start and the second below the end, since Y
            // grows downward. For (0,0) to (40,60), ydiff 60 gives controls (0,-30) and (40,90),
            // so the curve rises above the grid's top edge before descending.
            if (verical)
            {
                PathFigure _Line = new PathFigure();
                _Line.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);

                BezierSegment _Lines = new BezierSegment();
                _Lines.Point1 = new Point(Points[0].X - minLeft, Points[0].Y - minTop - ydiff / 2);
                _Lines.Point2 = new Point(Points[1].X - minLeft, Points[1].Y - minTop + ydiff / 2);
                _Lines.Point3 = new Point(Points[1].X - minLeft, Points[1].Y - minTop);

                PathSegmentCollection _P = new PathSegmentCollection();
                _P.Add(_Lines);

                _Line.Segments = _P;

                return _Line;
            }
            else
            {
                PathFigure _Line = new PathFigure();
                _Line.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);

                BezierSegment _Lines = new BezierSegment();
                _Lines.Point1 = new Point(Points[0].X - minLeft - xdiff / 2, Points[0].Y - minTop);
                _Lines.Point2 = new Point(Points[1].X - minLeft + xdiff / 2, Points[1].Y - minTop);
                _Lines.Point3 = new Point(Points[1].X - minLeft, Points[1].Y - minTop);

                PathSegmentCollection _P = new PathSegmentCollection();
                _P.Add(_Lines);

                _Line.Segments = _P;

                return _Line;
            }

        }
    }
}
