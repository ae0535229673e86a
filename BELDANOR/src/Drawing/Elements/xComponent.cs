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
    /// A component symbol on the page: a block of combined shapes (held by cxCombine, drawn in the
    /// box of Points[0] and Points[1]) that carries one component's data. The data is a
    /// RefComponent with the element's Uid as ComponentUid; it is stored apart from the drawing
    /// record and found again in Designer.ComponentProjectReference by that Uid. The component can
    /// show a dock (its key beside the symbol) and an info box (its datapoints, wires, articles
    /// ...), which are elements of their own on the page.
    /// Record slots: X01 locked, X02 opacity, X03 sweep, X04 ScaleX, X05 ScaleY, X06 resize, X08
    /// inner dimensions, X20 text orientation, X21 to X23 dock shown, orientation and anchor, X24
    /// to X26 info shown, orientation and anchor.
    /// </summary>
    public class xComponent : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombiend, ICombinable
    {
        Designer Designer;

        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;

        public xComponent(Designer designer, BELDANOR.Sql.SqlElement sql, double dX, double dY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, dX, dY);
            Dock_Add();
            Info_Add();
        }

        #region IElement
        private Guid uid;
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid
        {
            get => uid;
            // The component data shares the element's identity.
            set { uid = value; if (Reference != null) Reference.ComponentUid = value; }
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
        /// The component's data.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public RefComponent Reference { get; private set; }

        [Display(AutoGenerateField = false)]
        public xComponentDock Dock { get; private set; }
        [Display(AutoGenerateField = false)]
        public xComponentInfo Info { get; private set; }

        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private bool resize { get; set; }
        private double opacity { get; set; }
        private double sweep { get; set; }
        private double sx { get; set; }
        private double sy { get; set; }
        private int sequence { get; set; }
        private string textOrientation { get; set; }
        private bool dockVisible { get; set; }
        private DockOrientation dockOrientation { get; set; }
        private Point dockPoint { get; set; }
        private bool infoVisible { get; set; }
        private InfoOrientation infoOrientation { get; set; }
        private Point infoPoint { get; set; }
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
        [Category("Style")]
        public string TextOrientation { get => textOrientation; set { textOrientation = value; OnPropertyChanged("TextOrientation"); } }
        [Category("Dock")]
        public bool DockVisible { get => dockVisible; set { dockVisible = value; OnPropertyChanged("DockVisible"); } }
        [Category("Info")]
        public bool InfoVisible { get => infoVisible; set { infoVisible = value; OnPropertyChanged("InfoVisible"); } }
        [Display(AutoGenerateField = false)]
        public int Sequence { get => sequence; set { sequence = value; OnPropertyChanged("Sequence"); } }
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get => points; set { points = value; OnPropertyChanged("Points"); } }
        #endregion

        #region Component
        [Display(AutoGenerateField = false)]
        public Guid ComponentPid { get => Reference.ComponentPid; set { Reference.ComponentPid = value; OnPropertyChanged(nameof(ComponentPid)); } }

        [Category("Component")]
        public string ComponentKey { get => Reference.ComponentKey; set { Reference.ComponentKey = value; OnPropertyChanged(nameof(ComponentKey)); } }

        [Category("Component")]
        public string ComponentCounter { get => Reference.ComponentCounter; set { Reference.ComponentCounter = value; OnPropertyChanged(nameof(ComponentCounter)); } }

        [Category("Component")]
        public string ComponentUnique { get => Reference.ComponentUnique; set { Reference.ComponentUnique = value; OnPropertyChanged(nameof(ComponentUnique)); } }

        [Category("Component")]
        public string ComponentType { get => Reference.ComponentType; set { Reference.ComponentType = value; OnPropertyChanged(nameof(ComponentType)); } }

        [Category("Component")]
        public string ComponentFunction { get => Reference.ComponentFunction; set { Reference.ComponentFunction = value; OnPropertyChanged(nameof(ComponentFunction)); } }

        [Category("Component")]
        public string ComponentInstallation { get => Reference.ComponentInstallation; set { Reference.ComponentInstallation = value; OnPropertyChanged(nameof(ComponentInstallation)); } }

        [Category("Component")]
        public string ComponentTechnical { get => Reference.ComponentTechnical; set { Reference.ComponentTechnical = value; OnPropertyChanged(nameof(ComponentTechnical)); } }

        [Category("Component")]
        public string ComponentEngraved { get => Reference.ComponentEngraved; set { Reference.ComponentEngraved = value; OnPropertyChanged(nameof(ComponentEngraved)); } }

        [Category("Component")]
        public string ComponentLevel { get => Reference.ComponentLevel; set { Reference.ComponentLevel = value; OnPropertyChanged(nameof(ComponentLevel)); } }

        [Category("Component")]
        public string ComponentRoom { get => Reference.ComponentRoom; set { Reference.ComponentRoom = value; OnPropertyChanged(nameof(ComponentRoom)); } }

        [Category("Component")]
        public string ComponentSegment { get => Reference.ComponentSegment; set { Reference.ComponentSegment = value; OnPropertyChanged(nameof(ComponentSegment)); } }

        [Category("Component")]
        public string ComponentSymbol { get => Reference.ComponentSymbol; set { Reference.ComponentSymbol = value; OnPropertyChanged(nameof(ComponentSymbol)); } }

        [Category("Component")]
        public string ComponentMark { get => Reference.ComponentMark; set { Reference.ComponentMark = value; OnPropertyChanged(nameof(ComponentMark)); } }

        [Category("Component")]
        public string ComponentTemplate { get => Reference.ComponentTemplate; set { Reference.ComponentTemplate = value; OnPropertyChanged(nameof(ComponentTemplate)); } }

        [Category("Component")]
        public string ComponentMacro { get => Reference.ComponentMacro; set { Reference.ComponentMacro = value; OnPropertyChanged(nameof(ComponentMacro)); } }

        [Category("Component")]
        public int ComponentFaktor { get => Reference.ComponentFaktor; set { Reference.ComponentFaktor = value; OnPropertyChanged(nameof(ComponentFaktor)); } }

        [Category("Component")]
        public bool ComponentModul { get => Reference.ComponentModul; set { Reference.ComponentModul = value; OnPropertyChanged(nameof(ComponentModul)); } }

        [Category("Component")]
        public string ComponentModulCpu { get => Reference.ComponentModulCpu; set { Reference.ComponentModulCpu = value; OnPropertyChanged(nameof(ComponentModulCpu)); } }

        [Category("Component")]
        public double ComponentModulPower { get => Reference.ComponentModulPower; set { Reference.ComponentModulPower = value; OnPropertyChanged(nameof(ComponentModulPower)); } }

        [Category("Component")]
        public bool ComponentBusDevice { get => Reference.ComponentBusDevice; set { Reference.ComponentBusDevice = value; OnPropertyChanged(nameof(ComponentBusDevice)); } }

        [Category("Component")]
        public string ComponentBusAddress { get => Reference.ComponentBusAddress; set { Reference.ComponentBusAddress = value; OnPropertyChanged(nameof(ComponentBusAddress)); } }

        [Category("Component")]
        public double ComponentBusPower { get => Reference.ComponentBusPower; set { Reference.ComponentBusPower = value; OnPropertyChanged(nameof(ComponentBusPower)); } }

        [Category("Component")]
        public string ComponentFx1 { get => Reference.ComponentFx1; set { Reference.ComponentFx1 = value; OnPropertyChanged(nameof(ComponentFx1)); } }

        [Category("Component")]
        public string ComponentFx2 { get => Reference.ComponentFx2; set { Reference.ComponentFx2 = value; OnPropertyChanged(nameof(ComponentFx2)); } }

        [Category("Component")]
        public string ComponentFx3 { get => Reference.ComponentFx3; set { Reference.ComponentFx3 = value; OnPropertyChanged(nameof(ComponentFx3)); } }

        [Category("Component")]
        public string ComponentFx4 { get => Reference.ComponentFx4; set { Reference.ComponentFx4 = value; OnPropertyChanged(nameof(ComponentFx4)); } }

        [Category("Component")]
        public string ComponentFx5 { get => Reference.ComponentFx5; set { Reference.ComponentFx5 = value; OnPropertyChanged(nameof(ComponentFx5)); } }

        [Category("Component")]
        public string ComponentGroupKey { get => Reference.ComponentGroupKey; set { Reference.ComponentGroupKey = value; OnPropertyChanged(nameof(ComponentGroupKey)); } }

        [Category("Component")]
        public string ComponentGroupName { get => Reference.ComponentGroupName; set { Reference.ComponentGroupName = value; OnPropertyChanged(nameof(ComponentGroupName)); } }

        [Category("Component")]
        public string ComponentMediumKey { get => Reference.ComponentMediumKey; set { Reference.ComponentMediumKey = value; OnPropertyChanged(nameof(ComponentMediumKey)); } }

        [Category("Component")]
        public string ComponentMediumName { get => Reference.ComponentMediumName; set { Reference.ComponentMediumName = value; OnPropertyChanged(nameof(ComponentMediumName)); } }

        [Category("Component")]
        public string CpuKey { get => Reference.CpuKey; set { Reference.CpuKey = value; OnPropertyChanged(nameof(CpuKey)); } }

        [Category("Component")]
        public string CpuDescription { get => Reference.CpuDescription; set { Reference.CpuDescription = value; OnPropertyChanged(nameof(CpuDescription)); } }

        [Category("Component")]
        public string SystemName { get => Reference.SystemName; set { Reference.SystemName = value; OnPropertyChanged(nameof(SystemName)); } }

        [Category("Component")]
        public string SystemDescription { get => Reference.SystemDescription; set { Reference.SystemDescription = value; OnPropertyChanged(nameof(SystemDescription)); } }

        [Category("Component")]
        public string SystemKey { get => Reference.SystemKey; set { Reference.SystemKey = value; OnPropertyChanged(nameof(SystemKey)); } }

        [Category("Component")]
        public string SystemMacro { get => Reference.SystemMacro; set { Reference.SystemMacro = value; OnPropertyChanged(nameof(SystemMacro)); } }

        [Category("Component")]
        public string InstallationKey { get => Reference.InstallationKey; set { Reference.InstallationKey = value; OnPropertyChanged(nameof(InstallationKey)); } }

        [Category("Component")]
        public string InstallationDescription { get => Reference.InstallationDescription; set { Reference.InstallationDescription = value; OnPropertyChanged(nameof(InstallationDescription)); } }

        [Category("Component")]
        public string TradeKey { get => Reference.TradeKey; set { Reference.TradeKey = value; OnPropertyChanged(nameof(TradeKey)); } }

        [Category("Component")]
        public string TradeDescription { get => Reference.TradeDescription; set { Reference.TradeDescription = value; OnPropertyChanged(nameof(TradeDescription)); } }

        [Category("Component")]
        public string TypeKey { get => Reference.TypeKey; set { Reference.TypeKey = value; OnPropertyChanged(nameof(TypeKey)); } }

        [Category("Component")]
        public string TypeDescription { get => Reference.TypeDescription; set { Reference.TypeDescription = value; OnPropertyChanged(nameof(TypeDescription)); } }

        [Category("Component")]
        public string FunctionGroup { get => Reference.FunctionGroup; set { Reference.FunctionGroup = value; OnPropertyChanged(nameof(FunctionGroup)); } }

        [Category("Component")]
        public string ComponentBimUid { get => Reference.ComponentBimUid; set { Reference.ComponentBimUid = value; OnPropertyChanged(nameof(ComponentBimUid)); } }

        [Category("Component")]
        public string ComponentBimRef { get => Reference.ComponentBimRef; set { Reference.ComponentBimRef = value; OnPropertyChanged(nameof(ComponentBimRef)); } }

        [Display(AutoGenerateField = false)]
        public Point ComponentPosition { get => Reference.ComponentPosition; set { Reference.ComponentPosition = value; OnPropertyChanged(nameof(ComponentPosition)); } }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedKey { get => Reference.ComponentGeneratedKey; set { Reference.ComponentGeneratedKey = value; OnPropertyChanged(nameof(ComponentGeneratedKey)); } }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedPageKey { get => Reference.ComponentGeneratedPageKey; set { Reference.ComponentGeneratedPageKey = value; OnPropertyChanged(nameof(ComponentGeneratedPageKey)); } }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedSymbolKey { get => Reference.ComponentGeneratedSymbolKey; set { Reference.ComponentGeneratedSymbolKey = value; OnPropertyChanged(nameof(ComponentGeneratedSymbolKey)); } }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedLabel { get => Reference.ComponentGeneratedLabel; set { Reference.ComponentGeneratedLabel = value; OnPropertyChanged(nameof(ComponentGeneratedLabel)); } }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedSymbolLabel { get => Reference.ComponentGeneratedSymbolLabel; set { Reference.ComponentGeneratedSymbolLabel = value; OnPropertyChanged(nameof(ComponentGeneratedSymbolLabel)); } }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefDatapoint> ComponentDatapoints { get => Reference.ComponentDatapoints; set { Reference.ComponentDatapoints = value; OnPropertyChanged(nameof(ComponentDatapoints)); } }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefWire> ComponentWires { get => Reference.ComponentWires; set { Reference.ComponentWires = value; OnPropertyChanged(nameof(ComponentWires)); } }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefInterface> ComponentInterfaces { get => Reference.ComponentInterfaces; set { Reference.ComponentInterfaces = value; OnPropertyChanged(nameof(ComponentInterfaces)); } }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefPort> ComponentPorts { get => Reference.ComponentPorts; set { Reference.ComponentPorts = value; OnPropertyChanged(nameof(ComponentPorts)); } }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefArticle> ComponentArticles { get => Reference.ComponentArticles; set { Reference.ComponentArticles = value; OnPropertyChanged(nameof(ComponentArticles)); } }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefArticle> ComponentAdditionalArticles { get => Reference.ComponentAdditionalArticles; set { Reference.ComponentAdditionalArticles = value; OnPropertyChanged(nameof(ComponentAdditionalArticles)); } }

        #endregion

        private void InitializeDefaults()
        {
            Reference = new RefComponent();
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xComponent;
            name = "";
            selected = false;
            locked = false;
            opacity = 1;
            sx = 1;
            sy = 1;
            sweep = 0;
            resize = false;
            sequence = 0;
            textOrientation = "";
            dockVisible = false;
            dockOrientation = DockOrientation.Right;
            infoVisible = false;
            infoOrientation = InfoOrientation.Auto;

            points = new List<Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));
            dockPoint = points[1];
            infoPoint = points[1];

            this.cxCombine = new cxCombine();
        }

        private void InitializeFromSql(Designer designer, BELDANOR.Sql.SqlElement sql, double dX, double dY)
        {
            this.Designer = designer;
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xComponent;

            // The component's data is the project's record of this component, when the page's
            // element carries the Uid of one; otherwise it starts empty under a new Uid.
            Guid id = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
            RefComponent reference = sql.HelperRefComponent
                ?? designer?.ComponentProjectReference.FirstOrDefault(c => c.ComponentUid == id);
            if (reference != null) Reference = reference;
            Uid = id;
            Reference.ComponentPid = sql.Pid;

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

            textOrientation = sql.X20;
            dockVisible = sql.X21 == "1";
            dockOrientation = OrientationSerializer.DockOrientationDeserialize(sql.X22);
            dockPoint = sql.X23 == "" ? points[points.Count - 1] : Offset(PointSerializer.DeserializeSingle(sql.X23), dX, dY);
            infoVisible = sql.X24 == "1";
            infoOrientation = OrientationSerializer.InfoOrientationDeserialize(sql.X25);
            infoPoint = sql.X26 == "" ? points[points.Count - 1] : Offset(PointSerializer.DeserializeSingle(sql.X26), dX, dY);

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

        private static Point Offset(Point point, double dX, double dY)
        {
            return new Point(point.X + dX, point.Y + dY);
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
        /// The record keeps the Uid (the component data is found by it) and carries the component
        /// data along as HelperRefComponent.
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

            if (Dock != null) { dockPoint = Dock.Points[0]; dockOrientation = Dock.Orientation; }
            if (Info != null) { infoPoint = Info.Points[0]; infoOrientation = Info.Orientation; }
            sql.X20 = textOrientation;
            sql.X21 = dockVisible ? "1" : "";
            sql.X22 = OrientationSerializer.DockOrientationSerialize(dockOrientation);
            sql.X23 = PointSerializer.SerializeSingle(dockPoint);
            sql.X24 = infoVisible ? "1" : "";
            sql.X25 = OrientationSerializer.InfoOrientationSerialize(infoOrientation);
            sql.X26 = PointSerializer.SerializeSingle(infoPoint);

            var (combined, pins, ports) = this.cxCombine.GetSqlShortLoops();
            sql.Combined = CompressionHelper.XElementToCompressedBase64(combined);
            sql.Pins = CompressionHelper.XElementToCompressedBase64(pins);
            sql.Ports = CompressionHelper.XElementToCompressedBase64(ports);
            sql.SubElements.AddRange(this.cxCombine.GetSql().SubElements);

            sql.HelperRefComponent = Reference;
            return sql;
        }

        /// <summary>
        /// A copy of the component's data, for the catalogue (see RefComponent(xComponent)).
        /// </summary>
        public RefComponent GetRefComponent()
        {
            return new RefComponent(this);
        }

        /// <summary>
        /// A short text naming the component: its generated key, or else its key and counter.
        /// </summary>
        public string GetDisplayText()
        {
            if (!string.IsNullOrEmpty(ComponentGeneratedKey)) return ComponentGeneratedKey;
            return (ComponentKey ?? "") + (ComponentCounter ?? "");
        }

        #region Dock and info
        private void Dock_Add()
        {
            if (dockVisible && Dock == null && Designer != null)
            {
                Dock = new xComponentDock(Designer, this, dockPoint, dockOrientation);
                Designer.Host_DockInfo_Create(Dock);
            }
        }

        private void Dock_Remove()
        {
            if (Dock != null)
            {
                dockPoint = Dock.Points[0];
                dockOrientation = Dock.Orientation;
                Designer?.Host_Single_Delete(Dock, false, false);
                Dock = null;
            }
        }

        private void Info_Add()
        {
            if (infoVisible && Info == null && Designer != null)
            {
                Info = new xComponentInfo(Designer, this, infoPoint, infoOrientation);
                Designer.Host_DockInfo_Create(Info);
            }
        }

        private void Info_Remove()
        {
            if (Info != null)
            {
                infoPoint = Info.Points[0];
                infoOrientation = Info.Orientation;
                Designer?.Host_Single_Delete(Info, false, false);
                Info = null;
            }
        }
        #endregion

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
            if (name == "DockVisible")
            {
                if (dockVisible) Dock_Add(); else Dock_Remove();
            }
            if (name == "InfoVisible")
            {
                if (infoVisible) Info_Add(); else Info_Remove();
            }

            if (name != "Selected") this.Designer?.Host_Single_Update(this);
            // The dock and the info box show the component's data and follow its place.
            if (Dock != null) this.Designer?.Host_Single_Update(Dock);
            if (Info != null)
            {
                Info.UpdateText();
                this.Designer?.Host_Single_Update(Info);
            }
        }
        #endregion

        /// <summary>
        /// Removing the component takes its dock and info box off the page too.
        /// </summary>
        public void Remove()
        {
            Dock_Remove();
            Info_Remove();
        }
    }
}
