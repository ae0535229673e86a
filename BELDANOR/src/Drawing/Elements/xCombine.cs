/*
 * Represents a combined drawing element as two corner points plus an owned cxCombine that holds
 * its inner content. The element is built either from a stored SqlElement or from two points and a
 * list of SQL elements, and GetSql writes the same fields back. For display, GetVisual makes a
 * Viewbox that stretches a Grid holding the cxCombine visual, with scale and rotation set as the
 * Grid's layout transform. Property setters raise PropertyChanged and, through OnPropertyChanged,
 * ask the Designer to refresh the selection host. Drag handles (MovePoints) write their positions
 * back into Points by index.
 */
using Spire.Xls.Core.Excel;
using Syncfusion.Windows.Shared;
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
using BELDANOR.Drawing.Elements.Combine;
using static BELDANOR.Drawing.Elements.cxCombine;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Both public constructors call InitializeDefaults first and then set the Designer and replace
    /// the placeholder cxCombine, so every field has a value before any data is read.
    /// </summary>
    public class xCombine : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombiend, ICombinable, ILoopCombined, ILoopReference
    {
        /// <summary>
        /// Used for Pid in GetSql and GetRefLoop and for the page scale in the dimension
        /// properties. Those uses dereference it directly, while OnPropertyChanged and
        /// MovePoints_Changed use null-conditional calls.
        /// </summary>
        Designer Designer;


        /// <summary>
        /// Passed to every MovePoint created in MovePoints_Add as its drawing brush.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public System.Windows.Media.Brush Coloring { get; set; } = System.Windows.Media.Brushes.Red;

        public xCombine(bool sqlSubElements,Designer designer, BELDANOR.Sql.SqlElement sql, double dX, double dY)
        {
            // Defaults go first so that any field InitializeFromSql does not read, such as
            // selected, keeps its default value.
            InitializeDefaults();
            InitializeFromSql(sqlSubElements,designer, sql, dX, dY);
        }
        public xCombine(Designer designer, System.Windows.Point p1, System.Windows.Point p2, List<BELDANOR.Sql.SqlElement> sqlElements, double dX, double dY)
        {
            // InitializeDefaults also creates a parameterless cxCombine and two default points,
            // and both are replaced below.
            InitializeDefaults();

            this.Designer = designer;
            points = new List<System.Windows.Point>();
            points.Add(new System.Windows.Point(p1.X + 0, p1.Y + 0));
            points.Add(new System.Windows.Point(p2.X + 0, p2.Y + 0));

            // The inner content is built from the given SQL elements, shifted by dX and dY,
            // between the same two corners.
            this.cxCombine = new cxCombine(designer, p1, p2, this, sqlElements, dX,dY);
        }

        #region IElement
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
        [Display(AutoGenerateField = false)]
        public cxCombine cxCombine { get; set; }

        /// <summary>
        /// Construction code writes these backing fields directly, so no PropertyChanged or
        /// Designer update fires while the object is being built. Only the public setters notify.
        /// </summary>
        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private bool resize { get; set; }
        private double opacity { get; set; }
        private double sweep { get; set; }
        private double sx { get; set; }
        private double sy { get; set; }
        private int sequence { get; set; }
        private List<System.Windows.Point> points { get; set; }

        [Category("Basic")]
        public string Name
        {
            get
            {
                return name;

            }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }
        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                OnPropertyChanged("Selected");
            }
        }
        [Category("Basic")]
        public bool Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
                OnPropertyChanged("Locked");
            }
        }
        [Category("Basic")]
        public bool Resize
        {
            get
            {
                return resize;
            }
            set
            {
                resize = value;
                OnPropertyChanged("Resize");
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
                opacity = value;
                OnPropertyChanged("Opacity");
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
                sweep = value;
                OnPropertyChanged("Sweep");
            }
        }
        [Category("Style")]
        public double ScaleX
        {
            get
            {
                return sx;
            }
            set
            {
                sx = value;
                OnPropertyChanged("ScaleX");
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
                sy = value;
                OnPropertyChanged("ScaleY");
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
                sequence = value;
                OnPropertyChanged("Sequence");
            }
        }

        [Display(AutoGenerateField = false)]
        public List<System.Windows.Point> Points
        {
            get
            {
                return this.points;
            }
            // Assigning a new list raises "Points". Changing items in place, as MovePoints_Changed
            // and SetDimension do, does not raise it.
            set
            {
                this.points = value;
                OnPropertyChanged("Points");
            }
        }
        #endregion
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = BELDANOR.Enums.xType.xCombine;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            sx = 1;
            sy = 1;
            sweep = 0;
            resize = false;
            sequence = 0;

            // The default corners (0,25) and (0,50) give a rectangle of zero width until real
            // points are assigned.
            points = new List<System.Windows.Point>();
            points.Add(new System.Windows.Point(0, 25));
            points.Add(new System.Windows.Point(0, 50));

            this.cxCombine = new cxCombine();
        }


        /// <summary>
        /// Reads the storage form that GetSql produces. An empty Uid string yields a new Guid and
        /// an empty Gid yields Guid.Empty. Otherwise the Guid constructor parses the text and
        /// throws on a malformed value.
        /// </summary>
        private void InitializeFromSql(bool sqlSubElements, Designer designer, BELDANOR.Sql.SqlElement sql, double dX, double dY)
        {
            this.Designer = designer;
            Uid = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = BELDANOR.Enums.xType.xCombine;


            name = sql.Name;
            // Only the exact text "1" means true, the same encoding GetSql uses for X01 and X06.
            locked = sql.X01 == "1";
            // Double.Parse with the invariant culture throws on empty or badly formatted text, so
            // X02 through X05 must hold numbers.
            opacity = Double.Parse(sql.X02, CultureInfo.InvariantCulture);
            sequence = sql.Sequence;

            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            // Every stored point is shifted by the offset. For example, with dX = 5 and dY = -5
            // the point (10,20) becomes (15,15). At least two points are needed because points[0]
            // and points[1] are indexed below.
            for (int i = 0; i < points.Count; i++) points[i] = new Point(points[i].X + dX, points[i].Y + dY);

            sweep = Double.Parse(sql.X03, CultureInfo.InvariantCulture);
            sx = Double.Parse(sql.X04, CultureInfo.InvariantCulture);
            sy = Double.Parse(sql.X05, CultureInfo.InvariantCulture);
            resize = sql.X06 == "1";

            // When true, the inner content is rebuilt from the nested SubElements and the size
            // stored in X08. Otherwise it is rebuilt from the Combined, Pins and Ports text with
            // zero offset. GetSql fills all of these, so either path can read its output.
            if (sqlSubElements)
            {
                Point cDimenson = BELDANOR.Helper.PointSerializer.DeserializeSingle(sql.X08);
                this.cxCombine = new cxCombine(designer, points[0], points[1], this, sql.SubElements, cDimenson);
            }
            else
            {
                this.cxCombine = new cxCombine(designer, points[0], points[1], this, 0, 0, sql.Combined, sql.Pins, sql.Ports);
            }

        }

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }


        [Display(AutoGenerateField = false)]
        private Viewbox Box { get; set; }
        [Display(AutoGenerateField = false)]
        private Grid Grid { get; set; }

        public void GetVisual()
        {
            // A Rect built from two corners normalises their order. For example, corners (100,50)
            // and (40,80) give left 40, top 50, width 60 and height 30, so the size is never
            // negative.
            var sRect = new Rect(new System.Windows.Point(this.points[0].X, this.points[0].Y), new System.Windows.Point(this.points[1].X, this.points[1].Y));
            double x = sRect.Left;
            double y = sRect.Top;
            double w = sRect.Width;
            double h = sRect.Height;

            // The Viewbox is created once and reused, so repeated calls only resize and reposition
            // it. UpdateVisual needs Box, so Box must exist before that call.
            if (this.Box == null)
            {
                this.Box = new Viewbox();
            }

            // With Fill stretching, the inner Grid is scaled to exactly the box size, whatever the
            // Grid's own size is.
            this.Box.Stretch = Stretch.Fill;
            this.Box.Opacity = this.opacity;
            this.Box.Height = sRect.Height;
            this.Box.Width = sRect.Width;
            this.Box.Margin = new Thickness(0, 0, 0, 0);

            UpdateVisual();

            Canvas.SetLeft(this.Box, x);
            Canvas.SetTop(this.Box, y);
            // Position is set through Canvas attached properties, and scale and rotation live on
            // the Grid's LayoutTransform, so the box itself carries no render transform.
            this.Box.RenderTransform = Transform.Identity;


            this.Visual = this.Box;
        }

        #region IElement

        /// <summary>
        /// GetPath, GetMouse and GetHost all return the same rectangle spanned by the first two
        /// points.
        /// </summary>
        public System.Windows.Shapes.Path GetPath()
        {
            var p1 = new Point(this.points[0].X, this.points[0].Y);
            var p2 = new Point(this.points[1].X, this.points[1].Y);

            return BELDANOR.Helper.ElementCreator.GetRectangle(p1, p2, 0, 0);

        }
        public System.Windows.Shapes.Path GetMouse()
        {
            var p1 = new Point(this.points[0].X, this.points[0].Y);
            var p2 = new Point(this.points[1].X, this.points[1].Y);

            return BELDANOR.Helper.ElementCreator.GetRectangle(p1, p2, 0, 0);
        }
        public System.Windows.Shapes.Path GetHost()
        {
            var p1 = new Point(this.points[0].X, this.points[0].Y);
            var p2 = new Point(this.points[1].X, this.points[1].Y);

            return BELDANOR.Helper.ElementCreator.GetRectangle(p1, p2, 0, 0);
        }
        /// <summary>
        /// Spans every point in the list, not just the first two. Min and Max throw if the list is
        /// empty.
        /// </summary>
        public System.Windows.Rect GetBounds()
        {
            var minX = points.Min(p => p.X);
            var minY = points.Min(p => p.Y);
            var maxX = points.Max(p => p.X);
            var maxY = points.Max(p => p.Y);

            return new System.Windows.Rect(new Point(minX, minY), new Point(maxX, maxY));
        }
        public XElement GetXml()
        {
            return this.GetSql().GetXElement();
        }
        public XElement GetXmlShort()
        {
            return BELDANOR.Helper.XmlDrawingSerializerHelper.GetShortXElement(this.GetSql());
        }

        /// <summary>
        /// Uid is written as an empty string, so InitializeFromSql assigns a fresh Guid when this
        /// record is read back. Gid round-trips, with Guid.Empty stored as "".
        /// </summary>
        public BELDANOR.Sql.SqlElement GetSql()
        {
            var sql = new BELDANOR.Sql.SqlElement();
            sql.Type = this.Type;
            sql.Pid = this.Designer.Pid;
            sql.Uid = "";
            sql.Gid = Gid == Guid.Empty ? "" : Gid.ToString();
            sql.Name = this.name;
            sql.Points = BELDANOR.Helper.PointSerializer.Serialize(points);
            sql.Sequence = sequence;
            sql.X01 = this.locked ? "1" : "";
            sql.X02 = this.opacity.ToString(CultureInfo.InvariantCulture);
            sql.X03 = this.sweep.ToString(CultureInfo.InvariantCulture);
            sql.X04 = this.sx.ToString(CultureInfo.InvariantCulture);
            sql.X05 = this.sy.ToString(CultureInfo.InvariantCulture);
            sql.X06 = this.resize ? "1" : "";
            // Stores the cxCombine's dimensions. The sqlSubElements path of InitializeFromSql
            // reads this value back as cDimenson.
            sql.X08 = BELDANOR.Helper.PointSerializer.SerializeSingle(this.cxCombine.dimensions);


            // The three XML trees are compressed to Base64 text so they fit the string fields.
            // They are read back by the non-sqlSubElements path of InitializeFromSql.
            var (combined, pins, ports) = this.cxCombine.GetSqlShortLoops();
           
            sql.Combined = BELDANOR.Helper.CompressionHelper.XElementToCompressedBase64(combined);
            sql.Pins = BELDANOR.Helper.CompressionHelper.XElementToCompressedBase64(pins);
            sql.Ports = BELDANOR.Helper.CompressionHelper.XElementToCompressedBase64(ports);


            List<Sql.SqlElement> subs = new List<Sql.SqlElement>();
            // The nested elements are taken from the inner cxCombine's own SQL form and appended
            // to this record.
            subs = this.cxCombine.GetSql().SubElements;
            sql.SubElements.AddRange(subs);



            return sql;
        }
        /// <summary>
        /// Builds a reference loop at the location computed from the points. Each cxLpPin inside
        /// the inner content contributes its own reference, which is linked back to this loop
        /// through Parent.
        /// </summary>
        public BELDANOR.References.RefLoop GetRefLoop() 
        {
            var loop = new BELDANOR.References.RefLpCombined();
            loop.Pid = this.Designer.Pid;
            loop.Uid = this.Uid;

            loop.LoopLocation = BELDANOR.Helper.LoopHelper.GetLocation(points);

            loop.Sequence = this.sequence;

            foreach (var pin in this.cxCombine.Combiens.OfType<cxLpPin>())
            {
                var xRef = pin.GetRefLoop() as BELDANOR.References.RefLpPin;
                xRef.Parent = loop;
                loop.LoopPins.Add(xRef);
            }
            return loop;
        }
        #endregion

        #region ISelect
        [Display(AutoGenerateField = false)]
        public MenuItem Menu { get; set; }

        /// <summary>
        /// Creates the host only once. Calling it again while a host exists does nothing.
        /// </summary>
        public void Host_Add()
        {
            if (this.Host == null)
            {
                this.Host = new Host(this.Designer, this, true, BELDANOR.Enums.HostMode.Fill);
            }
        }
        /// <summary>
        /// The host is removed and then cleared, so a later Host_Add builds a new one.
        /// </summary>
        public void Host_Remove()
        {
            if (this.Host != null)
            {
                this.Host.Remove();
                this.Host = null;
            }
        }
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
        /// Creates one handle per point, in the same index order as Points, which
        /// MovePoints_Changed relies on. Nothing happens if handles already exist.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();

                for (int i = 0; i < Points.Count; i++)
                {
                    var movepoint = new MovePoint(this.Designer, this, this.Coloring, resize, Points[i], true);
                    MovePoints.Add(movepoint);
                    movepoint.MovePoint_Add();
                    movepoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (var mp in MovePoints)
                {
                    // The handler is detached before each handle is removed, so removed handles no
                    // longer write into Points.
                    mp.PropertyChanged -= MovePoints_Changed;
                    mp.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }
        public void MovePoints_Update()
        {
            if (MovePoints != null)
            {
                // Assumes the handle count still matches the point count. The handler is detached
                // while Position is set so that the assignment does not start MovePoints_Changed,
                // which would copy every position back and refresh the host for each handle.
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    MovePoints[i].Position = Points[i];
                    MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }
        /// <summary>
        /// Any handle move copies all handle positions into Points by index. It then refreshes the
        /// host and raises the size names so that bound size fields show the new values.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    Points[i] = MovePoints[i].Position;
                }
                this.Host_Update();
                OnPropertyChanged("HeightSize");
                OnPropertyChanged("WidthSize");
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }
        #endregion

        #region Dimensions
        /// <summary>
        /// Sizes are in page units: the signed corner difference divided by the page scale. For
        /// example, points (0,0) and (40,100) at scale 2 give a HeightSize of 50 and a WidthSize of
        /// 20. If the second point lies above or left of the first, the result is negative.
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

        private double GetDimension(bool isHeight)
        {
            if (Points == null || Points.Count < 2) return 0;

            Vector v = Point.Subtract(Points[1], Points[0]); // v.X = w, v.Y = h
            double scale = Designer.DefaultPage.Scale;
            double rawValue = isHeight ? v.Y : v.X;
            return rawValue / scale;
        }

        /// <summary>
        /// Only the second corner moves, and the first stays fixed. For example, a height of 30 at
        /// scale 2 sets Points[1].Y to Points[0].Y + 60 and keeps its X. The notification below
        /// then refreshes the host and the selection points.
        /// </summary>
        private void SetDimension(double value, bool isHeight)
        {
            if (Points == null || Points.Count < 2) return;
            double scale = Designer.DefaultPage.Scale;

            Point newPoint = new Point(
                isHeight ? Points[1].X : Points[0].X + (value * scale),
                isHeight ? Points[0].Y + (value * scale) : Points[1].Y
            );
            this.Points[1] = newPoint;

            // IMPORTANT: Notify UI of property change
            OnPropertyChanged(isHeight ? "HeightSize" : "WidthSize");
        }

        /// <summary>
        /// Returns the width and height of the bounding box of all points, or (0,0) for a null or
        /// empty list.
        /// </summary>
        private static Point GetDimension(List<Point> points)
        {
            if (points == null || points.Count == 0) return new Point(0, 0);

            double minX = points.Min(p => p.X);
            double maxX = points.Max(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxY = points.Max(p => p.Y);

            return new Point(maxX - minX, maxY - minY);
        }

        public void UpdateVisual()
        {
            // The Grid is built only on the first call. That call also builds the cxCombine visual
            // and sizes the Grid from the corners, and later calls only replace the transforms.
            // Box must already exist here.
            if (this.Grid == null)
            {
                this.Grid = new Grid();
                this.Box.Child = this.Grid;

                this.cxCombine.GetVisual();
                this.Grid.Children.Add(this.cxCombine.Visual);

                this.Grid.HorizontalAlignment = HorizontalAlignment.Stretch;
                this.Grid.VerticalAlignment = VerticalAlignment.Stretch;
                this.Grid.Margin = new Thickness(0, 0, 0, 0);

                var sRect = new Rect(new System.Windows.Point(this.points[0].X, this.points[0].Y), new System.Windows.Point(this.points[1].X, this.points[1].Y));
                this.Grid.Height = sRect.Height;
                this.Grid.Width = sRect.Width;
            }
            var scaleTransform = new System.Windows.Media.ScaleTransform();
            scaleTransform.ScaleX = sx;
            scaleTransform.ScaleY = sy;

            var rotateTransform = new System.Windows.Media.RotateTransform();
            rotateTransform.Angle = sweep;

            // The order matters: scaling is applied before rotation. For example, ScaleX 2 with
            // Sweep 90 stretches horizontally and then turns the result upright.
            var transformGroup = new System.Windows.Media.TransformGroup();
            transformGroup.Children.Add(scaleTransform);
            transformGroup.Children.Add(rotateTransform);

            this.Grid.LayoutTransform = transformGroup;

        }
        #endregion

        #region Notify
        public event PropertyChangedEventHandler? PropertyChanged;


        protected void OnPropertyChanged(string name)
        {
            // Listeners are notified first, and then the visual and host are refreshed according
            // to the property name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            // Only the transform-related names rebuild the layout transform. Opacity is applied to
            // the box only in GetVisual.
            if (name == "Stretch" || name == "Sweep" || name == "ScaleX" || name == "ScaleY")
            {
                this.UpdateVisual();
            }

            // Every change except selection asks the Designer to refresh this element's host. The
            // size names then trigger a second host refresh plus a selection point update.
            if (name != "Selected") this.Designer?.Host_Single_Update(this);

            if (name == "HeightSize" || name == "WidthSize")
            {
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }

        #endregion

        #region Remove
        /// <summary>
        /// Empty: removing this element releases nothing on its own.
        /// </summary>
        public void Remove()
        {

        }
        #endregion


    }

}
