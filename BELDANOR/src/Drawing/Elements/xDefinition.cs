/*
 * Draws a single-point marker element on a designer canvas: a short diagonal stroke with two
 * optional text labels, a gauge value and a description. Every constructor first fills defaults.
 * It then either binds to a clicked point or rebuilds from a stored SqlElement shifted by a paste
 * offset. GetVisual builds a Grid that stacks the stroke canvas and two label canvases. It pulls
 * thickness, stroke, dash and description from a named style in the shared resource cache and
 * docks the labels by a named text orientation. Setters raise change notifications that also push
 * the element back to the designer. GetSql packs the state into string columns, and move handles
 * write edited positions back into the point list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Cache;
using BELDANOR.DragDrop;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.References;
using BELDANOR.Sql;
using Path = System.Windows.Shapes.Path;
using Point = System.Windows.Point;

namespace BELDANOR.Drawing.Elements
{
    [Editor("DefinitionTextOrientation", typeof(CustomDropDownEditor))]
    [Editor("DefinitionStyle", typeof(CustomDropDownEditor))]
    public partial class xDefinition : INotifyPropertyChanged, ISelect
    {
        /// <summary>
        /// Set only by the designer-taking constructors; the parameterless one leaves it null.
        /// GetSql reads its Pid without a null check, so it needs an element built by one of those
        /// two constructors.
        /// </summary>
        private Designer Designer;

        /// <summary>
        /// Handed to each move handle created in MovePoints_Add; GetSql does not store it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Fuchsia;

        [Category("Basic")]
        [Display(AutoGenerateField = false)]
        public string Name { get; set; } = "";

        /// <summary>
        /// The gauge label pair is created eagerly so GetVisual can attach it to the Grid once; its
        /// text is definitionGauge.
        /// </summary>
        Canvas CanvasLoopGauge { get; set; } = new Canvas();
        TextBlock TextBlockLoopGauge { get; set; } = new TextBlock();

        /// <summary>
        /// The paint label pair shows description; UpdateTextOrientation styles and positions it
        /// the same way as the gauge label.
        /// </summary>
        Canvas CanvasLoopPaint { get; set; } = new Canvas();
        TextBlock TextBlockLoopPaint { get; set; } = new TextBlock();
      
        /// <summary>
        /// Only defaults apply here, so Designer stays null and points holds the single default
        /// point (0,25).
        /// </summary>
        public xDefinition() // for serialization and fake objects
        {
            InitializeDefaults();
        }

        /// <summary>
        /// InitializeWithPoints runs after the defaults and replaces the default point list with
        /// one holding p1.
        /// </summary>
        public xDefinition(Designer designer, Point p1) // normal constructor
        {
            InitializeDefaults();
            InitializeWithPoints(designer, p1);
        }

        /// <summary>
        /// Rebuilds from a stored row, moving each point by the offsets and giving the copy a fresh
        /// Uid.
        /// </summary>
        public xDefinition(Designer designer, SqlElement sql, double offsetX, double offsetY) // copy / paste constructor
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }
    }
    public partial class xDefinition: IElement
    {
        /// <summary>
        /// Null until Host_Add creates it, and null again after Host_Remove.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }
        /// <summary>
        /// Holds the Grid built by GetVisual; null before the first call.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }
        /// <summary>
        /// Null until MovePoints_Add; afterwards it holds one handle per entry of Points, at the
        /// same index.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }
        [Display(AutoGenerateField = false)]
        public Point MovePoint { get; set; }

        /// <summary>
        /// Created lazily in GetVisual; it stacks the stroke canvas and both label canvases in one
        /// cell, so the labels dock relative to the same area.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Grid Grid { get; set; }
        /// <summary>
        /// Holds only the stroke path. UpdateVisual checks it for null and so does nothing before
        /// GetVisual has run once.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Canvas Canvas { get; set; }
        /// <summary>
        /// Safe to call repeatedly: the Grid and its children are built only on the first call,
        /// because a WPF element that already has a parent cannot be added to a panel again. Each
        /// call then restyles, redraws and repositions the element.
        /// </summary>
        public void GetVisual()
        {
            if (Canvas == null)
            {
                Canvas = new Canvas();
                Canvas.RenderTransformOrigin = new Point(0.5, 0.5);
                Canvas.Margin = new Thickness(0, 0, 0, 0);
            }
            if (Grid == null)
            {
                Grid = new Grid();
                Grid.Children.Add(Canvas);
                Grid.Children.Add(CanvasLoopGauge);
                CanvasLoopGauge.Children.Add(TextBlockLoopGauge);
                Grid.Children.Add(CanvasLoopPaint);
                CanvasLoopPaint.Children.Add(TextBlockLoopPaint);
            }
            // Order matters here. UpdateDefinitionStyle refills thickness and stroke, which
            // UpdateVisual draws with, and description, which UpdateTextOrientation then copies
            // into the paint label. Running it later would draw the previous values.
            UpdateDefinitionStyle();
            UpdateVisual();
            UpdateTextOrientation();
            // positionering
            Canvas.SetLeft(Grid, points[0].X);
            Canvas.SetTop(Grid, points[0].Y);
            // Drops any transform left from an earlier call, so the position set above is the only
            // placement.
            Grid.RenderTransform = Transform.Identity;
            Visual = Grid;
        }

        /// <summary>
        /// Clears the canvas first so repeated calls keep exactly one path. The look, thickness and
        /// stroke come from the backing fields at the moment of the call.
        /// </summary>
        public void UpdateVisual()
        {
            if (Canvas != null)
            {
                Canvas.Children.Clear();
                var visual = new Path();
                // GetPin returns a new Path, so the instance created on the line above is
                // replaced.
                visual = GetPin(definitionLook);
                visual.StrokeThickness = thickness;
                visual.Stroke = stroke;

                visual.StrokeEndLineCap = PenLineCap.Round;
                visual.StrokeLineJoin = PenLineJoin.Round;
                visual.StrokeStartLineCap = PenLineCap.Round;

                visual.Fill = Brushes.Transparent;
                Canvas.Children.Add(visual);
            }
        }

        /// <summary>
        /// The three hit shapes are the same: a new circle of radius 3 (6 units across) around
        /// points[0] on each call. Because each is a new Path, a caller may add it to its own
        /// visual tree.
        /// </summary>
        public Path GetPath()
        {
            Path xPath = new Path();
            EllipseGeometry geometry = new EllipseGeometry(this.points[0], 3, 3);
            xPath.Data = geometry;
            return xPath;
        }
        public Path GetMouse()
        {
            Path xPath = new Path();
            EllipseGeometry geometry = new EllipseGeometry(this.points[0], 3, 3);
            xPath.Data = geometry;
            return xPath;
        }
        public Path GetHost()
        {
            Path xPath = new Path();
            EllipseGeometry geometry = new EllipseGeometry(this.points[0], 3, 3);
            xPath.Data = geometry;
            return xPath;
        }

        /// <summary>
        /// With the usual single point, min equals max and the result is a zero-size Rect at that
        /// point; for example, (10,20) gives Rect(10,20,0,0). Min throws InvalidOperationException
        /// on an empty list.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);
            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }

        /// <summary>
        /// Goes through GetSql, so it has the same need for a Designer.
        /// </summary>
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        /// <summary>
        /// This type has no short form of its own (see XmlDrawingSerializerHelper), so the caller
        /// receives null.
        /// </summary>
        public XElement GetXmlShort()
        {
            return null;
        }

        /// <summary>
        /// Maps state onto generic columns. InitializeFromSql reads back Points, X01 and X10–X13.
        /// It leaves X03–X05 unread, so after a load, thickness, dash and stroke come from the
        /// style when GetVisual runs UpdateDefinitionStyle. Uid is written empty because each load
        /// creates a new one.
        /// </summary>
        public SqlElement GetSql()
        {
            SqlElement xse = new SqlElement();
            xse.Type = Type;
            xse.Pid = this.Designer.Pid;
            xse.Uid = "";
            // An empty Guid round-trips as an empty string, matching the check in
            // InitializeFromSql.
            xse.Gid = Gid == Guid.Empty ? "" : Gid.ToString();
            xse.Points = PointSerializer.Serialize(points);
            // "1" marks locked, and any other value loads as unlocked.
            xse.X01 = locked ? "1" : "";
            // Invariant culture keeps the decimal point stable across locales, so 1.5 is stored as
            // "1.5" and not "1,5".
            xse.X03 = thickness.ToString(CultureInfo.InvariantCulture);
            xse.X04 = BrushSerializer.Serialize(stroke);
            xse.X05 = dash.ToString();
            xse.X10 = definitionGauge.ToString();
            xse.X11 = definitionStyle.ToString();
            // Stores the orientation by name; UpdateTextOrientation looks the entry up by that
            // name again.
            xse.X12 = definitionTextOrientation;
            xse.X13 = LoopHelper.SerializeDefintionStyle(definitionLook);
            return xse;
        }
        
    }
    public partial class xDefinition
    {
        public void LoopSetDefault()
        {
            this.Unique = 0;
        }

        public void LoopSetDefinition(xDefinition loopDefinition)
        {

        }
        /// <summary>
        /// Static, so it is usable without an instance. It draws a 4-unit-wide diagonal from (-2,2)
        /// to (2,-2), centred on the origin of the stroke canvas that GetVisual places at
        /// points[0].
        /// </summary>
        public static Path GetPin(LoopDefintionStyle style)
        {
            Path visual = new Path();
            GeometryGroup group = new GeometryGroup();
            if (style == LoopDefintionStyle.Line)
            {
                Geometry a = Geometry.Parse($"M-2,2 L2,-2");
                group.Children.Add(a);
            }
            else
            {
                Geometry a = Geometry.Parse($"M-2,2 L2,-2");
                group.Children.Add(a);
            }
            // Frozen geometry cannot change afterwards, and WPF can render it without tracking
            // changes.
            group.Freeze();
            visual.Data = group;
            return visual;
        }
    }
    public partial class xDefinition
    {
        /// <summary>
        /// The null guard keeps repeated calls from stacking several hosts on one element.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null)
            {
                Host = new Host(this.Designer, this, true, HostMode.Fill);
            }
        }
        public void Host_Remove()
        {
            // Remove runs before the reference is cleared, so Host_Add can later create a new
            // host.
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
        public void Host_DoubleClick()
        {

        }
        /// <summary>
        /// Creates one handle per point, in the same order. MovePoints_Update and
        /// MovePoints_Changed rely on that index match. The null guard prevents duplicate handles
        /// and duplicate subscriptions.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                this.MovePoints = new List<MovePoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    var movePoint = new MovePoint(this.Designer, this, Coloring, true, Points[i], false);
                    this.MovePoints.Add(movePoint);
                    movePoint.MovePoint_Add();
                    movePoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (var b in MovePoints)
                {
                    // Unsubscribes before removing each handle so that a detached handle cannot
                    // write into Points.
                    b.PropertyChanged -= MovePoints_Changed;
                    b.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }
        /// <summary>
        /// Pushes Points out to the handles. The handler is detached while Position is set so the
        /// change does not loop back through MovePoints_Changed into Points and the designer.
        /// Points needs at least as many entries as MovePoints.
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
        /// Reacts only to Position. It copies every handle back into Points, not just the sender.
        /// The "Size" notification also triggers Host_Single_Update through OnPropertyChanged, so
        /// the designer gets that call twice here.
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
                this.OnPropertyChanged("Size");
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }
    }
    public partial class xDefinition
    {
        public void Remove()
        {
            
        }
    }
    public partial class xDefinition //MEMBERS
    {
        /// <summary>
        /// Regenerated on every construction, including paste, and never written to storage.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }
        /// <summary>
        /// Guid.Empty means no group and is stored as an empty string.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        /// <summary>
        /// Setting this backing member directly raises no notification. Only the public Selected
        /// setter notifies, and OnPropertyChanged skips the designer update for it.
        /// </summary>
        bool selected { get; set; }
        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return this.selected; }
            set
            {
                this.selected = value;
                this.OnPropertyChanged(nameof(this.Selected));
            }
        }
        
        /// <summary>
        /// Persisted through X01 by GetSql.
        /// </summary>
        bool locked { get; set; }
        [Category("Basic")]
        [Display(AutoGenerateField = false)]
        public bool Locked
        {
            get { return this.locked;  }
            set
            {
                this.locked = value;
                this.OnPropertyChanged(nameof(this.Locked));
            }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        /// <summary>
        /// Public, and writes to it raise no notification. InitializeFromSql and MovePoints_Changed
        /// change it in place. The Points setter replaces the whole list and notifies.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> points { get; set; }
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get
            {
                return this.points;
            }
            set
            {
                this.points = value;
                OnPropertyChanged(nameof(this.Points));
            }
        }
        /// <summary>
        /// UpdateDefinitionStyle overwrites this whenever a style entry matches. A value set
        /// through Thickness therefore lasts only until the next DefinitionStyle change or
        /// GetVisual call. The same holds for stroke, dash and description.
        /// </summary>
        double thickness { get; set; }
        [Category("Style")]
        [Display(AutoGenerateField = false)]
        public double Thickness
        {
            get
            {
                return this.thickness;
            }
            set
            {
                this.thickness = value;
                OnPropertyChanged(nameof(this.Thickness));
            }
        }
        Brush stroke { get; set; }
        [Category("Style")]
        [Display(AutoGenerateField = false)]
        public Brush Stroke
        {
            get
            {
                return this.stroke;
            }
            set
            {
                this.stroke = value;
                OnPropertyChanged(nameof(this.Stroke));
            }
        }
        string dash { get; set; }

        [Category("Style")]
        [Display(AutoGenerateField = false)]
        public string Dash
        {
            get
            {
                return this.dash;
            }
            set
            {
                this.dash = value;
                OnPropertyChanged(nameof(this.Dash));
            }
        }
        /// <summary>
        /// Shown as the paint label text. It is not stored by GetSql; it is refilled from the style
        /// entry.
        /// </summary>
        string description { get; set; }

        [Category("Style")]
        [Display(AutoGenerateField = false)]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
                OnPropertyChanged(nameof(this.Description));
            }
        }
        [Category("Loop")]
        [Display(AutoGenerateField = false)]
        public Point Location { get; set; }

        /// <summary>
        /// Defaults to "1mm²". It is the gauge label text and is stored in X10.
        /// </summary>
        string definitionGauge { get; set; }
        [Category("Style")]
        public string DefinitionGauge
        {
            get
            {
                return this.definitionGauge;
            }
            set
            {
                this.definitionGauge = value;
                OnPropertyChanged(nameof(this.DefinitionGauge));
            }
        }
        /// <summary>
        /// The name looked up in the cached style definitions. Setting DefinitionStyle re-reads the
        /// style through OnPropertyChanged. A name with no match falls back to the entry named "*".
        /// </summary>
        string definitionStyle { get; set; }
        [Category("Style")]
        public string DefinitionStyle
        {
            get
            {
                return this.definitionStyle;
            }
            set
            {
                this.definitionStyle = value;
                OnPropertyChanged(nameof(this.DefinitionStyle));
            }
        }
        /// <summary>
        /// InitializeDefaults picks the first TorDefinition entry's name; the value is stored in
        /// X12.
        /// </summary>
        string definitionTextOrientation { get; set; }
        [Category("Style")]
        public string DefinitionTextOrientation
        {
            get
            {
                return this.definitionTextOrientation;
            }
            set
            {
                this.definitionTextOrientation = value;
                OnPropertyChanged(nameof(this.DefinitionTextOrientation));
            }
        }
        /// <summary>
        /// Chooses the pin geometry passed to GetPin, and is serialized through LoopHelper into
        /// X13.
        /// </summary>
        LoopDefintionStyle definitionLook { get; set; }
        [Category("Style")]
        public LoopDefintionStyle DefinitionLook
        {
            get
            {
                return this.definitionLook;
            }
            set
            {
                this.definitionLook = value;
                OnPropertyChanged(nameof(this.DefinitionLook));
            }
        }


        [Display(AutoGenerateField = false)]
        [Category("Loop")]
        public int Unique { get; set; }
        [Display(AutoGenerateField = false)]
        [Category("Loop")]
        public string Pins { get; set; }
    }
    public partial class xDefinition // INIT
    {
        /// <summary>
        /// Runs first in every constructor; the other init methods then overwrite part of what it
        /// sets.
        /// </summary>
        void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xDefinition;
            selected = false;
            locked = false;
            points = new List<Point>();
            // This default point survives only when the element is built with the parameterless
            // constructor.
            points.Add(new Point(0, 25));
            thickness = 1;
            stroke = Brushes.Black;
            dash = "0";
            Location = new Point();
            description = "";
            definitionStyle = "";
            definitionGauge = "1mm²";
            definitionLook = LoopDefintionStyle.Line;
            definitionTextOrientation = "";
            // Takes the first TorDefinition among the cached orientations. If there is none, the
            // orientation stays an empty string and UpdateTextOrientation will find no entry.
            var torDefinition = G_CacheResources.G.xItemResourceTextOrientations.Orientations.OfType<TorDefinition>().FirstOrDefault();
            if (torDefinition != null)
            {
                definitionTextOrientation = torDefinition.Name;
            }
        }
        /// <summary>
        /// Leaves selected, thickness, stroke, dash and description at their defaults until
        /// GetVisual applies the style.
        /// </summary>
        void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;

            Uid = Guid.NewGuid();
            // An empty string maps to Guid.Empty; any other text that is not a GUID makes the Guid
            // constructor throw FormatException.
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xDefinition;
            locked = sql.X01 == "1";
            points = PointSerializer.Deserialize(sql.Points);
            for (int i = 0; i < points.Count; i++)
            {
                // Shifts each stored point by the paste offset; for example, (100,40) with offsets
                // 20 and 20 becomes (120,60).
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
            definitionGauge = sql.X10;
            definitionStyle = sql.X11;
            definitionTextOrientation = sql.X12;
            definitionLook = LoopHelper.DeserializeDefintionStyle(sql.X13);
        }
        void InitializeWithPoints(Designer designer, Point p1)
        {
            this.Designer = designer;

            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xDefinition;
            selected = false;
            locked = false;
            // Replaces the default list, so the element holds exactly the clicked point.
            points = new List<Point>();
            points.Add(p1);
        }
    }
    public partial class xDefinition //INOTIFYPROPERTYCHANGED
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Subscribers hear of the change first, then a style change refreshes the backing fields,
        /// then the designer is told. UpdateDefinitionStyle writes fields directly, so it raises no
        /// further notifications for Thickness and the others. Selection changes skip the designer
        /// call, and a null Designer is tolerated.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name == nameof(DefinitionStyle))
            {
                UpdateDefinitionStyle();
            }
            if (name != nameof(this.Selected))
            {
                this.Designer?.Host_Single_Update(this);
            }
        }
    }
    public partial class xDefinition
    {
        /// <summary>
        /// Looks up the orientation by name among Tendencies and keeps it only if it is a
        /// TorDefinition. With no such entry, both labels are hidden. Otherwise each label is
        /// styled, measured, docked, offset and rotated on its own.
        /// </summary>
        void UpdateTextOrientation()
        {
            var Tor = (G_CacheResources.G.xItemResourceTextOrientations.Tendencies.Where(x => x.Name == definitionTextOrientation).FirstOrDefault() as TorDefinition);
            if (Tor != null)
            {
                if (Tor.GaugeVisible)
                {
                    TextBlockLoopGauge.Background = Tor.GaugeFontBackground;
                    TextBlockLoopGauge.Opacity = 1;
                    TextBlockLoopGauge.Foreground = Tor.GaugeFontColor;
                    TextBlockLoopGauge.FontSize = Tor.GaugeFontSize;
                    TextBlockLoopGauge.FontFamily = Tor.GaugeFontFamily;
                    TextBlockLoopGauge.FontStyle = Tor.GaugeFontStyle;
                    TextBlockLoopGauge.FontStretch = Tor.GaugeFontStretch;
                    TextBlockLoopGauge.FontWeight = Tor.GaugeFontWeight;
                    TextBlockLoopGauge.Text = definitionGauge;
                    TextBlockLoopGauge.TextWrapping = TextWrapping.NoWrap;
                    TextBlockLoopGauge.TextDecorations = null;


                    // Measure and Arrange give the block a real ActualWidth before it is rendered,
                    // which the alignment switch below needs.
                    TextBlockLoopGauge.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockLoopGauge.Arrange(new Rect(TextBlockLoopGauge.DesiredSize));

                    CanvasLoopGauge.VerticalAlignment = AdjustPositionHelper.Vertical(Tor.GaugeDock);
                    CanvasLoopGauge.HorizontalAlignment = AdjustPositionHelper.Horizontal(Tor.GaugeDock);

                    TranslateTransform translate = new TranslateTransform();
                    translate.X = Tor.GaugeOffsetX;
                    translate.Y = Tor.GaugeOffsetY;
                    RotateTransform rotate = new RotateTransform();
                    rotate.Angle = Tor.GaugeRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translate);
                    // The group applies the translation first and then rotates the result about
                    // the canvas centre. An offset of (10,0) with a rotation of 90 therefore ends
                    // up pointing down, not right.
                    transformGroup.Children.Add(rotate);
                    CanvasLoopGauge.RenderTransform = transformGroup;
                    CanvasLoopGauge.RenderTransformOrigin = new Point(.5, .5);
                    // Left puts the text's right edge at the canvas origin, and Center puts its
                    // middle there. Every other alignment starts the text at the origin. For a
                    // width of 40, Left gives -40 and Center gives -20.
                    switch (Tor.GaugeFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockLoopGauge, -TextBlockLoopGauge.ActualWidth);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockLoopGauge, -(TextBlockLoopGauge.ActualWidth / 2));
                            break;

                        default:
                            Canvas.SetLeft(TextBlockLoopGauge, 0);
                            break;
                    }
                    TextBlockLoopGauge.UpdateLayout();
                    CanvasLoopGauge.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasLoopGauge.Visibility = Visibility.Collapsed;
                }
                if (Tor.PaintVisible)
                {
                    TextBlockLoopPaint.Background = Tor.PaintFontBackground;
                    TextBlockLoopPaint.Opacity = 1;
                    TextBlockLoopPaint.Foreground = Tor.PaintFontColor;
                    TextBlockLoopPaint.FontSize = Tor.PaintFontSize;
                    TextBlockLoopPaint.FontFamily = Tor.PaintFontFamily;
                    TextBlockLoopPaint.FontStyle = Tor.PaintFontStyle;
                    TextBlockLoopPaint.FontStretch = Tor.PaintFontStretch;
                    TextBlockLoopPaint.FontWeight = Tor.PaintFontWeight;
                    // The paint label shows the description, which UpdateDefinitionStyle fills
                    // from the style entry.
                    TextBlockLoopPaint.Text = description;
                    TextBlockLoopPaint.TextWrapping = TextWrapping.NoWrap;
                    TextBlockLoopPaint.TextDecorations = null;

                    TextBlockLoopPaint.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockLoopPaint.Arrange(new Rect(TextBlockLoopPaint.DesiredSize));

                    CanvasLoopPaint.VerticalAlignment = AdjustPositionHelper.Vertical(Tor.PaintDock);
                    CanvasLoopPaint.HorizontalAlignment = AdjustPositionHelper.Horizontal(Tor.PaintDock);

                    TranslateTransform translate = new TranslateTransform();
                    translate.X = Tor.PaintOffsetX;
                    translate.Y = Tor.PaintOffsetY;
                    RotateTransform rotate = new RotateTransform();
                    rotate.Angle = Tor.PaintRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translate);
                    transformGroup.Children.Add(rotate);
                    CanvasLoopPaint.RenderTransform = transformGroup;
                    CanvasLoopPaint.RenderTransformOrigin = new Point(.5, .5);
                    switch (Tor.PaintFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockLoopPaint, -TextBlockLoopPaint.ActualWidth);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockLoopPaint, -(TextBlockLoopPaint.ActualWidth / 2));
                            break;

                        default:
                            Canvas.SetLeft(TextBlockLoopPaint, 0);
                            break;
                    }
                    TextBlockLoopPaint.UpdateLayout();
                    CanvasLoopPaint.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasLoopPaint.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Without a matching orientation entry, neither label is shown.
                CanvasLoopGauge.Visibility = Visibility.Collapsed;
                CanvasLoopPaint.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Tries an exact name match first and then the "*" entry. If neither exists, the four
        /// fields keep their current values. It only writes fields and does not redraw, so
        /// GetVisual runs it before UpdateVisual.
        /// </summary>
        void UpdateDefinitionStyle()
        {
            DefinitionReference? definitionStyle = G_CacheResources.G.xItemResourceColor.Definitions.FirstOrDefault(x=>x.Name == this.definitionStyle);
            if(definitionStyle != null)
            {
                this.description = definitionStyle.ContentDescription; 
                this.thickness = definitionStyle.ContentThickness;
                this.dash = definitionStyle.ContentDash;
                this.stroke = definitionStyle.ContentStroke;
            } else
            {
                 // The "*" entry serves as the catch-all style for names that are not in the
                 // cache.
                 definitionStyle = G_CacheResources.G.xItemResourceColor.Definitions.FirstOrDefault(x => x.Name == "*");
                if (definitionStyle != null)
                {
                    this.description = definitionStyle.ContentDescription;
                    this.thickness = definitionStyle.ContentThickness;
                    this.dash = definitionStyle.ContentDash;
                    this.stroke = definitionStyle.ContentStroke;
                }
            }
        }
    }
}
