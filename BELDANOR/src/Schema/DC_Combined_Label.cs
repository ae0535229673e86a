/*
 * Draws a text label on a schema page as a WPF Grid. The grid holds position points, font settings
 * and a link choice, and builds a small visual tree: a marker path plus a canvas holding a Label
 * around a TextBlock. A label is either rebuilt from a saved "Label" XML element inside a combined
 * canvas, with an owner component and an offset, or created new at a point on the SchemaCanvas
 * with default settings. Both constructors then call Load_Geometry and Update_Text. Load_Geometry
 * places the grid at the smallest point coordinates, styles and fills the TextBlock, aligns it
 * through Update_Offset, and applies scale, rotation and opacity. XSave writes the same attributes
 * back so the loading constructor can read them again.
 */
using BELDANOR.Enums;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;


namespace BELDANOR.Schema
{
    /// <summary>
    /// Once built, the grid is not hit-testable. Its children are the marker path and the layout
    /// canvas, added in that order, so the text draws above the marker.
    /// </summary>
    public class DC_Combined_Label : Grid
    {
        private bool IsSelected;
        /// <summary>
        /// Cached copy of the panel Z index, read back right after a constructor sets it and
        /// written as the "Z" attribute by XSave.
        /// </summary>
        private int Geometry_Z;
        /// <summary>
        /// Identity of the label: read from the "ID" attribute or newly generated, and saved
        /// unchanged.
        /// </summary>
        private Guid ID;
        /// <summary>
        /// Group membership saved with the label; the point constructor sets it to Guid.Empty.
        /// </summary>
        private Guid Group_ID;
        /// <summary>
        /// Canvas of the owning combined element that a loaded label adds itself to; stays null for
        /// labels made at a point.
        /// </summary>
        private Canvas _CanvasCombined;
        private SchemaCanvas _SchemaCanvas;
        /// <summary>
        /// Source for the COMPONENT_ links in Update_Text; when it is null those links show "??".
        /// </summary>
        private DC_Component _Component;

        public DC_Group Group_DC_Parent;

        /// <summary>
        /// Position points in canvas coordinates; the loading constructor adds the owner's offset
        /// to each. Load_Geometry and Update_Geometry place the grid at the smallest X and Y among
        /// them and need at least one point.
        /// </summary>
        public ObservableCollection<Point> Points;
        /// <summary>
        /// Rotation angle in degrees, used with the two scale factors below in a layout transform
        /// on the text canvas, scale first and rotation second.
        /// </summary>
        private double Geometry_Rotation;
        private double Geometry_ScaleX;
        private double Geometry_ScaleY;
        /// <summary>
        /// Rebuilt and frozen on each geometry pass rather than edited, because a frozen geometry
        /// cannot be changed.
        /// </summary>
        private PathGeometry Geometry_Path;
        private bool IsLocked;
        /// <summary>
        /// Opacity is applied to the text canvas only, not to the marker path.
        /// </summary>
        private double Geometry_Opacity;
        private string Name = "";
        private string Description = "";
        /// <summary>
        /// Literal text shown when FontLink is Text or a value Update_Text has no case for.
        /// </summary>
        private string Text = "";
        private double FontSize;
        private FontStyle FontStyle;
        private FontWeight FontWeight;
        private FontStretch FontStretch;
        private Color FontColor;
        private FontFamily FontFamily = new FontFamily("Arial");
        private TextAlignment FontAlign;
        /// <summary>
        /// Custom decoration choice; StringToTextDecoration turns it into the WPF collection set on
        /// the TextBlock.
        /// </summary>
        private TextDecorationCustom FontDecoration;
        /// <summary>
        /// Chooses which source Update_Text displays: the label's own Text, a SchemaCanvas value or
        /// an owner component property.
        /// </summary>
        private TextLink FontLink;
        private string FontLinkValue = "";


