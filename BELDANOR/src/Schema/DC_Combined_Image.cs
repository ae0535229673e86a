/*
 * Rebuilds an image element from a saved "Image" XElement and places it on a combined canvas,
 * shifted by the given offsets. The constructor reads points, transform values, the link kind and
 * the base64 image bytes, then adds itself to the canvas and calls Load_Geometry. Load_Geometry
 * sets up the image's transforms and calls Update_Image to pick a bitmap source. It then sizes a
 * Viewbox to the rectangle spanned by the first two points. The link kind chooses between the
 * element's own stored bytes and the page images held on the SchemaCanvas. XSave writes the same
 * fields back in the same attribute layout.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using BELDANOR.Enums;

namespace BELDANOR.Schema
{
    public class DC_Combined_Image : Grid
    {
        // ## Schema canvas
        private bool IsSelected = false;
        private int Geometry_Z;
        private Guid ID;
        private Guid Group_ID;
        private Canvas _CanvasCombined;
        private SchemaCanvas _SchemaCanvas;
        public DC_Group Group_DC_Parent;
        public ObservableCollection<Point> Points;  // Point holds the coordinates for all points which are included in the geometry. The first point is mandatory. 
        private double Geometry_Rotation;
        private double Geometry_ScaleX;
        private double Geometry_ScaleY;
        private PathGeometry Geometry_Path;
        private bool IsLocked;
        private double Geometry_Opacity;
        private string Name = "";
        private string Description = "";
        /// <summary>
        /// Raw bytes of the embedded image. They are used as the bitmap source when the link kind
        /// is ImageLink.Image and are written back as base64 by XSave.
        /// </summary>
        private MemoryStream Geometry_Stream = new MemoryStream();
        private Stretch Geometry_Stretch;
        /// <summary>
        /// Chooses where Update_Image gets the picture: this element's own stream, or one of the
        /// two page images on the SchemaCanvas.
        /// </summary>
        private BELDANOR.Enums.ImageLink Geometry_Link;
        private string Geometry_Type = "";

        // ## Element
        private Viewbox _Viewbox = new Viewbox();
        private System.Windows.Controls.Image _Image = new System.Windows.Controls.Image();

        /// <summary>
        /// Create a new DC_Combined_Image
        /// </summary>   
        public DC_Combined_Image(SchemaCanvas _SchemaCanvas, Canvas _CanvasCombined, XElement _xElement, double _OffsetX, double _OffsetY)
        {
            VirtualizingStackPanel.SetIsVirtualizing(this, true);

            this._SchemaCanvas = _SchemaCanvas;
            this._CanvasCombined = _CanvasCombined;
            this.IsSelected = false;

            // Any missing attribute or bad value in the parsing below throws, is caught and
            // discarded, and leaves the element partly initialised.
            try
            {
                // geometry    
                Points = new ObservableCollection<Point>();

                // geometry    
                foreach (XElement _Point in _xElement.Elements("Point"))
                {
                    // Each Point value is "X;Y". For example, "10;20" with offsets (5,5) becomes
                    // the point (15,25). Both parts are parsed with the current culture, matching
                    // how XSave writes them.
                    string[] _Split = _Point.Value.Split(';');

                    double _X = double.Parse(_Split[0]) + _OffsetX;
                    double _Y = double.Parse(_Split[1]) + _OffsetY;
                    Points.Add(new Point(_X, _Y));
                }

                // default values
                this.ID = new Guid(_xElement.Attribute("ID").Value);
                this.Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                this.IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                this.Name = _xElement.Attribute("Name").Value;
                this.Description = _xElement.Attribute("Description").Value;
                this.Geometry_Opacity = Double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                this.Geometry_Opacity = Double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                this.Geometry_Rotation = Double.Parse(_xElement.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
                this.Geometry_ScaleX = Double.Parse(_xElement.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
                this.Geometry_ScaleY = Double.Parse(_xElement.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
                this.Geometry_Type = _xElement.Attribute("Type").Value;
                // The link kind is parsed by enum member name, the same text XSave writes via the
                // enum's ToString.
                this.Geometry_Link = (BELDANOR.Enums.ImageLink)Enum.Parse(typeof(BELDANOR.Enums.ImageLink), _xElement.Attribute("Link").Value);

                // Stretch is the only optional attribute. Without it the image fills its box
                // uniformly, keeping its aspect ratio.
                if (_xElement.Attribute("Stretch") != null)
                {
                    this.Geometry_Stretch = (Stretch)Enum.Parse(typeof(Stretch), _xElement.Attribute("Stretch").Value);
                }
                else
                {
                    Geometry_Stretch = Stretch.Uniform;
                }

                // The embedded image arrives as base64 text and is decoded into a fresh
                // MemoryStream, which replaces the empty one created at field initialisation.
                byte[] _Bytes = Convert.FromBase64String(_xElement.Attribute("Stream").Value);
                Geometry_Stream = new MemoryStream(_Bytes);

                // The z-index comes from the saved "Z" value instead of the schema canvas's
                // maximum, so the saved stacking order is kept.
                Panel.SetZIndex(this, Int32.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = Panel.GetZIndex(this);

                // add to canvas 
                _CanvasCombined.Children.Add(this);

                Load_Geometry();
            }
            catch
            {

            }
        }

        // Save to XML
        public XElement XSave()
        {
            // Produces the attribute set the constructor reads back. Stretch is always written
            // here, even though reading treats it as optional.
            XElement _Combined = new XElement("Image");

            // Save default settings

            _Combined.Add(new XAttribute("Name", this.Name));
            _Combined.Add(new XAttribute("Description", this.Description));
            _Combined.Add(new XAttribute("ID", this.ID));
            _Combined.Add(new XAttribute("Group_ID", this.Group_ID));
            _Combined.Add(new XAttribute("IsLocked", this.IsLocked ? "TRUE" : "FALSE"));
            _Combined.Add(new XAttribute("IsGroup", "FALSE"));
            _Combined.Add(new XAttribute("Z", this.Geometry_Z));
            _Combined.Add(new XAttribute("Opacity", this.Geometry_Opacity));
            _Combined.Add(new XAttribute("Rotation", this.Geometry_Rotation));
            _Combined.Add(new XAttribute("ScaleX", this.Geometry_ScaleX));
            _Combined.Add(new XAttribute("ScaleY", this.Geometry_ScaleY));

            _Combined.Add(new XAttribute("Stretch", this.Geometry_Stretch));

            _Combined.Add(new XAttribute("Type", this.Geometry_Type));
            _Combined.Add(new XAttribute("Link", this.Geometry_Link));
            // ToArray copies the stream's whole content regardless of its current position, so the
            // saved bytes do not depend on earlier reads.
            _Combined.Add(new XAttribute("Stream", Convert.ToBase64String(Geometry_Stream.ToArray())));

            // Save points

            foreach (Point _Point in this.Points)
            {
                XElement _XPoint;
                // Coordinates are written with the current culture. This matches the
                // culture-dependent double.Parse in the constructor, so saving and loading must
                // run under the same culture.
                _XPoint = new XElement("Point", _Point.X.ToString() + ";" + _Point.Y.ToString());
                _Combined.Add(_XPoint);
            }

            return _Combined;
        }

        /// <summary>
        /// Positions the element at the minimum point and sizes the Viewbox to the first two
        /// points. It therefore needs at least two entries in Points, or indexing Points[1] throws.
        /// </summary>
        public void Load_Geometry()
        {
            // geometry 
            double _MinX = Double.MaxValue;
            double _MinY = Double.MaxValue;

            foreach (Point point in Points)
            {
                double _X = point.X;
                double _Y = point.Y;
                // A NaN coordinate resets the running minimum to 0 instead of being skipped.
                _MinX = Double.IsNaN(_X) ? 0 : Math.Min(_X, _MinX);
                _MinY = Double.IsNaN(_Y) ? 0 : Math.Min(_Y, _MinY);
            }

            // geometry
            Canvas.SetLeft(this, _MinX - 0);
            Canvas.SetTop(this, _MinY - 0);

            _Image.IsHitTestVisible = false;
            _Image.UseLayoutRounding = true;

            System.Windows.Media.ScaleTransform _ScaleTransform = new System.Windows.Media.ScaleTransform();
            _ScaleTransform.ScaleX = Geometry_ScaleX;
            _ScaleTransform.ScaleY = Geometry_ScaleY;

            System.Windows.Media.RotateTransform _RotateTransform = new System.Windows.Media.RotateTransform();
            _RotateTransform.Angle = Geometry_Rotation;

            System.Windows.Media.TransformGroup _TransformGroup = new System.Windows.Media.TransformGroup();
            _TransformGroup.Children.Add(_ScaleTransform);
            _TransformGroup.Children.Add(_RotateTransform);

            // Scale and then rotation are applied as a LayoutTransform on the Image, so the
            // Viewbox fits the transformed size.
            _Image.LayoutTransform = _TransformGroup;

            // Sets the bitmap source before the Image is placed in the Viewbox.
            Update_Image();

            // The points are taken relative to the element's top-left, and Rect normalises the
            // corners. For example, points (10,20) and (110,70) give a 100×50 rectangle, whatever
            // order the points are in.
            Rect _Rect = new Rect(
              new Point(Points[0].X - _MinX, Points[0].Y - _MinY),
              new Point(Points[1].X - _MinX, Points[1].Y - _MinY));

            _Viewbox.IsHitTestVisible = false;
            // The Viewbox scales the image into the rectangle using the saved stretch mode.
            _Viewbox.Stretch = this.Geometry_Stretch;
            _Viewbox.Opacity = this.Geometry_Opacity;
            _Viewbox.Margin = new Thickness(0, 0, 0, 0);
            _Viewbox.RenderTransformOrigin = new Point(0.5, 0.5);
            _Viewbox.Height = _Rect.Height;
            _Viewbox.Width = _Rect.Width;
            _Viewbox.Child = _Image;

            // Adds the Viewbox as the Grid's child.
            Children.Add(_Viewbox);
        }

        /// <summary>
        /// Picks the bitmap source for the current link kind and assigns it to the Image.
        /// </summary>
        public void Update_Image()
        {
            BitmapImage _BitmapImage = new BitmapImage();
            _BitmapImage.BeginInit();

            switch (this.Geometry_Link)
            {
                case ImageLink.Image1:
                    // A page image string of two characters or fewer counts as absent, and the
                    // image is cleared instead of decoded.
                    if (_SchemaCanvas.PAGE_IMAGE1.Length > 2)
                    {
                        byte[] _Bytes = Convert.FromBase64String(_SchemaCanvas.PAGE_IMAGE1);
                        _BitmapImage.StreamSource = new MemoryStream(_Bytes);
                        // With OnLoad, the bitmap reads the whole stream during EndInit, so the
                        // stream is no longer needed for display afterwards.
                        _BitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        _BitmapImage.EndInit();
                        _Image.Source = _BitmapImage;
                    }
                    else
                    {
                        _Image.Source = null;
                    }
                    break;
                case ImageLink.Image2:
                    if (_SchemaCanvas.PAGE_IMAGE2.Length > 2)
                    {
                        byte[] _Bytes = Convert.FromBase64String(_SchemaCanvas.PAGE_IMAGE2);
                        _BitmapImage.StreamSource = new MemoryStream(_Bytes);
                        _BitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        _BitmapImage.EndInit();
                        _Image.Source = _BitmapImage;
                    }
                    else
                    {
                        _Image.Source = null;
                    }
                    break;
                case ImageLink.Image:
                    // Uses this element's own embedded stream, the one filled from the "Stream"
                    // attribute.
                    _BitmapImage.StreamSource = Geometry_Stream;
                    _BitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    _BitmapImage.EndInit();
                    _Image.Source = _BitmapImage;
                    break;
                // Any other link kind shows no image.
                default:
                    _Image.Source = null;
                    break;
            }
        }

    }
}
