/*
 * Represents an open multi-point line on the designer canvas. It keeps a point list plus stroke
 * styling, builds WPF Path visuals from those points, and converts itself to and from a SqlElement
 * row whose numbered X slots carry the style. Construction runs InitializeDefaults first and then
 * either InitializeWithPoints or InitializeFromSql. Both write the lowercase backing properties
 * directly, so no change events fire while the object is built. Editing handles (MovePoints)
 * mirror Points by index: dragging a handle copies every handle position back into Points and
 * refreshes the host and selection, while MovePoints_Update pushes Points out to the handles with
 * the change handler detached.
 */
using BELDANOR.Helper;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Enums;
using Line = System.Windows.Shapes.Line;

namespace BELDANOR.Drawing.Elements
{
    [Editor("Stroke", typeof(Propertygrid.CustomColorPicker))]
    public class xPolyline : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
    {
        /// <summary>
        /// Designer that owns the element. It supplies Pid to GetSql and receives
        /// Host_Single_Update calls. It stays null until one of the Initialize methods assigns it,
        /// which is why the notification code uses Designer?.
        /// </summary>
        private Designer Designer;

        /// <summary>
        /// Brush handed to each MovePoint created in MovePoints_Add; GetSql does not write it, so
        /// it is not part of the stored style.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;



        /// <summary>
        /// Defaults are applied first, then InitializeWithPoints overwrites them and copies p into
        /// a new list owned by this element.
        /// </summary>
        public xPolyline(Designer designer, List<Point> p)
        {
            InitializeDefaults();
            InitializeWithPoints(designer, p);
        }