        /// <summary>
        /// Tree built by Load_Geometry: this grid holds _Path and _CanvasLayout, _CanvasLayout
        /// holds _CanvasLabel, _CanvasLabel holds _Label, and _Label shows _TextBlock as its
        /// content.
        /// </summary>
        private Label _Label = new Label();
        private Canvas _CanvasLabel = new Canvas();
        private TextBlock _TextBlock = new TextBlock();

        /// <summary>
        /// _CanvasLabel carries the scale, rotation and opacity; _CanvasLayout is the untransformed
        /// host it sits in.
        /// </summary>
        private Canvas _CanvasLayout = new Canvas();
        /// <summary>
        /// Draws the small ellipse marker whose top-left corner is the grid's top-left corner, the
        /// label's anchor point.
        /// </summary>
        private Path _Path = new Path();

        /// <summary>
        /// Builds a label from a saved "Label" element and adds it to the given combined canvas.
        /// Every attribute read below must be present and parse, or the empty catch ends
        /// construction early. If that happens before the Children.Add step, the label is never
        /// placed on any canvas. If it happens after, the label is placed but its geometry and text
        /// are never built. Its points are set first and its texts and font family have defaults,
        /// so XSave of a half-built label still works.
        /// </summary>
        public DC_Combined_Label(SchemaCanvas _SchemaCanvas, Canvas _CanvasCombined, DC_Component _Component, XElement _xElement, double _OffsetX, double _OffsetY)
        {
            System.Windows.Controls.VirtualizingPanel.SetIsVirtualizing(this, true);

            this._CanvasCombined = _CanvasCombined;
            this._SchemaCanvas = _SchemaCanvas;
            this._Component = _Component;
            this.IsSelected = false;
            try
            {
                Points = new ObservableCollection<Point>();
                // Each Point is stored as "x;y", in older files saved with a dot decimal separator
                // as "x,y". The offsets move the label by the owner's
                // position, so for example "5;3" with offsets (10, 20) becomes (15, 23). These two
                // numbers are parsed with the current culture, unlike the attributes below, which
                // use the invariant culture.
                foreach (XElement el in _xElement.Elements("Point"))
                {
                    // Example: a file written where the decimal separator is a comma holds
                    // "1,5;2,5". The ';' test wins, giving "1,5" and "2,5". Only the first two
                    // parts are used; fewer than two parts throws and ends the load through the
                    // catch.
                    string[] s = el.Value.Split(el.Value.Contains(";") ? ';' : ',');
                    Point p = new Point(double.Parse(s[0]) + _OffsetX, double.Parse(s[1]) + _OffsetY);
                    Points.Add(p);
                }

                // new Guid accepts the format Guid.ToString produces, which is what XSave writes.
                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                // Only the exact upper-case text "TRUE" gives true; "true", "FALSE" or any other
                // text gives false, matching what XSave writes.
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;
                // The invariant culture matches how XAttribute formats doubles on save, so "0.5"
                // reads as one half whatever the current culture is.
                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                Geometry_Rotation = double.Parse(_xElement.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
                Geometry_ScaleX = double.Parse(_xElement.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
                Geometry_ScaleY = double.Parse(_xElement.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);

                Text = _xElement.Attribute("Text").Value;
                FontSize = double.Parse(_xElement.Attribute("FontSize").Value, CultureInfo.InvariantCulture);
                // The WPF converters accept the names these structs' ToString writes on save, such
                // as "Italic", "Bold" or "Normal".
                FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_xElement.Attribute("FontStyle").Value);
                FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_xElement.Attribute("FontWeight").Value);
                FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_xElement.Attribute("FontStretch").Value);
                // XSave stores Color.ToString, which has the form "#AARRGGBB", for example
                // "#FF000000" for opaque black, and ColorConverter parses that form back.
                FontColor = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("FontColor").Value);
                FontFamily = new FontFamily(_xElement.Attribute("FontFamily").Value);
                // Enum.Parse here is case sensitive and throws on an unknown name, which ends
                // construction through the catch.
                FontAlign = (TextAlignment)(Enum.Parse(typeof(TextAlignment), _xElement.Attribute("FontAlign").Value));
                FontDecoration = (TextDecorationCustom)(Enum.Parse(typeof(TextDecorationCustom), _xElement.Attribute("FontDecoration").Value));
                FontLink = (TextLink)(Enum.Parse(typeof(TextLink), _xElement.Attribute("FontLink").Value));
                FontLinkValue = _xElement.Attribute("FontLinkValue").Value;

