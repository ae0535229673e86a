using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.References;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// A description symbol on the page: a block of combined shapes (held by cxCombine, drawn in
    /// the box of Points[0] and Points[1]) that carries one description's data, a RefDescription
    /// with the element's Uid as DescriptionUid, stored apart from the drawing record.
    /// Record slots: X01 locked, X02 opacity, X03 sweep, X04 ScaleX, X05 ScaleY, X06 resize, X08
    /// inner dimensions.
    /// </summary>
    public class xDescription : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombiend, ICombinable
    {
        Designer Designer;

        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;

        public xDescription(Designer designer, BELDANOR.Sql.SqlElement sql, double dX, double dY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, dX, dY);
        }

        #region IElement
        private Guid uid;
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid
        {
            get => uid;
            // The description data shares the element's identity.
            set { uid = value; if (Reference != null) Reference.DescriptionUid = value; }
        }
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }
        [Display(AutoGenerateField = false)]
        public cxCombine cxCombine { get; set; }

        /// <summary>
        /// The description's data.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public RefDescription Reference { get; private set; }


        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private bool resize { get; set; }
        private double opacity { get; set; }
        private double sweep { get; set; }
        private double sx { get; set; }
        private double sy { get; set; }
        private int sequence { get; set; }
        private List<Point> points { get; set; }

        [Category("Basic")]
        public string Name { get => name; set { name = value; OnPropertyChanged("Name"); } }
        [Display(AutoGenerateField = false)]
        public bool Selected { get => selected; set { selected = value; OnPropertyChanged("Selected"); } }
        [Category("Basic")]
        public bool Locked { get => locked; set { locked = value; OnPropertyChanged("Locked"); } }
        [Category("Basic")]
        public bool Resize { get => resize; set { resize = value; OnPropertyChanged("Resize"); } }
        [Category("Style")]
        public double Opacity { get => opacity; set { opacity = value; OnPropertyChanged("Opacity"); } }
        [Category("Style")]
        public double Sweep { get => sweep; set { sweep = value; OnPropertyChanged("Sweep"); } }
        [Category("Style")]
        public double ScaleX { get => sx; set { sx = value; OnPropertyChanged("ScaleX"); } }
        [Category("Style")]
        public double ScaleY { get => sy; set { sy = value; OnPropertyChanged("ScaleY"); } }
        [Display(AutoGenerateField = false)]
        public int Sequence { get => sequence; set { sequence = value; OnPropertyChanged("Sequence"); } }
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get => points; set { points = value; OnPropertyChanged("Points"); } }
        #endregion

        #region Description
        [Category("Description")]
        public string DescriptionName { get => Reference.DescriptionName; set { Reference.DescriptionName = value; OnPropertyChanged(nameof(DescriptionName)); } }

        [Category("Description")]
        public string DescriptionContent { get => Reference.DescriptionContent; set { Reference.DescriptionContent = value; OnPropertyChanged(nameof(DescriptionContent)); } }

        [Category("Description")]
        public string CpuKey { get => Reference.CpuKey; set { Reference.CpuKey = value; OnPropertyChanged(nameof(CpuKey)); } }

        [Category("Description")]
        public string CpuDescription { get => Reference.CpuDescription; set { Reference.CpuDescription = value; OnPropertyChanged(nameof(CpuDescription)); } }

        [Category("Description")]
        public string SystemName { get => Reference.SystemName; set { Reference.SystemName = value; OnPropertyChanged(nameof(SystemName)); } }

        [Category("Description")]
        public string SystemDescription { get => Reference.SystemDescription; set { Reference.SystemDescription = value; OnPropertyChanged(nameof(SystemDescription)); } }

        [Category("Description")]
        public string SystemKey { get => Reference.SystemKey; set { Reference.SystemKey = value; OnPropertyChanged(nameof(SystemKey)); } }

        [Category("Description")]
        public string SystemMacro { get => Reference.SystemMacro; set { Reference.SystemMacro = value; OnPropertyChanged(nameof(SystemMacro)); } }

        [Category("Description")]
        public string InstallationKey { get => Reference.InstallationKey; set { Reference.InstallationKey = value; OnPropertyChanged(nameof(InstallationKey)); } }

        [Category("Description")]
        public string InstallationDescription { get => Reference.InstallationDescription; set { Reference.InstallationDescription = value; OnPropertyChanged(nameof(InstallationDescription)); } }

        [Category("Description")]
        public string TradeKey { get => Reference.TradeKey; set { Reference.TradeKey = value; OnPropertyChanged(nameof(TradeKey)); } }

        [Category("Description")]
        public string TradeDescription { get => Reference.TradeDescription; set { Reference.TradeDescription = value; OnPropertyChanged(nameof(TradeDescription)); } }

        [Category("Description")]
        public string TypeKey { get => Reference.TypeKey; set { Reference.TypeKey = value; OnPropertyChanged(nameof(TypeKey)); } }

        [Category("Description")]
        public string TypeDescription { get => Reference.TypeDescription; set { Reference.TypeDescription = value; OnPropertyChanged(nameof(TypeDescription)); } }

        [Category("Description")]
        public string FunctionGroup { get => Reference.FunctionGroup; set { Reference.FunctionGroup = value; OnPropertyChanged(nameof(FunctionGroup)); } }

        [Category("Description")]
        public DescSort DescriptionSort { get => Reference.DescriptionSort; set { Reference.DescriptionSort = value; OnPropertyChanged(nameof(DescriptionSort)); } }
        #endregion

        private void InitializeDefaults()
        {
            Reference = new RefDescription();
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xDescription;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            sx = 1;
            sy = 1;
            sweep = 0;
            resize = false;
            sequence = 0;

            points = new List<Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));

            this.cxCombine = new cxCombine();
        }

        private void InitializeFromSql(Designer designer, BELDANOR.Sql.SqlElement sql, double dX, double dY)
        {
            this.Designer = designer;
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xDescription;

            // The description's data comes along with the record (HelperRefDescription, read from
            // the description table); otherwise it starts empty.
            Guid id = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
            if (sql.HelperRefDescription != null) Reference = sql.HelperRefDescription;
            Uid = id;
            Reference.DescriptionPid = sql.Pid;

            name = sql.Name;
            locked = sql.X01 == "1";
            opacity = Double.Parse(sql.X02, CultureInfo.InvariantCulture);
            sweep = Double.Parse(sql.X03, CultureInfo.InvariantCulture);
            sx = Double.Parse(sql.X04, CultureInfo.InvariantCulture);
            sy = Double.Parse(sql.X05, CultureInfo.InvariantCulture);
            resize = sql.X06 == "1";
            sequence = sql.Sequence;

            points = PointSerializer.Deserialize(sql.Points);
            for (int i = 0; i < points.Count; i++) points[i] = new Point(points[i].X + dX, points[i].Y + dY);


            // Like a combined block: from the full sub-element records when there are any,
            // otherwise from the compressed Combined, Pins and Ports parts.
            if (sql.SubElements.Count > 0)
            {
                Point cDimenson = PointSerializer.DeserializeSingle(sql.X08);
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
            var sRect = new Rect(points[0], points[1]);
            if (this.Box == null) this.Box = new Viewbox();
            this.Box.Stretch = Stretch.Fill;
            this.Box.Opacity = this.opacity;
            this.Box.Height = sRect.Height;
            this.Box.Width = sRect.Width;
            UpdateVisual();
            Canvas.SetLeft(this.Box, sRect.Left);
            Canvas.SetTop(this.Box, sRect.Top);
            this.Box.RenderTransform = Transform.Identity;
            this.Visual = this.Box;
        }

        /// <summary>
        /// Box must exist on the first call, because the Grid is attached to it there.
        /// </summary>
        public void UpdateVisual()
        {
            if (this.Grid == null)
            {
                this.Grid = new Grid();
                this.Box.Child = this.Grid;
                this.cxCombine.GetVisual();
                this.Grid.Children.Add(this.cxCombine.Visual);
                var sRect = new Rect(points[0], points[1]);
                this.Grid.Height = sRect.Height;
                this.Grid.Width = sRect.Width;
            }
            var transformGroup = new TransformGroup();
            transformGroup.Children.Add(new ScaleTransform(sx, sy));
            transformGroup.Children.Add(new RotateTransform(sweep));
            this.Grid.LayoutTransform = transformGroup;
        }

        public System.Windows.Shapes.Path GetPath()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }
        public System.Windows.Shapes.Path GetMouse()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }
        public System.Windows.Shapes.Path GetHost()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }
        public Rect GetBounds()
        {
            return new Rect(new Point(points.Min(p => p.X), points.Min(p => p.Y)), new Point(points.Max(p => p.X), points.Max(p => p.Y)));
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
        /// The record keeps the Uid (the description data is found by it) and carries the data
        /// along as HelperRefDescription.
        /// </summary>
        public BELDANOR.Sql.SqlElement GetSql()
        {
            var sql = new BELDANOR.Sql.SqlElement();
            sql.Type = this.Type;
            sql.Pid = this.Designer.Pid;
            sql.Uid = Uid.ToString();
            sql.Gid = Gid == Guid.Empty ? "" : Gid.ToString();
            sql.Name = this.name;
            sql.Points = PointSerializer.Serialize(points);
            sql.Sequence = sequence;
            sql.X01 = this.locked ? "1" : "";
            sql.X02 = this.opacity.ToString(CultureInfo.InvariantCulture);
            sql.X03 = this.sweep.ToString(CultureInfo.InvariantCulture);
            sql.X04 = this.sx.ToString(CultureInfo.InvariantCulture);
            sql.X05 = this.sy.ToString(CultureInfo.InvariantCulture);
            sql.X06 = this.resize ? "1" : "";
            sql.X08 = PointSerializer.SerializeSingle(this.cxCombine.dimensions);


            var (combined, pins, ports) = this.cxCombine.GetSqlShortLoops();
            sql.Combined = CompressionHelper.XElementToCompressedBase64(combined);
            sql.Pins = CompressionHelper.XElementToCompressedBase64(pins);
            sql.Ports = CompressionHelper.XElementToCompressedBase64(ports);
            sql.SubElements.AddRange(this.cxCombine.GetSql().SubElements);

            sql.HelperRefDescription = Reference;
            return sql;
        }

        #region ISelect
        public void Host_Add()
        {
            if (this.Host == null) this.Host = new Host(this.Designer, this, true, HostMode.Fill);
        }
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
            this.Host?.Update();
        }
        public void Host_SingleClick()
        {
        }
        public void Host_DoubleClick()
        {
        }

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
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    MovePoints[i].Position = Points[i];
                    MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < MovePoints.Count; i++) Points[i] = MovePoints[i].Position;
                this.Host_Update();
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }
        #endregion

        #region Notify
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            if (name == "Sweep" || name == "ScaleX" || name == "ScaleY")
            {
                if (this.Grid != null) this.UpdateVisual();
            }
            if (name != "Selected") this.Designer?.Host_Single_Update(this);
        }
        #endregion

        public void Remove()
        {
        }
    }
}