        /// <summary>
        /// Restores a polyline from a stored row, shifting every stored point by offsetX and
        /// offsetY.
        /// </summary>
        public xPolyline(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        [Display(AutoGenerateField = false)]
        public Host? Host { get; set; }

        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public List<MovePoint>? MovePoints { get; set; }

        /// <summary>
        /// Rebuilds Visual from the current points and applies the style values once; the Path is
        /// not bound to these properties, so it must be called again after a change. Fill is forced
        /// transparent so the open shape never shows a filled area. A dash of "0" leaves
        /// StrokeDashArray unset, which gives a solid line.
        /// </summary>
        public void GetVisual()
        {
            Visual = ElementCreator.GetPolyline(points);
            if (Visual is Path path)
            {
                path.Stroke = stroke;
                path.Fill = Brushes.Transparent;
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
        /// GetPath, GetMouse and GetHost each return a new unstyled Path over the same points, so
        /// all three shapes follow the drawn outline exactly.
        /// </summary>
        public Path GetPath()
        {
            return ElementCreator.GetPolyline(points);
        }

        public Path GetMouse()
        {
            return ElementCreator.GetPolyline(points);
        }

        public Path GetHost()
        {
            return ElementCreator.GetPolyline(points);
        }

        /// <summary>
        /// Computes the axis-aligned box around all points. For example, (0,25), (10,5) and (4,30)
        /// give X 0..10 and Y 5..30. Min and Max throw on an empty point list.
        /// </summary>
        public Rect GetBounds()
        {
            var xmin = points.Min(p => p.X);
            var ymin = points.Min(p => p.Y);
            var xmax = points.Max(p => p.X);
            var ymax = points.Max(p => p.Y);

            return new Rect(new Point(xmin, ymin), new Point(xmax, ymax));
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
        /// Flattens the element into a row. Uid is written empty, an empty Gid becomes "", locked
        /// becomes "1" or "", and numbers use invariant culture, so 0.5 is written with a dot in
        /// every locale. The X01..X06 layout must stay in step with InitializeFromSql, which reads
        /// the same slots back.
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
                X01 = locked ? "1" : "",
                X02 = opacity.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X03 = thickness.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X04 = BrushSerializer.Serialize(stroke),
                X05 = dash.ToString(),
                X06 = PenSettingsSerializer.SerializePenLineCap(cap),
            };
        }

        /// <summary>
        /// Creates the border host only once; repeated calls keep the existing host.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null) Host = new Host(Designer, this, true, HostMode.Border);
        }

        /// <summary>
        /// Removes the host from the canvas before dropping the reference, so a later Host_Add
        /// builds a fresh one.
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

        public void Host_DoubleClick()
        {
        }

        /// <summary>
        /// Creates one handle per point, index for index, so handle i corresponds to Points[i]. The
        /// change handler is attached after MovePoint_Add. Nothing happens if handles already
        /// exist.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = [];

                for (var i = 0; i < Points.Count; i++)
                {
                    var mp = new MovePoint(Designer, this, Coloring, true, Points[i], true);
                    MovePoints.Add(mp);
                    mp.MovePoint_Add();
                    mp.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Detaches the handler before removing each handle, so a removed handle can no longer
        /// write into Points.
        /// </summary>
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
        /// Pushes Points out to the handles. The handler is detached around each assignment so that
        /// setting Position does not run MovePoints_Changed and copy positions straight back. This
        /// relies on Points having at least as many entries as MovePoints.
        /// </summary>
        public void MovePoints_Update()
        {
            if (MovePoints != null)
                for (var i = 0; i < MovePoints.Count; i++)
                {
                    MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    MovePoints[i].Position = Points[i];
                    MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
        }

        /// <summary>
        /// Runs when a handle is dragged and reacts only to Position changes. It copies every
        /// handle position into Points in place, which bypasses the Points setter and its
        /// notification. It then refreshes the host border, raises a size notification, and asks
        /// the designer to update this host and the selection points.
        /// </summary>
        private void MovePoints_Changed(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MovePoint.Position))
            {
                for (var i = 0; i < MovePoints!.Count; i++)
                {
                    Points[i] = MovePoints[i].Position;
                }
                Host_Update();
                OnPropertyChanged(nameof(Size));
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        public void Remove()
        {
        }

        /// <summary>
        /// A new Uid is generated on every construction, including loading from a row, and GetSql
        /// writes an empty Uid instead.
        /// </summary>
        [ReadOnly(true), Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }

        /// <summary>
        /// Guid.Empty is stored as an empty string, and an empty string loads back as Guid.Empty.
        /// </summary>
        [ReadOnly(true), Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        /// <summary>
        /// The lowercase backing properties hold the state. The Initialize methods write them
        /// directly so no events fire during construction, while the public wrappers below raise
        /// PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        private string name { get; set; }

        private bool selected { get; set; }
        private bool locked { get; set; }

        private double opacity { get; set; }

        private double thickness { get; set; }

        private Brush stroke { get; set; }

        /// <summary>
        /// Dash pattern text passed to DashSerializer.Get, where "0" means solid.
        /// InitializeDefaults does not set it, so its value comes from InitializeWithPoints or the
        /// stored row.
        /// </summary>
        private string dash { get; set; }

        private PenLineCap cap { get; set; }

        private int sequence { get; set; }

        /// <summary>
        /// Vertex list that MovePoints_Changed and the offset loop in InitializeFromSql modify
        /// entry by entry rather than replacing.
        /// </summary>
        private List<Point> points { get; set; }

        [Category("Basic")]
        public string Name
        {
            get => name;
            set
            {
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get => selected;
            set
            {
                selected = value;
                OnPropertyChanged(nameof(Selected));
            }
        }

        [Category("Basic")]
        public bool Locked
        {
            get => locked;
            set
            {
                locked = value;
                OnPropertyChanged(nameof(Locked));
            }
        }

        [Category("Style")]
        public double Opacity
        {
            get => opacity;
            set
            {
                opacity = value;
                OnPropertyChanged(nameof(Opacity));
            }
        }

        [Category("Style")]
        public double Thickness
        {
            get => thickness;
            set
            {
                thickness = value;
                OnPropertyChanged(nameof(Thickness));
            }
        }

        [Category("Style")]
        public Brush Stroke
        {
            get => stroke;
            set
            {
                stroke = value;
                OnPropertyChanged(nameof(Stroke));
            }
        }

        [Category("Style")]
        public string Dash
        {
            get => dash;
            set
            {
                dash = value;
                OnPropertyChanged(nameof(Dash));
            }
        }

        [Category("Style")]
        public PenLineCap Cap
        {
            get => cap;
            set
            {
                cap = value;
                OnPropertyChanged(nameof(Cap));
            }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get => sequence;
            set
            {
                sequence = value;
                OnPropertyChanged(nameof(Sequence));
            }
        }

        /// <summary>
        /// Assigning a new list raises Points and a host refresh, but leaves any existing
        /// MovePoints as they are.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get => points;
            set
            {
                points = value;
                OnPropertyChanged(nameof(Points));
            }
        }

        /// <summary>
        /// Baseline values set before either initializer runs; the two sample points are replaced
        /// by whichever initializer follows.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xPolyline;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1.0;
            stroke = Brushes.Black;
            cap = PenLineCap.Round;
            sequence = 0;
            points = [
                new(0, 25),
                new(0, 50),                
            ];
        }

        /// <summary>
        /// Parses the row written by GetSql; double.Parse and new Guid throw on malformed text. A
        /// new Uid is generated rather than read. The offset is added to each point, so a stored
        /// (10,20) with offsets 5 and -5 becomes (15,15).
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Uid = Guid.NewGuid();
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xPolyline;
            name = sql.Name;
            locked = sql.X01 == "1";
            opacity = double.Parse(sql.X02, System.Globalization.CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, System.Globalization.CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            dash = sql.X05;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X06);
            sequence = sql.Sequence;
            points = PointSerializer.Deserialize(sql.Points)!;

            for (var i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }

        /// <summary>
        /// Copies p into a new list, so later changes to the caller's list do not move this
        /// polyline; Point is a struct, so each vertex is copied by value.
        /// </summary>
        private void InitializeWithPoints(Designer designer, List<Point> p)
        {
            this.Designer = designer;
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xPolyline;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1;
            stroke = Brushes.Black;
            dash = "0";
            cap = PenLineCap.Round;
            sequence = 0;
            points = [];
            points.AddRange(p);
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged and then asks the designer to refresh this element's host for
        /// every property except Selected, so toggling selection does not trigger a redraw.
        /// </summary>
        protected void OnPropertyChanged(string? name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name!));            

            // Update visual on any property change except Selected
            if (name != nameof(Selected))
            {
                Designer?.Host_Single_Update(this);
            }
        }
    }
}
