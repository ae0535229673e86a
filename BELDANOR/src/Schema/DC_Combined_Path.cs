/*
 * A schema shape that draws a path-markup geometry stretched into the box spanned by its first two
 * points on a canvas, and that reads itself from and writes itself to an XML "Path" element. Both
 * constructors set the style fields and Points, then call Load_Geometry. Load_Geometry builds a
 * Path inside two nested Viewboxes: the inner one carries scale and rotation, and the outer one is
 * sized to the point box. Update_Geometry reuses those controls to move and resize the shape, so
 * Load_Geometry must run first. XSave writes the attributes the loading constructor reads.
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
    /// Derives from Grid so the nested Viewboxes become its children, while its own position comes
    /// from the Canvas.Left and Canvas.Top attached values that the geometry methods set.
    /// </summary>
    public class DC_Combined_Path : Grid
    {
        #region Initialize
        private bool IsSelected;
        private int Geometry_Z;
        private Guid ID;
        private Guid Group_ID;
        /// <summary>
        /// Outer box: its Width and Height are the extent of Points[0] and Points[1], and the inner
        /// box is stretched to fill it.
        /// </summary>
        private Viewbox _Viewbox = new Viewbox();
        /// <summary>
        /// Inner box: holds the Path and carries scale and rotation, so its transformed bounds are
        /// what the outer box stretches to fit.
        /// </summary>
        private Viewbox _ViewboxSub = new Viewbox();
        private System.Windows.Controls.Canvas _CanvasCombined;
        public DC_Group Group_DC_Parent;
        /// <summary>
        /// Anchor points. The geometry methods read Points[0] and Points[1], so at least two are
        /// needed. The left and top offsets use the smallest coordinates over all of them.
        /// </summary>
        public ObservableCollection<System.Windows.Point> Points;
        private Path _PathData = new Path();
        private double Geometry_Rotation;
        private double Geometry_ScaleX;
        private double Geometry_ScaleY;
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
        /// WPF path markup, parsed by Geometry.Parse each time Load_Geometry runs; text it cannot
        /// parse throws there.
        /// </summary>
        private string Geometry_Data = "";
        #endregion Initialize

        #region Start
        /// <summary>
        /// Creates a new shape between two drag points with default style and the sample arc
        /// geometry, at the Z index that SchemaCanvas.MaxZIndex returns, and adds itself to the
        /// canvas after building its visuals.
        /// </summary>
        public DC_Combined_Path(SchemaCanvas _Canvas, System.Windows.Point _Startpunkt, System.Windows.Point _Endpunkt)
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
            // A move to 80,200 followed by one elliptical arc. Because the Path stretches to fill
            // its box, these coordinates set only the shape's form, not its place or size.
            Geometry_Data = "M 80,200 A 100,50 45 1 0 100,50";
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
        /// Rebuilds a shape from a saved element, shifting every point by the offset. Any exception
        /// is swallowed, and fields set before the failing step keep their values. A failure before
        /// the last two steps leaves the element off the canvas with no visuals.
        /// </summary>
        public DC_Combined_Path(Canvas _CanvasCombined, XElement _xElement, double _OffsetX, double _OffsetY)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            this._CanvasCombined = _CanvasCombined;
            IsSelected = false;

            try
            {
                Points = new ObservableCollection<System.Windows.Point>();
                foreach (XElement _xList in _xElement.Elements("Point").ToList())
                {
                    // Each point is stored as "x;y", in older files as the text that Point gives when
                    // written into an XElement: "x;y" with comma decimals, or "x,y" with dot decimals.
                    string[] _XY = _xList.Value.Contains(";") ? _xList.Value.Replace(',', '.').Split(';') : _xList.Value.Split(',');
                    // Point coordinates are parsed with the invariant culture, like Thickness and
                    // Opacity below.
                    Points.Add(new System.Windows.Point(double.Parse(_XY[0], CultureInfo.InvariantCulture) + _OffsetX, double.Parse(_XY[1], CultureInfo.InvariantCulture) + _OffsetY));
                }

                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                // Only the exact text "TRUE" locks the shape; "true" or any other value leaves it
                // unlocked.
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;

                Geometry_Thickness = double.Parse(_xElement.Attribute("Thickness").Value, CultureInfo.InvariantCulture);
                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                Geometry_Rotation = double.Parse(_xElement.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
                Geometry_ScaleX = double.Parse(_xElement.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
                Geometry_ScaleY = double.Parse(_xElement.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
                // ColorConverter reads the "#AARRGGBB" text that XSave writes for a Color.
                Geometry_Stroke = (System.Windows.Media.Color)ColorConverter.ConvertFromString(_xElement.Attribute("StrokeColor").Value);
                Geometry_Fill = (System.Windows.Media.Color)ColorConverter.ConvertFromString(_xElement.Attribute("FillColor").Value);
                // Enum.Parse takes the member names XSave writes, such as Round. An unknown name
                // throws, which ends loading here.
                Geometry_LineCap = (PenLineCap)System.Enum.Parse(typeof(PenLineCap), _xElement.Attribute("LineCap").Value);
                Geometry_LineJoin = (PenLineJoin)System.Enum.Parse(typeof(PenLineJoin), _xElement.Attribute("LineJoin").Value);
                Geometry_Dash = _xElement.Attribute("Dash").Value;
                Geometry_Data = _xElement.Attribute("Data").Value;
                Panel.SetZIndex(this, int.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = Panel.GetZIndex(this);

                // Added to the canvas before Load_Geometry, the reverse of the order the drawing
                // constructor uses.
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
        /// Serialises the shape to a "Path" element. XAttribute turns doubles, Guids, enums and
        /// colours into text, and each point follows the attributes as its own child element.
        /// </summary>
        public XElement XSave()
        {
            XElement _xElement_Path = new XElement("Path");
            _xElement_Path.Add(new XAttribute("Name", Name));
            _xElement_Path.Add(new XAttribute("Description", Description));
            _xElement_Path.Add(new XAttribute("ID", ID));
            _xElement_Path.Add(new XAttribute("Group_ID", Group_ID));
            _xElement_Path.Add(new XAttribute("IsLocked", IsLocked == true ? "TRUE" : "FALSE"));
            // Always FALSE for this type, whatever Group_ID holds.
            _xElement_Path.Add(new XAttribute("IsGroup", "FALSE"));
            _xElement_Path.Add(new XAttribute("Z", this.Geometry_Z));
            _xElement_Path.Add(new XAttribute("Rotation", this.Geometry_Rotation));
            _xElement_Path.Add(new XAttribute("ScaleX", this.Geometry_ScaleX));
            _xElement_Path.Add(new XAttribute("ScaleY", this.Geometry_ScaleY));
            _xElement_Path.Add(new XAttribute("Thickness", this.Geometry_Thickness));
            _xElement_Path.Add(new XAttribute("Opacity", this.Geometry_Opacity));
            _xElement_Path.Add(new XAttribute("LineCap", this.Geometry_LineCap));
            _xElement_Path.Add(new XAttribute("LineJoin", this.Geometry_LineJoin));
            _xElement_Path.Add(new XAttribute("Dash", this.Geometry_Dash));
            // A Color is written as its "#AARRGGBB" text, which ColorConverter reads back on load.
            _xElement_Path.Add(new XAttribute("StrokeColor", this.Geometry_Stroke));
            _xElement_Path.Add(new XAttribute("FillColor", this.Geometry_Fill));
            _xElement_Path.Add(new XAttribute("Data", this.Geometry_Data));

            foreach (var _point in this.Points)
            {
                // The point is written as "x;y", which is what the loading constructor splits on.
                XElement _xElement_Point = new XElement("Point", _point.X.ToString() + ";" + _point.Y.ToString());
                _xElement_Path.Add(_xElement_Point);
            }

            return _xElement_Path;
        }
        #endregion Save

        /// <summary>
        /// Places the element at the smallest X and Y over all points, styles the Path, nests it in
        /// the two Viewboxes and sizes the outer box from the first two points relative to that
        /// corner. Each call adds _Viewbox to Children. Update_Geometry handles later changes
        /// without adding children.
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

            var tmp_P0 = Points[0];
            var tmp_P1 = Points[1];

            _PathData.StrokeThickness = Geometry_Thickness;
            _PathData.Stroke = new SolidColorBrush(Geometry_Stroke);
            _PathData.Fill = new SolidColorBrush(Geometry_Fill);
            _PathData.Opacity = Geometry_Opacity;
            _PathData.StrokeStartLineCap = Geometry_LineCap;
            _PathData.StrokeEndLineCap = Geometry_LineCap;
            _PathData.StrokeLineJoin = Geometry_LineJoin;
            _PathData.StrokeDashCap = Geometry_LineCap;
            // With Stretch.Fill, the parsed geometry's bounds are mapped onto the Path's size, so
            // the markup supplies only the outline's form.
            _PathData.Data = Geometry.Parse(Geometry_Data);
            _PathData.Stretch = Stretch.Fill;
            // With "0", no dash array is set and the stroke stays solid.
            if (Geometry_Dash != "0")
            {
                _PathData.StrokeDashArray = StringToDoubleCollection(Geometry_Dash);
            }
            //Create Transform
            var ScaleTransform_Data = new ScaleTransform();
            ScaleTransform_Data.ScaleX = Geometry_ScaleX;
            ScaleTransform_Data.ScaleY = Geometry_ScaleY;
            var RotateTransform_Data = new RotateTransform();
            RotateTransform_Data.Angle = Geometry_Rotation;
            var transformGroup_Data = new TransformGroup();
            transformGroup_Data.Children.Add(ScaleTransform_Data);
            transformGroup_Data.Children.Add(RotateTransform_Data);
            _ViewboxSub.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            _ViewboxSub.Stretch = Stretch.Fill;
            _ViewboxSub.Margin = new Thickness(-0.5, -0.5, 0, 0);
            // Because this is a LayoutTransform, scale and rotation take part in measuring. The
            // inner box reports its transformed bounds, and the outer Viewbox stretches those to
            // its fixed size.
            _ViewboxSub.LayoutTransform = transformGroup_Data;
            _ViewboxSub.IsHitTestVisible = false;
            _ViewboxSub.Child = _PathData;
            _Viewbox.IsHitTestVisible = false;
            _Viewbox.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            _Viewbox.Stretch = Stretch.Fill;
            _Viewbox.Child = _ViewboxSub;
            // A Rect built from two corners has a non-negative size whichever point is larger. For
            // points (10,20) and (110,70), minX 10 and minY 20 give a 100 by 50 box at Canvas.Left
            // 10 and Top 20.
            Rect rectBounds = new Rect(new System.Windows.Point(Points[0].X - minX, Points[0].Y - minY), new System.Windows.Point(Points[1].X - minX, Points[1].Y - minY));
            _Viewbox.Height = rectBounds.Height;
            _Viewbox.Width = rectBounds.Width;
            this.Children.Add(_Viewbox);
        }
        /// <summary>
        /// Moves and resizes after Points, scale or rotation change. It replaces the inner
        /// transform and resizes the outer box, but does not reread style, dash or markup.
        /// Canvas.Left and Top are set 0.1 less than the minimum, whereas Load_Geometry uses the
        /// minimum itself.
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
            var ScaleTransform_Data = new ScaleTransform();
            ScaleTransform_Data.ScaleX = Geometry_ScaleX;
            ScaleTransform_Data.ScaleY = Geometry_ScaleY;
            var RotateTransform_Data = new RotateTransform();
            RotateTransform_Data.Angle = Geometry_Rotation;
            var transformGroup_Data = new TransformGroup();
            transformGroup_Data.Children.Add(ScaleTransform_Data);
            transformGroup_Data.Children.Add(RotateTransform_Data);
            _ViewboxSub.LayoutTransform = transformGroup_Data;
            Rect rectBounds = new Rect(new System.Windows.Point(Points[0].X - minX, Points[0].Y - minY), new System.Windows.Point(Points[1].X - minX, Points[1].Y - minY));
            _Viewbox.Height = rectBounds.Height;
            _Viewbox.Width = rectBounds.Width;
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
