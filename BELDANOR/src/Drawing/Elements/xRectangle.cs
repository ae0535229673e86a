/*
 * Represents a rectangle defined by two opposite corners held in Points[0] and Points[1], which
 * are the only entries the path builders read. It keeps stroke, fill, dash, cap and corner radii,
 * builds WPF Path visuals, and maps itself to and from a SqlElement row whose X01..X09 slots carry
 * the style. Construction runs InitializeDefaults and then InitializeWithPoints or
 * InitializeFromSql, writing backing properties directly so no events fire. HeightSize and
 * WidthSize express the corner-to-corner vector in page units through Designer.DefaultPage.Scale.
 * Corner handles stay in step with Points by index, with changes flowing back through
 * MovePoints_Changed.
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
    [Editor("Fill", typeof(Propertygrid.CustomColorPicker))]
    [Editor("Stroke", typeof(Propertygrid.CustomColorPicker))]
    public class xRectangle : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
    {
        /// <summary>
        /// Owning designer. It supplies Pid and DefaultPage.Scale and receives Host_Single_Update
        /// calls. It is null until an Initialize method assigns it, so HeightSize and WidthSize
        /// must not be read before then.
        /// </summary>
        private Designer Designer;

        /// <summary>
        /// Brush handed to each corner handle in MovePoints_Add; GetSql does not store it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;

        /// <summary>
        /// p1 and p2 become Points[0] and Points[1] as given, so p2 may lie left of or above p1.
        /// </summary>
        public xRectangle(Designer designer, Point p1, Point p2)
        {
            InitializeDefaults();
            InitializeWithPoints(designer, p1, p2);
        }

        /// <summary>
        /// Restores a rectangle from a stored row, shifting both corners by offsetX and offsetY.
        /// </summary>
        public xRectangle(Designer designer, SqlElement sql, double offsetX, double offsetY)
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
        /// Builds the visual from the two corners and the radii, then applies the style once; the
        /// Path is not bound to these properties, so call it again after a change. Unlike the open
        /// polyline, the fill comes from the fill property. A dash of "0" leaves the stroke solid.
        /// </summary>
        public void GetVisual()
        {
            Visual = ElementCreator.GetRectangle(points[0], points[1], rx, ry);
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
        /// GetPath and GetHost use the corner radii, while GetMouse passes zero radii, so the mouse
        /// shape ignores the corner rounding.
        /// </summary>
        public Path GetPath()
        {
            return ElementCreator.GetRectangle(points[0], points[1], rx, ry);
        }

        public Path GetMouse()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }

        public Path GetHost()
        {
            return ElementCreator.GetRectangle(points[0], points[1], rx, ry);
        }

        /// <summary>
        /// Normalises the corner order. For example, corners (50,80) and (10,20) both give the box
        /// from (10,20) to (50,80), 40 wide and 60 high. Min and Max throw on an empty list.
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
        /// The slot layout differs from the polyline's: X04 and X05 hold the radii, X06 the stroke,
        /// X07 the fill, X08 the dash and X09 the cap. InitializeFromSql must read the same slots.
        /// Numbers use invariant culture so they always parse back with a dot.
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
                Sequence = sequence,
                Points = PointSerializer.Serialize(points),
                X01 = locked ? "1" : "",
                X02 = opacity.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X03 = thickness.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X04 = rx.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X05 = ry.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X06 = BrushSerializer.Serialize(stroke),
                X07 = BrushSerializer.Serialize(fill),
                X08 = dash.ToString(),
                X09 = PenSettingsSerializer.SerializePenLineCap(cap),
            };
        }

        /// <summary>
        /// Creates the border host only if none exists.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null) Host = new Host(Designer, this, true, HostMode.Border);
        }

        /// <summary>
        /// Removes the host from the canvas before clearing the reference, so a later Host_Add
        /// builds a new one.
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
        /// Creates one handle per corner, index for index, and subscribes after MovePoint_Add. It
        /// does nothing if the handles already exist.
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
        /// Unsubscribes before removing each handle, so removed handles cannot write into Points.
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
        /// Copies Points to the handles with the handler detached, so setting Position does not
        /// loop back through MovePoints_Changed. It needs Points to be at least as long as
        /// MovePoints.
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
        /// For Position changes only, copies all handle positions into Points in place and
        /// refreshes the host. It raises both HeightSize and WidthSize because dragging a corner
        /// can change either. Each of those notifications also calls Host_Single_Update through
        /// OnPropertyChanged, before the explicit designer updates.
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
                OnPropertyChanged(nameof(HeightSize));
                OnPropertyChanged(nameof(WidthSize));
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        public void Remove()
        {
        }

        /// <summary>
        /// Regenerated on every construction, including loading from a row, and written empty by
        /// GetSql.
        /// </summary>
        [ReadOnly(true), Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }

        /// <summary>
        /// Guid.Empty is stored as "", and "" loads back as Guid.Empty.
        /// </summary>
        [ReadOnly(true), Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        /// <summary>
        /// Backing properties written directly by the initializers so construction raises no
        /// events; the public wrappers notify on every set, even when the value is unchanged.
        /// </summary>
        private string name { get; set; }

        private bool selected { get; set; }
        private bool locked { get; set; }

        private double opacity { get; set; }

        private double thickness { get; set; }

        /// <summary>
        /// Corner radii passed to ElementCreator.GetRectangle; both start at 0 and are stored in
        /// X04 and X05.
        /// </summary>
        private double rx { get; set; }

        private double ry { get; set; }

        private Brush stroke { get; set; }

        /// <summary>
        /// Fill brush, transparent unless set, stored in X07.
        /// </summary>
        private Brush fill { get; set; }

        /// <summary>
        /// Dash text for DashSerializer.Get, where "0" means solid.
        /// </summary>
        private string dash { get; set; }

        private PenLineCap cap { get; set; }

        private int sequence { get; set; }

        /// <summary>
        /// Opposite corners in insertion order; only indexes 0 and 1 are used by the shape and
        /// dimension code.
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
        public double RadiusX
        {
            get => rx;
            set
            {
                rx = value;
                OnPropertyChanged(nameof(RadiusX));
            }
        }

        [Category("Style")]
        public double RadiusY
        {
            get => ry;
            set
            {
                ry = value;
                OnPropertyChanged(nameof(RadiusY));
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
        public Brush Fill
        {
            get => fill;
            set
            {
                fill = value;
                OnPropertyChanged(nameof(Fill));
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
        /// Assigning a new list notifies and refreshes the host but leaves existing handles as they
        /// are.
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
        /// Signed size in page units. Setting either HeightSize or WidthSize moves only Points[1]
        /// and keeps Points[0] fixed as the anchor.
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
        /// Returns 0 when fewer than two points exist. Otherwise it divides the Points[1] minus
        /// Points[0] vector by the page scale. For example, corners (10,20) and (50,80) at scale 2
        /// give width 20 and height 30. The result is negative when Points[1] lies left of or above
        /// Points[0].
        /// </summary>
        private double GetDimension(bool isHeight)
        {
            if (Points == null || Points.Count < 2) return 0;
            var vec = Point.Subtract(Points[1], Points[0]);
            var scale = Designer.DefaultPage.Scale;
            return isHeight ? vec.Y / scale : vec.X / scale;
        }

        /// <summary>
        /// Converts the page-unit value back to canvas units and replaces Points[1] in place,
        /// keeping the other axis unchanged. With corners (10,20) and (50,80) at scale 2, setting
        /// width 15 makes Points[1] (40,80). Only the changed dimension is notified, and the
        /// handles are not repositioned by this method.
        /// </summary>
        private void SetDimension(double value, bool isHeight)
        {
            if (Points == null || Points.Count < 2) return;
            var scale = Designer.DefaultPage.Scale;
            var newPoint = isHeight
                ? new Point(Points[1].X, Points[0].Y + (value * scale))
                : new Point(Points[0].X + (value * scale), Points[1].Y);
            Points[1] = newPoint;
            OnPropertyChanged(isHeight ? nameof(HeightSize) : nameof(WidthSize));
        }

        /// <summary>
        /// Baseline values set before either initializer runs; the sample points are replaced by
        /// the initializer that follows.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xRectangle;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1.0;
            rx = 0.0;
            ry = 0.0;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            dash = "0";
            cap = PenLineCap.Round;
            sequence = 0;
            points = [
                new(0, 25),
                new(0, 50),                
            ];
        }

        /// <summary>
        /// Parses the row written by GetSql; double.Parse and new Guid throw on malformed text. A
        /// new Uid is generated instead of read. Each stored corner is shifted by the offsets, so
        /// (10,20) with offsets 5 and -5 becomes (15,15).
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Uid = Guid.NewGuid();
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xRectangle;
            name = sql.Name;
            locked = sql.X01 == "1";
            opacity = double.Parse(sql.X02, System.Globalization.CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, System.Globalization.CultureInfo.InvariantCulture);
            rx = double.Parse(sql.X04, System.Globalization.CultureInfo.InvariantCulture);
            ry = double.Parse(sql.X05, System.Globalization.CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X06);
            fill = BrushSerializer.Deserialize(sql.X07);
            dash = sql.X08;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X09);
            sequence = sql.Sequence;
            points = PointSerializer.Deserialize(sql.Points)!;

            for (var i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }

        /// <summary>
        /// Stores p1 and p2 as given without reordering, so GetBounds normalises them while
        /// GetDimension can be negative.
        /// </summary>
        private void InitializeWithPoints(Designer designer, Point p1, Point p2)
        {
            this.Designer = designer;
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xRectangle;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            thickness = 1;
            rx = 0.0;
            ry = 0.0;
            stroke = Brushes.Black;
            fill = Brushes.Transparent;
            dash = "0";
            cap = PenLineCap.Round;
            sequence = 0;
            points = [];
            points.Add(p1);
            points.Add(p2);
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged, then asks the designer to refresh this element's host for every
        /// property except Selected, so selection changes alone do not redraw it.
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
