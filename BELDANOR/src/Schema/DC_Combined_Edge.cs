/*
 * Draws a point marker as a WPF Grid on a canvas: a small filled dot plus up to four 2-unit tick
 * lines, and it saves or restores itself as an "Edge" XML element. Either constructor fills the
 * style flags and Points, then Load_Geometry places the Grid at the minimum corner of Points and
 * builds the child paths once. Update_Geometry later only moves the Grid. XSave writes the
 * attributes that the XML constructor reads back.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Globalization;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    public class DC_Combined_Edge : Grid
    {
        Boolean IsSelected;
        int Geometry_Z;
        Guid ID;
        Guid Group_ID;

        public Point _Point_start;
        public Point _Point_end_H;
        public Point _Point_end_V;
        Canvas _CanvasCombined;
        SchemaCanvas _Canvas;
        public DC_Group Group_DC_Parent;
        /// <summary>
        /// Anchor positions in canvas coordinates; Load_Geometry reads Points[0], so at least one
        /// entry must exist before it runs.
        /// </summary>
        public ObservableCollection<Point> Points;

        Canvas _CanvasEdges = new Canvas();
        Path _PathTop = new Path();
        Path _PathBottom = new Path();
        Path _PathLeft = new Path();
        Path _PathRight = new Path();
        Path _PathPoint = new Path();


        PathGeometry Geometry_Path;
        Boolean IsLocked;
        Double Geometry_Opacity;
        Color Edge_Color;
        /// <summary>
        /// "0" means a solid stroke; any other value is passed to StringToDoubleCollection as a
        /// dash pattern.
        /// </summary>
        String Edge_Dash = "0";
        Double Edge_Thickness;


        /// <summary>
        /// Each flag shows one tick or the dot; they are read only when Load_Geometry builds the
        /// visuals, so changing them afterwards does not update what is drawn here.
        /// </summary>
        Boolean Edge_Top;
        Boolean Edge_Bottom;
        Boolean Edge_Left;
        Boolean Edge_Right;
        Boolean Edge_Point;

        /// <summary>
        /// Public lines that Load_Geometry styles with the marker's color, thickness, dash pattern
        /// and Z index; they are not added to this Grid's children.
        /// </summary>
        public Line _Line_x = new Line();
        public Line _Line_y = new Line();

        /// <summary>
        /// Rebuilds an edge marker from a saved "Edge" element. Each Point child must read "x;y" or "x,y",
        /// and the offset is added to both parts. Any missing attribute or parse failure stops
        /// loading at that step; fields not yet read keep their defaults.
        /// </summary>
        public DC_Combined_Edge(Canvas _CanvasCombined, System.Xml.Linq.XElement _xElement, Double _OffsetX, Double _OffsetY)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);

            this._CanvasCombined = _CanvasCombined;
            IsSelected = false;

            try
            {
                //Attribute einlesen

                Points = new ObservableCollection<Point>();
                // Coordinates are parsed in the current culture, matching XSave, which writes them
                // with ToString in the current culture; e.g. "10;20" with offsets 5 and 5 gives
                // (15,25).
                foreach (XElement e in _xElement.Elements("Point"))
                {
                    string[] c = e.Value.Split(';');
                    // A value without ';' falls back to ',' so "10,20" also reads as (10,20); with
                    // fewer than two parts c[1] throws and the catch ends loading.
                    if (c.Length < 2) { c = e.Value.Split(','); }
                    Points.Add(new Point((Double.Parse(c[0]) + _OffsetX), (Double.Parse(c[1]) + _OffsetY)));
                }

                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = "";
                Edge_Top = _xElement.Attribute("Top").Value == "TRUE" ? true : false;
                Edge_Bottom = _xElement.Attribute("Bottom").Value == "TRUE" ? true : false;
                Edge_Right = _xElement.Attribute("Right").Value == "TRUE" ? true : false;
                Edge_Left = _xElement.Attribute("Left").Value == "TRUE" ? true : false;
                // Unlike the other flags this one is true only for the literal "Point", the value
                // XSave writes for it.
                Edge_Point = _xElement.Attribute("Point").Value == "Point" ? true : false;

                Edge_Color = (Color)(ColorConverter.ConvertFromString            (_xElement.Attribute("Color").Value));
                Edge_Dash = _xElement.Attribute("Dash").Value;
                // Read with the invariant culture; XSave writes it through XAttribute, which
                // formats doubles culture-independently.
                Edge_Thickness = Double.Parse(_xElement.Attribute("Thickness").Value, CultureInfo.InvariantCulture);
                Panel.SetZIndex(this, Int32.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = Panel.GetZIndex(this);
                // The element joins the canvas before Load_Geometry runs, so if building the
                // visuals throws it stays on the canvas without its children.
                _CanvasCombined.Children.Add(this);
                
                Load_Geometry();
            }
            catch
            { }
        }
        /// <summary>
        /// Creates a new marker at one point with default style: solid black, thickness 1, dot
        /// visible and all four ticks hidden, with the Z index returned by the canvas's MaxZIndex.
        /// </summary>
        public DC_Combined_Edge(SchemaCanvas _Canvas, Point _Startpunkt)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);

            IsSelected = false;
            IsLocked = false;
            Geometry_Opacity = 1;
            Edge_Color = Colors.Black;
            Edge_Bottom = false;
            Edge_Top = false;
            Edge_Left = false;
            Edge_Right = false;
            Edge_Point = true;
            Edge_Dash = "0";
            Edge_Thickness = 1;

            ID = System.Guid.NewGuid();
            // new Guid() yields Guid.Empty, which XSave then writes as Group_ID.
            Group_ID = new Guid();
            Panel.SetZIndex(this, _Canvas.MaxZIndex());
            Geometry_Z = Panel.GetZIndex(this);

            Points = new ObservableCollection<Point>();
            Points.Add(_Startpunkt);
            Load_Geometry();

            _Canvas.Children.Add(this);
        }


        /// <summary>
        /// Writes the attributes the XML constructor reads, except Name; IsGroup is always FALSE.
        /// Color goes out via Color.ToString as a #AARRGGBB string that ColorConverter parses back,
        /// and points are written as stored, with any load offset still included.
        /// </summary>
        public System.Xml.Linq.XElement XSave()
        {
            //Unterelemente und Attribute
            XElement xLine = new XElement("Edge");
            xLine.Add(new XAttribute("ID", this.ID));
            xLine.Add(new XAttribute("Group_ID", this.Group_ID));
            xLine.Add(new XAttribute("IsLocked", this.IsLocked ? "TRUE" : "FALSE"));
            xLine.Add(new XAttribute("IsGroup", "FALSE"));
            xLine.Add(new XAttribute("Z", this.Geometry_Z));

            xLine.Add(new XAttribute("Top", this.Edge_Top ? "TRUE" : "FALSE"));
            xLine.Add(new XAttribute("Right", this.Edge_Right ? "TRUE" : "FALSE"));
            xLine.Add(new XAttribute("Left", this.Edge_Left ? "TRUE" : "FALSE"));
            xLine.Add(new XAttribute("Bottom", this.Edge_Bottom ? "TRUE" : "FALSE"));
            xLine.Add(new XAttribute("Point", this.Edge_Point ? "Point" : "FALSE"));

            xLine.Add(new XAttribute("Color", this.Edge_Color));
            xLine.Add(new XAttribute("Dash", this.Edge_Dash));
            xLine.Add(new XAttribute("Thickness", this.Edge_Thickness));

            foreach (Point e in this.Points)
            {
                XElement xElement = new XElement("Point", e.X.ToString() + ";" + e.Y.ToString());
                xLine.Add(xElement);
            }
            return xLine;
        }

        /// <summary>
        /// Must run only once per instance: every call adds the same Path objects and _CanvasEdges
        /// as children again, and WPF rejects an element that already has a parent. An empty Points
        /// list throws at Points[0].
        /// </summary>
        public void Load_Geometry()
        {

            double minX = Double.MaxValue;
            double minY = Double.MaxValue;
            foreach (Point e in Points)
            {
                double x = e.X;
                double y = e.Y;
                // A NaN coordinate resets the running minimum to 0 rather than skipping the point.
                // Example: points (5,7) and (3,9) give minX 3 and minY 7, so the Grid is placed at
                // (3,7).
                minX = ((double.IsNaN(x)) ? 0.0 : Math.Min(x, minX));
                minY = ((double.IsNaN(y)) ? 0.0 : Math.Min(y, minY));
            }

            Canvas.SetLeft(this, minX - 0);
            Canvas.SetTop(this, minY - 0);

            PathGeometry _Geometry_Path = new PathGeometry();


            Point point = Points[0];


            var ellipse = new EllipseGeometry(new Rect(new Point(0, 0), new Point(16 / 2, 16 / 2)));
            _Geometry_Path.AddGeometry(ellipse);
            _Geometry_Path.Freeze();

            TranslateTransform t = new TranslateTransform();
            t.Y = 0.3;
            t.X = 0.3;
            TransformGroup transformGroup = new TransformGroup();
            transformGroup.Children.Add(t);

            _CanvasEdges.LayoutTransform = transformGroup;

            // Two identical 0.5-radius circles at the origin form the filled dot; its stroke width
            // is Edge_Thickness, so the dot grows with the line thickness.
            var _x = new EllipseGeometry();
            _x.Center = new Point(0, 0);
            _x.RadiusX = 0.5;
            _x.RadiusY = 0.5;

            var _y = new EllipseGeometry();
            _y.Center = new Point(0, 0);
            _y.RadiusX = 0.5;
            _y.RadiusY = 0.5;

            var _ge = new GeometryGroup();
            _ge.Children.Add(_x);
            _ge.Children.Add(_y);
            _ge.Freeze();

            _PathPoint.Data = _ge;
            _PathPoint.StrokeThickness = Edge_Thickness;
            _PathPoint.Stroke = new SolidColorBrush(Edge_Color);
            _PathPoint.Fill = new SolidColorBrush(Edge_Color);
            _PathPoint.Visibility = Visibility.Hidden;
            if (this.Edge_Point == true) { _PathPoint.Visibility = Visibility.Visible; }
            _CanvasEdges.Children.Add(_PathPoint);

            // Each tick is a 2-unit line from the origin with a fixed 0.3 stroke. Since WPF's y
            // axis points down, Bottom runs up to (0,-2), Top down to (0,2), Left right to (2,0)
            // and Right left to (-2,0).
            var _Bottom = new LineGeometry();
            _Bottom.StartPoint = new Point(0, 0);
            _Bottom.EndPoint = new Point(0, -2);
            _Bottom.Freeze();
            _PathBottom.Data = _Bottom;
            _PathBottom.StrokeThickness = 0.3;
            _PathBottom.Stroke = new SolidColorBrush(Edge_Color);
            _PathBottom.Visibility = Visibility.Hidden;
            if (this.Edge_Bottom == true) { _PathBottom.Visibility = Visibility.Visible; }
            _CanvasEdges.Children.Add(_PathBottom);

            var _Top = new LineGeometry();
            _Top.StartPoint = new Point(0, 0);
            _Top.EndPoint = new Point(0, 2);
            _Top.Freeze();
            _PathTop.Data = _Top;
            _PathTop.StrokeThickness = 0.3;
            _PathTop.Stroke = new SolidColorBrush(Edge_Color);
            _PathTop.Visibility = Visibility.Hidden;
            if (this.Edge_Top == true) { _PathTop.Visibility = Visibility.Visible; }
            _CanvasEdges.Children.Add(_PathTop);

            var _Left = new LineGeometry();
            _Left.StartPoint = new Point(0, 0);
            _Left.EndPoint = new Point(2, 0);
            _Left.Freeze();
            _PathLeft.Data = _Left;
            _PathLeft.StrokeThickness = 0.3;
            _PathLeft.Stroke = new SolidColorBrush(Edge_Color);
            _PathLeft.Visibility = Visibility.Hidden;
            if (this.Edge_Left == true) { _PathLeft.Visibility = Visibility.Visible; }
            _CanvasEdges.Children.Add(_PathLeft);


            var _Right = new LineGeometry();
            _Right.StartPoint = new Point(0, 0);
            _Right.EndPoint = new Point(-2, 0);
            _Right.Freeze();
            _PathRight.Data = _Right;
            _PathRight.StrokeThickness = 0.3;
            _PathRight.Stroke = new SolidColorBrush(Edge_Color);
            _PathRight.Visibility = Visibility.Hidden;
            if (this.Edge_Right == true) { _PathRight.Visibility = Visibility.Visible; }
            _CanvasEdges.Children.Add(_PathRight);



            //-------------------------------------
            _Line_x.IsHitTestVisible = false;
            _Line_x.Stroke = new SolidColorBrush(Edge_Color);
            _Line_x.SnapsToDevicePixels = false;
            _Line_x.StrokeThickness = Edge_Thickness;            
            _Line_x.StrokeEndLineCap = PenLineCap.Round;
            _Line_x.StrokeDashCap = PenLineCap.Flat;
            _Line_x.StrokeStartLineCap = PenLineCap.Round;
            _Line_x.StrokeLineJoin = PenLineJoin.Round;
            Panel.SetZIndex(_Line_x, Geometry_Z);

            _Line_y.IsHitTestVisible = false;
            _Line_y.Stroke = new SolidColorBrush(Edge_Color);
            _Line_y.SnapsToDevicePixels = false;
            _Line_y.StrokeThickness = Edge_Thickness;
            _Line_y.StrokeEndLineCap = PenLineCap.Round;
            _Line_y.StrokeDashCap = PenLineCap.Flat;
            _Line_y.StrokeStartLineCap = PenLineCap.Round;
            _Line_y.StrokeLineJoin = PenLineJoin.Round;
            Panel.SetZIndex(_Line_y, Geometry_Z);
                        
            

            // Dashes are set only for a pattern other than "0"; e.g. "2 1" gives dashes of 2 and
            // gaps of 1, both in multiples of the stroke thickness.
            if (this.Edge_Dash != "0")
            {                
                _Line_y.StrokeDashArray = StringToDoubleCollection(Edge_Dash);
                _Line_x.StrokeDashArray = StringToDoubleCollection(Edge_Dash);
            }

            this.Children.Add(_CanvasEdges);		
        }


        /// <summary>
        /// Moves the Grid to the current minimum corner of Points using the same NaN rule as
        /// Load_Geometry; the drawn visuals are not rebuilt.
        /// </summary>
        public void Update_Geometry()
        {

            double minX = Double.MaxValue;
            double minY = Double.MaxValue;
            foreach (Point e in Points)
            {
                double x = e.X;
                double y = e.Y;
                minX = ((double.IsNaN(x)) ? 0.0 : Math.Min(x, minX));
                minY = ((double.IsNaN(y)) ? 0.0 : Math.Min(y, minY));
            }

            Canvas.SetLeft(this, minX - 0);
            Canvas.SetTop(this, minY - 0);
        }

        /// <summary>
        /// Turns a dash string into a DoubleCollection; null, "0" or a string that
        /// DoubleCollection.Parse rejects all yield {0,0} instead of throwing.
        /// </summary>
        DoubleCollection StringToDoubleCollection(String Input)
        {
            try
            {
                if (Input==null) { return new DoubleCollection() { 0, 0 }; }
                if (Input == "0") { return new DoubleCollection() { 0, 0 }; }                
                return DoubleCollection.Parse(Input);
            }
            catch
            {
                return new DoubleCollection() { 0, 0 };
            }
        }
    }
}