                // The Z index comes from the file; reading it back from the panel keeps Geometry_Z
                // equal to what the panel holds.
                System.Windows.Controls.Panel.SetZIndex(this, int.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = System.Windows.Controls.Panel.GetZIndex(this);
                _CanvasCombined.Children.Add(this);

                Load_Geometry();
                Update_Text();
            }
            catch { }
        }

        /// <summary>
        /// Creates a fresh label at a point on the schema canvas with default settings: text
        /// "Text", size 8 Arial, black, centred, showing its own text. It has no combined canvas
        /// and no component, so any COMPONENT_ link would show "??".
        /// </summary>
        public DC_Combined_Label(SchemaCanvas _SchemaCanvas, Point _startpunkt)
        {
            this._SchemaCanvas = _SchemaCanvas;
            this.IsSelected = false;
            try
            {
                Points = new ObservableCollection<Point>();

                Points.Add(_startpunkt);

                ID = System.Guid.NewGuid();
                Group_ID = System.Guid.Empty;
                IsLocked = false;
                Name = "";
                Description = "";
                Geometry_Opacity = 1.0;
                Geometry_Rotation = 0.0;
                Geometry_ScaleX = 1.0;
                Geometry_ScaleY = 1.0;
                Text = "Text";
                FontSize = 8;
                FontStyle = FontStyles.Normal;
                FontWeight = FontWeights.Normal;
                FontStretch = FontStretches.Normal;
                FontColor = Colors.Black;
                FontFamily = new FontFamily("Arial");
                FontDecoration = TextDecorationCustom.None;
                FontLink = BELDANOR.Enums.TextLink.Text;
                // Centre alignment makes Update_Offset centre the text horizontally on the start
                // point.
                FontAlign = TextAlignment.Center;
                FontLinkValue = "";


                // Takes its stacking order from the canvas's MaxZIndex and caches it in Geometry_Z
                // for saving.
                System.Windows.Controls.Panel.SetZIndex(this, _SchemaCanvas.MaxZIndex());
                Geometry_Z = System.Windows.Controls.Panel.GetZIndex(this);
                // Added straight to the schema canvas, unlike loaded labels, which go into a
                // combined canvas.
                _SchemaCanvas.Children.Add(this);

                Load_Geometry();
                Update_Text();
            }
            catch { }
        }


