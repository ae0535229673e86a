/*
 * Represents a text box on the designer canvas: a rectangle outline whose text sits inside it. An
 * instance is built either from two corner points or from a stored Sql.SqlElement record shifted
 * by an offset, and each constructor sets defaults before filling in its own values. GetVisual
 * turns the private fields into a WPF Grid holding a Path rectangle and a Viewbox with a
 * TextBlock. GetSql packs the same fields into string columns X01 to X25, and InitializeFromSql
 * reads them back with the same mapping. Public setters raise PropertyChanged and ask the Designer
 * to refresh the host, while MovePoint handles copy their dragged positions back into the corner
 * list.
 */
using BELDANOR.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using BELDANOR.Drawing;
using BELDANOR.Drawing.Elements;
using BELDANOR.Propertygrid;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Pairs a property name, given as a plain string, with an editor type; renaming Text,
    /// TextLink, FontColor, Fill, Stroke or FontFamily leaves these strings unchanged.
    /// </summary>
    [Editor("Text", typeof(CustomTextBoxEditor))]
    [Editor("TextLink", typeof(CustomTextLinkEditor))]
    [Editor("FontColor", typeof(CustomColorPicker))]
    [Editor("Fill", typeof(CustomColorPicker))]
    [Editor("Stroke", typeof(CustomColorPicker))]
    [Editor("FontFamily", typeof(CustomFontFamilyEditor))]

    public class xTextbox : INotifyPropertyChanged, ISelect, IGroup, IElement , ICombinable
    {
        /// <summary>
        /// Set only by InitializeWithPoints and InitializeFromSql. GetSql, HeightSize and WidthSize
        /// dereference it directly, so they need a designer, while OnPropertyChanged and
        /// MovePoints_Changed tolerate null through ?. calls.
        /// </summary>
        private Designer Designer = null;
        /// <summary>
        /// Brush handed to every MovePoint handle created in MovePoints_Add.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;

        /// <summary>
        /// Stores p1 and p2 in the order given, without sorting them; GetVisual and GetBounds work
        /// out the real corners later.
        /// </summary>
        public xTextbox(Drawing.Designer designer, Point p1 , Point p2)
        {
            // Defaults run first, but InitializeWithPoints then assigns every field again,
            // including replacing the placeholder points.
            InitializeDefaults();
            InitializeWithPoints(designer, p1, p2);
        }

        /// <summary>
        /// Every stored point is shifted by the offsets, so a stored (10,20) with offsetX 5 and
        /// offsetY -5 becomes (15,15).
        /// </summary>
        public xTextbox(Drawing.Designer designer, Sql.SqlElement sql, double offsetX , double offsetY)
        {
            // InitializeFromSql never sets selected, so it keeps the false set here.
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        /// <summary>
        /// Replaced by a new Grid on each GetVisual call, so anything holding the previous instance
        /// keeps a stale element.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }
        /// <summary>
        /// Builds a fresh visual tree on each call. The outer Grid g holds the border Path and a
        /// Viewbox, and the Viewbox wraps Grid g2, which holds the TextBlock. The shapes are drawn
        /// at local (0,0), and the whole grid is placed on the canvas with Canvas.SetLeft and
        /// SetTop.
        /// </summary>
        public void GetVisual()
        {

            Path p = new Path();
            Grid g = new Grid();
            Grid g2 = new Grid();
            Viewbox v = new Viewbox();
            TextBlock t = new TextBlock();
            // Rect accepts the corners in any order, so points (50,40) and (10,10) give Left 10,
            // Top 10, Width 40 and Height 30.
            Rect rect = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));


            // Drawn from the origin with only the rect size, because the containing grid is what
            // gets positioned; GetPath instead uses the page coordinates.
            p = Helper.ElementCreator.GetRectangle(new Point(0,0), new Point(rect.Width, rect.Height), rx, ry);
            // Stroke, fill, caps and opacity are applied only when a path comes back.
            if (p != null)
            {
                p.Stroke = stroke;
                p.Fill = fill;
                p.StrokeThickness = thickness;
                p.StrokeEndLineCap = cap;
                p.StrokeDashCap = cap;
                p.StrokeStartLineCap = cap;
                p.StrokeLineJoin = PenLineJoin.Round;
                p.Opacity = opacity;


                // "0" is the default dash value and means a solid line; any other string is turned
                // into a dash array by DashSerializer.
                if (dash != "0")
                {
                    p.StrokeDashArray = Helper.DashSerializer.Get(dash);
                }
            }
            // An empty link or the literal "Text" means the stored text is shown as it is. Any
            // other link is resolved from linkvalue and the designer, and the result is written
            // into the private field. That raises no PropertyChanged, but GetSql then saves the
            // resolved string in X13.
            if (string.IsNullOrEmpty(textlink) || textlink == "Text")
            {
                t.Text = text;
            }
            else
            {
                t.Text = Helper.ReferenceSerializer.ReferencePageSerializer(textlink, linkvalue, this.Designer, null);
                text = t.Text;
            }
            // Keeps the text block out of hit testing, so mouse hits land on the elements beneath
            // it.
            t.IsHitTestVisible = false;
            // Scale is added before rotation in the group. Because it is a LayoutTransform, the
            // layout measures the scaled and rotated size.
            ScaleTransform scale = new ScaleTransform();
            scale.ScaleX = sx;
            scale.ScaleY = sy;
            RotateTransform rotate = new RotateTransform();
            rotate.Angle = sweep;
            TransformGroup transform = new TransformGroup();
            transform.Children.Add(scale);
            transform.Children.Add(rotate);
            t.LayoutTransform = transform;
            // Stretch is turned into Center in the field itself, with no notification, so a later
            // GetSql saves Center.
            if (fontVertical == VerticalAlignment.Stretch) { fontVertical = VerticalAlignment.Center; }
            // Maps the element alignment onto TextAlignment. Stretch falls to the default case and
            // centers the lines, while t.HorizontalAlignment below still receives Stretch.
            switch (fontHorizontal)
            {
                case HorizontalAlignment.Center:

                    t.TextAlignment = TextAlignment.Center;
                    break;
                case HorizontalAlignment.Left:
                    t.TextAlignment = TextAlignment.Left;
                    break;
                case HorizontalAlignment.Right:
                    t.TextAlignment = TextAlignment.Right;
                    break;
                default:
                    t.TextAlignment = TextAlignment.Center;
                    break;
            }
            t.FontSize = fontSize;
            t.FontStyle = fontStyle;
            t.FontWeight = fontWeight;
            t.FontStretch = fontStretch;
            t.Foreground = fontColor;
            t.FontFamily = fontFamily;
            t.VerticalAlignment = fontVertical;
            t.HorizontalAlignment = fontHorizontal;
            t.TextWrapping = fontWrapping;
            // The second assignment wins: the text is inset by the stroke thickness on every side,
            // so a thickness of 2 leaves 2 units between the text and the box edge.
            t.Margin = new Thickness(0, 0, 0, 0);
            t.Margin = new Thickness(thickness);
            t.TextDecorations = Helper.TextDecorationConverter.Convert(fontDecoration);
            t.Background = Brushes.Transparent;

            // With Stretch.None the Viewbox does not rescale the text to fit; the text keeps its
            // FontSize and the scale and rotation above.
            v.Stretch = Stretch.None;
            v.Opacity = opacity;
            v.Height = rect.Height;
            v.Width = rect.Width;
            v.Margin = new Thickness(0, 0, 0, 0);

            // g2 takes the full box size, so the TextBlock's vertical and horizontal alignment are
            // measured against the whole rectangle.
            g2.Height = v.Height;
            g2.Width = v.Width;

            g2.Children.Add(t);
            v.Child = g2;

            g.Children.Add(p);
            g.Children.Add(v);

            // Places the grid at the normalized top-left corner inside its parent Canvas.
            Canvas.SetLeft(g, rect.Left);
            Canvas.SetTop(g, rect.Top);

            Visual = g;

            VirtualizingPanel.SetIsVirtualizing(Visual, true);
        }

        /// <summary>
        /// Returns the rectangle in page coordinates with the corner radii; GetHost below builds
        /// the same shape.
        /// </summary>
        public Path GetPath()
        {
            return Helper.ElementCreator.GetRectangle(points[0], points[1], rx, ry);
        }
        /// <summary>
        /// Same rectangle with zero radii, so its corners are square whatever RadiusX and RadiusY
        /// hold.
        /// </summary>
        public Path GetMouse()
        {
            return Helper.ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }
        public Path GetHost()
        {
            return Helper.ElementCreator.GetRectangle(points[0], points[1], rx, ry);
        }
        /// <summary>
        /// Takes the minimum and maximum over all points, so the corner order does not matter.
        /// Enumerable.Min throws InvalidOperationException if the list is empty.
        /// </summary>
        public Rect GetBounds()
        {
            double leftmost = points.Min(p => p.X);
            double topmost = points.Min(p => p.Y);
            double rightmost = points.Max(p => p.X);
            double bottommost = points.Max(p => p.Y);
            return new Rect(new Point(leftmost, topmost), new Point(rightmost, bottommost));
        }

        /// <summary>
        /// Goes through GetSql, so XML output and SQL storage share one field mapping.
        /// </summary>
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        public XElement GetXmlShort()
        {
            return Helper.XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }
        /// <summary>
        /// Column positions must match InitializeFromSql exactly. Numbers use the invariant
        /// culture, so 0.5 is written as "0.5" and never "0,5". Uid is stored empty and a new one
        /// is made on each load. Gid is "" for Guid.Empty, and locked becomes "1" or "".
        /// FontFamily.ToString gives the family source, such as "Arial", which the FontFamily
        /// constructor accepts back. Designer must be set because Pid is read from it.
        /// </summary>
        public Sql.SqlElement GetSql()
        {
            return new Sql.SqlElement
            {
                Type = Type,
                Pid = Designer.Pid,
                Uid = "",
                Gid = Gid == Guid.Empty ? "" : Gid.ToString(),
                Name = name,
                Points = Helper.PointSerializer.Serialize(points),
                Sequence = sequence,
                X01 = locked ? "1" : "",
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = thickness.ToString(CultureInfo.InvariantCulture),
                X04 = rx.ToString(CultureInfo.InvariantCulture),
                X05 = ry.ToString(CultureInfo.InvariantCulture),
                X06 = Helper.BrushSerializer.Serialize(stroke),
                X07 = Helper.BrushSerializer.Serialize(fill),
                X08 = (dash.ToString()),
                X09 = Helper.PenSettingsSerializer.SerializePenLineCap(cap),
                X10 = sweep.ToString(CultureInfo.InvariantCulture),
                X11 = sx.ToString(CultureInfo.InvariantCulture),
                X12 = sy.ToString(CultureInfo.InvariantCulture),
                X13 = text,
                X14 = fontSize.ToString(CultureInfo.InvariantCulture),
                X15 = Helper.FontSerializer.StyleSerialize(fontStyle),
                X16 = Helper.FontSerializer.WeightSerialize(fontWeight),
                X17 = Helper.FontSerializer.StretchSerialize(fontStretch),
                X18 = Helper.BrushSerializer.Serialize(fontColor),
                X19 = fontFamily.ToString(),
                X20 = Helper.FontSerializer.HorizontalAlignmentSerialize(fontHorizontal),
                X21 = Helper.FontSerializer.VerticalAlignmentSerialize(fontVertical),
                X22 = Helper.FontSerializer.DecorationSerialize(fontDecoration),
                X23 = Helper.FontSerializer.TextWrappingSerialize(fontWrapping),
                X24 = textlink.ToString(),
                X25 = linkvalue.ToString()
            };
        }

        /// <summary>
        /// Creates at most one Host, in Fill mode; further calls do nothing while one exists.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null)
            {
                Host = new Host(Designer, this, true, Enums.HostMode.Fill);
            }
        }
        /// <summary>
        /// Calls Remove on the host before dropping the reference, so a later Host_Add builds a new
        /// one.
        /// </summary>
        public void Host_Remove()
        {
            if (Host != null)
            {
                Host.Remove();
                Host = null;
            }
        }
        public void Host_Update()
        {
            Host?.Update();
        }

        public void Host_SingleClick()
        {

        }
        /// <summary>
        /// Opens the TextEdit dialog modally with the current text in a ShareWindow. When it
        /// closes, Share1 goes back through the Text setter, which raises a change and a host
        /// refresh even if the text did not change.
        /// </summary>
        public void Host_DoubleClick()
        {
            Helper.ShareWindow shared = new Helper.ShareWindow();
            shared.Share1 = Text;
            TextEdit edit = new TextEdit(ref shared, fontHorizontal, fontVertical);
            edit.ShowDialog();
            Text = shared.Share1;
        }


        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }
        /// <summary>
        /// Creates one handle per point in the same order, so MovePoints[i] matches Points[i] in
        /// MovePoints_Changed and MovePoints_Update. Nothing happens if the handles already exist.
        /// Each handle is subscribed only after MovePoint_Add.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();

                for (int i = 0; i < Points.Count; i++)
                {
                    MovePoint mp = new MovePoint(Designer, this, Coloring, true, Points[i], true);
                    MovePoints.Add(mp);
                    mp.MovePoint_Add();
                    mp.PropertyChanged += MovePoints_Changed;
                }
            }
        }
        /// <summary>
        /// Each handle is unsubscribed before it is removed, so a removed handle can no longer
        /// write into Points.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (MovePoint movePoint in MovePoints)
                {
                    movePoint.PropertyChanged -= MovePoints_Changed;
                    movePoint.MovePoint_Remove();
                }

                MovePoints = null;
            }
        }
        /// <summary>
        /// Detaches the handler while setting each Position. Otherwise the handle's own change
        /// event would run MovePoints_Changed and copy positions back mid-loop. Index i must exist
        /// in Points for every handle.
        /// </summary>
        public void MovePoints_Update()
        {

            if (MovePoints != null)
            {

                for (int i = 0; i < MovePoints.Count; i++)
                {
                    MovePoints[i].PropertyChanged -= MovePoints_Changed;

                    MovePoints[i].Position = Points[i];

                    MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }

        }
        /// <summary>
        /// Reacts only to "Position" and copies every handle position into Points by index. The
        /// HeightSize and WidthSize notifications also reach Host_Single_Update and
        /// Selection_Points_Update through OnPropertyChanged, so those designer calls run again
        /// below.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {

                for (int i = 0; i < MovePoints.Count; i++)
                {
                    Points[i] = MovePoints[i].Position;
                }
                Host_Update();
                OnPropertyChanged("HeightSize");
                OnPropertyChanged("WidthSize");

                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        public void Remove()
        {

        }

        /// <summary>
        /// A new Guid is made by each constructor and is never persisted.
        /// </summary>
        [Display(AutoGenerateField = false)]
        [ReadOnly(true)]
        public Guid Uid { get; set; }

        /// <summary>
        /// Guid.Empty means no group; it is saved as "" and read back as Guid.Empty.
        /// </summary>
        [Display(AutoGenerateField = false)]
        [ReadOnly(true)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public Enums.xType Type { get; set; }
        [Display(AutoGenerateField = false)]
        public Enums.xUpdateType UpdateType { get; set; }

        /// <summary>
        /// Private backing members are written directly by the initializers and by GetVisual, which
        /// skips PropertyChanged and the designer refresh.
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
        private HorizontalAlignment fontHorizontal { get; set; }
        private VerticalAlignment fontVertical { get; set; }
        private Enums.DecorationCustom fontDecoration { get; set; }

        private string textlink { get; set; }
        private string linkvalue { get; set; }
        private TextWrapping fontWrapping { get; set; }

        private double rx { get; set; }
        private double ry { get; set; }
        private double sweep { get; set; }
        private double sx { get; set; }
        private double sy { get; set; }
        private double thickness { get; set; }
        private Brush stroke { get; set; }
        private Brush fill { get; set; }
        private string dash { get; set; }
        private PenLineCap cap { get; set; }
        private int sequence { get; set; }
        /// <summary>
        /// Holds the two box corners; index 0 and index 1 are the only ones the dimension and
        /// rendering code read.
        /// </summary>
        private List<Point> points { get; set; }

        /// <summary>
        /// Every public setter below stores the value and then calls OnPropertyChanged with no
        /// equality check, so assigning the same value still notifies and refreshes the host.
        /// </summary>
        [Category("Basic")]
        public string Name
        {
            get { return name; }
            set
            {
                name = value; OnPropertyChanged("Name");
            }
        }

        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value; OnPropertyChanged("Selected");
            }
        }

        [Category("Basic")]
        public bool Locked
        {
            get { return locked; }
            set
            {
                locked = value; OnPropertyChanged("Locked");
            }
        }
        [Category("Text")]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value; OnPropertyChanged("Text");
            }
        }

        [Category("Text")]

        public string TextLink
        {
            get
            {
                return textlink;
            }
            set
            {
                textlink = value; OnPropertyChanged("TextLink");
            }
        }

        [Category("Text")]

        public string LinkValue
        {
            get
            {
                return linkvalue;
            }
            set
            {
                linkvalue = value; OnPropertyChanged("LinkValue");
            }
        }

        [Category("Font")]
        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value; OnPropertyChanged("FontSize");
            }
        }

        [Category("Font")]
        public FontStyle FontStyle
        {
            get
            {
                return fontStyle;
            }
            set
            {
                fontStyle = value; OnPropertyChanged("FontStyle");
            }
        }

        [Category("Font")]
        public FontWeight FontWeight
        {
            get
            {
                return fontWeight;
            }
            set
            {
                fontWeight = value; OnPropertyChanged("FontWeight");
            }
        }

        [Category("Font")]
        public FontStretch FontStretch
        {
            get
            {
                return fontStretch;
            }
            set
            {
                fontStretch = value; OnPropertyChanged("FontStretch");
            }
        }

        [Category("Font")]
        public Brush FontColor
        {
            get
            {
                return fontColor;
            }
            set
            {
                fontColor = value; OnPropertyChanged("FontColor");
            }
        }

        [Category("Font")]
        public FontFamily FontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value; OnPropertyChanged("FontFamily");
            }
        }

        [Category("Font")]
        public HorizontalAlignment FontHorizontal
        {
            get
            {
                return fontHorizontal;
            }
            set
            {
                fontHorizontal = value; OnPropertyChanged("FontHorizontal");
            }
        }

        [Category("Font")]
        public VerticalAlignment FontVertical
        {
            get
            {
                return fontVertical;
            }
            set
            {
                fontVertical = value; OnPropertyChanged("FontVertical");
            }
        }

        [Category("Font")]
        public Enums.DecorationCustom FontDecoration
        {
            get
            {
                return fontDecoration;
            }
            set
            {
                fontDecoration = value; OnPropertyChanged("FontDecoration");
            }
        }

        [Category("Font")]
        public TextWrapping FontWrapping
        {
            get
            {
                return fontWrapping;
            }
            set
            {
                fontWrapping = value; OnPropertyChanged("FontWrapping");
            }
        }

        [Category("Style")]
        public double Opacity
        {
            get
            {
                return opacity;
            }
            set
            {
                opacity = value; OnPropertyChanged("Opacity");
            }
        }

        [Category("Style")]
        public double Thickness
        {
            get
            {
                return thickness;
            }
            set
            {
                thickness = value; OnPropertyChanged("Thickness");
            }
        }

        [Category("Style")]
        public double RadiusX
        {
            get
            {
                return rx;
            }
            set
            {
                rx = value; OnPropertyChanged("RadiusX");
            }
        }

        [Category("Style")]
        public double RadiusY
        {
            get
            {
                return ry;
            }
            set
            {
                ry = value; OnPropertyChanged("RadiusY");
            }
        }

        [Category("Style")]
        public Brush Stroke
        {
            get
            {
                return stroke;
            }
            set
            {
                stroke = value; OnPropertyChanged("Stroke");
            }
        }
        [Category("Style")]
        public Brush Fill
        {
            get
            {
                return fill;
            }
            set
            {
                fill = value; OnPropertyChanged("Fill");
            }
        }

        [Category("Style")]
        public string Dash
        {
            get
            {
                return dash;
            }
            set
            {
                dash = value; OnPropertyChanged("Dash");
            }
        }

        [Category("Style")]
        public PenLineCap Cap
        {
            get
            {
                return cap;
            }
            set
            {
                cap = value; OnPropertyChanged("Cap");
            }
        }

        [Category("Style")]
        public double Sweep
        {
            get
            {
                return sweep;
            }
            set
            {
                sweep = value; OnPropertyChanged("Sweep");
            }
        }

        /// <summary>
        /// Notifies under the name "sx", and ScaleY under "sy", so a listener filtering by name
        /// must use those strings.
        /// </summary>
        [Category("Style")]
        public double ScaleX
        {
            get
            {
                return sx;
            }
            set
            {
                sx = value; OnPropertyChanged("sx");
            }
        }

        [Category("Style")]
        public double ScaleY
        {
            get
            {
                return sy;
            }
            set
            {
                sy = value; OnPropertyChanged("sy");
            }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get
            {
                return sequence;
            }
            set
            {
                sequence = value; OnPropertyChanged("Sequence");
            }
        }

        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get
            {
                return points;
            }
            set
            {
                points = value; OnPropertyChanged("Points");
            }
        }

        /// <summary>
        /// Signed size in page units: with Points (0,0) and (0,50) and a page scale of 2,
        /// HeightSize is 25; if Points[1] lies above Points[0] the result is negative.
        /// </summary>
        [Category("Info")]
        public double HeightSize
        {
            get => GetDimension(true);
            set => SetDimension(value, true);
        }

        [Category("Info")]
        public double WidthSize
        {
            get => GetDimension(false);
            set => SetDimension(value, false);
        }

        /// <summary>
        /// Returns 0 when there are fewer than two points; otherwise the difference between the
        /// corners along one axis is divided by the designer page scale.
        /// </summary>
        private double GetDimension(bool isHeight)
        {
            if (Points == null || Points.Count < 2) return 0;
            var delta = Point.Subtract(Points[1], Points[0]);
            double scale = Designer.DefaultPage.Scale;
            return (isHeight ? delta.Y : delta.X) / scale;
        }
        /// <summary>
        /// Moves only the second corner and keeps the other axis unchanged. With Points[0] at
        /// (10,10) and a scale of 2, setting WidthSize to 30 puts Points[1].X at 10 + 60 = 70.
        /// Fewer than two points leaves everything as it is.
        /// </summary>
        private void SetDimension(double value, bool isHeight)
        {
            if (Points == null || Points.Count < 2) return;
            double scale = Designer.DefaultPage.Scale;
            var delta = value * scale;
            var newPoint = new Point(
                isHeight ? Points[1].X : Points[0].X + delta,
                isHeight ? Points[0].Y + delta : Points[1].Y
            );
            Points[1] = newPoint;
            OnPropertyChanged(isHeight ? "HeightSize" : "WidthSize");
        }

        /// <summary>
        /// The placeholder corners (0,25) and (0,50) give a zero-width box until real points are
        /// assigned. dash "0" and textlink "Text" are the values GetVisual treats as solid line and
        /// literal text.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = Enums.xType.xTextbox;
            name = "";
            selected = false;
            locked = false;
            text = "Text";
            fontSize = 8;
            fontStyle = FontStyles.Normal;
            fontWeight = FontWeights.Normal;
            fontStretch = FontStretches.Normal;
            fontColor = Brushes.Black;
            fontFamily = new FontFamily("Arial");
            fontHorizontal = HorizontalAlignment.Left;
            fontVertical = VerticalAlignment.Top;
            fontDecoration = Enums.DecorationCustom.None;
            textlink = "Text";
            linkvalue = "";
            fontWrapping = TextWrapping.NoWrap;
            opacity = 1;
            thickness = 1;
            rx = 0;
            ry = 0;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            dash = "0";
            cap = PenLineCap.Round;
            sx = 1;
            sy = 1;
            sweep = 0;
            sequence = 0;
            points = new List<Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));
        }

        /// <summary>
        /// Reverses GetSql column by column. double.Parse throws on empty or non-numeric columns,
        /// and new Guid throws on a malformed Gid, so a bad record fails part-way through
        /// construction.
        /// </summary>
        private void InitializeFromSql(Designer designer, Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Uid = Guid.NewGuid();
            // An empty string stands for no group, as GetSql writes it.
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = Enums.xType.xTextbox;
            name = sql.Name;
            locked = sql.X01 == "1";
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            rx = double.Parse(sql.X04, CultureInfo.InvariantCulture);
            ry = double.Parse(sql.X05, CultureInfo.InvariantCulture);
            stroke = Helper.BrushSerializer.Deserialize(sql.X06);
            fill = Helper.BrushSerializer.Deserialize(sql.X07);
            dash = sql.X08;
            cap = Helper.PenSettingsSerializer.DeserializePenLineCap(sql.X09);
            sequence = sql.Sequence;
            points = Helper.PointSerializer.Deserialize(sql.Points);
            // The offset is added only after deserializing, so the stored coordinates themselves
            // stay unshifted.
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
            sweep = double.Parse(sql.X10, CultureInfo.InvariantCulture);
            sx = double.Parse(sql.X11, CultureInfo.InvariantCulture);
            sy = double.Parse(sql.X12, CultureInfo.InvariantCulture);
            text = sql.X13;
            fontSize = double.Parse(sql.X14, CultureInfo.InvariantCulture);
            fontStyle = Helper.FontSerializer.StyleDeserialize(sql.X15);
            fontWeight = Helper.FontSerializer.WeightDeserialize(sql.X16);
            fontStretch = Helper.FontSerializer.StretchDeserialize(sql.X17);
            fontColor = Helper.BrushSerializer.Deserialize(sql.X18);
            fontFamily = new FontFamily(sql.X19);
            fontHorizontal = Helper.FontSerializer.HorizontalAlignmentDeserialize(sql.X20);
            fontVertical = Helper.FontSerializer.VerticalAlignmentDeserialize(sql.X21);
            fontDecoration = Helper.FontSerializer.DecorationDeserialize(sql.X22);
            fontWrapping = Helper.FontSerializer.TextWrappingDeserialize(sql.X23);
            textlink = sql.X24;
            linkvalue = sql.X25;
        }

        /// <summary>
        /// Reassigns every default that InitializeDefaults already set, then stores the designer
        /// and the two given corners in order.
        /// </summary>
        private void InitializeWithPoints(Designer designer, Point p1, Point p2)
        {
            this.Designer = designer;
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = Enums.xType.xTextbox;
            name = "";
            selected = false;
            locked = false;
            text = "Text";
            fontSize = 8;
            fontStyle = FontStyles.Normal;
            fontWeight = FontWeights.Normal;
            fontStretch = FontStretches.Normal;
            fontColor = Brushes.Black;
            fontFamily = new FontFamily("Arial");
            fontHorizontal = HorizontalAlignment.Left;
            fontVertical = VerticalAlignment.Top;
            fontDecoration = Enums.DecorationCustom.None;
            textlink = "Text";
            linkvalue = "";
            fontWrapping = TextWrapping.NoWrap;
            opacity = 1;
            thickness = 1;
            rx = 0;
            ry = 0;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            dash = "0";
            cap = PenLineCap.Round;
            sx = 1;
            sy = 1;
            sweep = 0;
            sequence = 0;
            points = new List<Point>();
            points.Add(p1);
            points.Add(p2);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event first, then asks the designer to redraw this element for every name
        /// except "Selected", so selection toggling does not redraw. HeightSize and WidthSize also
        /// update selection points and trigger Host_Single_Update a second time. Every designer
        /// call is skipped when Designer is null.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name != "Selected")
            {
                Designer?.Host_Single_Update(this);
            }
            if (name == "HeightSize" || name == "WidthSize")
            {
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }
    }
}
