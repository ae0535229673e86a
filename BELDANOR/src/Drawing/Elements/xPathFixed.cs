/*
 * Defines a fixed-shape drawing element for the designer canvas: it stores SVG-style path markup
 * plus two corner points and turns them into WPF visuals, hit shapes and a persisted record.
 * GetVisual and GetPath both parse the markup, falling back to a built-in path when parsing fails,
 * and fit the geometry into the rectangle spanned by the first two points. GetSql flattens style
 * and geometry into the generic X01–X11 slots, and InitializeFromSql reads the same slots back.
 * MovePoints handles and the Points list are kept in step through PropertyChanged, and every
 * property change except Selected asks the Designer to refresh this element's host.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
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
    /// The Fill and Stroke brushes are edited in the property grid with the custom color picker.
    /// </summary>
    [Editor("Fill", typeof(CustomColorPicker))]
    [Editor("Stroke", typeof(CustomColorPicker))]
    public class xPathFixed : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
    {
        /// <summary>
        /// Set by both initializers and read by GetSql, the size properties and change
        /// notifications, so those members need an element built with a designer.
        /// </summary>
        private Designer Designer;

        #region properties

        /// <summary>
        /// Passed to each MovePoint handle when the handles are created.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        /// <summary>
        /// Null until MovePoints_Add runs, and set back to null by MovePoints_Remove, so null means
        /// no handles are shown.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        /// <summary>
        /// Builds the canvas visual: a Viewbox sized and placed at the rectangle of the first two
        /// points, holding a Path stretched to fill it, then stores it in Visual.
        /// </summary>
        public void GetVisual()
        {
            var viewbox = new Viewbox();
            var path = new Path();

            Geometry geometry;
            try
            {
                // Any parse error in the stored markup is swallowed and the built-in path is drawn
                // instead, so a bad Data value never leaves the element invisible.
                geometry = Geometry.Parse(data);
            }
            catch
            {
                geometry = Geometry.Parse("M94.25,210.49c5.48-1.88,7.16,5.46,1.04,4.75v3.24h-1.04V210.49z M95.29,214.39c3.82,0.94,3.79-4.18,0-3.14V214.39z M100.93,215.94l-0.84,2.54h-1.08l2.75-8.08h1.26l2.76,8.08h-1.12l-0.86-2.54H100.93z M103.58,215.12c-0.32-0.95-1.01-2.87-1.21-3.8h-0.02c-0.21,0.96-0.88,2.85-1.2,3.8H103.58z M107.58,211.29h-2.46v-0.89h5.98v0.89h-2.47v7.2h-1.06V211.29z M113.05,210.4v3.38h3.91v-3.38h1.06v8.08h-1.06v-3.79h-3.91v3.79H112v-8.08H113.05z");
            }


            path.Data = geometry;

            if (path != null)
            {
                path.Stroke = stroke;
                path.Fill = fill;
                path.Opacity = opacity;
                path.StrokeThickness = thickness;
                path.StrokeEndLineCap = cap;
                path.StrokeDashCap = cap;
                path.StrokeStartLineCap = cap;

                path.StrokeLineJoin = PenLineJoin.Round;
                path.Stretch = Stretch.Fill;
                // A Dash of "0" means a solid line, so no dash array is set.
                if (dash != "0")
                {
                    path.StrokeDashArray = DashSerializer.Get(dash);
                }

            }

            // The two points can be any opposite corners; Rect normalizes them, so (50,80) and
            // (10,20) give Left 10, Top 20, Width 40, Height 60.
            var rect = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));
            var st = new ScaleTransform();
            st.ScaleX = sx;
            st.ScaleY = sy;

            var sd = new RotateTransform();
            sd.Angle = sweep;

            // Scale is applied before rotation, and both are layout transforms, so the Viewbox
            // re-measures the rotated, scaled path and stretches that result to the rectangle.
            var transformGroup = new TransformGroup();
            transformGroup.Children.Add(st);
            transformGroup.Children.Add(sd);

            path.LayoutTransform = transformGroup;

            viewbox.Child = path;

            viewbox.RenderTransformOrigin = new Point(0.5, 0.5);
            viewbox.Stretch = Stretch.Fill;
            viewbox.Margin = new Thickness(0, 0, 0, 0);
            // The visual does not take hit tests; selection uses the shapes from GetMouse and
            // GetHost instead.
            viewbox.IsHitTestVisible = false;
            viewbox.Height = rect.Height;
            viewbox.Width = rect.Width;


            Canvas.SetLeft(viewbox, rect.Left);
            Canvas.SetTop(viewbox, rect.Top);

            Visual = viewbox;
        }

        /// <summary>
        /// Returns the geometry fitted into the rectangle of the first two points, with no styling,
        /// as a frozen Path. If any step throws, the Path comes back with no Data.
        /// </summary>
        public Path GetPath()
        {
            var path = new Path();
            try
            {
                Geometry g;
                try
                {
                    g = Geometry.Parse(data);
                }
                catch
                {
                    g = Geometry.Parse("M94.25,210.49c5.48-1.88,7.16,5.46,1.04,4.75v3.24h-1.04V210.49z M95.29,214.39c3.82,0.94,3.79-4.18,0-3.14V214.39z M100.93,215.94l-0.84,2.54h-1.08l2.75-8.08h1.26l2.76,8.08h-1.12l-0.86-2.54H100.93z M103.58,215.12c-0.32-0.95-1.01-2.87-1.21-3.8h-0.02c-0.21,0.96-0.88,2.85-1.2,3.8H103.58z M107.58,211.29h-2.46v-0.89h5.98v0.89h-2.47v7.2h-1.06V211.29z M113.05,210.4v3.38h3.91v-3.38h1.06v8.08h-1.06v-3.79h-3.91v3.79H112v-8.08H113.05z");
                }

                var geometryBounds = g.Bounds;
                var targetRect = new Rect(points[0], points[1]);

                // A flat geometry with zero width or height keeps scale 1 on that axis, which
                // avoids a division by zero. For example, bounds 20 wide and a target 100 wide
                // give scaleX 5.
                double scaleX = geometryBounds.Width > 0 ? targetRect.Width / geometryBounds.Width : 1;
                double scaleY = geometryBounds.Height > 0 ? targetRect.Height / geometryBounds.Height : 1;

                var scaleTransform = new ScaleTransform(scaleX, scaleY);
                var scaledGeometry = g.Clone();
                scaledGeometry.Transform = scaleTransform;

                var scaledBounds = scaledGeometry.Bounds;


                // The offset is measured after scaling, because scaling also moves the geometry
                // away from the origin. Bounds Left 10 scaled by 5 becomes 50, so a target Left of
                // 200 needs translateX 150.
                double translateX = targetRect.Left - scaledBounds.Left;
                double translateY = targetRect.Top - scaledBounds.Top;
                var translateTransform = new TranslateTransform(translateX, translateY);

                var transformGroup = new TransformGroup();
                transformGroup.Children.Add(scaleTransform);
                transformGroup.Children.Add(translateTransform);

                var finalGeometry = g.Clone();
                finalGeometry.Transform = transformGroup;

                // Freezing makes the geometry read-only, so its transforms can no longer be
                // changed through this Path.
                finalGeometry.Freeze();

                path.Data = finalGeometry;

            }
            catch { }

            return path;
        }
        /// <summary>
        /// Both the mouse hit shape and the host outline are the plain rectangle between the first
        /// two points, whatever the path's shape.
        /// </summary>
        public Path GetMouse()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }
        public Path GetHost()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }
        /// <summary>
        /// Uses every stored point, not only the first two, and needs at least one point for Min
        /// and Max to succeed.
        /// </summary>
        public Rect GetBounds()
        {
            {
                double minX = points.Min(p => p.X);
                double minY = points.Min(p => p.Y);
                double maxX = points.Max(p => p.X);
                double maxY = points.Max(p => p.Y);

                return new Rect(new Point(minX, minY), new Point(maxX, maxY));
            }
        }
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }
        public XElement GetXmlShort()
        {
            var xsql = GetSql();
            return XmlDrawingSerializerHelper.GetShortXElement(xsql);
        }
        /// <summary>
        /// Builds the persisted record. Numbers are written with the invariant culture so
        /// InitializeFromSql can parse them back on any machine, Uid is left blank, and an empty
        /// group id is written as an empty string.
        /// </summary>
        public SqlElement GetSql()
        {
            var sql = new SqlElement()
            {
                Type = Type,
                Pid = this.Designer.Pid,
                Uid = "",
                Gid = Gid == Guid.Empty ? "" : Gid.ToString(),
                Name = name,
                Points = PointSerializer.Serialize(points),
                Sequence = sequence,

                X01 = locked ? "1" : "",
                X02 = opacity.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X03 = thickness.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X04 = BrushSerializer.Serialize(stroke),
                X05 = BrushSerializer.Serialize(fill),
                X06 = dash.ToString(),
                X07 = PenSettingsSerializer.SerializePenLineCap(cap),
                X08 = data.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US")),
                X09 = sweep.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X10 = sx.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X11 = sy.ToString(System.Globalization.CultureInfo.InvariantCulture)

            };

            return sql;
        }
        /// <summary>
        /// Creates the selection host only once; calling it again while a host exists does nothing.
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

        /// <summary>
        /// Creates one draggable handle per point, in the same order as Points. That shared index
        /// order lets MovePoints_Update and MovePoints_Changed copy positions by position in the
        /// list.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    var p = new MovePoint(this.Designer, this, Coloring, true, Points[i], true);
                    MovePoints.Add(p);
                    p.MovePoint_Add();
                    p.PropertyChanged += MovePoints_Changed;
                }
            }
        }
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (var mp in MovePoints)
                {
                    mp.PropertyChanged -= MovePoints_Changed;
                    mp.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }
        /// <summary>
        /// The handler is detached while each handle's Position is set, so moving handles from code
        /// does not fire MovePoints_Changed and write the points back again.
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
        /// On any handle move, every handle position is copied back into Points, so the handle list
        /// and Points must have the same length. The host, the size display and the designer's
        /// selection are then refreshed.
        /// </summary>
        void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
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
        #endregion

        #region private-public-props
        /// <summary>
        /// Uid is regenerated on every construction, including loading, and is not written by
        /// GetSql.
        /// </summary>
        [ReadOnly(true), Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }
        [ReadOnly(true), Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }
        /// <summary>
        /// Backing fields for the public properties. Writing them directly, as the initializers do,
        /// raises no change notification.
        /// </summary>
        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private double opacity { get; set; }
        private double thickness { get; set; }
        private Brush stroke { get; set; }
        private Brush fill { get; set; }
        private string dash { get; set; }
        private PenLineCap cap { get; set; }
        private string data { get; set; }
        private double sweep { get; set; }
        private double sx { get; set; }
        private double sy { get; set; }
        private int sequence { get; set; }
        private List<Point> points { get; set; }
        #endregion

        #region public-properties

        [Category("Basic")]
        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }

        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set { selected = value; OnPropertyChanged("Selected"); }
        }

        [Category("Basic")]
        public bool Locked
        {
            get { return locked; }
            set { locked = value; OnPropertyChanged("Locked"); }
        }

        [Category("Style")]
        public double Opacity
        {
            get { return opacity; }
            set { opacity = value; OnPropertyChanged("Opacity"); }
        }

        [Category("Style")]
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; OnPropertyChanged("Thickness"); }
        }

        [Category("Style")]
        public Brush Stroke
        {
            get { return stroke; }
            set { stroke = value; OnPropertyChanged("Stroke"); }
        }

        [Category("Style")]
        public Brush Fill
        {
            get { return fill; }
            set { fill = value; OnPropertyChanged("Fill"); }
        }
        [Category("Style")]
        public string Dash
        {
            get { return dash; }
            set { dash = value; OnPropertyChanged("Dash"); }
        }

        [Category("Style")]
        public PenLineCap Cap
        {
            get { return cap; }
            set { cap = value; OnPropertyChanged("Cap"); }
        }

        [Category("Style")]
        public string Data
        {
            get => data;
            set
            {
                data = value;
                OnPropertyChanged(nameof(Data));
            }
        }

        [Category("Style")]
        public double Sweep
        {
            get => sweep;
            set
            {
                sweep = value;
                OnPropertyChanged(nameof(Sweep));
            }
        }

        [Category("Style")]
        public double ScaleX
        {
            get => sx;
            set
            {
                sx = value;
                OnPropertyChanged(nameof(sx));
            }
        }

        [Category("Style")]
        public double ScaleY
        {
            get => sy;
            set
            {
                sy = value;
                OnPropertyChanged(nameof(sy));
            }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; OnPropertyChanged("Sequence"); }
        }
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return points; }
            set { points = value; OnPropertyChanged("Points"); }
        }

        /// <summary>
        /// Shown in scaled page units, derived from the first two points rather than stored.
        /// </summary>
        [Category("Info")]
        public double HeightSize
        {
            get => GetDimension(isHeight: true);
            set => SetDimension(value, isHeight: true);
        }

        [Category("Info")]
        public double WidthSize
        {
            get => GetDimension(isHeight: false);
            set => SetDimension(value, isHeight: false);
        }
        /// <summary>
        /// Returns the signed difference between the second and first point, divided by the page
        /// scale. Points (10,20) and (110,70) with scale 2 give a width of 50 and a height of 25.
        /// Fewer than two points gives 0.
        /// </summary>
        private double GetDimension(bool isHeight)
        {
            if (Points == null || Points.Count < 2)
            {
                return 0;
            }

            var diff = Point.Subtract(Points[1], Points[0]); // Vector
            var scale = Designer.DefaultPage.Scale;

            return (isHeight ? diff.Y : diff.X) / scale;
        }

        /// <summary>
        /// Keeps the first point fixed and moves only the second point's X or Y. Setting width 40
        /// at scale 2 with the first point at X 10 puts the second point at X 90, and its Y is
        /// unchanged.
        /// </summary>
        private void SetDimension(double value, bool isHeight)
        {
            if (Points == null || Points.Count < 2)
            {
                return;
            }

            var scale = Designer.DefaultPage.Scale;

            Point newPoint = new
            (
                isHeight ? Points[1].X : Points[0].X + value * scale,
                isHeight ? Points[0].Y + value * scale : Points[1].Y
            );

            // Points is changed in place, so no notification for Points itself is raised.
            Points[1] = newPoint;
            OnPropertyChanged(isHeight ? nameof(HeightSize) : nameof(WidthSize));
        }

        #endregion
        
        #region ctor
        /// <summary>
        /// Creates a new element between two points, using the given path markup, or the built-in
        /// path when the markup is empty.
        /// </summary>
        public xPathFixed(Designer designer, Point p1, Point p2, string data)
        {
            InitializeDefaults();
            InitializeWithPoints(designer, p1, p2, data);
        }

        /// <summary>
        /// Restores an element from a stored record, shifting every point by the given offsets.
        /// </summary>
        public xPathFixed(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        /// <summary>
        /// Both constructors run this first. For the point-based constructor, InitializeWithPoints
        /// then sets most of these values again, including replacing the markup.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xPathFixed;
            name = string.Empty;
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            dash = "0";
            data = "M 80,200 A 100,50 45 1 0 100,50";
            cap = PenLineCap.Round;
            sx = 1;
            sy = 1;
            sweep = 0;
            sequence = 0;
            points = new List<Point> { new Point(0, 25), new Point(0, 50) };
        }

        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;
            Uid = Guid.NewGuid();
            // An empty stored group id maps back to Guid.Empty, mirroring how GetSql writes it.
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xPathFixed;
            name = sql.Name;
            locked = sql.X01 == "1";
            // Each X slot is read back with the same meaning and invariant culture GetSql used to
            // write it, so changing the slot order in one method requires the same change in the
            // other.
            opacity = double.Parse(sql.X02, System.Globalization.CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, System.Globalization.CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            fill = BrushSerializer.Deserialize(sql.X05);
            dash = sql.X06;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);
            data = sql.X08;
            sweep = double.Parse(sql.X09, System.Globalization.CultureInfo.InvariantCulture);
            sx = double.Parse(sql.X10, System.Globalization.CultureInfo.InvariantCulture);
            sy = double.Parse(sql.X11, System.Globalization.CultureInfo.InvariantCulture);
            sequence = sql.Sequence;
            points = PointSerializer.Deserialize(sql.Points);

            // The offset is added to every stored point. For example, (10,20) with offsets 5 and
            // -5 becomes (15,15).
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }

        private void InitializeWithPoints(Designer designer, Point p1, Point p2, string geometrydata)
        {
            Designer = designer;
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xPathFixed;
            name = string.Empty;
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            dash = "0";
            data = "M94.25,210.49c5.48-1.88,7.16,5.46,1.04,4.75v3.24h-1.04V210.49z M95.29,214.39c3.82,0.94,3.79-4.18,0-3.14V214.39z M100.93,215.94l-0.84,2.54h-1.08l2.75-8.08h1.26l2.76,8.08h-1.12l-0.86-2.54H100.93z M103.58,215.12c-0.32-0.95-1.01-2.87-1.21-3.8h-0.02c-0.21,0.96-0.88,2.85-1.2,3.8H103.58z M107.58,211.29h-2.46v-0.89h5.98v0.89h-2.47v7.2h-1.06V211.29z M113.05,210.4v3.38h3.91v-3.38h1.06v8.08h-1.06v-3.79h-3.91v3.79H112v-8.08H113.05z";
            cap = PenLineCap.Round;
            sx = 1;
            sy = 1;
            sweep = 0;
            sequence = 0;
            points = [p1, p2];
            // Only non-empty markup replaces the built-in path set just above.
            if(geometrydata.Length > 0)
            {
                
                data = geometrydata;
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every change except Selected refreshes this element's host in the designer. The two size
        /// properties also refresh the selection points, because they move the second point.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name != "Selected") { Designer?.Host_Single_Update(this); }
            if (name == "HeightSize" || name == "WidthSize")
            {
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }
    }
}