        /// <summary>
        /// Builds a "Label" element with the attribute names the loading constructor reads, plus an
        /// "IsGroup" flag that is always "FALSE" and is not read back there. XAttribute writes
        /// doubles without regard to culture and writes Guids, enums and font structs through
        /// ToString, so on load they parse with the invariant culture, Enum.Parse or the WPF
        /// converters.
        /// </summary>
        public XElement XSave()
        {
            XElement _xelement = new XElement("Label");
            _xelement.Add(new XAttribute("Name", Name));
            _xelement.Add(new XAttribute("Description", Description));
            _xelement.Add(new XAttribute("ID", ID));
            _xelement.Add(new XAttribute("Group_ID", Group_ID));
            _xelement.Add(new XAttribute("IsLocked", IsLocked ? "TRUE" : "FALSE"));
            _xelement.Add(new XAttribute("IsGroup", "FALSE"));
            _xelement.Add(new XAttribute("Z", Geometry_Z));
            _xelement.Add(new XAttribute("Opacity", Geometry_Opacity));
            _xelement.Add(new XAttribute("Rotation", Geometry_Rotation));
            _xelement.Add(new XAttribute("ScaleX", Geometry_ScaleX));
            _xelement.Add(new XAttribute("ScaleY", Geometry_ScaleY));
            _xelement.Add(new XAttribute("Text", Text));
            _xelement.Add(new XAttribute("FontSize", FontSize));
            _xelement.Add(new XAttribute("FontStyle", FontStyle));
            _xelement.Add(new XAttribute("FontWeight", FontWeight));
            _xelement.Add(new XAttribute("FontStretch", FontStretch));
            _xelement.Add(new XAttribute("FontColor", FontColor));
            // FontFamily.ToString gives the family source string, for example "Arial", which new
            // FontFamily accepts on load.
            _xelement.Add(new XAttribute("FontFamily", FontFamily));
            _xelement.Add(new XAttribute("FontDecoration", FontDecoration));
            _xelement.Add(new XAttribute("FontLink", FontLink));
            _xelement.Add(new XAttribute("FontLinkValue", FontLinkValue));
            _xelement.Add(new XAttribute("FontAlign", FontAlign));

            foreach (Point p in Points)
            {
                // Coordinates use the current culture, so in a dot-decimal culture (15, 23.5)
                // becomes "15;23.5", which the loader splits on ';' and parses with the same
                // culture.
                XElement point = new XElement("Point", p.X.ToString() + ";" + p.Y.ToString());
                _xelement.Add(point);
            }

            return _xelement;
        }

        /// <summary>
        /// First full build: positions the grid, creates the marker, styles and fills the text,
        /// aligns it, applies transforms and opacity, and attaches all children. It attaches the
        /// same element instances each time it runs, so it is meant for the first build;
        /// Update_Geometry refreshes position, marker and transforms without adding children.
        /// </summary>
        public void Load_Geometry()
        {
            double _minx, _miny;
            // Starting at MaxValue lets the first point become the minimum. Example: points (15,
            // 23) and (12, 30) give Left 12 and Top 23. A NaN coordinate sets that minimum to 0,
            // and later points are compared against 0.
            _minx = double.MaxValue; _miny = double.MaxValue;
            foreach (Point _point in Points)
            {
                double x = _point.X;
                double y = _point.Y;

                _minx = double.IsNaN(x) ? 0 : Math.Min(x, _minx);
                _miny = double.IsNaN(y) ? 0 : Math.Min(y, _miny);
            }

            // The grid's top-left corner is the anchor; the marker and the text are drawn relative
            // to it.
            Canvas.SetLeft(this, _minx - 0);
            Canvas.SetTop(this, _miny - 0);

            Geometry_Path = new PathGeometry();

            {
                // Indexing Points[0] throws ArgumentOutOfRangeException when Points is empty; both
                // constructors swallow that in their catch.
                Point _first = Points[0];

                // A Rect from (0,0) to (8,8) gives a circle of diameter 8 sitting at the anchor.
                EllipseGeometry _ellipsegeometry = new EllipseGeometry(new Rect(new Point(0, 0), new Point(8, 8)));

                Geometry_Path.AddGeometry(_ellipsegeometry);
                // Freezing makes the geometry read-only, so any later change has to build a new
                // PathGeometry, as Update_Geometry does.
                Geometry_Path.Freeze();

                // With hit testing off on the grid, every child is also excluded, and mouse input
                // goes to the elements beneath the label.
                this.IsHitTestVisible = false;

                _Path.Data = Geometry_Path;
                _Path.IsHitTestVisible = false;
                _Path.StrokeThickness = 1;


                // Font fields must be copied before Update_Offset measures the label, because
                // size, weight, stretch and family all change the text's width.
                _TextBlock.FontSize = FontSize;
                _TextBlock.FontStyle = FontStyle;
                _TextBlock.FontWeight = FontWeight;
                _TextBlock.FontStretch = FontStretch;
                _TextBlock.Foreground = new SolidColorBrush(FontColor);
                _TextBlock.FontFamily = FontFamily;
                _TextBlock.TextAlignment = FontAlign;
                _TextBlock.TextWrapping = System.Windows.TextWrapping.NoWrap;
                _TextBlock.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                _TextBlock.TextDecorations = StringToTextDecoration(FontDecoration);


                // The Label hosts the TextBlock; Update_Offset measures and moves the Label, not
                // the TextBlock.
                this._Label.Content = _TextBlock;

                // The text is set before Update_Offset because the offset depends on the measured
                // width of that text.
                Update_Text();
                Update_Offset();

                // Scale is added before rotation, so the text is scaled and then rotated. As a
                // layout transform, it also changes the size the canvas reports to layout.
                ScaleTransform _scaletransform = new ScaleTransform();
                _scaletransform.ScaleX = Geometry_ScaleX;
                _scaletransform.ScaleY = Geometry_ScaleY;
                RotateTransform _rotatetransform = new RotateTransform();
                _rotatetransform.Angle = Geometry_Rotation;
                TransformGroup _customtransform = new TransformGroup();
                _customtransform.Children.Add(_scaletransform);
                _customtransform.Children.Add(_rotatetransform);
                this._CanvasLabel.LayoutTransform = _customtransform;
                this._CanvasLabel.RenderTransformOrigin = new Point(0.5, 0.5);

                this._CanvasLabel.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                // Opacity goes on the text canvas, so the marker path keeps full opacity.
                this._CanvasLabel.Opacity = Geometry_Opacity;
                this._CanvasLabel.Children.Add(this._Label);
                this._CanvasLayout.Children.Add(_CanvasLabel);

                // The path is added first, so the text layout canvas draws above the marker.
                this.Children.Add(_Path);
                this.Children.Add(_CanvasLayout);
            }
        }

