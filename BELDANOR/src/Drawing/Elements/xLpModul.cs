/*
 * Models a loop module on the drawing board: a rectangle spanned by two corner points, whose inner
 * content of pins, ports and other combined parts comes from a cxCombine, overlaid with eight text
 * layers such as the generated key, label, function and products. Records load through
 * InitializeFromSql and save through GetSql, which use the same X slots, while GetRefLoop and
 * GetXmlShort export the loop data together with its pins, ports and products. GetVisual must run
 * before the other visual methods: it builds the outer Grid and the Viewbox that UpdateVisual and
 * UpdateVisualTest fill, and it places the Grid at the rectangle's top-left corner. Loop property
 * setters go through OnLoopPropertyChanged, which rebuilds the combined content and re-applies the
 * text layout from the cached text orientation named by LoopDefaultTextOrientation. Move handles
 * write dragged positions back into Points and ask the Designer to refresh the host and the
 * selection.
 */
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.References;
using BELDANOR.Sql;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Binds the CustomDropDownLoop editor to each named Loop property, so these values are picked
    /// from a drop-down rather than typed freely.
    /// </summary>
    [Editor("LoopKey", typeof(CustomDropDownLoop))]
    [Editor("LoopCounter", typeof(CustomDropDownLoop))]
    [Editor("LoopUnique", typeof(CustomDropDownLoop))]
    [Editor("LoopType", typeof(CustomDropDownLoop))]
    [Editor("LoopFunction", typeof(CustomDropDownLoop))]
    [Editor("LoopInstallation", typeof(CustomDropDownLoop))]
    [Editor("LoopTechnical", typeof(CustomDropDownLoop))]
    [Editor("LoopLabel", typeof(CustomDropDownLoop))]
    [Editor("LoopEngraved", typeof(CustomDropDownLoop))]
    [Editor("LoopSymbol", typeof(CustomDropDownLoop))]
    [Editor("LoopMark", typeof(CustomDropDownLoop))]
    [Editor("LoopDefaultTextOrientation", typeof(CustomDropDownLoop))]
    public class xLpModul : INotifyPropertyChanged, ISelect, IElement, ILoopCombined, ILoopSave, ILoopReference, ILoopBase, ICombiend
    {
        /// <summary>
        /// Set by both constructors and needed by GetSql, GetRefLoop, the undo entries in
        /// Host_DoubleClick and UpdateTextOrientation, which reads Designer.PageReference without a
        /// null check.
        /// </summary>
        private Designer Designer;

        #region Declaration

        /// <summary>
        /// Colour handed to every move handle created in MovePoints_Add.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public System.Windows.Media.Brush Coloring { get; set; } = System.Windows.Media.Brushes.Fuchsia;

        /// <summary>
        /// Key text produced by KeyGenerator in UpdateTextOrientation; it stays empty until a
        /// matching text orientation is found, and GetRefLoop copies it as it stands.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Generated { get; set; } = "";

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        [Display(AutoGenerateField = false)]
        public System.Windows.UIElement Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        /// <summary>
        /// Outer container built once in GetVisual and exposed as Visual; it holds the Viewbox
        /// first and then the eight text canvases, so the text draws over the content.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private System.Windows.Controls.Grid Grid { get; set; }

        /// <summary>
        /// Stretch.Fill Viewbox sized to the current rectangle on every GetVisual call, so the
        /// content inside it is scaled to whatever size the rectangle has been dragged to.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private System.Windows.Controls.Viewbox Box { get; set; }

        /// <summary>
        /// Child of Box that hosts cxCombine.Visual; its size is fixed at creation, which makes Box
        /// stretch it when the rectangle later changes size.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private System.Windows.Controls.Grid Subgrid { get; set; }

        /// <summary>
        /// Each Canvas/TextBlock pair is one text layer: ApplyTextLayer docks, transforms and
        /// collapses the canvas and measures and fills the text block inside it.
        /// </summary>
        private Canvas CanvasKey { get; set; } = new Canvas();
        private TextBlock TextBlockKey { get; set; } = new TextBlock();

        private Canvas CanvasLabel { get; set; } = new Canvas();
        private TextBlock TextBlockLabel { get; set; } = new TextBlock();

        private Canvas CanvasFunction { get; set; } = new Canvas();
        private TextBlock TextBlockFunction { get; set; } = new TextBlock();

        private Canvas CanvasInstallation { get; set; } = new Canvas();
        private TextBlock TextBlockInstallation { get; set; } = new TextBlock();

        private Canvas CanvasTechnical { get; set; } = new Canvas();
        private TextBlock TextBlockTechnical { get; set; } = new TextBlock();

        private Canvas CanvasEngraved { get; set; } = new Canvas();
        private TextBlock TextBlockEngraved { get; set; } = new TextBlock();

        private Canvas CanvasProduct { get; set; } = new Canvas();
        private TextBlock TextBlockProduct { get; set; } = new TextBlock();

        private Canvas CanvasReference { get; set; } = new Canvas();
        private TextBlock TextBlockReference { get; set; } = new TextBlock();

        #endregion

        #region Constructor

        /// <summary>
        /// Defaults run first so that members the stored record does not carry, such as
        /// loopProducts, Reference, LoopPid and LoopSequence, still get values before the record
        /// fields overwrite the rest.
        /// </summary>
        public xLpModul(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        /// <summary>
        /// Creates a new module from two corner points; the default points from InitializeDefaults
        /// are replaced by copies of p1 and p2, and cxCombine is built from the given elements
        /// shifted by dX and dY.
        /// </summary>
        public xLpModul(Designer designer, System.Windows.Point p1, System.Windows.Point p2, List<SqlElement> sqlElements, double dX, double dY)
        {
            InitializeDefaults();
            Designer = designer;

            points = new List<System.Windows.Point>();
            points.Add(new System.Windows.Point(p1.X, p1.Y));
            points.Add(new System.Windows.Point(p2.X, p2.Y));

            cxCombine = new cxCombine(designer, p1, p2, this, sqlElements, dX, dY);
        }

        #endregion

        #region Visual

        /// <summary>
        /// Rect normalises the two corners in any order, e.g. (10,40) and (50,20) give Left 10, Top
        /// 20, Width 40 and Height 20, so points[0] does not have to be the top-left corner.
        /// </summary>
        public void GetVisual()
        {
            Rect R = new Rect(new System.Windows.Point(this.points[0].X, this.points[0].Y), new System.Windows.Point(this.points[1].X, this.points[1].Y));
            double X = R.Left;
            double Y = R.Top;
            double W = R.Width;
            double H = R.Height;

            // The Viewbox is kept across calls and only resized, so the Subgrid that UpdateVisual
            // places inside it survives a resize.
            if (this.Box == null) this.Box = new System.Windows.Controls.Viewbox();
            this.Box.Stretch = Stretch.Fill;
            Box.Height = R.Height;
            Box.Width = R.Width;
            Box.Margin = new Thickness(0, 0, 0, 0);

            // The Grid and its text layers are built only on the first call; later calls only
            // resize the Viewbox and reposition the Grid.
            if (this.Grid == null)
            {
                this.Grid = new System.Windows.Controls.Grid();

                Grid.Children.Add(Box);
                Grid.Children.Add(CanvasKey); CanvasKey.Children.Add(TextBlockKey);
                Grid.Children.Add(CanvasLabel); CanvasLabel.Children.Add(TextBlockLabel);
                Grid.Children.Add(CanvasFunction); CanvasFunction.Children.Add(TextBlockFunction);
                Grid.Children.Add(CanvasInstallation); CanvasInstallation.Children.Add(TextBlockInstallation);
                Grid.Children.Add(CanvasTechnical); CanvasTechnical.Children.Add(TextBlockTechnical);
                Grid.Children.Add(CanvasEngraved); CanvasEngraved.Children.Add(TextBlockEngraved);
                Grid.Children.Add(CanvasProduct); CanvasProduct.Children.Add(TextBlockProduct);
                Grid.Children.Add(CanvasReference); CanvasReference.Children.Add(TextBlockReference);

                // Runs after all canvases are in the Grid so that the first layout pass already
                // has positioned text.
                UpdateTextOrientation();
            }

            // UpdateVisual sets Box.Child, so it must come after the Viewbox is created above.
            UpdateVisual();
            // Positions the whole element on the board canvas by its normalised top-left corner
            // rather than by points[0].
            Canvas.SetLeft(Grid, X);
            Canvas.SetTop(Grid, Y);
            // Clears any render transform so the element is drawn at exactly the position set
            // above.
            Grid.RenderTransform = Transform.Identity;
            this.Visual = Grid;
        }

        /// <summary>
        /// GetPath, GetMouse and GetHost all return the same rectangle over the two corner points,
        /// so the drawn outline, the mouse shape and the host outline coincide.
        /// </summary>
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

        /// <summary>
        /// Bounds over every point, e.g. (10,40) and (50,20) give (10,20)-(50,40); an empty points
        /// list makes Min throw InvalidOperationException.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);

            return new Rect(new System.Windows.Point(minX, minY), new System.Windows.Point(maxX, maxY));
        }

        #endregion

        #region Xml

        /// <summary>
        /// Full XML form of the element, built from the same record that GetSql produces.
        /// </summary>
        public XElement GetXml()
        {
            return this.GetSql().GetXElement();
        }

        /// <summary>
        /// Short form of the record with one "pdt" child added for each product in loopProducts, in
        /// collection order.
        /// </summary>
        public XElement GetXmlShort()
        {
            XElement element = XmlDrawingSerializerHelper.GetShortXElement(this.GetSql());
            foreach (var loopPort in loopProducts)
            {
                element.Add(loopPort.GetXmlShort("pdt"));
            }

            return element;
        }

        public SqlElement GetSql()
        {
            // Create mandatory values
            SqlElement sql = new SqlElement()
            {
                Type = Type,
                Pid = Designer.Pid,
                Uid = Uid.ToString()
            };

            // Create optional common values
            sql.Gid = Gid == Guid.Empty ? "" : Gid.ToString();
            // Points are written in their current, already shifted coordinates; the offsets
            // applied by InitializeFromSql are not removed again.
            sql.Name = name;
            sql.Points = PointSerializer.Serialize(points);
            sql.Sequence = sequence;
            // Flags are stored as "1" or an empty string, and InitializeFromSql treats anything
            // other than "1" as false.
            sql.X01 = locked ? "1" : "";
            sql.X02 = resize ? "1" : "";

            // Create optional specific values
            sql.X10 = loopCluster.ToString(CultureInfo.InvariantCulture);
            // Each X slot must match the slot read in InitializeFromSql; changing a slot in only
            // one of the two places silently moves a value into another field on the next load.
            sql.X11 = loopBase ? "1" : "";
            // Stores the orientation by name; UpdateTextOrientation looks it up again by that name
            // in the resource cache.
            sql.X20 = loopDefaultTextOrientation;
            sql.X35 = loopUnique;
            sql.X36 = loopKey;
            sql.X37 = loopCounter;
            sql.X38 = loopLabel;
            sql.X39 = loopType;
            sql.X40 = loopFunction;
            sql.X41 = loopInstallation;
            sql.X42 = loopTechnical;
            sql.X43 = loopEngraved;
            sql.X44 = loopFunctionGroup;
            sql.X46 = loopSymbol;
            sql.X47 = loopMark;

            // Add compressed combined, pins and ports
            var (xCombined, xPins, xPorts) = cxCombine.GetSqlShortLoops();
            // Pins, ports and combined parts are stored as compressed Base64 XML, and
            // InitializeFromSql hands these three strings back to the cxCombine constructor.
            sql.Combined = CompressionHelper.XElementToCompressedBase64(xCombined);
            sql.Pins = CompressionHelper.XElementToCompressedBase64(xPins);
            sql.Ports = CompressionHelper.XElementToCompressedBase64(xPorts);

            return sql;
        }

        /// <summary>
        /// Builds a reference snapshot of the loop: loop fields are copied, pins and ports come
        /// from each combined part's own GetRefLoop, and products are added last.
        /// </summary>
        public RefLoop GetRefLoop()
        {
            RefLpModul refLoop = new RefLpModul();
            refLoop.Pid = Designer.Pid;
            refLoop.Uid = Uid;
            refLoop.Generated = Generated;
            refLoop.LoopUnique = loopUnique;
            refLoop.LoopKey = loopKey;
            refLoop.LoopCounter = loopCounter;
            refLoop.LoopLabel = loopLabel;
            refLoop.LoopFunctionGroup = loopFunctionGroup;
            refLoop.LoopType = loopType;
            refLoop.LoopFunction = loopFunction;
            refLoop.LoopInstallation = loopInstallation;
            refLoop.LoopTechnical = loopTechnical;
            refLoop.LoopEngraved = loopEngraved;
            refLoop.LoopSymbol = loopSymbol;
            refLoop.LoopMark = loopMark;
            refLoop.LoopCluster = loopCluster;
            refLoop.LoopBase = loopBase;
            refLoop.LoopLocation = LoopHelper.GetLocation(points);
            refLoop.Sequence = sequence;

            // Add Pins
            foreach (cxLpPin entry in cxCombine.Combiens.OfType<cxLpPin>())
            {
                // Each pin snapshot gets this loop as its Parent, so consumers of the reference
                // can walk from a pin back to its module; ports are linked the same way below.
                RefLpPin temp = entry.GetRefLoop() as RefLpPin;
                temp.Parent = refLoop;
                refLoop.LoopPins.Add(temp);
            }

            // Add Ports
            foreach (cxLpPort entry in cxCombine.Combiens.OfType<cxLpPort>())
            {
                RefLpPort temp = entry.GetRefLoop() as RefLpPort;
                temp.Parent = refLoop;
                refLoop.LoopPorts.Add(temp);
            }

            // Add Products
            refLoop.LoopProducts = new ObservableCollection<RefProduct>(loopProducts.Select(pr => pr));

            return refLoop;
        }

        /// <summary>
        /// Copies a component's identity into the loop fields; only the mark is assigned through
        /// its property, so exactly one notification, LoopMark, fires and it rebuilds the combined
        /// content and the text layers.
        /// </summary>
        public void InputRefComponentModul(RefComponent Input)
        {
            loopKey = Input.ComponentKey;
            loopCounter = Input.ComponentCounter;
            loopFunction = Input.ComponentFunction;
            loopUnique = Input.ComponentUnique;

            loopType = Input.ComponentType;
            loopFunction = Input.ComponentFunction;
            loopInstallation = Input.ComponentInstallation;
            loopTechnical = Input.ComponentTechnical;
            loopLabel = Input.ComponentGeneratedLabel;
            loopEngraved = Input.ComponentEngraved;
            loopSymbol = Input.ComponentSymbol;
            LoopMark = Input.ComponentMark;
        }

        /// <summary>
        /// Blanks the loop identity and the port links; the counter goes back to the default "?"
        /// but the key becomes empty rather than the default "X", and function group, cluster, base
        /// flag and products are left as they are; no change notification or redraw happens here.
        /// </summary>
        public void Clear()
        {
            loopKey = "";
            loopCounter = "?";
            loopUnique = "";

            loopType = "";
            loopFunction = "";
            loopInstallation = "";
            loopTechnical = "";
            loopLabel = "";
            loopEngraved = "";
            loopMark = "";
            loopSymbol = "";

            ClearLoopPorts();
        }

        /// <summary>
        /// Works on a copied list of the ports taken from cxCombine and clears the loop link of
        /// each one in turn.
        /// </summary>
        public void ClearLoopPorts()
        {
            List<cxLpPort> loopPorts = new List<cxLpPort>();
            loopPorts = cxCombine.Combiens.OfType<cxLpPort>().ToList();
            for (int i = 0; i < loopPorts.Count; i++)
            {
                loopPorts[i].ClearLoopLink();
            }
        }

        #endregion

        #region Addition

        /// <summary>
        /// Builds the content only on the first call, when Subgrid is still null; later calls
        /// return at once, and UpdateVisualTest is the path that refreshes content that already
        /// exists.
        /// </summary>
        public void UpdateVisual()
        {
            if (this.Subgrid == null)
            {
                // Prepare
                this.Subgrid = new System.Windows.Controls.Grid();
                // Box must already exist, which GetVisual ensures by creating it before it calls
                // this method.
                this.Box.Child = Subgrid;
                this.cxCombine.GetVisual();
                this.Subgrid.Children.Add(this.cxCombine.Visual);
                Subgrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                Subgrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                Subgrid.Margin = new Thickness(0, 0, 0, 0);

                // Get dimension
                Rect R = new Rect(new System.Windows.Point(points[0].X, points[0].Y), new System.Windows.Point(points[1].X, points[1].Y));
                double W = R.Width;
                double H = R.Height;
                this.Subgrid.Height = H;
                this.Subgrid.Width = W;
            }
        }

        /// <summary>
        /// Rebuilds the combined content inside the existing Subgrid; before the first GetVisual
        /// this does nothing.
        /// </summary>
        public void UpdateVisualTest()
        {
            if (this.Subgrid != null)
            {
                // Removes the old content first so that only the freshly updated cxCombine visual
                // remains in the Subgrid.
                this.Subgrid.Children.Clear();
                this.cxCombine.UpdateVisual();
                this.Subgrid.Children.Add(this.cxCombine.Visual);
            }
        }

        #endregion

        #region Host

        /// <summary>
        /// Creates the host once in Fill mode; repeated calls keep the existing host.
        /// </summary>
        public void Host_Add()
        {
            if (this.Host == null)
            {
                this.Host = new Host(Designer, this, true, BELDANOR.Enums.HostMode.Fill);
            }
        }

        /// <summary>
        /// Removes the host from the board and clears the reference so that Host_Add can create a
        /// new one later.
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

        /// <summary>
        /// Opens the module editor on the live pins, ports and product collection and records an
        /// undo entry only when the dialog reports changes.
        /// </summary>
        public void Host_DoubleClick()
        {
            try
            {
                // Save actual values for trash service
                XElement xmlOld = Designer.Board_Element_GetXml(this);

                ObservableCollection<cxLpPin> loopPins = new ObservableCollection<cxLpPin>();
                foreach (cxLpPin cxLpPin in cxCombine.Combiens.OfType<cxLpPin>())
                {
                    loopPins.Add(cxLpPin);
                }

                ObservableCollection<cxLpPort> loopPorts = new ObservableCollection<cxLpPort>();
                foreach (cxLpPort cxLpPort in cxCombine.Combiens.OfType<cxLpPort>())
                {
                    loopPorts.Add(cxLpPort);
                }

                // The local refers to this element's own product collection, so changes the dialog
                // makes inside it apply here directly; the local is not written back to
                // loopProducts, so a collection the dialog assigns in its place is not kept.
                ObservableCollection<RefProduct> loopProducts = this.loopProducts;

                ShareWindow share = new ShareWindow();
                Windows.LpModulEdit temp = new Windows.LpModulEdit(ref share, ref loopPins, ref loopPorts, ref loopProducts);
                temp.ShowDialog();

                // Only the exact "ChangesMade" string in Share1 counts as an edit; any other value
                // leaves the undo history and the loop references untouched.
                if (share.Share1 == "ChangesMade")
                {
                    // A new undo index is opened before the entry is added, so this edit forms its
                    // own step holding the pre-edit XML.
                    Designer.TrashService.NewIndex();
                    Designer.TrashService.Add(Uid, this.GetType(), TashFunction.Update, "", xmlOld, (typeof(XElement)));
                    // Recomputes the loop references across the designer after the edit.
                    Designer.Loops_References(true);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog or the undo handling is shown to the user instead
                // of being passed on to the caller.
                BELDANOR.Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), $"{ex.ToString()}", System.Windows.MessageBoxButton.OK, Windows.MessageBoxStyle.Error); ;
            }

            // Runs whether the edit succeeded, failed or was cancelled, so the content and the
            // text always reflect the current pins, ports and products.
            UpdateVisualTest();
            UpdateTextOrientation();
        }

        #endregion

        #region Movepoints

        /// <summary>
        /// Creates one handle per point, in the same order as Points, which MovePoints_Changed
        /// relies on when copying positions back by index.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    MovePoint tPoint = new MovePoint(Designer, this, Coloring, resize, Points[i], true);
                    MovePoints.Add(tPoint);
                    tPoint.MovePoint_Add();
                    tPoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Unsubscribes each handle before removing it so a removed handle can no longer write into
        /// Points.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (var tPoint in MovePoints)
                {
                    tPoint.PropertyChanged -= MovePoints_Changed;
                    tPoint.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }

        /// <summary>
        /// The handler is detached while Position is set, so pushing model positions to the handles
        /// does not echo back into Points and trigger host and selection updates for each handle.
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
        /// Any handle moving copies every handle position back into Points by index and then
        /// refreshes the host, the Size notification and the designer's selection points.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    // Items are replaced inside the existing list, so no "Points" notification is
                    // raised by this copy.
                    Points[i] = MovePoints[i].Position;
                }

                Host_Update();
                OnPropertyChanged("Size");
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        #endregion

        #region Removal

        public void Remove() { }

        #endregion

        #region Properties

        [Display(AutoGenerateField = false)]
        [ReadOnly(true)]
        public Guid Uid { get; set; }

        [Display(AutoGenerateField = false)]
        [ReadOnly(true)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        [Display(AutoGenerateField = false)]
        public cxCombine cxCombine { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        /// <summary>
        /// Backing members such as this one are written directly during initialisation and loading
        /// to avoid notifications; the public properties below notify on every set.
        /// </summary>
        private string name { get; set; }
        [Display(AutoGenerateField = false)]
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

        /// <summary>
        /// Selected is the only common property whose change skips the designer host refresh in
        /// OnPropertyChanged.
        /// </summary>
        private bool selected { get; set; }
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

        /// <summary>
        /// Stored in record slot X01 by GetSql.
        /// </summary>
        private bool locked { get; set; }
        [Display(AutoGenerateField = false)]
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

        /// <summary>
        /// Stored in slot X02 and handed to each move handle when it is created.
        /// </summary>
        private bool resize { get; set; }
        [Display(AutoGenerateField = false)]
        public bool Resize
        {
            get { return resize; }
            set
            {
                resize = value;
                OnPropertyChanged("Resize");
            }
        }

        private int sequence { get; set; }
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

        /// <summary>
        /// Corner points of the element; GetVisual, GetSql and InitializeFromSql index points[0]
        /// and points[1], so at least two are required.
        /// </summary>
        private List<System.Windows.Point> points { get; set; }
        [Display(AutoGenerateField = false)]
        public List<System.Windows.Point> Points
        {
            get
            {
                return points;
            }
            // Replacing the list does not update the existing move handles; MovePoints_Update
            // reads from the new list by index.
            set
            {
                points = value;
                OnPropertyChanged("Points");
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Writes backing members instead of the public properties, so no OnLoopPropertyChanged
        /// runs here, which would reach Designer and the visuals before they are set.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xLpModul;
            name = "";

            selected = false;
            locked = false;
            resize = false;
            sequence = 0;

            points = new List<System.Windows.Point>();
            // Placeholder corners that give a zero-width rectangle; both constructors replace them
            // with real points.
            points.Add(new System.Windows.Point(0, 25));
            points.Add(new System.Windows.Point(0, 50));

            cxCombine = new cxCombine();

            loopPid = Guid.Empty;
            loopSequence = "";
            loopUnique = "";
            // A new module starts with key "X" and counter "?" until real values are assigned.
            loopKey = "X";
            loopCounter = "?";
            loopFunctionGroup = "";
            loopType = "";
            loopLabel = "";
            loopFunction = "";
            loopInstallation = "";
            loopTechnical = "";
            loopEngraved = "";
            loopSymbol = "";
            loopMark = "";
            loopCluster = 0;
            loopBase = true;

            Reference = "";
            loopPosition = new System.Windows.Point(0.0, 0.0);

            loopProducts = new ObservableCollection<RefProduct>();

            loopDefaultTextOrientation = "";
            // Uses the first TorLoopDefault entry in the text orientation cache as the default; if
            // the cache has none, the orientation name stays empty.
            var defautlOrientaion = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies.OfType<TorLoopDefault>().FirstOrDefault();
            if (defautlOrientaion != null)
            {
                loopDefaultTextOrientation = defautlOrientaion.Name;
            }
        }

        /// <summary>
        /// Restores the element from a stored record, shifting every point by the given offset,
        /// e.g. (10,20) with offset (5,-5) becomes (15,15).
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;

            // Initialize mandatory values
            Uid = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
            // An empty Uid gets a new Guid and an empty Gid becomes Guid.Empty; a non-empty string
            // that is not a valid Guid makes the Guid constructor throw FormatException.
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);

            // Initialize optional common values
            name = sql.Name;
            // Sequence is already an int in the record; the flags below count only the exact
            // string "1" as true.
            sequence = sql.Sequence;
            locked = sql.X01 == "1";
            resize = sql.X02 == "1";

            // Point transformation
            points = PointSerializer.Deserialize(sql.Points);
            // Offsets are applied here and nowhere else, so the corners handed to cxCombine below
            // already carry the shift.
            for (var i = 0; i < points.Count; i++)
            {
                points[i] = new System.Windows.Point(points[i].X + offsetX, points[i].Y + offsetY);
            }

            // Initialize cxCombine component and append
            cxCombine = new cxCombine(designer, points[0], points[1], this, 0d, 0d, sql.Combined, sql.Pins, sql.Ports);

            // Initialise optional specific values
            loopCluster = int.TryParse(sql.X10, out int l1) ? l1 : 0;
            loopBase = sql.X11 == "1";
            loopDefaultTextOrientation = sql.X20;
            loopUnique = sql.X35;
            loopKey = sql.X36;
            loopCounter = sql.X37;
            loopLabel = sql.X38;
            loopType = sql.X39;
            loopFunction = sql.X40;
            loopInstallation = sql.X41;
            loopTechnical = sql.X42;
            loopEngraved = sql.X43;
            loopFunctionGroup = sql.X44;
            loopSymbol = sql.X46;
            loopMark = sql.X47;
        }

        #endregion

        #region On

        /// <summary>
        /// Raised by both OnPropertyChanged and OnLoopPropertyChanged before their extra update
        /// work.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Common notification path: only the four names in the switch rebuild the visual, and
        /// every name except "Selected" also asks the designer to refresh this element's host.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            // If changed call visual update
            switch (name)
            {
                case "Stretch":
                case "Sweep":
                case "ScaleX":
                case "ScaleY":
                    // UpdateVisual only builds the Subgrid on its first call, so here it changes
                    // nothing once the visual exists.
                    UpdateVisual();
                    break;
            }

            if (name != "Selected")
            {
                this.Designer?.Host_Single_Update(this);
            }
        }

        #endregion

        #region Parameters

        #region Type

        /// <summary>
        /// Not written to the record by GetSql, so after a reload it comes back as Guid.Empty.
        /// </summary>
        private Guid loopPid { get; set; }
        [Display(AutoGenerateField = false)]
        public Guid LoopPid
        {
            get
            {
                return loopPid;
            }
            set
            {
                loopPid = value;
                OnLoopPropertyChanged("LoopPid");
            }
        }

        private string loopSequence { get; set; }
        [Display(AutoGenerateField = false)]
        public string LoopSequence
        {
            get
            {
                return loopSequence;
            }
            set
            {
                loopSequence = value;
                OnLoopPropertyChanged("LoopSequence");
            }
        }

        /// <summary>
        /// Loop properties from here on notify through OnLoopPropertyChanged, which redraws the
        /// content and the text instead of refreshing the host.
        /// </summary>
        private string loopKey { get; set; }
        [Description("Key")]
        [Category("Basic")]
        public string LoopKey
        {
            get
            {
                return loopKey;
            }
            set
            {
                loopKey = value;
                OnLoopPropertyChanged("LoopKey");
            }
        }

        private string loopCounter { get; set; }
        [Description("Counter")]
        [Category("Basic")]
        public string LoopCounter
        {
            get
            {
                return loopCounter;
            }
            set
            {
                loopCounter = value;
                OnLoopPropertyChanged("LoopCounter");
            }
        }

        private string loopLabel { get; set; }
        [Description("Label")]
        [Category("Basic")]
        public string LoopLabel
        {
            get
            {
                return loopLabel;
            }
            set
            {
                loopLabel = value;
                OnLoopPropertyChanged("LoopLabel");
            }
        }

        private string loopFunctionGroup { get; set; }
        [Description("Override")]
        [Category("Override")]
        public string LoopFunctionGroup
        {
            get
            {
                return loopFunctionGroup;
            }
            set
            {
                loopFunctionGroup = value;
                OnLoopPropertyChanged("LoopFunctionGroup");
            }
        }

        /// <summary>
        /// Stored in slot X35 and copied into the reference snapshot as LoopUnique.
        /// </summary>
        private string loopUnique { get; set; }
        [Description("Label")]
        [Category("Configuration")]
        public string LoopUnique
        {
            get
            {
                return loopUnique;
            }
            set
            {
                loopUnique = value;
                OnLoopPropertyChanged("LoopUnique");
            }
        }

        private string loopType { get; set; }
        [Category("Configuration")]
        public string LoopType
        {
            get
            {
                return loopType;
            }
            set
            {
                loopType = value;
                OnLoopPropertyChanged("LoopType");
            }
        }

        private string loopFunction { get; set; }
        [Description("Label")]
        [Category("Configuration")]
        public string LoopFunction
        {
            get
            {
                return loopFunction;
            }
            set
            {
                loopFunction = value;
                OnLoopPropertyChanged("LoopFunction");
            }
        }

        private string loopInstallation { get; set; }
        [Description("Label")]
        [Category("Configuration")]
        public string LoopInstallation
        {
            get
            {
                return loopInstallation;
            }
            set
            {
                loopInstallation = value;
                OnLoopPropertyChanged("LoopInstallation");
            }
        }

        private string loopTechnical { get; set; }
        [Description("Label")]
        [Category("Configuration")]
        public string LoopTechnical
        {
            get
            {
                return loopTechnical;
            }
            set
            {
                loopTechnical = value;
                OnLoopPropertyChanged("LoopTechnical");
            }
        }

        private string loopEngraved { get; set; }
        [Description("Label")]
        [Category("Configuration")]
        public string LoopEngraved
        {
            get
            {
                return loopEngraved;
            }
            set
            {
                loopEngraved = value;
                OnLoopPropertyChanged("LoopEngraved");
            }
        }

        private string loopSymbol { get; set; }
        [Category("Configuration")]
        public string LoopSymbol
        {
            get
            {
                return loopSymbol;
            }
            set
            {
                loopSymbol = value;
                OnLoopPropertyChanged("LoopSymbol");
            }
        }

        /// <summary>
        /// The mark name selects a MarkReference in ApplyTextLayer that recolours and decorates
        /// every text layer except the reference text.
        /// </summary>
        private string loopMark { get; set; }
        [Description("Mark")]
        [Category("Option")]
        public string LoopMark
        {
            get { return loopMark; }
            set
            {
                loopMark = value;
                OnLoopPropertyChanged("LoopMark");
            }
        }

        /// <summary>
        /// Persisted in invariant culture in X10 and parsed back with a fallback of 0.
        /// </summary>
        private int loopCluster { get; set; }
        [Category("Option")]
        public int LoopCluster
        {
            get { return loopCluster; }
            set
            {
                loopCluster = value;
                OnLoopPropertyChanged("LoopCluster");
            }
        }

        /// <summary>
        /// Notifies through OnPropertyChanged, so changing it refreshes the host but does not
        /// redraw the content or the text layers.
        /// </summary>
        private bool loopBase { get; set; }
        [Category("Option")]
        public bool LoopBase
        {
            get { return loopBase; }
            set
            {
                loopBase = value;
                OnPropertyChanged("LoopBase");
            }
        }

        /// <summary>
        /// Name of the text orientation entry that UpdateTextOrientation looks up; a name with no
        /// TorLoopDefault match leaves the text layers as they were.
        /// </summary>
        private string loopDefaultTextOrientation { get; set; }
        [Category("Style")]
        public string LoopDefaultTextOrientation
        {
            get { return loopDefaultTextOrientation; }
            set
            {
                loopDefaultTextOrientation = value;
                OnLoopPropertyChanged("LoopDefaultTextOrientation");
            }
        }

        /// <summary>
        /// Text for the reference layer; it is not stored by GetSql and starts empty, which keeps
        /// that layer collapsed.
        /// </summary>
        private string reference { get; set; }
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get { return reference; }
            set
            {
                reference = value;
                OnPropertyChanged("Reference");
            }
        }

        private System.Windows.Point loopPosition { get; set; }
        [Display(AutoGenerateField = false)]
        public System.Windows.Point LoopPosition
        {
            get
            {
                return loopPosition;
            }
            set
            {
                loopPosition = value;
                OnLoopPropertyChanged("LoopPosition");
            }
        }

        /// <summary>
        /// Products shown joined in the product text layer and exported as "pdt" children by
        /// GetXmlShort; Host_DoubleClick lets the editor change this collection in place.
        /// </summary>
        private ObservableCollection<RefProduct> loopProducts { get; set; }
        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefProduct> LoopProducts
        {
            get
            {
                return loopProducts;
            }
            set
            {
                loopProducts = value;
                OnLoopPropertyChanged("LoopProducts");
            }
        }

        #endregion

        /// <summary>
        /// Loop-specific notification: after raising PropertyChanged it rebuilds the combined
        /// content and re-applies all text layers, but it does not ask the designer for a host
        /// refresh.
        /// </summary>
        protected void OnLoopPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            UpdateVisualTest();
            UpdateTextOrientation();
        }

        public void UpdateTextOrientation()
        {
            // Check if entry exists
            var item = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == loopDefaultTextOrientation) as TorLoopDefault;
            if (item != null)
            {
                // 1. Generate the key
                RefKeyIndex index = new RefKeyIndex();
                // The key is built from the page reference plus this module's values, so Designer
                // must already be set when any loop property changes.
                index.InputPage(Designer.PageReference);
                index.InputLpModul(this);

                Generated = "";
                Generated = BELDANOR.Helper.KeyGenerator.Get("LoopModulKey", index);

                // 2. Set the product string
                string products = string.Join("/", loopProducts.Select(a => a.ProductName));

                // 3. Re-arrange
                ApplyTextLayer(CanvasKey, TextBlockKey, item.KeyVisible, Generated, item.KeyFontBackground, item.KeyFontColor, item.KeyFontSize, item.KeyFontFamily, item.KeyFontStyle, item.KeyFontStretch, item.KeyFontWeight, item.KeyDock, item.KeyOffsetX, item.KeyOffsetY, item.KeyRotation, item.KeyFontAlign, true, loopMark);
                ApplyTextLayer(CanvasLabel, TextBlockLabel, item.LabelVisible, loopLabel, item.LabelFontBackground, item.LabelFontColor, item.LabelFontSize, item.LabelFontFamily, item.LabelFontStyle, item.LabelFontStretch, item.LabelFontWeight, item.LabelDock, item.LabelOffsetX, item.LabelOffsetY, item.LabelRotation, item.LabelFontAlign, true, loopMark);
                ApplyTextLayer(CanvasFunction, TextBlockFunction, item.FunctionVisible, loopFunction, item.FunctionFontBackground, item.FunctionFontColor, item.FunctionFontSize, item.FunctionFontFamily, item.FunctionFontStyle, item.FunctionFontStretch, item.FunctionFontWeight, item.FunctionDock, item.FunctionOffsetX, item.FunctionOffsetY, item.FunctionRotation, item.FunctionFontAlign, true, loopMark);
                ApplyTextLayer(CanvasInstallation, TextBlockInstallation, item.InstallationVisible, loopInstallation, item.InstallationFontBackground, item.InstallationFontColor, item.InstallationFontSize, item.InstallationFontFamily, item.InstallationFontStyle, item.InstallationFontStretch, item.InstallationFontWeight, item.InstallationDock, item.InstallationOffsetX, item.InstallationOffsetY, item.InstallationRotation, item.InstallationFontAlign, true, loopMark);
                ApplyTextLayer(CanvasTechnical, TextBlockTechnical, item.TechnicalVisible, loopTechnical, item.TechnicalFontBackground, item.TechnicalFontColor, item.TechnicalFontSize, item.TechnicalFontFamily, item.TechnicalFontStyle, item.TechnicalFontStretch, item.TechnicalFontWeight, item.TechnicalDock, item.TechnicalOffsetX, item.TechnicalOffsetY, item.TechnicalRotation, item.TechnicalFontAlign, true, loopMark);
                ApplyTextLayer(CanvasEngraved, TextBlockEngraved, item.EngravedVisible, loopEngraved, item.EngravedFontBackground, item.EngravedFontColor, item.EngravedFontSize, item.EngravedFontFamily, item.EngravedFontStyle, item.EngravedFontStretch, item.EngravedFontWeight, item.EngravedDock, item.EngravedOffsetX, item.EngravedOffsetY, item.EngravedRotation, item.EngravedFontAlign, true, loopMark);
                ApplyTextLayer(CanvasProduct, TextBlockProduct, item.ProductVisible, products, item.ProductFontBackground, item.ProductFontColor, item.ProductFontSize, item.ProductFontFamily, item.ProductFontStyle, item.ProductFontStretch, item.ProductFontWeight, item.ProductDock, item.ProductOffsetX, item.ProductOffsetY, item.ProductRotation, item.ProductFontAlign, true, loopMark);
                // The reference layer passes false for applyMark, so a mark never recolours it.
                ApplyTextLayer(CanvasReference, TextBlockReference, item.ReferenceVisible, Reference, item.ReferenceFontBackground, item.ReferenceFontColor, item.ReferenceFontSize, item.ReferenceFontFamily, item.ReferenceFontStyle, item.ReferenceFontStretch, item.ReferenceFontWeight, item.ReferenceDock, item.ReferenceOffsetX, item.ReferenceOffsetY, item.ReferenceRotation, item.ReferenceFontAlign, false, loopMark);
            }
        }

        /// <summary>
        /// Applies one text layer: collapses it when hidden or blank, otherwise sets font and
        /// colours, lets a matching mark override the colours, docks and transforms the canvas, and
        /// offsets the text by its measured width.
        /// </summary>
        private void ApplyTextLayer(Canvas canvas, TextBlock tb, bool visible, string text, System.Windows.Media.Brush background, System.Windows.Media.Brush foreground, double fontSize, System.Windows.Media.FontFamily fontFamily, System.Windows.FontStyle fontStyle, FontStretch fontStretch, FontWeight fontWeight, TextOrientation dock, double offsetX, double offsetY, double rotation, TextAlignment align, bool applyMark, string mark)
        {
            // Whitespace-only text counts as blank, e.g. "  " collapses the layer even when the
            // orientation marks it visible.
            if (!visible || string.IsNullOrWhiteSpace(text))
            {
                canvas.Visibility = Visibility.Collapsed;
                return;
            }

            tb.Background = background;
            tb.Opacity = 1;
            tb.Foreground = foreground;
            tb.FontSize = fontSize;
            tb.FontFamily = fontFamily;
            tb.FontStyle = fontStyle;
            tb.FontStretch = fontStretch;
            tb.FontWeight = fontWeight;
            tb.Text = text ?? "";
            tb.TextWrapping = TextWrapping.NoWrap;
            tb.TextDecorations = null;

            // Mark
            if (applyMark)
            {
                // When a mark with this name exists, its stroke, fill and decoration replace the
                // layer's own colours and decorations; with no match the layer's styling stays.
                MarkReference objMark = Cache.G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == mark);
                if (objMark != null)
                {
                    tb.Foreground = objMark.Stroke;
                    tb.Background = objMark.Fill;
                    tb.TextDecorations = TextDecorationConverter.Convert(objMark.Decoration);
                }
            }

            // The dock value picks the canvas alignment inside the Grid, which sets the anchor
            // point that the text is placed against.
            canvas.VerticalAlignment = AdjustPositionHelper.Vertical(dock);
            canvas.HorizontalAlignment = AdjustPositionHelper.Horizontal(dock);

            // Translation runs before rotation, and the rotation turns around the middle of the
            // canvas because of the relative origin (0.5, 0.5).
            TransformGroup tg = new TransformGroup();
            tg.Children.Add(new TranslateTransform(offsetX, offsetY));
            tg.Children.Add(new RotateTransform(rotation));
            canvas.RenderTransform = tg;
            canvas.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);

            // Update layout, for measured width
            tb.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
            tb.Arrange(new Rect(tb.DesiredSize));
            tb.UpdateLayout();

            // Positions the text relative to the canvas origin, e.g. for text 60 wide: Left puts
            // it at -60 so it ends at the anchor, Center at -30, and any other alignment starts it
            // at 0.
            switch (align)
            {
                case TextAlignment.Left:
                    Canvas.SetLeft(tb, -tb.ActualWidth);
                    break;
                case TextAlignment.Center:
                    Canvas.SetLeft(tb, -tb.ActualWidth / 2);
                    break;
                default:
                    Canvas.SetLeft(tb, 0);
                    break;
            }
            // Set last, so a layer collapsed on an earlier call shows again once it has visible
            // text.
            canvas.Visibility = Visibility.Visible;
        }

        #endregion
    }
}
