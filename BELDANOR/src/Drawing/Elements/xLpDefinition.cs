/*
 * A drawing element for the designer that marks one point with a short diagonal stroke and can
 * show two text labels beside it, one for the gauge and one for the description. Each constructor
 * first applies defaults, then either takes a single mouse point or reads a stored SqlElement;
 * GetSql writes the same fields back into the same slots. GetVisual builds a Grid holding the
 * stroke canvas and two label canvases, refreshes style, stroke and labels from the global
 * resource cache, and places the Grid at the first point. The setters report changes through
 * OnPropertyChanged, which can also re-read the style and ask the Designer to refresh this
 * element. Move points mirror Points by index and write dragged positions back into the list.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Each attribute pairs a property name with CustomDropDownLoop. The names match the
    /// LoopDefinitionTextOrientation, LoopDefinitionStyle and LoopGauge string properties declared
    /// below.
    /// </summary>
    [Editor("LoopDefinitionTextOrientation", typeof(CustomDropDownLoop))]
    [Editor("LoopDefinitionStyle", typeof(CustomDropDownLoop))]
    [Editor("LoopGauge", typeof(CustomDropDownLoop))]
    public class xLpDefinition : INotifyPropertyChanged, ISelect, IElement, ILoop, ILoopSave
    {
        #region pros

        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Fuchsia;
        [Category("Basic"), Display(AutoGenerateField = false)]
        public string Name { get; set; } = "";

        /// <summary>
        /// The label canvases and text blocks are created once per instance. GetVisual adds them to
        /// the Grid only on the call that creates the Grid, and UpdateTextOrientation restyles them
        /// in place.
        /// </summary>
        private Canvas CanvasLoopGauge { get; set; } = new Canvas();
        private TextBlock TextBlockLoopGauge { get; set; } = new TextBlock();
        private Canvas CanvasLoopPaint { get; set; } = new Canvas();
        private TextBlock TextBlockLoopPaint { get; set; } = new TextBlock();
        #endregion
        /// <summary>
        /// Set only by InitializeWithPoints and InitializeFromSql, so the parameterless constructor
        /// leaves it null. OnPropertyChanged and MovePoints_Changed read it with ?., but GetSql and
        /// GetRefLoop read Pid from it directly and need a designer-built instance.
        /// </summary>
        private Designer Designer;

        #region consts



        /// <summary>
        /// Applies the defaults only, which gives a single point at (0,25) and no designer.
        /// </summary>
        public xLpDefinition()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Used when the element is placed with the mouse. The default point list is replaced by a
        /// list holding only p1.
        /// </summary>
        public xLpDefinition(Designer designer, Point p1)
        {
            InitializeDefaults();
            InitializeWithPoints(designer, p1);
        }

        /// <summary>
        /// Used when a drawing is loaded. Every stored point is shifted by the offsets.
        /// </summary>
        public xLpDefinition(Designer designer, Sql.SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }
        #endregion
        #region IElement
       
        [Display(AutoGenerateField = false)]
        public Host? Host { get; set; }
        [Display(AutoGenerateField = false)]
        public UIElement? Visual { get; set; }
        [Display(AutoGenerateField = false)]
        public List<MovePoint>? MovePoints { get; set; }
        [Display(AutoGenerateField = false)]
        public Point MovePoint { get; set; }
        [Display(AutoGenerateField = false)]
        private Grid? Grid { get; set; }
        [Display(AutoGenerateField = false)]
        private Canvas? Canvas { get; set; }

        /// <summary>
        /// This may be called repeatedly. The Canvas and Grid are built on the first call and
        /// reused afterwards, while style, stroke, labels and position are recomputed on every
        /// call. Children are added in the order stroke, gauge, paint, and a Grid draws later
        /// children on top, so both labels appear above the stroke.
        /// </summary>
        public void GetVisual()
        {
            if (Canvas == null)
            {
                Canvas = new Canvas();
                // Sets the centre of the stroke canvas as its transform origin.
                Canvas.RenderTransformOrigin = new Point(0.5, 0.5);
                Canvas.Margin = new Thickness(0, 0, 0, 0);
            }

            // Building the Grid only once matters because WPF throws if a child that already has a
            // parent is added to another panel. A second pass would try to add the label canvases
            // again.
            if (Grid == null)
            {
                Grid = new Grid();
                Grid.Children.Add(Canvas);
                Grid.Children.Add(CanvasLoopGauge);
                CanvasLoopGauge.Children.Add(TextBlockLoopGauge);
                Grid.Children.Add(CanvasLoopPaint);
                CanvasLoopPaint.Children.Add(TextBlockLoopPaint);
            }

            // UpdateDefinitionStyle must run before UpdateVisual and UpdateTextOrientation,
            // because it sets thickness, which the path is drawn with, and description, which the
            // paint label then shows.
            UpdateDefinitionStyle();
            UpdateVisual();
            UpdateTextOrientation();

            #region Translation

            // The attached Left and Top values only take effect when the Grid's parent is a
            // Canvas. points must hold at least one entry. For example, with points[0] at (40,25)
            // the Grid's top-left sits at (40,25).
            Canvas.SetLeft(Grid, points[0].X);
            Canvas.SetTop(Grid, points[0].Y);
            // Clears any earlier transform, so the Grid's position comes only from Left and Top.
            Grid.RenderTransform = System.Windows.Media.Transform.Identity;

            #endregion

            // Visual is what the designer gets back, and it is the same Grid object on every call
            // after the first.
            Visual = Grid;
        }

        /// <summary>
        /// Does nothing until GetVisual has created the Canvas.
        /// </summary>
        public void UpdateVisual()
        {
            if (Canvas != null)
            {
                // Clearing first keeps repeated calls from stacking one path on top of another.
                Canvas.Children.Clear();

                #region path

                Path path = new Path();

                // The stroke shape comes from loopLook. thickness was last set by
                // InitializeDefaults or UpdateDefinitionStyle.
                path = GetPin(loopLook);
                path.StrokeThickness = thickness;
                path.StrokeEndLineCap = PenLineCap.Round;
                path.StrokeLineJoin = PenLineJoin.Round;
                path.StrokeStartLineCap = PenLineCap.Round;

                path.Fill = Brushes.Transparent;
                // The stroke colour is fixed to black here. The stroke and strokePrint values read
                // from the definition are not used by this method.
                path.Stroke = Brushes.Black;
                Canvas.Children.Add(path);
                #endregion
            }
        }

        #region path

        /// <summary>
        /// GetPath, GetMouse and GetHost each return a new circle of radius 3 centred on points[0].
        /// The geometry is identical in all three.
        /// </summary>
        public Path GetPath()
        {
            Path path = new Path();

            EllipseGeometry eg;

            eg = new EllipseGeometry(points[0], 3, 3);
            path.Data = eg;

            return path;
        }

        public Path GetMouse()
        {
            Path path = new Path();

            EllipseGeometry eg;

            eg = new EllipseGeometry(points[0], 3, 3);
            path.Data = eg;

            return path;
        }

        public Path GetHost()
        {
            Path path = new Path();

            EllipseGeometry eg;

            eg = new EllipseGeometry(points[0], 3, 3);
            path.Data = eg;

            return path;
        }

        /// <summary>
        /// Computes the box spanned by the smallest and largest X and Y in points. With the usual
        /// single point, for example (40,25), the result is a zero-size Rect at (40,25). On an
        /// empty list, LINQ Min throws InvalidOperationException.
        /// </summary>
        public Rect GetBounds()
        {
            double left = points.Min(p => p.X);
            double top = points.Min(p => p.Y);
            double right = points.Max(p => p.X);
            double bottom = points.Max(p => p.Y);
            return new Rect(new Point(left, top), new Point(right, bottom));
        }
        #endregion

        /// <summary>
        /// Both XML forms are built from the SqlElement returned by GetSql, so they carry the same
        /// field slots.
        /// </summary>
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        public XElement GetXmlShort()
        {
            return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }

        /// <summary>
        /// Slot layout is X01 for the lock flag ("1" or ""), X10 for the gauge, X11 for the style
        /// name, X12 for the text orientation name and X13 for the serialized look.
        /// InitializeFromSql reads the same slots, so a change here has to be made there too. A
        /// Guid.Empty Gid is stored as "" and read back as Guid.Empty.
        /// </summary>
        public Sql.SqlElement GetSql()
        {
            return new Sql.SqlElement
            {
                Type = Type,
                Pid = Designer.Pid,
                Uid = Uid.ToString(),
                Gid = Gid == Guid.Empty ? "" : Gid.ToString(),
                Points = PointSerializer.Serialize(points),
                X01 = locked ? "1" : "",

                X10 = loopGauge.ToString(),
                X11 = loopDefinitionStyle.ToString(),
                X12 = loopDefinitionTextOrientation,
                X13 = LoopHelper.SerializeDefintionStyle(loopLook),
            };
        }

        /// <summary>
        /// Builds the reference record from the current gauge and style name, with the location
        /// taken from the first point and Sequence fixed at 0.
        /// </summary>
        public References.RefLoop GetRefLoop()
        {
            return new References.RefLpDefinition
            {
                Pid = Designer.Pid,
                Uid = Uid,
                Generated = "",
                LoopGauge = loopGauge,
                LoopDefinitionStyle = loopDefinitionStyle,
                Sequence = 0,
                LoopLocation = points[0],
            };
        }

        public void LoopSetDefault()
        {
            LoopUnique = 0;
        }

        public void LoopSetDefinition(xLpDefinition loopDefinition)
        {

        }

        /// <summary>
        /// Builds a frozen geometry group holding one straight segment from (-2,2) to (2,-2),
        /// centred on the stroke canvas origin.
        /// </summary>
        public static Path GetPin(LoopDefintionStyle style)
        {
            Path path = new Path();
            GeometryGroup gg = new GeometryGroup();

            if (style == LoopDefintionStyle.Line)
            {
                Geometry g2 = Geometry.Parse("M-2,2 L2,-2");
                gg.Children.Add(g2);
            }
            else
            {
                Geometry g2 = Geometry.Parse("M-2,2 L2,-2");
                gg.Children.Add(g2);
            }
            // Freeze makes the geometry read-only, so WPF can share it without tracking changes.
            gg.Freeze();
            path.Data = gg;
            return path;
        }
        #endregion

        /// <summary>
        /// Creates the host in Fill mode only when none exists, so repeated calls keep the first
        /// host.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null)
            {
                Host = new Host(Designer, this, true, HostMode.Fill);
            }
        }

        /// <summary>
        /// Removes the host and clears the reference, which lets a later Host_Add create a new one.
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
            // Does nothing while no host exists.
            Host?.Update();
        }

        public void Host_SingleClick()
        {

        }

        public void Host_DoubleClick()
        {

        }

        /// <summary>
        /// Creates one handle per entry in Points, in the same index order. MovePoints_Update and
        /// MovePoints_Changed depend on that index alignment. Calling this again while handles
        /// exist has no effect.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    var m = new MovePoint(Designer, this, Coloring, true, Points[i], false);
                    MovePoints.Add(m);

                    m.MovePoint_Add();
                    // The handler is attached after MovePoint_Add has run, so only later Position
                    // changes reach MovePoints_Changed.
                    m.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                // Each handler is detached before its handle is removed, so no late event can
                // reach MovePoints_Changed.
                foreach (MovePoint m in MovePoints)
                {
                    m.PropertyChanged -= MovePoints_Changed;
                    m.MovePoint_Remove();
                }
                // Setting the list to null lets MovePoints_Add rebuild it.
                MovePoints = null;
            }
        }

        /// <summary>
        /// Copies Points into the handles by index, so MovePoints must not have more entries than
        /// Points.
        /// </summary>
        public void MovePoints_Update()
        {
            if (MovePoints != null)
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    // The handler is detached while Position is written. Otherwise this sync would
                    // fire MovePoints_Changed, copy the values straight back and trigger the
                    // designer refreshes.
                    MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    MovePoints[i].Position = Points[i];
                    MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Runs when a handle's Position changes and copies every handle's position into Points by
        /// index. Writing the list items directly bypasses the Points setter, so no "Points"
        /// notification is raised. For example, dragging handle 0 to (60,30) sets points[0] to
        /// (60,30), which the next GetVisual uses as the Grid position.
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
                // Raising "Size" also passes through OnPropertyChanged, which calls
                // Host_Single_Update again because the name is not "Selected".
                OnPropertyChanged("Size");
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        public void Remove()
        {

        }

        #region ISelect
        /// <summary>
        /// InitializeFromSql assigns a new Guid, so the Uid is not restored from storage and every
        /// load produces a fresh identity.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }
        /// <summary>
        /// Guid.Empty means no value here, and it is saved as an empty string in GetSql.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        private bool selected { get; set; }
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

        private bool locked { get; set; }
        [Display(AutoGenerateField = false)]
        public bool Locked
        {
            get { return locked; }
            set
            {
                locked = value;
                OnPropertyChanged("Locked");
            }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        [Display(AutoGenerateField = false)]
        public List<Point> points { get; set; }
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

        /// <summary>
        /// The backing field is written by UpdateDefinitionStyle without raising "Thickness".
        /// UpdateVisual reads it as the stroke width.
        /// </summary>
        private double thickness { get; set; }
        [Display(AutoGenerateField = false)]
        public double Thickness
        {
            get { return thickness; }
            set
            {
                thickness = value;
                OnPropertyChanged("Thickness");
            }
        }

        [Display(AutoGenerateField = false)]
        public Brush? stroke { get; set; }
        [Display(AutoGenerateField = false)]
        public Brush? Stroke
        {
            get { return stroke; }
            set
            {
                stroke = value;
                OnPropertyChanged("Stroke");
            }
        }

        /// <summary>
        /// Filled from the definition's print stroke.
        /// </summary>
        private Brush? strokePrint { get; set; }
        [Display(AutoGenerateField = false)]
        public Brush? StrokePrint
        {
            get { return strokePrint; }
            set
            {
                strokePrint = value;
                OnPropertyChanged("StrokePrint");
            }
        }

        /// <summary>
        /// Filled from the definition; UpdateVisual does not read it.
        /// </summary>
        private string dash { get; set; }
        [Display(AutoGenerateField = false)]
        public string Dash
        {
            get { return dash; }
            set
            {
                dash = value;
                OnPropertyChanged("Dash");
            }
        }

        /// <summary>
        /// Used as the text of the paint label. UpdateDefinitionStyle replaces it with the
        /// definition's description whenever a definition or the "*" fallback is found.
        /// </summary>
        private string description { get; set; }
        [Display(AutoGenerateField = false)]
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }
        #endregion

        #region ILoop
        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; }

        private string loopGauge { get; set; }
        [Category("Basic")]
        public string LoopGauge
        {
            get { return loopGauge; }
            set
            {
                loopGauge = value;
                OnPropertyChanged("LoopGauge");
            }
        }

        private string loopDefinitionStyle { get; set; }
        [Category("Basic")]
        public string LoopDefinitionStyle
        {
            get { return loopDefinitionStyle; }
            set
            {
                loopDefinitionStyle = value;
                OnPropertyChanged("LoopDefinitionStyle");
            }
        }

        private string loopDefinitionTextOrientation { get; set; }
        [Category("Style")]
        public string LoopDefinitionTextOrientation
        {
            get { return loopDefinitionTextOrientation; }
            set
            {
                loopDefinitionTextOrientation = value;
                OnPropertyChanged("LoopDefinitionTextOrientation");
            }
        }

        private LoopDefintionStyle loopLook { get; set; }
        [Category("Style")]
        public LoopDefintionStyle LoopLook
        {
            get { return loopLook; }
            set
            {
                loopLook = value;
                OnPropertyChanged("LoopLook");
            }
        }

        [Display(AutoGenerateField = false)]
        public int LoopUnique { get; set; }
        [Display(AutoGenerateField = false)]
        public string? LoopPins { get; set; }
        #endregion

        /// <summary>
        /// Runs first in every constructor, so the other initializers only replace what they set.
        /// Reading the global cache here means the cache object has to exist before any element is
        /// constructed.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xLpDefinition;
            selected = false;
            locked = false;

            points = new List<Point>();
            points.Add(new Point(0, 25));

            thickness = 1;
            stroke = Brushes.Black;
            strokePrint = Brushes.Black;
            dash = "0";

            description = "";
            loopDefinitionStyle = "";
            loopGauge = "1mm²";
            loopLook = LoopDefintionStyle.Line;
            loopDefinitionTextOrientation = "";
            // The default orientation is the name of the first TorLoopDefinition in the cached
            // Orientations. If none exists, it stays an empty string.
            var firstElement = Cache.G_CacheResources.G.xItemResourceTextOrientations.Orientations.OfType<BELDANOR.References.TorLoopDefinition>().FirstOrDefault();
            if (firstElement != null)
            {
                loopDefinitionTextOrientation = firstElement.Name;
            }
        }

        /// <summary>
        /// Used for loading drawing.
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="sql"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        private void InitializeFromSql(Designer designer, Sql.SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;
            // A new identity is generated instead of reading one from sql.
            Uid = Guid.NewGuid();
            // A non-empty Gid string that is not a valid Guid makes the Guid constructor throw
            // FormatException.
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            locked = sql.X01 == "1";
            points = PointSerializer.Deserialize(sql.Points);
            // Shifts each stored point by the offsets. For example, (10,5) with offsets (100,0)
            // becomes (110,5).
            for (int j = 0; j < points.Count; j++)
            {
                points[j] = new Point(points[j].X + offsetX, points[j].Y + offsetY);
            }

            loopGauge = sql.X10;
            loopDefinitionStyle = sql.X11;
            loopDefinitionTextOrientation = sql.X12;
            // Description, thickness, dash and strokes are not read from storage. GetVisual fills
            // them from the style definition when it calls UpdateDefinitionStyle.
            loopLook = LoopHelper.DeserializeDefintionStyle(sql.X13);
        }

        /// <summary>
        /// Used for adding new element with a mouse.
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="p1"></param>
        private void InitializeWithPoints(Designer designer, Point p1)
        {
            Designer = designer;
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            selected = false;
            locked = false;

            // Replaces the default list with the single mouse point. All other fields keep the
            // values set by InitializeDefaults.
            points = new List<Point>();
            points.Add(p1);
        }
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is raised before the style refresh. A listener handling a
        /// "LoopDefinitionStyle" change therefore still sees the previous description and
        /// thickness.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            // UpdateDefinitionStyle writes backing fields only, so this refresh raises no further
            // events and cannot recurse.
            if (name == "LoopDefinitionStyle") { UpdateDefinitionStyle(); }

            // Every change except selection asks the designer to refresh this element, if a
            // designer is set.
            if (name != "Selected")
            {
                Designer?.Host_Single_Update(this);
            }
        }
        #endregion

        /// <summary>
        /// Looks up the orientation by name in the cached Tendencies and casts the match to
        /// TorLoopDefinition. If there is no match, or the match is another type, both labels are
        /// hidden. Otherwise each label is styled and placed separately, according to its own
        /// visible flag.
        /// </summary>
        private void UpdateTextOrientation()
        {

            var textOrientation = BELDANOR.Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                .FirstOrDefault(x => x.Name == loopDefinitionTextOrientation) as References.TorLoopDefinition;
            if (textOrientation != null)
            {
                if (textOrientation.GaugeVisible)
                {
                    TextBlockLoopGauge.Background = textOrientation.GaugeFontBackground;
                    TextBlockLoopGauge.Opacity = 1;
                    TextBlockLoopGauge.Foreground = textOrientation.GaugeFontColor;
                    TextBlockLoopGauge.FontSize = textOrientation.GaugeFontSize;
                    TextBlockLoopGauge.FontFamily = textOrientation.GaugeFontFamily;
                    TextBlockLoopGauge.FontStyle = textOrientation.GaugeFontStyle;
                    TextBlockLoopGauge.FontStretch = textOrientation.GaugeFontStretch;
                    TextBlockLoopGauge.FontWeight = textOrientation.GaugeFontWeight;
                    TextBlockLoopGauge.Text = loopGauge;
                    TextBlockLoopGauge.TextWrapping = TextWrapping.NoWrap;
                    TextBlockLoopGauge.TextDecorations = null;

                    #region Measure and arrange

                    // Measuring with infinite space gives the text its natural single-line width.
                    // Arrange then gives the TextBlock that size, so ActualWidth can be used for
                    // alignment below.
                    TextBlockLoopGauge.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockLoopGauge.Arrange(new Rect(TextBlockLoopGauge.DesiredSize));
                    #endregion
                    #region Adjust to the dock and offset

                    // The dock value is converted into the canvas's vertical and horizontal
                    // alignment inside the Grid.
                    CanvasLoopGauge.VerticalAlignment = AdjustPositionHelper.Vertical(textOrientation.GaugeDock);
                    CanvasLoopGauge.HorizontalAlignment = AdjustPositionHelper.Horizontal(textOrientation.GaugeDock);

                    var translate = new TranslateTransform();
                    translate.X = textOrientation.GaugeOffsetX;
                    translate.Y = textOrientation.GaugeOffsetY;
                    var rotateTransform = new RotateTransform();
                    rotateTransform.Angle = textOrientation.GaugeRotation;
                    // The translate is added before the rotate, so the offset is applied first and
                    // the result is then rotated about the canvas centre.
                    var transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translate);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasLoopGauge.RenderTransform = transformGroup;
                    CanvasLoopGauge.RenderTransformOrigin = new Point(0.5, 0.5);
                    // The text is placed relative to the canvas origin. Left puts the text's right
                    // edge at the anchor, Center puts its middle there, and any other value starts
                    // the text at the anchor. For example, text 40 wide with Center gets Left -20.
                    switch (textOrientation.GaugeFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockLoopGauge, -TextBlockLoopGauge.ActualWidth); break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockLoopGauge, -TextBlockLoopGauge.ActualWidth / 2); break;
                        default:
                            Canvas.SetLeft(TextBlockLoopGauge, 0); break;
                    }

                    #endregion
                    TextBlockLoopGauge.UpdateLayout();
                    CanvasLoopGauge.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the canvas in the layout while not drawing it.
                    CanvasLoopGauge.Visibility = Visibility.Hidden;
                }


                if (textOrientation.PaintVisible)
                {
                    TextBlockLoopPaint.Background = textOrientation.PaintFontBackground;
                    TextBlockLoopPaint.Opacity = 1;
                    TextBlockLoopPaint.Foreground = textOrientation.PaintFontColor;
                    TextBlockLoopPaint.FontSize = textOrientation.PaintFontSize;
                    TextBlockLoopPaint.FontFamily = textOrientation.PaintFontFamily;
                    TextBlockLoopPaint.FontStyle = textOrientation.PaintFontStyle;
                    TextBlockLoopPaint.FontStretch = textOrientation.PaintFontStretch;
                    TextBlockLoopPaint.FontWeight = textOrientation.PaintFontWeight;
                    TextBlockLoopPaint.Text = description;
                    TextBlockLoopPaint.TextWrapping = TextWrapping.NoWrap;
                    TextBlockLoopPaint.TextDecorations = null;

                    #region Measure and arrange

                    // Same measure and arrange as the gauge label, so that ActualWidth holds the
                    // description's width.
                    TextBlockLoopPaint.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockLoopPaint.Arrange(new Rect(TextBlockLoopPaint.DesiredSize));
                    #endregion
                    #region Adjust to the dock and offset

                    CanvasLoopPaint.VerticalAlignment = AdjustPositionHelper.Vertical(textOrientation.PaintDock);
                    CanvasLoopPaint.HorizontalAlignment = AdjustPositionHelper.Horizontal(textOrientation.PaintDock);

                    var translate = new TranslateTransform();
                    translate.X = textOrientation.PaintOffsetX;
                    translate.Y = textOrientation.PaintOffsetY;
                    var rotateTransform = new RotateTransform();
                    rotateTransform.Angle = textOrientation.PaintRotation;
                    var transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translate);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasLoopPaint.RenderTransform = transformGroup;
                    CanvasLoopPaint.RenderTransformOrigin = new Point(0.5, 0.5);
                    // Uses the same alignment rule as the gauge label, applied to the paint
                    // settings.
                    switch (textOrientation.PaintFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockLoopPaint, -TextBlockLoopPaint.ActualWidth); break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockLoopPaint, -TextBlockLoopPaint.ActualWidth / 2); break;
                        default:
                            Canvas.SetLeft(TextBlockLoopPaint, 0); break;
                    }

                    #endregion
                    TextBlockLoopPaint.UpdateLayout();
                    CanvasLoopPaint.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasLoopPaint.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                CanvasLoopGauge.Visibility = Visibility.Hidden;
                CanvasLoopPaint.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Looks up the definition named by loopDefinitionStyle and falls back to the entry named
        /// "*". If neither exists, the previous description, thickness, dash and strokes are left
        /// as they were. It assigns backing fields directly, so none of these changes raises
        /// PropertyChanged.
        /// </summary>
        private void UpdateDefinitionStyle()
        {
            var definition = Cache.G_CacheResources.G.xItemResourceColor.Definitions.FirstOrDefault(x => x.Name == loopDefinitionStyle);
            if (definition != null)
            {
                description = definition.ContentDescription;
                thickness = definition.ContentThickness;
                dash = definition.ContentDash;
                stroke = definition.ContentStroke;
                strokePrint = definition.ContentPrintStroke;
            }
            else
            {
                definition = Cache.G_CacheResources.G.xItemResourceColor.Definitions.FirstOrDefault(x => x.Name == "*");

                if (definition != null)
                {
                    description = definition.ContentDescription;
                    thickness = definition.ContentThickness;
                    dash = definition.ContentDash;
                    stroke = definition.ContentStroke;
                    strokePrint = definition.ContentPrintStroke;
                }
            }
        }
    }
}