        /// <summary>
        /// Refreshes an already built label after Points, scale or rotation change. It moves the
        /// grid to the smallest point, replaces the frozen marker geometry, realigns the text and
        /// builds a new transform group. It does not copy font fields, text or opacity onto the
        /// elements and leaves the children in place, so Load_Geometry must have run first.
        /// </summary>
        public void Update_Geometry()
        {
            double _minx, _miny;
            _minx = double.MaxValue; _miny = double.MaxValue;
            foreach (Point _point in Points)
            {
                double x = _point.X;
                double y = _point.Y;

                _minx = double.IsNaN(x) ? 0 : Math.Min(x, _minx);
                _miny = double.IsNaN(y) ? 0 : Math.Min(y, _miny);
            }

            // Here the grid sits 0.1 above and to the left of the smallest point: point (15, 23)
            // gives Left 14.9 and Top 22.9, where Load_Geometry would give 15 and 23.
            Canvas.SetLeft(this, _minx - 0.1);
            Canvas.SetTop(this, _miny - 0.1);

            Geometry_Path = new PathGeometry();

            {
                Point _first = Points[0];

                EllipseGeometry _ellipsegeometry = new EllipseGeometry(new Rect(new Point(0, 0), new Point(8, 8)));

                Geometry_Path.AddGeometry(_ellipsegeometry);
                Geometry_Path.Freeze();


                _Path.Data = Geometry_Path;
                _Path.IsHitTestVisible = false;
                _Path.StrokeThickness = 0;

                // Realigning measures the TextBlock's current text and font, so if the shown text
                // changed, call Update_Text before this so the width is right.
                Update_Offset();

                ScaleTransform _scaletransform = new ScaleTransform();
                _scaletransform.ScaleX = Geometry_ScaleX;
                _scaletransform.ScaleY = Geometry_ScaleY;
                RotateTransform _rotatetransform = new RotateTransform();
                _rotatetransform.Angle = Geometry_Rotation;
                TransformGroup _customtransform = new TransformGroup();
                _customtransform.Children.Add(_scaletransform);
                _customtransform.Children.Add(_rotatetransform);
                // The new transform group replaces the old one; the render origin and opacity set
                // in Load_Geometry stay as they were.
                this._CanvasLabel.LayoutTransform = _customtransform;
            }
        }


