/*
 * Implements a measuring-tape drawing element for a WPF designer canvas. It keeps three points:
 * two tape endpoints and a label anchor. It also keeps stroke and font settings, and renders them
 * into a Canvas holding a Path and a TextBlock. Each constructor first sets defaults, then either
 * takes two points from the designer or restores a saved SqlElement shifted by an offset. Public
 * setters raise PropertyChanged and, except for Selected, ask the designer to refresh this
 * element's host. When a drag handle's Position changes, all points are copied back and host,
 * distance and selection views are refreshed. GetSql writes the same X-numbered columns that
 * InitializeFromSql reads back.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Windows.Point;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Registers custom property-grid editors for the Text, Stroke, FontFamily and FontColor
    /// properties declared further down.
    /// </summary>
    [Editor("Text", typeof(CustomTextBoxEditor))]
    [Editor("Stroke", typeof(CustomColorPicker))]
    [Editor("FontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("FontColor", typeof(CustomColorPicker))]
    public class xTape : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
    {
        /// <summary>
        /// Owning designer. It supplies Pid for serialization and the page scale and unit for
        /// Distance, and it receives host refresh requests. The parameterless constructor leaves it
        /// null, which is why several calls go through ?.
        /// </summary>
        private Designer Designer;
        #region Properties
        /// <summary>
        /// Brush handed to every MovePoint created in MovePoints_Add. It is separate from the
        /// tape's own Stroke.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves Designer null and keeps the default three points.
        /// </summary>
        public xTape()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Defaults are set first so every style field has a value; then the two given endpoints
        /// replace the default point list.
        /// </summary>
        public xTape(Designer designer, Point p1, Point p2)
        {
            InitializeDefaults();
            InitializeWithPoints(designer, p1, p2);
        }

        /// <summary>
        /// Defaults are set first; InitializeFromSql then overwrites almost every field from the
        /// stored row.
        /// </summary>
        public xTape(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }
        #endregion

        #region Host
        [Display(AutoGenerateField = false)]
        public Host? Host { get; set; } = null;
        #endregion

        #region Visual
        [Display(AutoGenerateField = false)]
        public UIElement? Visual { get; set; } = null;
        #endregion

        #region MovePoints
        [Display(AutoGenerateField = false)]
        public List<MovePoint>? MovePoints { get; set; } = null;
        #endregion

        #region Variables
        /// <summary>
        /// Container that becomes Visual. Block and Path are its only children and are created
        /// together with it in GetVisual.
        /// </summary>
        [Display(AutoGenerateField = false)] private Canvas? Grid { get; set; } = null;
        [Display(AutoGenerateField = false)] private TextBlock? Block { get; set; } = null;
        [Display(AutoGenerateField = false)] private Path? Path { get; set; } = null;
        #endregion

        #region Function - Visual
        /// <summary>
        /// Builds the canvas and its two children only on the first call; later calls reuse them
        /// and just restyle them through UpdateVisual.
        /// </summary>
        public void GetVisual()
        {
            if (Grid == null)
            {
                Grid = new Canvas();
                Block = new TextBlock();
                Path = new Path();
                Grid.Children.Add(Block);
                Grid.Children.Add(Path);
            }
            UpdateVisual();
            // Resets any render transform on the container so the drawn geometry sits at its raw
            // point coordinates.
            Grid.RenderTransform = Transform.Identity;
            Visual = Grid;
        }

        /// <summary>
        /// Pushes the current field values into the existing Path and TextBlock. It expects at
        /// least three points, because points[2] positions the label.
        /// </summary>
        public void UpdateVisual()
        {
            if (Path != null)
            {
                Path.Stroke = stroke;
                Path.Fill = Brushes.Transparent;
                Path.Opacity = opacity;
                Path.StrokeThickness = thickness;
                Path.StrokeEndLineCap = PenLineCap.Triangle;
                Path.StrokeDashCap = PenLineCap.Triangle;
                Path.StrokeStartLineCap = PenLineCap.Triangle;
                Path.StrokeLineJoin = PenLineJoin.Round;
                // The tape geometry comes from ElementCreator, which builds a vertical or a
                // horizontal shape from the same point list depending on orientation.
                if (orientation == TapeOrientation.Vertical)
                {
                    Path.Data = ElementCreator.GetTapeVertical(points).Data;
                }
                else
                {
                    Path.Data = ElementCreator.GetTapeHorizontal(points).Data;
                }
            }
            if (Block != null)
            {
                // In automatic mode the measured Distance replaces the text field too. GetSql then
                // saves the value that is actually shown rather than the older manual text.
                if (automatic == true)
                {
                    Block.Text = Distance;
                    text = Distance;
                }
                else
                {
                    Block.Text = text;
                }
                // A vertical tape turns its label 90 degrees. Because this is a LayoutTransform,
                // the TextBlock's measured width and height swap as well.
                RotateTransform rotateTransform = new RotateTransform();
                rotateTransform.Angle = 0;
                if (orientation == TapeOrientation.Vertical)
                {
                    rotateTransform.Angle = 90;
                }
                TransformGroup customRotateTransform = new TransformGroup();
                customRotateTransform.Children.Add(rotateTransform);
                Block.FontSize = fontSize;
                Block.FontStyle = fontStyle;
                Block.FontWeight = fontWeight;
                Block.FontStretch = fontStretch;
                Block.Foreground = fontColor;
                Block.FontFamily = fontFamily;
                Block.TextWrapping = TextWrapping.NoWrap;
                Block.Margin = new Thickness(0, 0, 0, 0);
                Block.Background = Brushes.Transparent;
                Block.Opacity = opacity;
                Block.LayoutTransform = customRotateTransform;
                Block.RenderTransformOrigin = new Point(0.5, 0.5);
                // The label's top-left corner is placed at the third point, the anchor set to the
                // midpoint by InitializeWithPoints.
                Canvas.SetLeft(Block, points[2].X);
                Canvas.SetTop(Block, points[2].Y);
            }
        }

        /// <summary>
        /// Returns a freshly built geometry each call rather than the Path held in the visual tree.
        /// </summary>
        public Path GetPath()
        {
            if (orientation == TapeOrientation.Vertical)
            {
                return BELDANOR.Helper.ElementCreator.GetTapeVertical(points);
            }
            else
            {
                return BELDANOR.Helper.ElementCreator.GetTapeHorizontal(points);
            }
        }

        public Path? GetMouse()
        {
            if (orientation == TapeOrientation.Vertical)
            {
                return BELDANOR.Helper.ElementCreator.GetTapeVertical(points);
            }
            else
            {
                return BELDANOR.Helper.ElementCreator.GetTapeHorizontal(points);
            }
        }

        public Path? GetHost()
        {
            if (orientation == TapeOrientation.Vertical)
            {
                return BELDANOR.Helper.ElementCreator.GetTapeVertical(points);
            }
            else
            {
                return BELDANOR.Helper.ElementCreator.GetTapeHorizontal(points);
            }
        }

        /// <summary>
        /// Axis-aligned box over all points, including the label anchor. On an empty list LINQ Min
        /// throws InvalidOperationException.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);
            var pTopLeft = new Point(minX, minY);
            var pBottomRight = new Point(maxX, maxY);
            return new Rect(pTopLeft, pBottomRight);
        }
        #endregion

        #region Functions - Exporting
        /// <summary>
        /// Full XML form of the same record GetSql builds.
        /// </summary>
        public XElement GetXml()
        {
            return (GetSql().GetXElement());
        }

        /// <summary>
        /// Short XML form, produced by the helper from the GetSql record.
        /// </summary>
        public XElement GetXmlShort()
        {
            return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }

        /// <summary>
        /// Numbers use InvariantCulture so InitializeFromSql can parse them back the same way on
        /// any machine locale. Booleans are stored as "1" or an empty string, and an empty Gid is
        /// stored as an empty string. Uid is written empty, and InitializeFromSql assigns a new one
        /// on load. Reading Designer.Pid requires Designer to be set.
        /// </summary>
        public SqlElement GetSql()
        {
            return new SqlElement
            {
                Type = Type,
                Pid = Designer.Pid,
                Uid = "",
                Gid = Gid == Guid.Empty ? "" : Gid.ToString(),
                Name = name,
                Points = PointSerializer.Serialize(points),
                Sequence = sequence,
                // Basic
                X01 = locked ? "1" : "",
                // Style
                X02 = opacity.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X03 = thickness.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X04 = BrushSerializer.Serialize(stroke),
                // Tape
                X12 = automatic ? "1" : "",
                X13 = text,
                X14 = fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X15 = FontSerializer.StyleSerialize(fontStyle),
                X16 = FontSerializer.WeightSerialize(fontWeight),
                X17 = FontSerializer.StretchSerialize(fontStretch),
                X18 = BrushSerializer.Serialize(fontColor),
                X19 = fontFamily.ToString(),
                X30 = TapeSerializer.SerializeOrientation(orientation)
            };
        }
        #endregion

        #region Functions - Host
        /// <summary>
        /// Creates the host only once; repeated calls while a host exists do nothing.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null)
            {
                Host = new Host(Designer, this, true, HostMode.Border);
            }
        }

        /// <summary>
        /// Asks the host to remove itself before the reference is dropped, so a later Host_Add
        /// starts a new one.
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

        public void Host_SingleClick() { }

        public void Host_DoubleClick() { }
        #endregion

        #region Functions - MovePointer
        /// <summary>
        /// Creates one handle per point, the label anchor included, at the same index.
        /// MovePoints_Changed relies on this index match.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    var pointer = new MovePoint(Designer, this, Coloring, true, Points[i], true);
                    MovePoints.Add(pointer);
                    pointer.MovePoint_Add();
                    // Subscribing after MovePoint_Add means handle creation does not feed
                    // positions back into Points.
                    pointer.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Each handle is unsubscribed before it is removed, so its removal cannot trigger
        /// MovePoints_Changed.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (var MovePoint in MovePoints)
                {
                    {
                        MovePoint.PropertyChanged -= MovePoints_Changed;
                        MovePoint.MovePoint_Remove();
                    }
                }
                MovePoints = null;
            }
        }

        /// <summary>
        /// The handler is detached while a handle is moved. Otherwise setting handle 0 would fire
        /// MovePoints_Changed, which copies every handle, including handles 1 and 2 that still hold
        /// old positions, back over Points before the loop reaches them.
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
        /// Reacts only to Position. It copies every handle position back into Points by index,
        /// editing the list in place. Points itself raises no change event here, so Size and
        /// Distance are announced explicitly.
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
                OnPropertyChanged("Size");
                OnPropertyChanged("Distance");
                // After Host_Update and the two notifications, the designer refreshes this
                // element's host and the selection's point display.
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }
        #endregion

        #region Functions - xMenu
        public void Remove()
        {

        }
        #endregion

        #region Properties - Hidden
        /// <summary>
        /// New GUID on every construction, including loading from SQL, so it is not kept across
        /// save and load.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }
        /// <summary>
        /// Guid.Empty round-trips through GetSql and InitializeFromSql as an empty string.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }
        #endregion

        #region Properties - Variables
        /// <summary>
        /// Backing values held as private auto-properties. Writing them directly, as the
        /// constructors and UpdateVisual do, raises no PropertyChanged and triggers no designer
        /// host refresh.
        /// </summary>
        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private double opacity { get; set; }
        private double thickness { get; set; }
        private Brush stroke { get; set; }
        private bool automatic { get; set; }
        private string text { get; set; }
        private double fontSize { get; set; }
        private FontStyle fontStyle { get; set; }
        private FontWeight fontWeight { get; set; }
        private FontStretch fontStretch { get; set; }
        private Brush fontColor { get; set; }
        private FontFamily fontFamily { get; set; }
        private TapeOrientation orientation { get; set; }
        private int sequence { get; set; }
        /// <summary>
        /// Index 0 and 1 are the tape endpoints, and index 2 is the label anchor.
        /// </summary>
        private List<Point> points { get; set; }
        #endregion

        #region Properties - Display
        /// <summary>
        /// Each public setter stores the value and raises a change named after itself. Through
        /// OnPropertyChanged this also asks the designer to refresh the host. None of these setters
        /// redraws the visual by itself.
        /// </summary>
        [Category("Basic")]
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }
        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                OnPropertyChanged("Selected");
            }
        }
        [Category("Basic")]
        public bool Locked
        {
            get { return locked; }
            set
            {
                locked = value;
                OnPropertyChanged("Locked");
            }
        }
        [Category("Style")]
        public double Opacity
        {
            get { return opacity; }
            set
            {
                opacity = value;
                OnPropertyChanged("Opacity");
            }
        }
        [Category("Style")]
        public double Thickness
        {
            get { return thickness; }
            set
            {
                thickness = value;
                OnPropertyChanged("Thickness");
            }
        }
        [Category("Style")]
        public Brush Stroke
        {
            get { return stroke; }
            set
            {
                stroke = value;
                OnPropertyChanged("Stroke");
            }
        }
        [Category("Font")]
        public double FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                OnPropertyChanged("FontSize");
            }
        }
        [Category("Font")]
        public FontStyle FontStyle
        {
            get { return fontStyle; }
            set
            {
                fontStyle = value;
                OnPropertyChanged("FontStyle");
            }
        }
        [Category("Font")]
        public FontWeight FontWeight
        {
            get { return fontWeight; }
            set
            {
                fontWeight = value;
                OnPropertyChanged("FontWeight");
            }
        }
        [Category("Font")]
        public FontStretch FontStretch
        {
            get { return fontStretch; }
            set
            {
                fontStretch = value;
                OnPropertyChanged("FontStretch");
            }
        }
        [Category("Font")]
        public Brush FontColor
        {
            get { return fontColor; }
            set
            {
                fontColor = value;
                OnPropertyChanged("FontColor");
            }
        }
        [Category("Font")]
        public FontFamily FontFamily
        {
            get { return fontFamily; }
            set
            {
                fontFamily = value;
                OnPropertyChanged("FontFamily");
            }
        }
        [Category("Tape")]
        public TapeOrientation Orientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
                OnPropertyChanged("Orientation");
            }
        }
        /// <summary>
        /// With Automatic on, a value set here is overwritten by Distance on the next UpdateVisual.
        /// </summary>
        [Category("Tape")]
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                OnPropertyChanged("Text");
            }
        }
        [Category("Tape")]
        public bool Automatic
        {
            get { return automatic; }
            set
            {
                automatic = value;
                OnPropertyChanged("Automatic");
            }
        }
        /// <summary>
        /// Computed on every read; it has no setter and raises no change of its own, so
        /// MovePoints_Changed announces it.
        /// </summary>
        [Category("Info")]
        [ReadOnly(true)]
        public string Distance
        {
            get { return GetFormattedDistance(); }
        }

        /// <summary>
        /// The difference along the orientation's axis is divided by the page scale and formatted
        /// with two decimals and the page unit. It keeps its sign: a horizontal tape from (60,0) to
        /// (10,0) at scale 2 gives (10-60)/2 = -25, shown as "-25.00" followed by the unit. Any
        /// other orientation value uses the straight-line length instead. With fewer than two
        /// points the result is "N/A". Reading the page requires Designer to be set.
        /// </summary>
        private string GetFormattedDistance()
        {
            if (Points.Count < 2)
            {
                return "N/A";
            }
            if (Orientation == TapeOrientation.Horizontal)
            {
                double distance = (Points[1].X - Points[0].X) / Designer.DefaultPage.Scale;
                return $"{distance:F2} {Designer.DefaultPage.Unit}";
            }
            else if (Orientation == TapeOrientation.Vertical)
            {
                double distance = (Points[1].Y - Points[0].Y) / Designer.DefaultPage.Scale;
                return $"{distance:F2} {Designer.DefaultPage.Unit}";
            }
            else
            {
                // Euclidean length: endpoints (0,0) and (30,40) give 50, which at scale 10 shows
                // as "5.00" followed by the unit.
                double dx = (Points[1].X - Points[0].X);
                double dy = (Points[1].Y - Points[0].Y);
                double distance = Math.Sqrt(dx * dx + dy * dy) / Designer.DefaultPage.Scale;
                return $"{distance:F2} {Designer.DefaultPage.Unit}";
            }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return sequence; }
            set
            {
                sequence = value;
                OnPropertyChanged("Sequence");
            }
        }
        /// <summary>
        /// Replacing the list raises Points, but edits made in place, as MovePoints_Changed makes
        /// them, do not.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return points; }
            set
            {
                points = value;
                OnPropertyChanged("Points");
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Sets the backing fields directly, so no notifications fire during construction.
        /// Orientation starts vertical, and automatic mode means the label shows the measured
        /// distance.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xTape;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1;
            stroke = Brushes.Black;
            text = "Text";
            automatic = true;
            fontSize = 8;
            fontStyle = FontStyles.Normal;
            fontWeight = FontWeights.Normal;
            fontStretch = FontStretches.Normal;
            fontColor = Brushes.Black;
            fontFamily = new FontFamily("Arial");
            orientation = TapeOrientation.Vertical;
            sequence = 0;
            // A vertical segment from (0,25) to (0,50), with the label anchor placed on the second
            // endpoint.
            points = new List<Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));
            points.Add(new Point(0, 50));
        }

        /// <summary>
        /// Reads each X column back in the layout GetSql writes. double.Parse and new Guid throw if
        /// a stored value is empty or malformed. Selected is not stored and stays false from the
        /// defaults.
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Uid = Guid.NewGuid();
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xTape;
            name = sql.Name;
            locked = (sql.X01 == "1");
            opacity = double.Parse(sql.X02, System.Globalization.CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, System.Globalization.CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            automatic = (sql.X12 == "1");
            text = sql.X13;
            fontSize = double.Parse(sql.X14, System.Globalization.CultureInfo.InvariantCulture);
            fontStyle = FontSerializer.StyleDeserialize(sql.X15);
            fontWeight = FontSerializer.WeightDeserialize(sql.X16);
            fontStretch = FontSerializer.StretchDeserialize(sql.X17);
            fontColor = BrushSerializer.Deserialize(sql.X18);
            fontFamily = new FontFamily(sql.X19);
            orientation = TapeSerializer.DeserializeOrientation(sql.X30);
            sequence = sql.Sequence;
            points = PointSerializer.Deserialize(sql.Points);
            // Every stored point is shifted by the same offset, the label anchor included. For
            // example, (10,20) with offset (5,-5) becomes (15,15).
            for (int i = 0; i < points.Count; i++) { points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY); }
        }

        /// <summary>
        /// Replaces the default list with the two endpoints plus a label anchor at their midpoint.
        /// For example, (0,0) and (100,40) give an anchor at (50,20).
        /// </summary>
        private void InitializeWithPoints(Designer designer, Point p1, Point p2)
        {
            this.Designer = designer;
            points = new List<Point>();
            points.Add(p1);
            points.Add(p2);
            points.Add(new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2));
        }
        #endregion

        #region NotifiePropertyChanged
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Every change except Selected also asks the designer to refresh the host. The exception
        /// keeps a plain selection toggle from triggering that refresh.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name != "Selected")
            {
                Designer?.Host_Single_Update(this);
            }
        }
        #endregion
    }
}
