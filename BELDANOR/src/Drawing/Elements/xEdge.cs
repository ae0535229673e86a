/*
 * Models one drawing element that is drawn as a small glyph anchored at its first point, with an
 * optional text label, plus its glyph lookup, storage mapping and drag handles. Either constructor
 * first applies defaults and then overlays either a single point or the fields of a stored
 * SqlElement; GetSql writes the same fields back into the same slots. GetVisual builds a Canvas
 * from the current fields and picks a shared frozen glyph through GetEdge by Style and Pins.
 * Dragging goes through MovePoint handles, whose Position changes are copied back into Points
 * before the Host and Designer are asked to refresh. xEdgeLine is a separate small holder for a
 * pen-drawn segment with a bridge flag and a list of intersection points.
 */
using BELDANOR.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Each attribute takes a property name of this class as its first argument and pairs it with
    /// an editor type, so renaming Pins, Text, Stroke, FontColor or FontFamily means changing the
    /// matching string too.
    /// </summary>
    [Editor("Pins", typeof(BELDANOR.Propertygrid.CustomEdgeEditor))]
    [Editor("Text", typeof(BELDANOR.Propertygrid.CustomTextBoxEditor))]
    [Editor("Stroke", typeof(BELDANOR.Propertygrid.CustomColorPicker))]
    [Editor("FontColor", typeof(BELDANOR.Propertygrid.CustomColorPicker))]
    [Editor("FontFamily", typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    public class xEdge : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
    {
        // **************************************************************************
        #region "Basic"
        Designer Designer;

        /// <summary>
        /// Glyphs for styles that don't depend on Pins, built once and frozen so that every edge's
        /// Path can share the same instance. Coordinates are centred on (0,0) because GetVisual
        /// puts the Canvas origin on Points[0]; the diamond and arrows span -3..3 and the ellipse
        /// has radius 2.5. Angle and Curve have no entry here, so they resolve to Geometry.Empty
        /// when their Pins key is missing from their own map.
        /// </summary>
        private static readonly Dictionary<EdgeStyle, Geometry> StaticEdgeGeometries = new Dictionary<EdgeStyle, Geometry>
        {
            [EdgeStyle.Ellipse] = CreateEllipseGeometry(2.5),
            [EdgeStyle.Diamond] = ParseFrozenGeometry("M0,-3 L3,0 L0,3 L-3,0 Z"),
            [EdgeStyle.Arrow_Left] = ParseFrozenGeometry("M-3,0 L3,3 3,-3 Z"),
            [EdgeStyle.Arrow_Right] = ParseFrozenGeometry("M3,0 L-3,-3 -3,3 Z"),
            [EdgeStyle.Arrow_Top] = ParseFrozenGeometry("M0,-3 L3,3 -3,3 Z"),
            [EdgeStyle.Arrow_Bottom] = ParseFrozenGeometry("M0,3 L-3,-3 3,-3 Z"),
            [EdgeStyle.Point] = CreatePointGeometry(),
        };

        /// <summary>
        /// Line glyphs for the Angle style, keyed by the exact eight-character Pins string. Lookup
        /// is an exact string match, so any key that isn't listed, including the default
        /// "00000000", misses and falls through in GetCachedEdgeGeometry. Paths reach 6 units out
        /// from the origin, and the tails of the first four entries reach 8.
        /// </summary>
        private static readonly Dictionary<string, Geometry> AngleEdgeGeometries = CreateGeometryMap(new Dictionary<string, string>
        {
            ["10001010"] = "M0,-6 L0,0 -6,0 0,6 0,8",
            ["10101000"] = "M0,-6 L0,0 6,0 0,6 0,8",
            ["00101010"] = "M -6,0 L0,0 0,6 6,0 8,0",
            ["10100010"] = "M -6,0 L0,0 0,-6 6,0 8,0",
            ["10000010"] = "M -6,0 L0,0 0,-6",
            ["10100000"] = "M 6,0 L0,0 0,-6",
            ["00101000"] = "M 0,6 L0,0 6,0",
            ["00001010"] = "M 0,6 L0,0 -6,0",
            ["10101010"] = "M0,-6 L6,0 -6,0 0,6",
            ["10000000"] = "M0,0 L0,-6",
            ["00001000"] = "M0,0 L0,6",
            ["00000010"] = "M0,0 L-6,0",
            ["00100000"] = "M0,0 L6,0",
            ["00100010"] = "M-6,0 L6,0",
            ["10001000"] = "M0,6 L0,-6"
        });

        /// <summary>
        /// Curve counterparts with the same fifteen keys as the Angle map. The multi-segment
        /// entries turn their corners with quadratic (Q) or cubic (C) Bezier segments, and the last
        /// six entries are the same straight segments as in the Angle map. Keep both key sets in
        /// step, otherwise a Pins value that draws under Angle renders empty under Curve.
        /// </summary>
        private static readonly Dictionary<string, Geometry> CurveEdgeGeometries = CreateGeometryMap(new Dictionary<string, string>
        {
            ["10001010"] = "M0,6C0,2-2,0-6,0-2,0,0-2,0-6",
            ["10101000"] = "M0,6C0,2,2,0,6,0,2,0,0-2,0-6",
            ["00101010"] = "M-6,0C-2,0,0,2,0,6,0,2,2,0,6,0",
            ["10100010"] = "M-6,0C-2,0,0-2,0-6,0-2,2,0,6,0",
            ["10000010"] = "M -6,0 Q 0,0 0,-6",
            ["10100000"] = "M 6,0 Q 0,0 0,-6",
            ["00101000"] = "M 6,0 Q 0,0 0,6",    
            ["00001010"] = "M -6,0 Q 0,0 0,6",
            ["10101010"] = "M-6,0C-2,0,0-2,0-6,0-2,2,0,6,0,2,0,0,2,0,6,0,2-2,0-6,0Z",
            ["10000000"] = "M0,0 L0,-6",
            ["00001000"] = "M0,0 L0,6",
            ["00000010"] = "M0,0 L-6,0",
            ["00100000"] = "M0,0 L6,0",
            ["00100010"] = "M-6,0 L6,0",
            ["10001000"] = "M0,6 L0,-6"
        });

        /// <summary>
        /// Set to xType.xEdge by every initializer and copied as is by GetSql.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        /// <summary>
        /// Each construction, including loading from a SqlElement, assigns a new Guid, and GetSql
        /// writes Uid as an empty string, so this identity doesn't carry through storage.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }

        /// <summary>
        /// Group id: Guid.Empty means no group and is mapped to and from an empty string by GetSql
        /// and InitializeFromSql.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        /// <summary>
        /// Every public property below follows this pattern: write the private backing member, then
        /// call OnPropertyChanged. There is no equality check, so assigning the current value still
        /// notifies and still triggers the Designer refresh.
        /// </summary>
        [Category("Basic")]
        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Changes here skip the Designer refresh in OnPropertyChanged, so only PropertyChanged
        /// listeners hear them; the value isn't stored by GetSql.
        /// </summary>
        [Display(AutoGenerateField = false)]// 選取
	    public bool Selected
        {
            get { return this.selected; }
            set
            {
                this.selected = value;
                OnPropertyChanged("Selected");
            }
        }

        [Category("Basic")]
        public bool Locked
        {
            get { return this.locked; }
            set
            {
                this.locked = value;
                OnPropertyChanged("Locked");
            }
        }

        [Category("Text")]
        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value;
                OnPropertyChanged("Text");
            }
        }

        [Category("Font")]
        public double FontSize
        {
            get { return this.fontSize; }
            set
            {
                this.fontSize = value;
                OnPropertyChanged("FontSize");
            }
        }

        [Category("Font")]
        public FontStyle FontStyle
        {
            get { return this.fontStyle; }
            set
            {
                this.fontStyle = value;
                OnPropertyChanged("FontStyle");
            }
        }

        [Category("Font")]
        public FontWeight FontWeight
        {
            get { return this.fontWeight; }
            set
            {
                this.fontWeight = value;
                OnPropertyChanged("FontWeight");
            }
        }

        [Category("Font")]
        public FontStretch FontStretch
        {
            get { return this.fontStretch; }
            set
            {
                this.fontStretch = value;
                OnPropertyChanged("FontStretch");
            }
        }

        [Category("Font")]
        public Brush FontColor
        {
            get { return this.fontColor; }
            set
            {
                this.fontColor = value;
                OnPropertyChanged("FontColor");
            }
        }

        [Category("Font")]
        public FontFamily FontFamily
        {
            get { return this.fontFamily; }
            set
            {
                this.fontFamily = value;
                OnPropertyChanged("FontFamily");
            }
        }

        [Category("Font")]
        public EdgeTextAlign FontAlign
        {
            get { return this.fontAlign; }
            set
            {
                this.fontAlign = value;
                OnPropertyChanged("FontAlign");
            }
        }

        [Category("Font")]
        public DecorationCustom FontDecoration
        {
            get { return this.fontDecoration; }
            set
            {
                this.fontDecoration = value;
                OnPropertyChanged("FontDecoration");
            }
        }

        /// <summary>
        /// Applied to the label text only in GetVisual; the glyph Path is drawn without it.
        /// </summary>
        [Category("Style")]
        public double Opacity
        {
            get { return this.opacity; }
            set
            {
                this.opacity = value;
                OnPropertyChanged("Opacity");
            }
        }

        [Category("Style")]
        public double Thickness
        {
            get { return this.thickness; }
            set
            {
                this.thickness = value;
                OnPropertyChanged("Thickness");
            }
        }

        [Category("Style")]
        public Brush Stroke
        {
            get { return this.stroke; }
            set
            {
                this.stroke = value;
                OnPropertyChanged("Stroke");
            }
        }

        /// <summary>
        /// Kept as a string (default "0") and passed to mEdge and storage; GetVisual doesn't read
        /// it.
        /// </summary>
        [Category("Style")]
        public string Dash
        {
            get { return this.dash; }
            set
            {
                this.dash = value;
                OnPropertyChanged("Dash");
            }
        }

        /// <summary>
        /// Chooses the glyph in GetCachedEdgeGeometry; for Angle and Curve the result also depends
        /// on Pins.
        /// </summary>
        [Category("Edge")]
        public EdgeStyle Style
        {
            get { return this.style; }
            set
            {
                this.style = value;
                OnPropertyChanged("style");
            }
        }

        /// <summary>
        /// Eight-character key into the Angle and Curve glyph maps; other styles ignore it.
        /// GetMEdge replaces any value whose length isn't 8 with "00000000".
        /// </summary>
        [Category("Edge")]
        public string Pins
        {
            get { return this.pins; }
            set
            {
                this.pins = value;
                OnPropertyChanged("Pins");
            }
        }

        [Category("Edge")]
        public bool Bridge
        {
            get { return this.bridge; }
            set
            {
                this.bridge = value;
                OnPropertyChanged("Bridge");
            }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return this.sequence; }
            set
            {
                this.sequence = value;
                OnPropertyChanged("Sequence");
            }
        }

        /// <summary>
        /// The setter replaces the whole list and notifies; drags in MovePoints_Changed write into
        /// the existing list by index and don't pass through here. Points[0] anchors the visual and
        /// the hit shapes, so the list must hold at least one point.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return this.points; }
            set
            {
                this.points = value;
                OnPropertyChanged("Points");
            }
        }

        /// <summary>
        /// Brush handed to each MovePoint handle in MovePoints_Add; GetSql doesn't store it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.YellowGreen;

        /// <summary>
        /// Backing members are private auto-properties; the initializers write these directly, so
        /// setting up an edge raises no PropertyChanged and makes no Designer calls.
        /// </summary>
        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private double opacity { get; set; }
        private string text { get; set; }
        private double fontSize { get; set; }
        private FontStyle fontStyle { get; set; }
        private FontWeight fontWeight { get; set; }
        private FontStretch fontStretch { get; set; }
        private Brush fontColor { get; set; }
        private FontFamily fontFamily { get; set; }
        private EdgeTextAlign fontAlign { get; set; }
        private DecorationCustom fontDecoration { get; set; }
        private double thickness { get; set; }
        private Brush stroke { get; set; }
        private string dash { get; set; }
        private EdgeStyle style { get; set; }
        private string pins { get; set; }
        private bool bridge { get; set; }
        private int sequence { get; set; }
        private List<Point> points { get; set; }

        /// <summary>
        /// Baseline values run by both constructors before their own initializer; Designer stays
        /// unset here and Points holds one point at (0, 25) until the next initializer replaces it.
        /// </summary>
        private void InitializeDefaults()
        {
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xEdge;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.text = "";
            this.fontSize = 8;
            this.fontStyle = FontStyles.Normal;
            this.fontWeight = FontWeights.Normal;
            this.fontStretch = FontStretches.Normal;
            this.fontColor = Brushes.Black;
            this.fontFamily = new FontFamily("Arial");
            this.fontAlign = EdgeTextAlign.Left;
            this.fontDecoration = DecorationCustom.None;
            this.opacity = 1;
            this.thickness = 1;
            this.stroke = Brushes.Black;
            this.dash = "0";
            this.style = EdgeStyle.Point;
            this.pins = "00000000";
            this.bridge = false;
            this.sequence = 0;
            this.points = new List<Point>();
            this.points.Add(new Point(0, 25));
        }

        /// <summary>
        /// Reads back the SqlElement slots that GetSql writes. Doubles are parsed with
        /// InvariantCulture to match GetSql's ToString, so "0.5" reads the same under any locale,
        /// and a malformed number makes double.Parse throw. Booleans are true only for exactly "1".
        /// Selected isn't stored and stays false from the defaults.
        /// </summary>
        private void InitializeFromSql(Designer designer, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            this.Uid = Guid.NewGuid();
            // An empty string means no group; any other value must parse as a Guid, or the Guid
            // constructor throws.
            this.Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            this.Type = xType.xEdge;
            this.name = sql.Name;
            this.locked = sql.X01 == "1";
            this.opacity = double.Parse(sql.X02, System.Globalization.CultureInfo.InvariantCulture);
            this.sequence = sql.Sequence;
            this.points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            // Shifts each loaded point by the offsets; for example, a stored (10, 20) with offsets
            // (5, -5) becomes (15, 15). Point is a struct, so each entry is replaced rather than
            // changed in place.
            for (int i = 0; i < this.points.Count; i++)
            {
                this.points[i] = new Point(this.points[i].X + offsetX, this.points[i].Y + offsetY);
            }
            this.thickness = double.Parse(sql.X03, System.Globalization.CultureInfo.InvariantCulture);
            this.stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X04);
            this.dash = sql.X05;
            this.text = sql.X06;
            this.fontSize = double.Parse(sql.X07, System.Globalization.CultureInfo.InvariantCulture);
            this.fontStyle = BELDANOR.Helper.FontSerializer.StyleDeserialize(sql.X08);
            this.fontWeight = BELDANOR.Helper.FontSerializer.WeightDeserialize(sql.X09);
            this.fontStretch = BELDANOR.Helper.FontSerializer.StretchDeserialize(sql.X10);
            this.fontColor = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X11);
            this.fontFamily = new System.Windows.Media.FontFamily(sql.X12);
            this.fontDecoration = BELDANOR.Helper.FontSerializer.DecorationDeserialize(sql.X13);
            this.fontAlign = BELDANOR.Helper.EdgeSerializer.TextAlignDeserialize(sql.X14);
            this.style = BELDANOR.Helper.EdgeSerializer.StyleDeserialize(sql.X15);
            this.pins = sql.X16;
            this.bridge = sql.X25 == "1";
        }

        /// <summary>
        /// Writes the same style values as InitializeDefaults, then attaches the Designer and
        /// replaces the point list with one that holds only p1.
        /// </summary>
        private void InitializeWithPoints(Designer designer, Point p1)
        {
            this.Designer = designer;
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xEdge;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.text = "";
            this.fontSize = 8;
            this.fontStyle = FontStyles.Normal;
            this.fontWeight = FontWeights.Normal;
            this.fontStretch = FontStretches.Normal;
            this.fontColor = Brushes.Black;
            this.fontFamily = new FontFamily("Arial");
            this.fontAlign = EdgeTextAlign.Left;
            this.fontDecoration = DecorationCustom.None;
            this.opacity = 1;
            this.thickness = 1;
            this.stroke = Brushes.Black;
            this.dash = "0";
            this.style = EdgeStyle.Point;
            this.pins = "00000000";
            this.bridge = false;
            this.sequence = 0;
            this.points = new List<Point>();
            this.points.Add(p1);
        }

        public xEdge(Designer designer, System.Windows.Point p1)
        {
            this.InitializeDefaults();
            this.InitializeWithPoints(designer, p1);
        }

        /// <summary>
        /// Loads a stored element; every stored point is shifted by offsetX and offsetY.
        /// </summary>
        public xEdge(Designer designer, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.InitializeDefaults();
            this.InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        #endregion

        // **************************************************************************
        #region "other"
        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        /// <summary>
        /// Null until GetVisual runs; GetMEdge copies whatever reference it holds at that moment.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        /// <summary>
        /// Drag handles, one for each entry of Points at the same index; null while no handles are
        /// shown.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        [Display(AutoGenerateField = false)]
        public Point MovePoint { get; set; }

        /// <summary>
        /// Builds a new Canvas on each call and stores it in Visual. The Canvas sits at Points[0],
        /// and its children are placed relative to that origin: the glyph centred on it and the
        /// label beside it according to FontAlign.
        /// </summary>
        public void GetVisual()
        {
            Label myLabel = new Label();
            Canvas myCanvas = new Canvas();
            TextBlock myText = new TextBlock();
            Path myLine = new Path();

            // Path.Data is the shared frozen glyph, so the stroke settings go on the Path; the
            // geometry itself can't be changed.
            myLine = GetEdge(this.style, this.pins);
            myLine.StrokeThickness = this.thickness;
            myLine.Stroke = this.stroke;
            myLine.StrokeEndLineCap = PenLineCap.Round;
            myLine.StrokeLineJoin = PenLineJoin.Round;
            myLine.StrokeStartLineCap = PenLineCap.Round;
            // A transparent fill, unlike a null fill, makes the glyph's interior respond to hit
            // testing.
            myLine.Fill = Brushes.Transparent;

            // 文字裝到 Label
            myText.Text = this.text;
            // Only the TextBlock is excluded from hit testing; the Label around it isn't.
            myText.IsHitTestVisible = false;
            myText.FontSize = this.fontSize;
            myText.FontStyle = this.fontStyle;
            myText.FontWeight = this.fontWeight;
            myText.FontStretch = this.fontStretch;
            myText.Foreground = this.fontColor;
            myText.FontFamily = this.fontFamily;
            myText.TextWrapping = TextWrapping.NoWrap;
            myText.Margin = new Thickness(0, 0, 0, 0);
            myText.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(this.fontDecoration);
            myText.Background = Brushes.Transparent;
            myText.Opacity = this.opacity;
            myLabel.Content = (myText as UIElement);
            Canvas.SetLeft(myLabel, 0);
            Canvas.SetTop(myLabel, 0);
            myLabel.UpdateLayout();
            // Measure and Arrange run here so that ActualWidth and ActualHeight are known before
            // the label is positioned, while it isn't yet in any visual tree.
            myLabel.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            myLabel.Arrange(new Rect(myLabel.DesiredSize));
            // Puts the label's bottom edge 5 units below the anchor; for example, ActualHeight 15
            // gives Top -10, so the label spans -10..5.
            Canvas.SetTop(myLabel, -(myLabel.ActualHeight - 5));


            RotateTransform rotate = new RotateTransform();
            rotate.Angle = 0;

            // Left and Right keep the label horizontal and move only its Left: with ActualWidth
            // 40, Left puts it at -42 so it ends 2 units left of the anchor, and Right starts it
            // at 2. Top and Bottom turn it vertical using the unrotated sizes, so the width
            // becomes the vertical extent: Top sets Top to -42, ending 2 units above the anchor,
            // and Bottom starts it 2 below.
            switch (this.fontAlign)
            {
                case EdgeTextAlign.Right:
                    Canvas.SetLeft(myLabel, 2);
                    break;
                case EdgeTextAlign.Left:
                    Canvas.SetLeft(myLabel, -myLabel.ActualWidth - 2);
                    break;
                case EdgeTextAlign.Top:
                    Canvas.SetTop(myLabel, -myLabel.ActualWidth - 2);
                    Canvas.SetLeft(myLabel, -myLabel.ActualHeight + 5);
                    rotate.Angle = 270;
                    break;
                case EdgeTextAlign.Bottom:
                    Canvas.SetTop(myLabel, 2);
                    Canvas.SetLeft(myLabel, -myLabel.ActualHeight + 5);
                    rotate.Angle = 270;
                    break;
                default:
                    Canvas.SetLeft(myLabel, 0);
                    rotate.Angle = 0;
                    break;
            }

            // The rotation goes into LayoutTransform, so the label's layout size reflects the
            // turned text, which is the swapped extent the Top and Bottom offsets use.
            TransformGroup t = new TransformGroup();
            t.Children.Add(rotate);
            myLabel.LayoutTransform = t;

            // 文字與線裝到 Canvas
            myCanvas.RenderTransformOrigin = new Point(0.5, 0.5);
            myCanvas.Margin = new Thickness(0, 0, 0, 0);
            // The glyph is added after the label, so it draws on top of the label.
            myCanvas.Children.Add(myLabel);
            myCanvas.Children.Add(myLine);

            // Canvas 移到點
            Canvas.SetLeft(myCanvas, this.points[0].X);
            Canvas.SetTop(myCanvas, this.points[0].Y);

            this.Visual = myCanvas;
        }

        /// <summary>
        /// Returns a new Path holding a radius-3 circle at Points[0] in canvas coordinates, with no
        /// stroke or fill set here.
        /// </summary>
        public Path GetPath()
        {
            Path myPath = new Path();
            EllipseGeometry myEllipseGeometry = new EllipseGeometry(this.points[0], 3, 3);
            myPath.Data = myEllipseGeometry;
            return myPath;
        }

        /// <summary>
        /// Same circle as GetPath, built as a separate instance on each call.
        /// </summary>
        public Path GetMouse()
        {
            Path myPath = new Path();
            EllipseGeometry myEllipseGeometry = new EllipseGeometry(this.points[0], 3, 3);
            myPath.Data = myEllipseGeometry;
            return myPath;
        }

        /// <summary>
        /// Same circle again, built as a separate instance on each call.
        /// </summary>
        public Path GetHost()
        {
            Path myPath = new Path();
            EllipseGeometry myEllipseGeometry = new EllipseGeometry(this.points[0], 3, 3);
            myPath.Data = myEllipseGeometry;
            return myPath;
        }

        /// <summary>
        /// Smallest axis-aligned Rect that holds every point; a single point (4, 7) gives X 4, Y 7,
        /// Width 0, Height 0. An empty list makes Min throw InvalidOperationException.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = this.points.Min(p => p.X);
            double minY = this.points.Min(p => p.Y);
            double maxX = this.points.Max(p => p.X);
            double maxY = this.points.Max(p => p.Y);
            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }

        /// <summary>
        /// Both XML forms are derived from GetSql, so they follow the SqlElement mapping.
        /// </summary>
        public XElement GetXml()
        {
            return this.GetSql().GetXElement();
        }

        public XElement GetXmlShort()
        {
            return BELDANOR.Helper.XmlDrawingSerializerHelper.GetShortXElement(this.GetSql());
        }

        /// <summary>
        /// Maps the fields to the SqlElement slots that InitializeFromSql reads, slot for slot: X01
        /// locked, X02 opacity, X03 thickness, X04 stroke, X05 dash, X06 text, X07 to X13 font, X14
        /// align, X15 style, X16 pins and X25 bridge. Changing a slot on only one side breaks
        /// loading. Designer must be set, because Pid comes from it, and booleans become "1" or an
        /// empty string.
        /// </summary>
        public BELDANOR.Sql.SqlElement GetSql()
        {
            BELDANOR.Sql.SqlElement mySql = new BELDANOR.Sql.SqlElement()
            {
                Type = this.Type,
                Pid = this.Designer.Pid,
                Uid = "",
                Gid = this.Gid == Guid.Empty ? "" : this.Gid.ToString(),
                Name = this.name,
                Points = BELDANOR.Helper.PointSerializer.Serialize(this.points),
                Sequence = this.sequence,
                X01 = this.locked ? "1" : "",
                X02 = this.opacity.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X03 = this.thickness.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X04 = BELDANOR.Helper.BrushSerializer.Serialize(this.stroke),
                X05 = this.dash.ToString(),
                X06 = this.text,
                X07 = this.fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X08 = BELDANOR.Helper.FontSerializer.StyleSerialize(this.fontStyle),
                X09 = BELDANOR.Helper.FontSerializer.WeightSerialize(this.fontWeight),
                X10 = BELDANOR.Helper.FontSerializer.StretchSerialize(this.fontStretch),
                X11 = BELDANOR.Helper.BrushSerializer.Serialize(this.fontColor),
                X12 = this.fontFamily.ToString(),
                X13 = BELDANOR.Helper.FontSerializer.DecorationSerialize(this.fontDecoration),
                X14 = BELDANOR.Helper.EdgeSerializer.TextAlignSerialize(this.fontAlign),
                X15 = BELDANOR.Helper.EdgeSerializer.StyleSerialize(this.style),
                X16 = this.pins,
                X25 = this.bridge ? "1" : ""
            };
            return mySql;
        }

        /// <summary>
        /// Copies the style values into a new mEdge. Visual and the Points list are handed over by
        /// reference, so later in-place point changes on this edge are seen through the mEdge.
        /// </summary>
        public mEdge GetMEdge()
        {
            mEdge myMEdge = new mEdge();
            myMEdge.Visual = this.Visual;
            myMEdge.Thickness = this.thickness;
            myMEdge.Stroke = this.stroke;
            myMEdge.Dash = this.dash;
            myMEdge.Style = this.style;
            myMEdge.Bridge = this.bridge;

            // For example, a seven-character Pins value becomes "00000000" here.
            if (this.pins.Length == 8)
            {
                myMEdge.Pins = this.pins;
            }
            else
            {
                myMEdge.Pins = "00000000";
            }
            myMEdge.Points = this.points;

            return myMEdge;
        }

        /// <summary>
        /// Each call creates a new Path, but Data is the cached shared geometry, so callers can
        /// style and place the Path but can't modify its Data.
        /// </summary>
        public static Path GetEdge(EdgeStyle style, string pins)
        {
            return new Path
            {
                Data = GetCachedEdgeGeometry(style, pins),
                SnapsToDevicePixels = true
            };
        }

        /// <summary>
        /// Order matters: each Pins map is tried only for its own style, and a miss there falls
        /// through to the style map, which has no Angle or Curve entry. For example, Angle with
        /// "10000000" returns the line from (0,0) to (0,-6), Angle with "00000000" returns
        /// Geometry.Empty, and Ellipse ignores Pins entirely.
        /// </summary>
        private static Geometry GetCachedEdgeGeometry(EdgeStyle style, string pins)
        {
            if (style == EdgeStyle.Angle && AngleEdgeGeometries.TryGetValue(pins, out var angleGeometry)) return angleGeometry;
            if (style == EdgeStyle.Curve && CurveEdgeGeometries.TryGetValue(pins, out var curveGeometry)) return curveGeometry;
            if (StaticEdgeGeometries.TryGetValue(style, out var geometry)) return geometry;
            return Geometry.Empty;
        }

        /// <summary>
        /// Parses every path string once while the static fields initialise; a malformed string
        /// makes Geometry.Parse throw, which fails the type initializer.
        /// </summary>
        private static Dictionary<string, Geometry> CreateGeometryMap(Dictionary<string, string> source)
        {
            return source.ToDictionary(item => item.Key, item => ParseFrozenGeometry(item.Value));
        }

        /// <summary>
        /// Freezing makes the parsed geometry immutable, so the single instance can be shared by
        /// every Path and across threads.
        /// </summary>
        private static Geometry ParseFrozenGeometry(string data)
        {
            Geometry geometry = Geometry.Parse(data);
            geometry.Freeze();
            return geometry;
        }

        private static Geometry CreateEllipseGeometry(double radius)
        {
            EllipseGeometry geometry = new EllipseGeometry(new Point(0, 0), radius, radius);
            geometry.Freeze();
            return geometry;
        }

        /// <summary>
        /// Default glyph for the Point style: a group of radius-0.5 ellipses at the origin, frozen
        /// like the others.
        /// </summary>
        private static Geometry CreatePointGeometry()
        {
            GeometryGroup geometry = new GeometryGroup();
            geometry.Children.Add(new EllipseGeometry(new Point(0, 0), 0.5, 0.5));
            geometry.Children.Add(new EllipseGeometry(new Point(0, 0), 0.5, 0.5));
            geometry.Freeze();
            return geometry;
        }

        /// <summary>
        /// Creates the host only once; later calls keep the existing one.
        /// </summary>
        public void Host_Add()
        {
            if (this.Host == null)
            {
                this.Host = new Host(this.Designer, this, true, HostMode.Fill);
            }
        }

        /// <summary>
        /// Calls Host.Remove before dropping the reference, so a later Host_Add creates a new host.
        /// </summary>
        public void Host_Remove()
        {
            if (this.Host != null)
            {
                this.Host.Remove();
                this.Host = null;
            }
        }

        /// <summary>
        /// Does nothing until Host_Add has run; MovePoints_Changed calls it after each drag.
        /// </summary>
        public void Host_Update()
        {
            if (this.Host != null)
            {
                this.Host.Update();
            }
        }

        public void Host_SingleClick()
        {
        }

        public void Host_DoubleClick()
        {
        }

        /// <summary>
        /// Builds one handle for each point, in Points order, and only when no handles exist.
        /// MovePoints_Changed and MovePoints_Update pair handles with points by index, so adding or
        /// removing points while handles exist breaks that pairing. Each handle is subscribed only
        /// after it has been added.
        /// </summary>
        public void MovePoints_Add()
        {
            if (this.MovePoints == null)
            {
                this.MovePoints = new List<MovePoint>();
                for (int i = 0; i < this.Points.Count; i++)
                {
                    MovePoint myMovePoint = new MovePoint(this.Designer, this, this.Coloring, true, this.Points[i], false);
                    this.MovePoints.Add(myMovePoint);
                    myMovePoint.MovePoint_Add();
                    myMovePoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Detaches and removes every handle, then clears the list reference so that MovePoints_Add
        /// can rebuild it.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (this.MovePoints != null)
            {
                foreach (MovePoint myMovePoint in this.MovePoints)
                {
                    myMovePoint.PropertyChanged -= MovePoints_Changed; //免得一個動多個都動
                    myMovePoint.MovePoint_Remove();
                }
                this.MovePoints = null;
            }
        }

        /// <summary>
        /// Pushes Points back into the handles after the points changed elsewhere. The handler is
        /// detached around each Position write so the write doesn't run MovePoints_Changed, which
        /// would copy the positions back and refresh the Host and Designer once for every handle.
        /// </summary>
        public void MovePoints_Update()
        {
            if (this.MovePoints != null)
            {
                for (int i = 0; i < this.MovePoints.Count; i++)
                {
                    this.MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    this.MovePoints[i].Position = this.Points[i];
                    this.MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// A Position change on any handle copies all handle positions into Points by index, not
        /// just the sender's, then refreshes the host and the Designer. The list is written in
        /// place, so no "Points" notification is raised; "Size" is raised instead.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < this.MovePoints.Count; i++)
                {
                    this.Points[i] = this.MovePoints[i].Position;
                }

                this.Host_Update();
                OnPropertyChanged("Size");
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }

        public void Remove()
        { }

        #endregion

        //**************************************************************************
        #region "INotifyPropertyChanged 成員"

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Besides raising PropertyChanged, every change except Selected asks the Designer to
        /// update this element's host; when Designer is null, only the event fires.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name != "Selected")
            {
                this.Designer?.Host_Single_Update(this);
            }
        }

        #endregion
    }

    /// <summary>
    /// Plain holder for a straight segment drawn with a Pen, together with a Bridge flag; this
    /// class leaves Intersections empty and never fills it.
    /// </summary>
    public class xEdgeLine
    {
        public Point Start { get; set; }
        public Point End { get; set; }
        public Pen Pen { get; set; }
        public List<Point> Intersections { get; set; }

        public bool Bridge { get; set; }  

        /// <summary>
        /// Defaults run first, then the arguments overwrite every value except Intersections, which
        /// stays the new empty list.
        /// </summary>
        public xEdgeLine(Point start, Point end, Pen pen, bool bridge)
        {
            this.InitializeDefaults();
            this.Start = start;
            this.End = end;
            this.Pen = pen;
            this.Bridge = bridge;
        }

        private void InitializeDefaults()
        {
            this.Start = new System.Windows.Point(0, 0);
            this.End = new System.Windows.Point(0, 0);
            this.Pen = new System.Windows.Media.Pen();
            this.Intersections = new List<Point>();
            this.Bridge = false;
        }
    }
}
