using Microsoft.VisualBasic;
using BELDANOR.Propertygrid;
using BELDANOR.Schema;
using SharpVectors.Converters;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// An embedded SVG image held as raw bytes, rendered through SvgViewbox inside a Viewbox sized
    /// to the corner points.
    /// </summary>
    public class DC_Combined_SVG : Grid
    {
        private MemoryStream Geometry_Stream = new MemoryStream();
        private Canvas _CanvasCombined;
        private Viewbox _Viewbox = new Viewbox();
        private SvgViewbox _SvgViewbox = new SvgViewbox();

        //Geometrieproperties
        private bool IsSelected;
        private int Geometry_Z;
        private Guid ID;
        private Guid Group_ID;
        public DC_Group Group_DC_Parent;
        public ObservableCollection<Point> Points;
        private double Geometry_Rotation;
        private double Geometry_ScaleX;
        private double Geometry_ScaleY;
        private PathGeometry Geometry_Path;

        //Properties
        private bool IsLocked;
        private double Geometry_Opacity;
        private string Name = "";
        private string Description = "";

        /// <summary>
        /// Loads the image from a saved element. The "Stream" attribute holds the SVG bytes as
        /// Base64. Failures are swallowed, as in the rectangle loader.
        /// </summary>
        public DC_Combined_SVG(Canvas _CanvasCombined, XElement _xElement, double _OffsetX, double _OffsetY)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            this._CanvasCombined = _CanvasCombined;
            IsSelected = false;
            try
            {
                Points = new ObservableCollection<Point>();
                foreach (XElement tElement in _xElement.Elements("Point"))
                {
                    string[] PointTeil = tElement.Value.Split(';');
                    Points.Add(new Point(double.Parse(PointTeil[0]) + _OffsetX, double.Parse(PointTeil[1]) + _OffsetY));
                }

                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;

                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                // Rotation and the scale factors are parsed with the invariant culture, like Opacity.
                Geometry_Rotation = double.Parse(_xElement.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
                Geometry_ScaleX = double.Parse(_xElement.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
                Geometry_ScaleY = double.Parse(_xElement.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);

                var tBase64Stream = _xElement.Attribute("Stream").Value;
                var tArrayStream = Convert.FromBase64String(tBase64Stream);
                // The stream stays owned by this object. XSave reads it back through ToArray,
                // which works regardless of the stream's position.
                Geometry_Stream = new MemoryStream(tArrayStream);

                SetZIndex(this, int.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = GetZIndex(this);

                _CanvasCombined.Children.Add(this);
                Load_Geometry();
            }
            catch
            {

            }
        }


        /// <summary>
        /// Serialises the same fields the XML constructor reads, plus IsGroup, which it ignores.
        /// </summary>
        public XElement XSave()
        {
            XElement xfm_SVG = new XElement("SVG");
            xfm_SVG.Add(new XAttribute("Name", Name));
            xfm_SVG.Add(new XAttribute("Description", Description));
            xfm_SVG.Add(new XAttribute("ID", ID));
            xfm_SVG.Add(new XAttribute("Group_ID", Group_ID));
            xfm_SVG.Add(new XAttribute("IsLocked", IsLocked ? "TRUE" : "FALSE"));
            xfm_SVG.Add(new XAttribute("IsGroup", "FALSE"));
            xfm_SVG.Add(new XAttribute("Z", Geometry_Z));

            
            xfm_SVG.Add(new XAttribute("Opacity", Geometry_Opacity));
            xfm_SVG.Add(new XAttribute("Rotation", Geometry_Rotation));
            xfm_SVG.Add(new XAttribute("ScaleX", Geometry_ScaleX));
            xfm_SVG.Add(new XAttribute("ScaleY", Geometry_ScaleY));
            xfm_SVG.Add(new XAttribute("Stream", Convert.ToBase64String(Geometry_Stream.ToArray())));

            foreach (Point tPoint in Points)
            {
                XElement xfm_Punkt = new XElement("Point", tPoint.X.ToString() + ";" + tPoint.Y.ToString());
                xfm_SVG.Add(xfm_Punkt);
            }

            return xfm_SVG;
        }

        /// <summary>
        /// Like the rectangle version, this adds _Viewbox to Children, so it must run only once per
        /// instance.
        /// </summary>
        public void Load_Geometry()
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
            Canvas.SetLeft(this, MinLeft - 0.0);
            Canvas.SetTop(this, MinTop - 0.0);

            _SvgViewbox.IsHitTestVisible = false;

            var _ScaleTransform = new ScaleTransform();
            _ScaleTransform.ScaleX = Geometry_ScaleX;
            _ScaleTransform.ScaleY = Geometry_ScaleY;


            RotateTransform _RotateTransform = new RotateTransform();
            _RotateTransform.Angle = Geometry_Rotation;

            // Scale is applied before rotation. Because this is a LayoutTransform, the layout slot
            // grows to fit the rotated bounds.
            TransformGroup _TransfomGroup = new TransformGroup();
            _TransfomGroup.Children.Add(_ScaleTransform);
            _TransfomGroup.Children.Add(_RotateTransform);

            _SvgViewbox.LayoutTransform = _TransfomGroup;
            _SvgViewbox.Stretch = Stretch.Fill;
            _SvgViewbox.Opacity = Geometry_Opacity;
            _SvgViewbox.Margin = new Thickness(0, 0, 0, 0);
            _SvgViewbox.RenderTransformOrigin = new Point(0.5, 0.5);

            _SvgViewbox.StreamSource = Geometry_Stream;

            _Viewbox.Child = _SvgViewbox;
            // Rechteck zeichnen
            var rect = new Rect(new Point(Points[0].X - MinLeft, Points[0].Y - MinTop), new Point(Points[1].X - MinLeft, Points[1].Y - MinTop));
            _Viewbox.Height = rect.Height;
            _Viewbox.Width = rect.Width;

            _Viewbox.IsHitTestVisible = false;
            _Viewbox.Stretch = Stretch.Fill;
            _Viewbox.Margin = new Thickness(0, 0, 0, 0);
            _Viewbox.RenderTransformOrigin = new Point(0.5, 0.5);
            Children.Add(_Viewbox);
        }
    }
}
