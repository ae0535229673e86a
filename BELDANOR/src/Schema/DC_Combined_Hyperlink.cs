/*
 * Builds a WPF hyperlink marker that sits on a SchemaCanvas: a small 8×8 ellipse plus a text
 * label, placed at the first entry of Points. The constructor fills in default text, font and
 * transform values. It takes the top z-index, adds the element to the schema canvas, then calls
 * Load_Geometry. Load_Geometry builds the visual tree once and calls Update_Offset to shift the
 * label horizontally according to FontAlign. Update_Geometry later re-applies position, marker
 * geometry and scale/rotation to the existing children. XSave writes the same fields back out as a
 * "Hyperlink" XElement with one "Point" child per point.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.Linq;
using BELDANOR.Enums;

namespace BELDANOR.Schema
{
    /// <summary>
    /// A combined hyperlink element with label
    /// </summary>
    public class DC_Combined_Hyperlink : Grid
    {

        // -------- Schema canvas ---------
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
        private string Name;
        private string Description;
        private string Text;
        private string Path;
        private double FontSize;
        private FontStyle FontStyle;
        private FontWeight FontWeight;
        private FontStretch FontStretch;
        private Color FontColor;
        private System.Windows.Media.FontFamily FontFamily;
        private TextAlignment FontAlign;
        private BELDANOR.Enums.TextDecorationCustom FontDecoration;

        // -------- Element ---------
        private Label _Label = new Label();
        /// <summary>
        /// Holds the Label and carries its scale/rotation transform and opacity, so those settings
        /// never touch the ellipse marker.
        /// </summary>
        private Canvas _CanvasLabel = new Canvas();
        private TextBlock _TextBlock = new TextBlock();
        /// <summary>
        /// Outer canvas added to the Grid. Because it is a Canvas, the label's negative Canvas.Left
        /// offsets from Update_Offset can place text to the left of the element origin.
        /// </summary>
        private Canvas _CanvasLayout = new Canvas();
        private System.Windows.Shapes.Path _Path = new System.Windows.Shapes.Path();

        // ================================= Constructor ==========================================
        ///<summary>
        // Create a Hyperlink element
        //</summary>
        //<param name="_Startpunkt">The starting point on the SchemaCanvas</param>
        public DC_Combined_Hyperlink(SchemaCanvas _SchemaCanvas, Point _Startpunkt)
        {
            // The schema canvas is stored before the try block, so it is set even if a later step
            // throws.
            this._SchemaCanvas = _SchemaCanvas;
            IsSelected = false;

            // Any exception from the steps below is caught and discarded. A failure can therefore
            // leave a partly initialised element, possibly already added to the canvas, with no
            // signal to the caller.
            try
            {
                // geometry    
                Points = new ObservableCollection<Point>();
                // The start point becomes Points[0] and is the only point. Load_Geometry derives
                // the element's Canvas position from it.
                Points.Add(_Startpunkt);

                // default values
                ID = Guid.NewGuid();
                Group_ID = Guid.Empty;
                IsLocked = false;
                Name = "";
                Description = "";
                Geometry_Opacity = 1;
                Geometry_Rotation = 0;
                Geometry_ScaleX = 1;
                Geometry_ScaleY = 1;
                Text = "Hyperlink";
                Path = "https://www.vendor.example/";
                FontSize = 8;
                FontStyle = FontStyles.Normal;
                FontWeight = FontWeights.Normal;
                FontStretch = FontStretches.Normal;
                FontColor = Colors.Black;
                FontFamily = new System.Windows.Media.FontFamily("Arial");
                FontDecoration = BELDANOR.Enums.TextDecorationCustom.None;
                FontAlign = TextAlignment.Center;

                // Takes the z-index reported by MaxZIndex and caches it in Geometry_Z, which XSave
                // writes out as "Z".
                Panel.SetZIndex(this, _SchemaCanvas.MaxZIndex());
                Geometry_Z = Panel.GetZIndex(this);

                // add to canvas 
                _SchemaCanvas.Children.Add(this);

                // Runs last, because it reads every default assigned above and the element must
                // already be in the canvas's Children.
                Load_Geometry();
            }
            catch
            {
            }
        }

        // ================================= Save to XML =================================
        public XElement XSave()
        {
            // The attribute set mirrors the image element's XSave, adding text, link path and font
            // fields in place of image data.
            XElement _Combined = new XElement("Hyperlink");

            // Save default settings

            _Combined.Add(new XAttribute("Name", Name));
            _Combined.Add(new XAttribute("Description", Description));
            _Combined.Add(new XAttribute("ID", ID));
            _Combined.Add(new XAttribute("Group_ID", Group_ID));
            // Booleans are stored as the uppercase strings "TRUE"/"FALSE", the exact text the
            // image constructor compares against when reading IsLocked.
            _Combined.Add(new XAttribute("IsLocked", IsLocked ? "TRUE" : "FALSE"));
            _Combined.Add(new XAttribute("IsGroup", "FALSE"));
            _Combined.Add(new XAttribute("Z", Geometry_Z));
            // XAttribute formats double values through XmlConvert, which uses invariant
            // formatting, so they can be read back with CultureInfo.InvariantCulture.
            _Combined.Add(new XAttribute("Opacity", Geometry_Opacity));
            _Combined.Add(new XAttribute("Rotation", Geometry_Rotation));
            _Combined.Add(new XAttribute("ScaleX", Geometry_ScaleX));
            _Combined.Add(new XAttribute("ScaleY", Geometry_ScaleY));
            _Combined.Add(new XAttribute("Text", Text));
            _Combined.Add(new XAttribute("Path", Path));
            _Combined.Add(new XAttribute("FontSize", FontSize));
            _Combined.Add(new XAttribute("FontStyle", FontStyle));
            _Combined.Add(new XAttribute("FontWeight", FontWeight));
            _Combined.Add(new XAttribute("FontStretch", FontStretch));
            // Colour, font family and enum values are stored via their ToString text; a Color, for
            // example, becomes "#AARRGGBB", and enums are written by member name.
            _Combined.Add(new XAttribute("FontColor", FontColor));
            _Combined.Add(new XAttribute("FontFamily", FontFamily));
            _Combined.Add(new XAttribute("FontDecoration", FontDecoration));
            _Combined.Add(new XAttribute("FontAlign", FontAlign));

            // Save points

            foreach (Point _Point in Points)
            {
                // The point is written with Point.ToString(), not the explicit "X;Y" text built by
                // DC_Combined_Image.XSave.
                XElement _XPoint = new XElement("Point", _Point);
                _Combined.Add(_XPoint);
            }

            return _Combined;
        }

        /// <summary>
        /// Builds the visual tree and adds the children to the Grid.
        /// </summary>
        public void Load_Geometry()
        {
            // position;
            double _MinX = Double.MaxValue;
            double _MinY = Double.MaxValue;

            // Finds the smallest X and Y over all points. A NaN coordinate resets that running
            // minimum to 0 instead of being skipped.
            foreach (Point point in Points)
            {
                double _X = point.X;
                double _Y = point.Y;
                _MinX = Double.IsNaN(_X) ? 0 : Math.Min(_X, _MinX);
                _MinY = Double.IsNaN(_Y) ? 0 : Math.Min(_Y, _MinY);
            }

            // The element's top-left is placed at the minimum point, so with a single point it
            // sits exactly on the start point.
            Canvas.SetLeft(this, _MinX - 0);
            Canvas.SetTop(this, _MinY - 0);

            // geometry - path
            Geometry_Path = new PathGeometry();

            // create a point, holding the size of the innerpoint
            Point _PointInner = Points[0];

            // create a point, holding the size of the outerpoint
            {
                // The ellipse's bounding box runs from (0,0) to (8,8) in element coordinates. The
                // anchor point is therefore the marker's top-left corner, not its centre.
                var _Size = new Point(8, 8);

                Rect _Rect = new Rect(new Point(0, 0), _Size);
                EllipseGeometry _Ellipse = new EllipseGeometry(_Rect);
                Geometry_Path.AddGeometry(_Ellipse);

                // A frozen geometry can no longer be modified, which is why Update_Geometry builds
                // a new PathGeometry instead of editing this one.
                Geometry_Path.Freeze();
                // The element ignores mouse hit testing, so clicks on the marker or label reach
                // whatever lies beneath.
                this.IsHitTestVisible = false;

                _Path.Data = Geometry_Path;
                _Path.IsHitTestVisible = false;
                _Path.StrokeThickness = 1.0;

                _TextBlock.FontSize = FontSize;
                _TextBlock.FontStyle = FontStyle;
                _TextBlock.FontWeight = FontWeight;
                _TextBlock.FontStretch = FontStretch;
                _TextBlock.Foreground = new SolidColorBrush(FontColor);
                _TextBlock.FontFamily = FontFamily;
                _TextBlock.TextAlignment = FontAlign;
                _TextBlock.TextWrapping = TextWrapping.Wrap;
                _TextBlock.Margin = new Thickness(0, 0, 0, 0);
                // FontDecoration.None, and any value not mapped there, produces null, meaning no
                // decoration.
                _TextBlock.TextDecorations = StringToTextDecoration(FontDecoration);

                _TextBlock.Text = Text;
                _Label.Content = _TextBlock;
                // Must run after the text and font are assigned, because the label's measured
                // width decides its horizontal offset.
                Update_Offset();
                System.Windows.Media.ScaleTransform _ScaleTransform = new System.Windows.Media.ScaleTransform();
                _ScaleTransform.ScaleX = Geometry_ScaleX;
                _ScaleTransform.ScaleY = Geometry_ScaleY;

                System.Windows.Media.RotateTransform _RotateTransform = new System.Windows.Media.RotateTransform();
                _RotateTransform.Angle = Geometry_Rotation;

                // Scaling is applied first and rotation second, so the label is rotated after
                // being stretched.
                System.Windows.Media.TransformGroup _TransformGroup = new System.Windows.Media.TransformGroup();
                _TransformGroup.Children.Add(_ScaleTransform);
                _TransformGroup.Children.Add(_RotateTransform);

                // As a LayoutTransform, the scale and rotation change the label canvas's layout
                // size as well as how it is drawn.
                _CanvasLabel.LayoutTransform = _TransformGroup;
                _CanvasLabel.RenderTransformOrigin = new Point(0.5, 0.5);
                _CanvasLabel.Margin = new Thickness(0, 0, 0, 0);
                _CanvasLabel.Opacity = Geometry_Opacity;
                _CanvasLabel.Children.Add(_Label);

                _CanvasLayout.Children.Add(_CanvasLabel);


                // The Grid draws later children on top, so the label canvas is drawn over the
                // ellipse marker.
                Children.Add(_Path);
                Children.Add(_CanvasLayout);
            }
        }

        /// <summary>
        /// Refreshes position, marker geometry and label transforms on the existing children
        /// without adding new ones. It does not re-apply text, font or opacity.
        /// </summary>
        public void Update_Geometry()
        {
            // position;
            double _MinX = Double.MaxValue;
            double _MinY = Double.MaxValue;

            foreach (Point _Point in Points)
            {
                double _X = _Point.X;
                double _Y = _Point.Y;
                _MinX = Double.IsNaN(_X) ? 0 : Math.Min(_X, _MinX);
                _MinY = Double.IsNaN(_Y) ? 0 : Math.Min(_Y, _MinY);
            }

            // Unlike Load_Geometry, the element is placed 0.1 units up and left of the minimum
            // point. For example, a start point (50,20) gives Left 49.9 and Top 19.9.
            Canvas.SetLeft(this, _MinX - 0.1);
            Canvas.SetTop(this, _MinY - 0.1);

            // geometry - path
            Geometry_Path = new PathGeometry();

            // create a point, holding the size of the innerpoint
            Point _PointInner = Points[0];

            // create a point, holding the size of the outerpoint
            {
                var _Size = new Point(8, 8);

                Rect _Rect = new Rect(new Point(0, 0), _Size);
                EllipseGeometry _Ellipse = new EllipseGeometry(_Rect);
                Geometry_Path.AddGeometry(_Ellipse);

                Geometry_Path.Freeze();

                _Path.Data = Geometry_Path;
                _Path.IsHitTestVisible = false;
                // Sets the stroke thickness to 0.0, whereas Load_Geometry sets it to 1.0.
                _Path.StrokeThickness = 0.0;

                Update_Offset();
                System.Windows.Media.ScaleTransform _ScaleTransform = new System.Windows.Media.ScaleTransform();
                _ScaleTransform.ScaleX = Geometry_ScaleX;
                _ScaleTransform.ScaleY = Geometry_ScaleY;

                System.Windows.Media.RotateTransform _RotateTransform = new System.Windows.Media.RotateTransform();
                _RotateTransform.Angle = Geometry_Rotation;

                System.Windows.Media.TransformGroup _TransformGroup = new System.Windows.Media.TransformGroup();
                _TransformGroup.Children.Add(_ScaleTransform);
                _TransformGroup.Children.Add(_RotateTransform);

                // Replaces the label's transform with fresh scale and rotation values, so changes
                // to Geometry_ScaleX, Geometry_ScaleY or Geometry_Rotation take effect here.
                _CanvasLabel.LayoutTransform = _TransformGroup;
            }
        }

        /// <summary>
        /// Shifts the label horizontally so the text aligns to the anchor according to FontAlign.
        /// Any other alignment value, such as Justify, leaves the offset at 0.
        /// </summary>
        public void Update_Offset()
        {
            // correct the position of the label
            Canvas.SetLeft(_Label, 0);
            // Resets the offset to 0 first, so each call computes from a clean position instead of
            // adding to a previous shift.
            _Label.UpdateLayout();

            // Offset related to text align
            switch (this.FontAlign)
            {
                case TextAlignment.Left:
                    // Measuring with unlimited space gives the label's natural single-line size.
                    // Arrange then fills ActualWidth, which the offset needs.
                    _Label.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    _Label.Arrange(new Rect(_Label.DesiredSize));
                    // For Left, the whole label sits left of the anchor. For example, a label 60
                    // wide gets Canvas.Left -60, so its right edge touches the anchor.
                    Canvas.SetLeft(_Label, -1 * _Label.ActualWidth);
                    break;

                case TextAlignment.Center:
                    _Label.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    _Label.Arrange(new Rect(_Label.DesiredSize));
                    // For Center, a label 60 wide gets Canvas.Left -30, centring the text on the
                    // anchor.
                    Canvas.SetLeft(_Label, -1 * (_Label.ActualWidth / 2));
                    break;

                case TextAlignment.Right:
                    // For Right, the label starts at the anchor and extends to the right.
                    Canvas.SetLeft(_Label, 0);
                    break;
            }
        }


        /// <summary>
        /// Maps the custom decoration enum to WPF's built-in TextDecorations collections. None and
        /// any unlisted value return null, which clears decorations on the TextBlock.
        /// </summary>
        public System.Windows.TextDecorationCollection StringToTextDecoration(TextDecorationCustom textDecorations)
        {
            switch (textDecorations)
            {
                case TextDecorationCustom.Underline:
                    return System.Windows.TextDecorations.Underline;
                case TextDecorationCustom.Strikethrough:
                    return System.Windows.TextDecorations.Strikethrough;
                case TextDecorationCustom.Baseline:
                    return System.Windows.TextDecorations.Baseline;
                case TextDecorationCustom.OverLine:
                    return System.Windows.TextDecorations.OverLine;
                default:
                    return null;
            }
        }
    }
}
