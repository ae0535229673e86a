/*
 * Loads one styled path shape from an XML element, shows it as a WPF Path inside two nested
 * Viewboxes, and writes it back to XML. The constructor reads the points, shifting each by the
 * given offsets, and the style attributes, then calls Load_Geometry. Load_Geometry copies the
 * style onto the Path, parses the Data markup into geometry, puts scale and rotation on the inner
 * Viewbox and sizes the outer Viewbox from the first two points. XSave writes the attribute names
 * the constructor reads, so its output can be loaded again. The private fields are the shared
 * state: the constructor fills them, Load_Geometry reads them and XSave serialises them.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.Collections.ObjectModel;
namespace BELDANOR.Schema
{
    public class DC_New_Combined_Path
    {
        private bool IsSelected;
        private bool IsLocked;
        private Guid ID;
        private Guid Group_ID;

        private Canvas _CanvasCombined;
        /// <summary>
        /// _Viewbox is the outer box, sized from the first two points. _ViewboxSub sits inside it
        /// and carries the scale and rotation, and _PathData inside that draws the geometry.
        /// </summary>
        private Viewbox _Viewbox = new Viewbox();
        private Viewbox _ViewboxSub = new Viewbox();
        private Path _PathData = new Path();
        public DC_Group Group_DC_Parent;
        /// <summary>
        /// These are canvas coordinates with the load offsets already added. Only the first two set
        /// the rendered size.
        /// </summary>
        public ObservableCollection<Point> Points;
        private double Rotation;
        private double ScaleX;
        private double ScaleY;
        private int ZIndex;
        private double Opacity;
        private string Name = "";
        private string Description = "";
        private double Thickness;
        private Color Stroke;
        private Color Fill;
        /// <summary>
        /// The value "0" means no dash array is assigned, so the stroke stays solid.
        /// </summary>
        private string Dash = "0";
        private PenLineCap LineCap;
        private PenLineJoin LineJoin;
        /// <summary>
        /// Data holds path markup text that Load_Geometry turns into geometry with Geometry.Parse.
        /// </summary>
        private string Data = "";

        /// <summary>
        /// Any missing attribute or bad value throws and is caught silently, which leaves the
        /// object only partly filled and skips Load_Geometry; its points are set first and its
        /// texts have defaults, so XSave still works. The offsets are added to every loaded point.
        /// </summary>
        public DC_New_Combined_Path(Canvas _CanvasCombined, XElement _xElement, double _OffsetX, double _OffsetY)
        {
            this._CanvasCombined = _CanvasCombined;
            try
            {
                Points = new ObservableCollection<Point>();
                foreach (XElement _PointElement in _xElement.Elements("Point"))
                {
                    // Each point is stored as "x;y". A decimal comma or point is accepted in
                    // each number, and both are parsed with the invariant culture.
                    var pos = _PointElement.Value.Split(';');
                    Points.Add(new Point(Double.Parse(pos[0].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) + _OffsetX, Double.Parse(pos[1].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) + _OffsetY));
                }
                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                // Only the exact uppercase "TRUE" locks the shape, so "true" loads as unlocked.
                IsLocked = (_xElement.Attribute("IsLocked").Value == "TRUE") ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;
                Thickness = Double.Parse(_xElement.Attribute("Thickness").Value, System.Globalization.CultureInfo.InvariantCulture);
                Opacity = Double.Parse(_xElement.Attribute("Opacity").Value, System.Globalization.CultureInfo.InvariantCulture);
                Rotation = Double.Parse(_xElement.Attribute("Rotation").Value, System.Globalization.CultureInfo.InvariantCulture);
                ScaleX = Double.Parse(_xElement.Attribute("ScaleX").Value, System.Globalization.CultureInfo.InvariantCulture);
                ScaleY = Double.Parse(_xElement.Attribute("ScaleY").Value, System.Globalization.CultureInfo.InvariantCulture);
                // ColorConverter accepts color names or hex forms such as "#FF00FF00". An unknown
                // value throws and stops loading at this point.
                Stroke = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("StrokeColor").Value);
                Fill = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("FillColor").Value);
                // Enum.Parse here is case-sensitive, so "Round" loads but "round" throws.
                LineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _xElement.Attribute("LineCap").Value);
                LineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _xElement.Attribute("LineJoin").Value);
                Dash = _xElement.Attribute("Dash").Value;
                Data = _xElement.Attribute("Data").Value;
                ZIndex = int.Parse(_xElement.Attribute("Z").Value);
                Load_Geometry();

            }
            catch
            {
                //ignore
            }
        }
        /// <summary>
        /// This writes the element named "Path" with IsGroup FALSE. ZIndex is written as Z, which
        /// the constructor reads back. Numbers here use XAttribute's invariant formatting.
        /// </summary>
        public XElement XSave()
        {
            XElement _Element = new XElement("Path");
            _Element.Add(new XAttribute("Name", Name));
            _Element.Add(new XAttribute("Description", Description));
            _Element.Add(new XAttribute("ID", ID));
            _Element.Add(new XAttribute("Group_ID", Group_ID));
            _Element.Add(new XAttribute("IsLocked", IsLocked ? "TRUE" : "FALSE"));
            _Element.Add(new XAttribute("IsGroup", "FALSE"));
            _Element.Add(new XAttribute("Z", ZIndex));
            _Element.Add(new XAttribute("Rotation", Rotation));
            _Element.Add(new XAttribute("ScaleX", ScaleX));
            _Element.Add(new XAttribute("ScaleY", ScaleY));
            _Element.Add(new XAttribute("Thickness", Thickness));
            _Element.Add(new XAttribute("Opacity", Opacity));
            // Enums are written by name, which Enum.Parse in the constructor reads back.
            _Element.Add(new XAttribute("LineCap", LineCap));
            _Element.Add(new XAttribute("LineJoin", LineJoin));
            _Element.Add(new XAttribute("Dash", Dash));
            // Color is written through its ToString form "#AARRGGBB", which ColorConverter parses
            // on load.
            _Element.Add(new XAttribute("StrokeColor", Stroke));
            _Element.Add(new XAttribute("FillColor", Fill));
            _Element.Add(new XAttribute("Data", Data));
            foreach (var _Point in Points)
            {
                // A point is written in the invariant "x;y" form the constructor splits on.
                // The loaded offsets are not removed before saving.
                var _ElementPoint = new XElement("Point", _Point.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + _Point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
                _Element.Add(_ElementPoint);
            }
            return _Element;
        }
        public void Load_Geometry()
        {
            // Both minima start at MaxValue and each coordinate lowers them. A NaN coordinate
            // instead resets the minimum to 0, and later points are compared against that 0.
            double minx = double.MaxValue;
            double miny = double.MaxValue;
            foreach(var p in Points)
            {
                double pX = p.X;
                double pY = p.Y;
                minx = Double.IsNaN(pX) ? 0 : Math.Min(pX, minx);
                miny = Double.IsNaN(pY) ? 0 : Math.Min(pY, miny);
            }
            // Indexing Points[0] and Points[1] throws when fewer than two points exist. During
            // construction that exception is caught and the Path is left unconfigured.
            var p1 = Points[0];
            var p2 = Points[1];
            _PathData.StrokeThickness = Thickness;
            _PathData.Stroke = new SolidColorBrush(Stroke);
            _PathData.Fill = new SolidColorBrush(Fill);
            _PathData.Opacity=Opacity;
            _PathData.StrokeStartLineCap=LineCap;
            _PathData.StrokeEndLineCap= LineCap;
            _PathData.StrokeLineJoin=LineJoin;
            _PathData.StrokeDashCap=LineCap;
            // Invalid markup makes Geometry.Parse throw, which stops the rest of this method.
            _PathData.Data = Geometry.Parse(Data); ;
            // Stretch.Fill scales the geometry to the Path's layout size without keeping its
            // aspect ratio.
            _PathData.Stretch = Stretch.Fill;
            if(Dash!="0")
            {
                // The dash values are multiples of the stroke thickness.
                _PathData.StrokeDashArray = this.StringToDoubleCollection(Dash);
            }

            ScaleTransform _scale = new ScaleTransform();
            _scale.ScaleX = ScaleX;
            _scale.ScaleY= ScaleY;
            RotateTransform _RotateTransform = new RotateTransform();
            _RotateTransform.Angle = Rotation;
            // Scale is applied before rotation. As a LayoutTransform, it lets the outer Viewbox
            // measure the rotated, scaled bounds.
            TransformGroup transformgroup = new TransformGroup();
            transformgroup.Children.Add(_scale);
            transformgroup.Children.Add(_RotateTransform);
            _ViewboxSub.RenderTransformOrigin = new Point(0.5, 0.5);
            _ViewboxSub.Stretch = Stretch.Fill;
            _ViewboxSub.Margin = new Thickness(-0.5, -0.5, 0, 0);
            _ViewboxSub.LayoutTransform = transformgroup;
            _ViewboxSub.IsHitTestVisible = false;
            _ViewboxSub.Child = _PathData;
            _Viewbox.IsHitTestVisible=false;
            _Viewbox.RenderTransformOrigin = new Point(0.5, 0.5);
            _Viewbox.Stretch = Stretch.Fill;
            _Viewbox.Child = _ViewboxSub;
            // The minimum is subtracted from both corners, so it cancels and the size is the
            // distance between the first two points. For example, (10,20) and (40,60) give a width
            // of 30 and a height of 40, whatever the other points are.
            Rect rect = new Rect(new Point(Points[0].X - minx, Points[0].Y - miny), new Point(Points[1].X - minx, Points[1].Y - miny));
            _Viewbox.Height = rect.Height;
            _Viewbox.Width = rect.Width;
        }
        /// <summary>
        /// Turns dash text into a DoubleCollection. Null, "0" and unparsable text all give {0, 0}
        /// instead of throwing.
        /// </summary>
        DoubleCollection StringToDoubleCollection(string Input)
        {
            try
            {
                if (Input == null)
                    return new DoubleCollection { 0, 0 };
                if (Input == "0")
                    return new DoubleCollection { 0, 0 };
                // DoubleCollection.Parse accepts numbers separated by spaces or commas, so "4 2"
                // gives dashes of 4 and gaps of 2.
                return DoubleCollection.Parse(Input);
            }
            catch
            {
                return new DoubleCollection { 0, 0 };
            }
        }
    }
}