        /// <summary>
        /// Copies one string onto the TextBlock, chosen by FontLink: Text for the Text link and for
        /// any value without a case, the matching page or key member of the SchemaCanvas, or a
        /// property of the owner component. The value is copied, not bound, so later changes on the
        /// canvas or component show only after this runs again. When the width changes,
        /// Update_Offset has to run afterwards to keep the alignment.
        /// </summary>
        public void Update_Text()
        {
            switch (FontLink)
            {
                case TextLink.Text:
                    this._TextBlock.Text = Text;
                    break;
                // Page and key links read _SchemaCanvas without a null check, so any of them needs
                // a schema canvas to be set.
                case TextLink.PAGE_KEY_GENERATED_1:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_KEY_GENERATED_1;
                    break;
                case TextLink.PAGE_KEY_GENERATED_2:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_KEY_GENERATED_2;
                    break;
                case TextLink.PAGE_ID:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_ID;
                    break;
                case TextLink.PAGE_PATH:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_PATH;
                    break;
                case TextLink.PAGE_NAME:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_NAME;
                    break;
                case TextLink.PAGE_DESCRIPTION:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_DESCRIPTION;
                    break;
                case TextLink.PAGE_ASP_NAME:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_ASP_NAME;
                    break;
                case TextLink.PAGE_ASP_DESCRIPTION:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_ASP_DESCRIPTION;
                    break;
                case TextLink.PAGE_SYSTEM_NAME:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_SYSTEM_NAME;
                    break;
                case TextLink.PAGE_SYSTEM_DESCRIPTION:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_SYSTEM_DESCRIPTION;
                    break;

                case TextLink.KEY_PROPERTY:
                    this._TextBlock.Text = _SchemaCanvas.KEY_PROPERTY;
                    break;
                case TextLink.KEY_BUILDING:
                    this._TextBlock.Text = _SchemaCanvas.KEY_BUILDING;
                    break;
                case TextLink.KEY_ASP:
                    this._TextBlock.Text = _SchemaCanvas.KEY_ASP;
                    break;
                case TextLink.KEY_ASP_NAME:
                    this._TextBlock.Text = _SchemaCanvas.KEY_ASP_NAME;
                    break;
                case TextLink.KEY_ASP_DESCRIPTION:
                    this._TextBlock.Text = _SchemaCanvas.KEY_ASP_DESCRIPTION;
                    break;
                case TextLink.KEY_CPU:
                    this._TextBlock.Text = _SchemaCanvas.KEY_CPU;
                    break;
                case TextLink.KEY_INSTALLATION:
                    this._TextBlock.Text = _SchemaCanvas.KEY_INSTALLATION;
                    break;
                case TextLink.KEY_ASSEMBLY:
                    this._TextBlock.Text = _SchemaCanvas.KEY_ASSEMBLY;
                    break;
                case TextLink.KEY_SYSTEM:
                    this._TextBlock.Text = _SchemaCanvas.KEY_SYSTEM;
                    break;
                case TextLink.KEY_SYSTEM_NAME:
                    this._TextBlock.Text = _SchemaCanvas.KEY_SYSTEM_NAME;
                    break;
                case TextLink.KEY_SYSTEM_DESCRIPTION:
                    this._TextBlock.Text = _SchemaCanvas.KEY_SYSTEM_DESCRIPTION;
                    break;
                case TextLink.KEY_TYP:
                    this._TextBlock.Text = _SchemaCanvas.KEY_TYP;
                    break;
                case TextLink.KEY_LEVEL:
                    this._TextBlock.Text = _SchemaCanvas.KEY_LEVEL;
                    break;
                case TextLink.KEY_ROOM:
                    this._TextBlock.Text = _SchemaCanvas.KEY_ROOM;
                    break;

                case TextLink.PAGE_PAGE:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_PAGE;
                    break;
                case TextLink.PAGE_PAGES:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_PAGES;
                    break;

                // PAGE_R1 to PAGE_R30 and PAGE_RC1 to PAGE_RC30 each map to the SchemaCanvas
                // member with the same name.
                case TextLink.PAGE_R1:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R1;
                    break;
                case TextLink.PAGE_R2:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R2;
                    break;
                case TextLink.PAGE_R3:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R3;
                    break;
                case TextLink.PAGE_R4:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R4;
                    break;
                case TextLink.PAGE_R5:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R5;
                    break;
                case TextLink.PAGE_R6:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R6;
                    break;
                case TextLink.PAGE_R7:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R7;
                    break;
                case TextLink.PAGE_R8:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R8;
                    break;
                case TextLink.PAGE_R9:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R9;
                    break;
                case TextLink.PAGE_R10:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R10;
                    break;
                case TextLink.PAGE_R11:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R11;
                    break;
                case TextLink.PAGE_R12:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R12;
                    break;
                case TextLink.PAGE_R13:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R13;
                    break;
                case TextLink.PAGE_R14:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R14;
                    break;
                case TextLink.PAGE_R15:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R15;
                    break;
                case TextLink.PAGE_R16:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R16;
                    break;
                case TextLink.PAGE_R17:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R17;
                    break;
                case TextLink.PAGE_R18:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R18;
                    break;
                case TextLink.PAGE_R19:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R19;
                    break;
                case TextLink.PAGE_R20:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R20;
                    break;
                case TextLink.PAGE_R21:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R21;
                    break;
                case TextLink.PAGE_R22:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R22;
                    break;
                case TextLink.PAGE_R23:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R23;
                    break;
                case TextLink.PAGE_R24:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R24;
                    break;
                case TextLink.PAGE_R25:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R25;
                    break;
                case TextLink.PAGE_R26:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R26;
                    break;
                case TextLink.PAGE_R27:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R27;
                    break;
                case TextLink.PAGE_R28:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R28;
                    break;
                case TextLink.PAGE_R29:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R29;
                    break;
                case TextLink.PAGE_R30:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_R30;
                    break;

                case TextLink.PAGE_RC1:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC1;
                    break;
                case TextLink.PAGE_RC2:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC2;
                    break;
                case TextLink.PAGE_RC3:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC3;
                    break;
                case TextLink.PAGE_RC4:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC4;
                    break;
                case TextLink.PAGE_RC5:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC5;
                    break;
                case TextLink.PAGE_RC6:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC6;
                    break;
                case TextLink.PAGE_RC7:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC7;
                    break;
                case TextLink.PAGE_RC8:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC8;
                    break;
                case TextLink.PAGE_RC9:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC9;
                    break;
                case TextLink.PAGE_RC10:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC10;
                    break;
                case TextLink.PAGE_RC11:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC11;
                    break;
                case TextLink.PAGE_RC12:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC12;
                    break;
                case TextLink.PAGE_RC13:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC13;
                    break;
                case TextLink.PAGE_RC14:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC14;
                    break;
                case TextLink.PAGE_RC15:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC15;
                    break;
                case TextLink.PAGE_RC16:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC16;
                    break;
                case TextLink.PAGE_RC17:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC17;
                    break;
                case TextLink.PAGE_RC18:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC18;
                    break;
                case TextLink.PAGE_RC19:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC19;
                    break;
                case TextLink.PAGE_RC20:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC20;
                    break;
                case TextLink.PAGE_RC21:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC21;
                    break;
                case TextLink.PAGE_RC22:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC22;
                    break;
                case TextLink.PAGE_RC23:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC23;
                    break;
                case TextLink.PAGE_RC24:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC24;
                    break;
                case TextLink.PAGE_RC25:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC25;
                    break;
                case TextLink.PAGE_RC26:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC26;
                    break;
                case TextLink.PAGE_RC27:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC27;
                    break;
                case TextLink.PAGE_RC28:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC28;
                    break;
                case TextLink.PAGE_RC29:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC29;
                    break;
                case TextLink.PAGE_RC30:
                    this._TextBlock.Text = _SchemaCanvas.PAGE_RC30;
                    break;

                // Component links need an owner component; labels made by the point constructor
                // have none and show "??".
                case TextLink.COMPONENT_KEY:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Key;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_COUNTER:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Counter;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_KEYCOUNTER:
                    if (this._Component != null)
                    {
                        // Key and Counter are joined with nothing between them; for example, Key
                        // "M" and Counter "3" give "M3".
                        this._TextBlock.Text = this._Component.Properties.Key + this._Component.Properties.Counter;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_KEYGENERATED:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.KeyGenerated;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_FUNCTIONTEXT:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Function;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_TECHNICALSPECIFICATION:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.TechnicalSpecification;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_INSTALLATION:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Installation;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_FUNCTIONPLACE:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.FunctionPlace;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_ENGRAVED:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Engraved;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_ROOM:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Room;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_LEVEL:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Level;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_SEGMENT:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Segment;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;
                case TextLink.COMPONENT_SYMBOL:
                    if (this._Component != null)
                    {
                        this._TextBlock.Text = this._Component.Properties.Symbol;
                    }
                    else
                    {
                        this._TextBlock.Text = "??";
                    }
                    break;

                default:
                    // Any link value without a case falls back to the label's own text.
                    this._TextBlock.Text = Text;
                    break;
            }
        }

        /// <summary>
        /// Moves the Label horizontally inside its canvas so the text sits left of, centred on or
        /// right of the anchor, according to FontAlign. Example: with a measured width of 40, Left
        /// gives -40 so the text ends at the anchor, Center gives -20, and Right or Justify give 0
        /// so the text starts at the anchor.
        /// </summary>
        public void Update_Offset()
        {
            // Resetting to 0 first clears any previous alignment before the label is measured.
            Canvas.SetLeft(_Label, 0);

            _Label.UpdateLayout();

            switch (FontAlign)
            {
                case System.Windows.TextAlignment.Left:

                    // Measuring with unlimited space gives the Label its natural single-line
                    // width, since wrapping is off. Arrange then sets ActualWidth from that size,
                    // even when the label has not yet been laid out on screen.
                    _Label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    _Label.Arrange(new Rect(_Label.DesiredSize));

                    Canvas.SetLeft(_Label, -_Label.ActualWidth);
                    break;
                case System.Windows.TextAlignment.Center:

                    _Label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    _Label.Arrange(new Rect(_Label.DesiredSize));
                    Canvas.SetLeft(_Label, -_Label.ActualWidth / 2);
                    break;
                default:
                    Canvas.SetLeft(_Label, 0);
                    break;
            }


        }

        /// <summary>
        /// Maps the custom decoration choice to WPF's shared TextDecorations collections; None and
        /// any unlisted value give null, which shows no decoration on the TextBlock.
        /// </summary>
        public TextDecorationCollection StringToTextDecoration(TextDecorationCustom textDecorations)
        {
            switch (textDecorations)
            {
                case TextDecorationCustom.Underline:
                    return TextDecorations.Underline;
                case TextDecorationCustom.Strikethrough:
                    return TextDecorations.Strikethrough;
                case TextDecorationCustom.Baseline:
                    return TextDecorations.Baseline;
                case TextDecorationCustom.OverLine:
                    return TextDecorations.OverLine;
                default:
                    return null;
            }
        }
    }
}
