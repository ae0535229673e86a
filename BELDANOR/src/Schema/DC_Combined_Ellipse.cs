/*
 * Draws an ellipse inside the rectangle spanned by two points as a WPF Grid on a canvas, and saves
 * or restores it as an "Ellipse" XML element. Either constructor fills the style fields and Points
 * (the two corners), then Load_Geometry places the Grid at the points' minimum corner and builds
 * one Path holding the ellipse in local coordinates. Update_Geometry later recomputes position and
 * shape from Points without restyling. XSave writes the attributes that the XML constructor reads
 * back.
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
    public class DC_Combined_Ellipse : Grid
    {
        Boolean IsSelected;
        int Geometry_Z;
        Guid ID;
        Guid Group_ID;
        Canvas _CanvasCombined;
        public DC_Group Group_DC_Parent;
        public ObservableCollection<Point> Points;

        PathGeometry Geometry_Path;
        Double Geometry_Rotation;
        Double Geometry_ScaleX;
        Double Geometry_ScaleY;
        Boolean IsLocked;
        Double Geometry_Opacity;

        /// <summary>
        /// The new modifier hides FrameworkElement.Name, so this field is saved and loaded but
        /// never becomes the element's WPF name.
        /// </summary>
        new String Name = "";
        String Description = "";

        Path _Path = new Path();

        Double Geometry_Thickness; //Liniendicke der Geometrie
        Color Geometry_Stroke;
        Color Geometry_Fill;

        /// <summary>
        /// "0" means a solid stroke; any other value becomes the Path's dash array.
        /// </summary>
        String Geometry_Dash = "0";

        PenLineCap Geometry_LineCap; //Geometriecap der Geometrie
        PenLineJoin Geometry_LineJoin;

        /// <summary>
        /// Creates an ellipse from two corners with default style: black stroke of thickness 1,
        /// transparent fill, round caps and joins, full opacity, and the Z index from the canvas's
        /// MaxZIndex.
        /// </summary>
        public DC_Combined_Ellipse(SchemaCanvas _Canvas, Point _Startpunkt, Point _Endpunkt)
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

            ID = System.Guid.NewGuid();
            Group_ID = new Guid();

            Panel.SetZIndex(this, _Canvas.MaxZIndex());
            Geometry_Z = Panel.GetZIndex(this);

            Geometry_Rotation = 0;
            Geometry_ScaleX = 1;
            Geometry_ScaleY = 1;

            Points = new ObservableCollection<Point>();
            Points.Add(_Startpunkt);
            Points.Add(_Endpunkt);
            Load_Geometry();

            _Canvas.Children.Add(this);
        }

        /// <summary>
        /// Restores an ellipse from a saved element, adding the offsets to every point; a missing
        /// attribute or parse failure stops loading at that step, and a failure before the canvas
        /// add leaves the ellipse off the canvas.
        /// </summary>
        public DC_Combined_Ellipse(Canvas _CanvasCombined, XElement _xElement, Double _OffsetX, Double _OffsetY)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);

            this._CanvasCombined = _CanvasCombined;
            IsSelected = false;

            try
            {
                Points = new ObservableCollection<Point>();
                foreach (XElement e in _xElement.Elements("Point"))
                {
                    // The separator is ';' when present and ',' otherwise, so "10;20" and "10,20"
                    // both read as (10,20) before the offsets are added; parsing uses the current
                    // culture, as XSave does when writing.
                    string[] c = e.Value.Split(e.Value.Contains(';') ? ';' : ',');
                    Points.Add(new Point((Double.Parse(c[0]) + _OffsetX), (Double.Parse(c[1]) + _OffsetY)));
                }

                ID = new System.Guid(_xElement.Attribute("ID").Value);
                Group_ID = new System.Guid(_xElement.Attribute("Group_ID").Value);

                //-------------------------
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;

                Geometry_Thickness = Double.Parse(_xElement.Attribute("Thickness").Value, CultureInfo.InvariantCulture);                
                Geometry_Opacity = Double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                Geometry_Stroke = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("StrokeColor").Value);
                Geometry_Fill = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("FillColor").Value);                
                // LineCap and LineJoin are stored as enum names such as "Round", which XSave
                // produces through the enum's ToString.
                Geometry_LineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _xElement.Attribute("LineCap").Value);
                Geometry_LineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _xElement.Attribute("LineJoin").Value);
                Geometry_Dash = _xElement.Attribute("Dash").Value;

                Panel.SetZIndex(this, Int32.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = Panel.GetZIndex(this);

                Geometry_Rotation = 0;
                Geometry_ScaleX = 0;
                Geometry_ScaleY = 0;

                // The ellipse joins the canvas before Load_Geometry runs, so a failure there (e.g.
                // fewer than two points) leaves it on the canvas without a Path.
                _CanvasCombined.Children.Add(this);

                Load_Geometry();
            }
            catch
            { }
        }


        /// <summary>
        /// Besides the loaded attributes it writes IsGroup FALSE and an empty Label, which the XML
        /// constructor does not read; colors go out as #AARRGGBB strings and numbers through
        /// XAttribute's culture-independent formatting.
        /// </summary>
        public System.Xml.Linq.XElement XSave()
        {
            //Unterelemente und Attribute
            XElement _xRectangle = new XElement("Ellipse");
            _xRectangle.Add(new XAttribute("Name", this.Name));
            _xRectangle.Add(new XAttribute("Description", this.Description));

            _xRectangle.Add(new XAttribute("ID", this.ID));
            _xRectangle.Add(new XAttribute("Group_ID", this.Group_ID));
            _xRectangle.Add(new XAttribute("IsLocked", this.IsLocked ? "TRUE" : "FALSE"));
            _xRectangle.Add(new XAttribute("IsGroup", "FALSE"));
            _xRectangle.Add(new XAttribute("Z", this.Geometry_Z));
            
            _xRectangle.Add(new XAttribute("Thickness", this.Geometry_Thickness));            
            _xRectangle.Add(new XAttribute("Opacity", this.Geometry_Opacity));
            _xRectangle.Add(new XAttribute("LineCap", this.Geometry_LineCap));
            _xRectangle.Add(new XAttribute("LineJoin", this.Geometry_LineJoin));

            _xRectangle.Add(new XAttribute("Dash", Geometry_Dash));
            _xRectangle.Add(new XAttribute("StrokeColor", Geometry_Stroke));
            _xRectangle.Add(new XAttribute("FillColor", Geometry_Fill));

            _xRectangle.Add(new XAttribute("Label", ""));



            foreach (Point e in this.Points)
            {
                XElement xElement = new XElement("Point", e.X.ToString() + ";" + e.Y.ToString());
                _xRectangle.Add(xElement);
            }
            return _xRectangle;
        }

        /// <summary>
        /// Must run only once per instance, since it adds _Path to the Grid's children and a second
        /// add of the same element fails; it needs at least two points.
        /// </summary>
        public void Load_Geometry()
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


            Point _pointStart = Points[0];
            Point _pointEnd = Points[1];

            Geometry_Path = new PathGeometry();

            // The rectangle is taken relative to the minimum corner, and Rect normalizes its
            // corners. Example: points (40,10) and (10,30) give minX 10 and minY 10, so the Rect
            // spans (30,0) to (0,20), width 30 and height 20, an ellipse with radii 15 and 10.
            // Only Points[0] and Points[1] shape it, although any extra points still move the
            // minimum.
            var _BoundedEllipse = new EllipseGeometry(new Rect(new Point((Points[0].X) - minX, (Points[0].Y) - minY), new Point((Points[1].X) - minX, (Points[1].Y) - minY)));

            Geometry_Path.AddGeometry(_BoundedEllipse);
            Geometry_Path.Freeze();

            // Hit tests do not stop at the ellipse outline or fill.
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

            this.Children.Add(_Path);


        }

        /// <summary>
        /// Recomputes position and ellipse from Points after they change and replaces only the
        /// Path's Data, so stroke, fill and dash settings stay. The Grid is placed 0.1 left of and
        /// above the minimum corner, whereas Load_Geometry uses the corner itself.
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

            Canvas.SetLeft(this, minX - 0.1);
            Canvas.SetTop(this, minY - 0.1);


            Point _pointStart = Points[0];
            Point _pointEnd = Points[1];

            Geometry_Path = new PathGeometry();
            var _BoundedEllipse = new EllipseGeometry(new Rect(new Point((Points[0].X) - minX, (Points[0].Y) - minY), new Point((Points[1].X) - minX, (Points[1].Y) - minY)));
            Geometry_Path.AddGeometry(_BoundedEllipse);
            Geometry_Path.Freeze();

            _Path.Data = Geometry_Path;
        }

        /// <summary>
        /// null, "0" or an unparsable pattern give {0,0}; otherwise DoubleCollection.Parse reads
        /// numbers separated by spaces or commas.
        /// </summary>
        DoubleCollection StringToDoubleCollection(String Input)
        {
            try
            {
                if (Input == null) { return new DoubleCollection() { 0, 0 }; }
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
