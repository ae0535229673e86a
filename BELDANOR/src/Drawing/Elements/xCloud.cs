/*
 * Models a freehand cloud shape held as an ordered list of points, built either from raw points or
 * from a stored SqlElement shifted by an offset. Both constructors first call InitializeDefaults
 * and then a specific initializer that overwrites its values and sets Designer. The visible and
 * host geometry use the cloud outline, while GetPath and GetMouse use a plain polygon through the
 * same points. For editing, one MovePoint handle is created per point, and handle drags are copied
 * back into Points before the host and designer are refreshed. GetSql packs the style into the
 * X01–X07 slots, and InitializeFromSql reads them back in the same order.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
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

namespace BELDANOR.Drawing.Elements
{
    [Editor(nameof(Fill), typeof(Propertygrid.CustomColorPicker))]
    [Editor(nameof(Stroke), typeof(Propertygrid.CustomColorPicker))]
    public class xCloud : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
    {
        /// <summary>
        /// Owning designer: supplies Pid in GetSql and receives refresh calls. Only the
        /// initializers assign it, not InitializeDefaults.
        /// </summary>
        private Designer Designer;
        /// <summary>
        /// Brush passed to every MovePoint handle created in MovePoints_Add.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;

        public xCloud(Designer designer, List<Point> p)
        {
            // Defaults run first, so any field the following initializer leaves out keeps its
            // default; InitializeWithPoints replaces the two seed points.
            InitializeDefaults();
            InitializeWithPoints(designer, p);
        }

        public xCloud(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            // Each stored point is shifted by the offset, e.g. (10,20) with offsets 5 and -5
            // becomes (15,15).
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        [Display(AutoGenerateField = false)]
        public Host? Host { get; set; }
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public List<MovePoint>? MovePoints { get; set; }

        /// <summary>
        /// Rebuilds Visual on every call, and style is applied only when the creator returns a
        /// Path. A dash value of "0", the default, leaves StrokeDashArray unset.
        /// </summary>
        public void GetVisual()
        {
            Visual = ElementCreator.GetCloud(points);
            if (Visual is Path path)
            {
                path.Stroke = stroke;
                path.Fill = fill;
                path.Opacity = opacity;
                path.StrokeThickness = thickness;
                path.StrokeEndLineCap = cap;
                path.StrokeDashCap = cap;
                path.StrokeStartLineCap = cap;
                path.StrokeLineJoin = PenLineJoin.Round;
                if (dash != "0") path.StrokeDashArray = DashSerializer.Get(dash);
            }
        }

        /// <summary>
        /// Polygon through the raw points, unlike the cloud outline used by GetVisual and GetHost.
        /// </summary>
        public Path GetPath()
        {
            return ElementCreator.GetPolygon(points);
        }

        public Path GetMouse()
        {
            return ElementCreator.GetPolygon(points);
        }

        public Path GetHost()
        {
            return ElementCreator.GetCloud(points);
        }

        /// <summary>
        /// Axis-aligned box over all points; the seed points (0,25) and (0,50) give a Rect at
        /// (0,25) with width 0 and height 25. An empty list makes Min throw
        /// InvalidOperationException.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);
            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }

        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        public XElement GetXmlShort()
        {
            return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }

        /// <summary>
        /// Uid is written empty and Gid empty when unset. Distinct drops repeated points, so a
        /// reloaded element can have fewer points than this one. Opacity and thickness use the
        /// invariant culture so that InitializeFromSql parses them regardless of locale.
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
                Points = PointSerializer.Serialize(points.Distinct().ToList()),
                Sequence = sequence,
                X01 = locked ? "1" : "",
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = thickness.ToString(CultureInfo.InvariantCulture),
                X04 = BrushSerializer.Serialize(stroke),
                X05 = BrushSerializer.Serialize(fill),
                X06 = dash.ToString(),
                X07 = PenSettingsSerializer.SerializePenLineCap(cap)
            };
        }

        #region Host
        /// <summary>
        /// Idempotent: a second call keeps the existing host.
        /// </summary>
        public void Host_Add()
        {
            if (Host != null) return;
            Host = new Host(Designer, this, true, HostMode.Border);
        }

        /// <summary>
        /// Removes the host visuals before clearing the reference, so Host_Update becomes a no-op
        /// afterwards.
        /// </summary>
        public void Host_Remove()
        {
            if (Host == null) return;
            Host.Remove();
            Host = null;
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

        #endregion Host

        #region MovePoints.Add/Remove/Update/Changed

        /// <summary>
        /// Creates handles only when none exist, one per point in order, so handle index i always
        /// tracks Points[i].
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = [];
                for (int i = 0; i < Points.Count; i++)
                {
                    MovePoint movepoint = new MovePoint(Designer, this, Coloring, true, Points[i], true);
                    MovePoints.Add(movepoint);
                    movepoint.MovePoint_Add();
                    // Subscribing after MovePoint_Add means setup inside the handle cannot trigger
                    // MovePoints_Changed.
                    movepoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        public void MovePoints_Remove()
        {
            if (MovePoints == null) return;
            foreach (var movepoint in MovePoints)
            {
                movepoint.PropertyChanged -= MovePoints_Changed;
                movepoint.MovePoint_Remove();
            }
            MovePoints = null;
        }

        /// <summary>
        /// Pushes Points into existing handles. The handler is detached around each assignment so
        /// that setting Position does not fire MovePoints_Changed and copy every handle back.
        /// </summary>
        public void MovePoints_Update()
        {
            if (MovePoints == null) return;
            for (int i = 0; i < MovePoints.Count; i++)
            {
                MovePoints[i].PropertyChanged -= MovePoints_Changed;
                MovePoints[i].Position = Points[i];
                MovePoints[i].PropertyChanged += MovePoints_Changed;
            }
        }

        /// <summary>
        /// Only Position changes matter. Every handle position is copied back by index, in place,
        /// so the Points setter and its notification are not used and "Size" is raised instead.
        /// </summary>
        private void MovePoints_Changed(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MovePoint.Position))
            {
                for (int i = 0; i < MovePoints!.Count; i++)
                    Points[i] = MovePoints[i].Position;
                Host_Update();
                OnPropertyChanged("Size");
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        #endregion MovePoints.Add/Remove/Update/Changed

        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Every property change except Selected also asks the designer to refresh this element's
        /// host.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name != nameof(Selected))
                Designer?.Host_Single_Update(this);
        }

        public void Remove()
        {
        }

        /// <summary>
        /// Regenerated in every initializer, so it is never read from storage.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }

        /// <summary>
        /// Group id; Guid.Empty means ungrouped and is stored as an empty string.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        /// <summary>
        /// Backing members written directly by the initializers, which therefore raise no
        /// PropertyChanged.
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
        private int sequence { get; set; }
        private List<Point> points { get; set; }

        [Category("Basic")]
        public string Name { get => name; set { name = value; OnPropertyChanged(nameof(Name)); } }
        [Display(AutoGenerateField = false)]
        public bool Selected { get => selected; set { selected = value; OnPropertyChanged(nameof(Selected)); } }
        [Category("Basic")]
        public bool Locked { get => locked; set { locked = value; OnPropertyChanged(nameof(Locked)); } }
        [Category("Style")]
        public double Opacity { get => opacity; set { opacity = value; OnPropertyChanged(nameof(Opacity)); } }
        [Category("Style")]
        public double Thickness { get => thickness; set { thickness = value; OnPropertyChanged(nameof(Thickness)); } }
        [Category("Style")]
        public Brush Stroke { get => stroke; set { stroke = value; OnPropertyChanged(nameof(Stroke)); } }
        [Category("Style")]
        public Brush Fill { get => fill; set { fill = value; OnPropertyChanged(nameof(Fill)); } }
        [Category("Style")]
        public string Dash { get => dash; set { dash = value; OnPropertyChanged(nameof(Dash)); } }
        [Category("Style")]
        public PenLineCap Cap { get => cap; set { cap = value; OnPropertyChanged(nameof(Cap)); } }
        [Display(AutoGenerateField = false)]
        public int Sequence { get => sequence; set { sequence = value; OnPropertyChanged(nameof(Sequence)); } }
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get => points; set { points = value; OnPropertyChanged(nameof(Points)); } }

        /// <summary>
        /// Sets the fallback values shared by both constructors; Designer stays unassigned here.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xCloud;
            name = "";
            selected = false;
            locked = false;
            opacity = 1.0;
            thickness = 1.0;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            dash = "0";
            cap = PenLineCap.Round;
            sequence = 0;
            points = [];
            // Seed geometry with two points, which InitializeWithPoints discards.
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));
        }

        /// <summary>
        /// Restores the element from a stored row using the same slot layout GetSql writes. A
        /// malformed Gid, opacity or thickness string makes the Guid constructor or double.Parse
        /// throw.
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;
            Uid = Guid.NewGuid();
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xCloud;
            name = sql.Name;
            // Any X01 value other than "1" loads as unlocked, which matches the empty string
            // GetSql writes.
            locked = sql.X01 == "1";
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            fill = BrushSerializer.Deserialize(sql.X05);
            dash = sql.X06;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);
            sequence = sql.Sequence;
            points = PointSerializer.Deserialize(sql.Points);
            // Applied after deserializing so the stored coordinates stay relative and the offset
            // is added only once.
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }

        /// <summary>
        /// Copies the caller's points into a new list, so later changes to p do not move this
        /// element.
        /// </summary>
        private void InitializeWithPoints(Designer designer, List<Point> p)
        {
            Designer = designer;
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xCloud;
            name = "";
            selected = false;
            locked = false;
            opacity = 1.0;
            thickness = 1.0;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            dash = "0";
            cap = PenLineCap.Round;
            sequence = 0;
            points = [];
            points.AddRange(p);
        }
    }
}
