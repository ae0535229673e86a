/*
 * A two-point line element for a WPF designer canvas. It builds a styled Path for display, writes
 * its state into a SqlElement (and into XML through that record), and can be rebuilt from such a
 * record with a position offset. Editing goes through MovePoint handles: MovePoints_Add creates
 * one handle per point, and when a handle's Position changes, every handle position is copied back
 * into Points and the host and designer selection are refreshed. Property setters raise
 * PropertyChanged, and OnPropertyChanged also asks the designer to refresh this element's host for
 * every property name except Selected. HeightSize and WidthSize expose the second point's offset
 * from the first, divided by the page scale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    [Editor("Stroke", typeof(BELDANOR.Propertygrid.CustomColorPicker))]
    public class xLine : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
    {
        /// <summary>
        /// Owning designer, assigned by both initialization paths. It supplies the mode for
        /// GetVisual, the Pid for GetSql and the page scale for the size properties.
        /// </summary>
        Designer Designer;

        /// <summary>
        /// Brush handed to each MovePoint handle created in MovePoints_Add; it is hidden from the
        /// property grid and is not serialized.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;

        /// <summary>
        /// InitializeDefaults runs first and InitializeWithPoints then overwrites its fields, so
        /// the two given points replace the default pair.
        /// </summary>
        public xLine(Designer designer, Point p1, Point p2)
        {
            InitializeDefaults();
            InitializeWithPoints(designer, p1, p2);
        }

        /// <summary>
        /// Defaults run first, so fields that InitializeFromSql does not read, such as selected,
        /// keep their default values. Each stored point is shifted by the offsets; for example,
        /// (10,20) with offsets 5 and 5 becomes (15,25).
        /// </summary>
        public xLine(Designer designer, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        /// <summary>
        /// In Print mode an assist line gets an empty Grid instead of a line, so it is drawn only
        /// outside Print mode. Every other case gets a line between the first two points with the
        /// current style applied.
        /// </summary>
        public void GetVisual()
        {

            if (this.Designer.Mode == DesignerMode.Print)
            {
                if (assist)
                {
                    Visual = new Grid();
                }
                else
                {
                    Visual = BELDANOR.Helper.ElementCreator.GetLine(points[0], points[1]);
                    Path path = Visual as Path;
                    if (path != null)
                    {
                        path.Stroke = stroke;
                        path.Opacity = opacity;
                        path.StrokeThickness = thickness;
                        path.StrokeEndLineCap = cap;
                        path.StrokeDashCap = cap;
                        path.StrokeStartLineCap = cap;
                        path.StrokeLineJoin = PenLineJoin.Round;
                        // "0" is the dash value set by both initializers; any other string is
                        // turned into a dash array by DashSerializer, otherwise the stroke stays
                        // solid.
                        if (dash != "0")
                        {
                            path.StrokeDashArray = BELDANOR.Helper.DashSerializer.Get(dash);
                        }
                    }
                }
            }
            else
            {
                Visual = BELDANOR.Helper.ElementCreator.GetLine(points[0], points[1]);
                Path path = Visual as Path;
                if (path != null)
                {
                    path.Stroke = stroke;
                    path.Opacity = opacity;
                    path.StrokeThickness = thickness;
                    path.StrokeEndLineCap = cap;
                    path.StrokeDashCap = cap;
                    path.StrokeStartLineCap = cap;
                    path.StrokeLineJoin = PenLineJoin.Round;
                    if (dash != "0")
                    {
                        path.StrokeDashArray = BELDANOR.Helper.DashSerializer.Get(dash);
                    }
                }
            }
        }

        /// <summary>
        /// GetPath, GetMouse and GetHost each return GetLine over the first two points with no
        /// stroke styling applied here.
        /// </summary>
        public Path GetPath()
        {
            return BELDANOR.Helper.ElementCreator.GetLine(points[0], points[1]);
        }

        public Path GetMouse()
        {
            return BELDANOR.Helper.ElementCreator.GetLine(points[0], points[1]);
        }

        public Path GetHost()
        {
            return BELDANOR.Helper.ElementCreator.GetLine(points[0], points[1]);
        }

        /// <summary>
        /// Axis-aligned box over all points. For example, (10,40) and (30,5) give a Rect from
        /// (10,5) to (30,40), which is 20 wide and 35 high. LINQ Min throws on an empty list; both
        /// constructors start with two points.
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
        /// Both XML forms come from GetSql, so they share a single field mapping with the stored
        /// record.
        /// </summary>
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        public XElement GetXmlShort()
        {
            return BELDANOR.Helper.XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }

        /// <summary>
        /// InitializeFromSql reads these same slots back. Booleans become "1" or an empty string,
        /// and numbers use the invariant culture, so the decimal separator is '.' regardless of
        /// locale. Uid is written empty and loading generates a new one, so element identity does
        /// not survive a round trip. Guid.Empty is stored as an empty string.
        /// </summary>
        public BELDANOR.Sql.SqlElement GetSql()
        {
            return new BELDANOR.Sql.SqlElement
            {
                Type = Type,
                Pid = Designer.Pid,
                Uid = "",
                Gid = Gid == Guid.Empty ? "" : Gid.ToString(),
                Name = name,
                Points = BELDANOR.Helper.PointSerializer.Serialize(points),
                Sequence = sequence,
                X01 = locked ? "1" : "",
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = thickness.ToString(CultureInfo.InvariantCulture),
                X04 = BELDANOR.Helper.BrushSerializer.Serialize(stroke),
                X05 = dash.ToString(),
                X06 = BELDANOR.Helper.PenSettingsSerializer.SerializePenLineCap(cap),
                X07 = assist ? "1" : "",
            };
        }

        /// <summary>
        /// Creates the host only once; repeated calls keep the existing host.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null) Host = new Host(Designer, this, true, BELDANOR.Enums.HostMode.Border);
        }

        public void Host_Remove()
        {
            // Clearing the field after Remove lets a later Host_Add build a new host.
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

        /// <summary>
        /// Clicks on the host do nothing for a line.
        /// </summary>
        public void Host_SingleClick()
        {
        }

        public void Host_DoubleClick()
        {
        }

        /// <summary>
        /// The null guard stops a second call from adding duplicate handles. Each handle is
        /// subscribed so that dragging it writes back into Points by index.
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

        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                // Handles are unsubscribed before removal so that they no longer write into
                // Points.
                foreach (MovePoint mp in MovePoints)
                {
                    mp.PropertyChanged -= MovePoints_Changed;
                    mp.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }

        /// <summary>
        /// Pushes Points into the handles by index. The handler is detached while Position is
        /// assigned, so the assignment does not loop back through MovePoints_Changed. This relies
        /// on MovePoints having been built from Points with the same count.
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
        /// Any handle's Position change copies all handle positions back into Points. It then
        /// refreshes the host and raises the size names so that the property grid shows the new
        /// sizes.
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

        /// <summary>
        /// Removing a line does nothing beyond what callers do with its host and handles.
        /// </summary>
        public void Remove()
        {
        }

        /// <summary>
        /// A new Uid is generated for every instance, including ones loaded from a record.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }

        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public BELDANOR.Enums.xType Type { get; set; }

        [Display(AutoGenerateField = false)]
        public BELDANOR.Enums.xUpdateType UpdateType { get; set; }

        /// <summary>
        /// Backing properties. The initializers write these directly, so construction raises no
        /// PropertyChanged.
        /// </summary>
        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private double opacity { get; set; }
        private double thickness { get; set; }
        private Brush stroke { get; set; }
        private string dash { get; set; }
        private PenLineCap cap { get; set; }
        private bool assist { get; set; }
        private int sequence { get; set; }
        private List<Point> points { get; set; }

        /// <summary>
        /// Each public setter assigns the value and then notifies, with no equality check, so
        /// assigning the same value still raises the event.
        /// </summary>
        [Category("Basic")]
        public string Name { get => name; set { name = value; OnPropertyChanged("Name"); } }

        [Display(AutoGenerateField = false)]
        public bool Selected { get => selected; set { selected = value; OnPropertyChanged("Selected"); } }

        [Category("Basic")]
        public bool Locked { get => locked; set { locked = value; OnPropertyChanged("Locked"); } }

        [Category("Style")]
        public double Opacity { get => opacity; set { opacity = value; OnPropertyChanged("Opacity"); } }

        [Category("Style")]
        public double Thickness { get => thickness; set { thickness = value; OnPropertyChanged("Thickness"); } }

        [Category("Style")]
        public Brush Stroke { get => stroke; set { stroke = value; OnPropertyChanged("Stroke"); } }

        [Category("Style")]
        public string Dash { get => dash; set { dash = value; OnPropertyChanged("Dash"); } }

        [Category("Style")]
        public PenLineCap Cap { get => cap; set { cap = value; OnPropertyChanged("Cap"); } }

        [Category("Option")]
        public bool Assist { get => assist; set { assist = value; OnPropertyChanged("Assist"); } }

        [Display(AutoGenerateField = false)]
        public int Sequence { get => sequence; set { sequence = value; OnPropertyChanged("Sequence"); } }

        [Display(AutoGenerateField = false)]
        public List<Point> Points { get => points; set { points = value; OnPropertyChanged("Points"); } }

        /// <summary>
        /// Vertical offset of the second point from the first, in page units; setting it moves only
        /// the second point.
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
        /// Returns 0 when there are fewer than two points. For example, (0,25) to (0,50) with scale
        /// 2 gives a height of 12.5 and a width of 0. The result is negative when the second point
        /// lies above or left of the first.
        /// </summary>
        private double GetDimension(bool isHeight)
        {
            if (Points == null || Points.Count < 2) return 0;
            Vector v = Point.Subtract(Points[1], Points[0]);
            double scale = Designer.DefaultPage.Scale;
            return (isHeight ? v.Y : v.X) / scale;
        }

        /// <summary>
        /// Only the second point moves. For example, setting WidthSize to 10 with scale 2 and a
        /// first point at (0,25) puts the second point at x=20 while keeping its Y. The indexer
        /// write does not raise "Points", and MovePoints are not updated here.
        /// </summary>
        private void SetDimension(double value, bool isHeight)
        {
            if (Points == null || Points.Count < 2) return;
            double scale = Designer.DefaultPage.Scale;
            Point newPoint = new Point(isHeight ? Points[1].X : Points[0].X + value * scale, isHeight ? Points[0].Y + value * scale : Points[1].Y);
            Points[1] = newPoint;
            OnPropertyChanged(isHeight ? "HeightSize" : "WidthSize");
        }

        /// <summary>
        /// The default point pair and style are overwritten by both initialization paths before the
        /// constructors return.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = BELDANOR.Enums.xType.xLine;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1;
            stroke = Brushes.Black;
            dash = "0";
            cap = PenLineCap.Round;
            assist = false;
            sequence = 0;
            points = new List<Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));
        }

        /// <summary>
        /// An empty Gid maps to Guid.Empty; any other value goes through the Guid constructor.
        /// double.Parse throws if X02 or X03 is empty or not numeric.
        /// </summary>
        private void InitializeFromSql(Designer designer, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;

            Uid = Guid.NewGuid();
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = BELDANOR.Enums.xType.xLine;
            name = sql.Name;
            locked = sql.X01 == "1";
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X04);
            dash = sql.X05;
            cap = BELDANOR.Helper.PenSettingsSerializer.DeserializePenLineCap(sql.X06);
            assist = sql.X07 == "1";
            sequence = sql.Sequence;
            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }

        /// <summary>
        /// Sets the same style defaults as InitializeDefaults, but uses the caller's endpoints in
        /// order.
        /// </summary>
        private void InitializeWithPoints(Designer designer, Point p1, Point p2)
        {
            this.Designer = designer;

            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = BELDANOR.Enums.xType.xLine;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1;
            stroke = Brushes.Black;
            dash = "0";
            cap = PenLineCap.Round;
            sequence = 0;
            assist = false;
            points = new List<Point>();
            points.Add(p1);
            points.Add(p2);
        }

        #region `INotifyPropertyChanged`成员

        /// <summary>
        /// 表示您可以知道并响应特性已变更。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 当属性值变化时调用
        /// </summary>
        /// <param name="name">属性名称</param>
        protected void OnPropertyChanged(string name)
        {
            // Listeners are notified before the designer refreshes.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            // A selection change alone does not refresh the host.
            if (name != "Selected")
                Designer?.Host_Single_Update(this);
            // Size changes also refresh the selection points, so the host refresh runs twice for
            // these names.
            if (name == "HeightSize" || name == "WidthSize")
            {
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        #endregion
    }
}
