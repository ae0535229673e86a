/*
 * Models one loop device on the drawing board as a rectangle given by two corner points, with an
 * inner combined drawing (cxCombine), up to eight text layers and an optional contact dock. An
 * instance is built either from a stored SqlElement or from a dragged rectangle plus elements to
 * combine. GetVisual must run first: it builds the Viewbox, grid and canvases that UpdateVisual,
 * UpdateVisualTest and UpdateTextOrientation later fill or refresh. GetSql, GetXml and GetRefLoop
 * turn the state back into a SqlElement, XML or a reference snapshot. Property setters raise
 * change events that redraw the combined visual, the text layers, the host and the contact dock.
 */
using Newtonsoft.Json.Linq;
using BELDANOR.Cache;
using BELDANOR.Converters;
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using BELDANOR.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Ties the CustomDropDownLoop editor to each listed property by name, so the property grid
    /// offers a drop-down for these loop fields.
    /// </summary>
    [Editor(nameof(LoopKey), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopCounter), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopUnique), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopType), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopFunction), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopInstallation), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopTechnical), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopLabel), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopEngraved), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopSymbol), typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopMark), typeof(CustomDropDownLoop))]
    [Editor("LoopMacro", typeof(CustomDropDownLoop))]
    [Editor(nameof(LoopDefaultTextOrientation), typeof(CustomDropDownLoop))]
    public class xLpDevice : INotifyPropertyChanged, ISelect, IElement, ILoopCombined, ILoopBase, ILoopSave, ILoopReference, ICombiend
    {
        /// <summary>
        /// Set by both constructors; GetSql and GetRefLoop read its Pid and UpdateTextOrientation
        /// reads its PageReference, so they need it to be set.
        /// </summary>
        private Designer Designer;

        /// <summary>
        /// Dock that shows the device contacts. It exists only while loopContacts has entries;
        /// Contact_Add and Contact_Remove create and drop it.
        /// </summary>
        public xLpContactDock Contact;

        /// <summary>
        /// Colour passed to every MovePoint made in MovePoints_Add.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public System.Windows.Media.Brush Coloring { get; set; } = System.Windows.Media.Brushes.Fuchsia;

        /// <summary>
        /// Key text last built by UpdateTextOrientation; the Key text layer shows it and GetRefLoop
        /// copies it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public String Generated { get; set; } = "";

        /// <summary>
        /// Each text layer is a Canvas holding one TextBlock. GetVisual adds these pairs to the
        /// grid once, and ApplyTextLayer restyles the same objects on every update.
        /// </summary>
        private System.Windows.Controls.Canvas CanvasKey { get; set; } = new System.Windows.Controls.Canvas();
        private System.Windows.Controls.TextBlock TextBlockKey { get; set; } = new System.Windows.Controls.TextBlock();

        private System.Windows.Controls.Canvas CanvasLabel { get; set; } = new System.Windows.Controls.Canvas();
        private System.Windows.Controls.TextBlock TextBlockLabel { get; set; } = new System.Windows.Controls.TextBlock();

        private System.Windows.Controls.Canvas CanvasFunction { get; set; } = new System.Windows.Controls.Canvas();
        private System.Windows.Controls.TextBlock TextBlockFunction { get; set; } = new System.Windows.Controls.TextBlock();

        private System.Windows.Controls.Canvas CanvasInstallation { get; set; } = new System.Windows.Controls.Canvas();
        private System.Windows.Controls.TextBlock TextBlockInstallation { get; set; } = new System.Windows.Controls.TextBlock();

        private System.Windows.Controls.Canvas CanvasTechnical { get; set; } = new System.Windows.Controls.Canvas();
        private System.Windows.Controls.TextBlock TextBlockTechnical { get; set; } = new System.Windows.Controls.TextBlock();

        private System.Windows.Controls.Canvas CanvasEngraved { get; set; } = new System.Windows.Controls.Canvas();
        private System.Windows.Controls.TextBlock TextBlockEngraved { get; set; } = new System.Windows.Controls.TextBlock();

        private System.Windows.Controls.Canvas CanvasProduct { get; set; } = new System.Windows.Controls.Canvas();
        private System.Windows.Controls.TextBlock TextBlockProduct { get; set; } = new System.Windows.Controls.TextBlock();

        private System.Windows.Controls.Canvas CanvasReference { get; set; } = new System.Windows.Controls.Canvas();
        private System.Windows.Controls.TextBlock TextBlockReference { get; set; } = new System.Windows.Controls.TextBlock();

        /// <summary>
        /// Load path: the defaults come first, so any field the stored record does not set still
        /// has a value, then the record overwrites them. Contact_Add runs last because it needs the
        /// contacts read from X24.
        /// </summary>
        public xLpDevice(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
            Contact_Add();
        }

        /// <summary>
        /// Create path for a new device spanning p1 to p2 that combines the given elements, shifted
        /// by dX and dY.
        /// </summary>
        public xLpDevice(Designer designer, Point p1, Point p2, List<SqlElement> sqlElements, double dX, double dY)
        {
            InitializeDefaults();

            //Contact -> default is under the device, under p2...
            loopContactPoint = new Point(p1.X, p2.Y + 20);
            // The contact list is still the empty one from InitializeDefaults, so this only
            // reaches Contact_Remove, which does nothing while Contact is null.
            Contact_Add();


            this.Designer = designer;
            points = new List<Point>();
            points.Add(new Point(p1.X + 0, p1.Y + 0));
            points.Add(new Point(p2.X + 0, p2.Y + 0));

            this.cxCombine = new cxCombine(designer, p1, p2, this, sqlElements, dX, dY);
        }

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        [Display(AutoGenerateField = false)]
        private Grid Grid { get; set; }

        [Display(AutoGenerateField = false)]
        private Viewbox Box { get; set; }

        [Display(AutoGenerateField = false)]
        private Grid Subgrid { get; set; }

        public void GetVisual()
        {
            // Rect orders the two corners itself, so points (100,200) and (40,50) give left 40,
            // top 50, width 60 and height 150.
            Rect r = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));

            var left = r.Left;
            var top = r.Top;
            var width = r.Width;
            var height = r.Height;

            // Box and Grid are made only once and reused on later calls; only their size and
            // position are set again.
            if (Box == null)
            {
                Box = new Viewbox();
            }

            // Fill stretches the combined drawing inside the Viewbox to the full rectangle,
            // whatever its aspect ratio.
            Box.Stretch = System.Windows.Media.Stretch.Fill;
            Box.Height = r.Height;
            Box.Width = r.Width;
            Box.Margin = new Thickness(0, 0, 0, 0);

            // Children added later are drawn on top, so the text canvases lie over the Viewbox
            // with the drawing.
            if (Grid == null)
            {
                Grid = new Grid();
                Grid.Children.Add(Box);

                {
                    //Key
                    Grid.Children.Add(CanvasKey);
                    CanvasKey.Children.Add(TextBlockKey);

                    //Label
                    Grid.Children.Add(CanvasLabel);
                    CanvasLabel.Children.Add(TextBlockLabel);

                    //Function
                    Grid.Children.Add(CanvasFunction);
                    CanvasFunction.Children.Add(TextBlockFunction);

                    //Installation
                    Grid.Children.Add(CanvasInstallation);
                    CanvasInstallation.Children.Add(TextBlockInstallation);

                    //Technical
                    Grid.Children.Add(CanvasTechnical);
                    CanvasTechnical.Children.Add(TextBlockTechnical);

                    //Engraved
                    Grid.Children.Add(CanvasEngraved);
                    CanvasEngraved.Children.Add(TextBlockEngraved);

                    //Product
                    Grid.Children.Add(CanvasProduct);
                    CanvasProduct.Children.Add(TextBlockProduct);

                    //Reference
                    Grid.Children.Add(CanvasReference);
                    CanvasReference.Children.Add(TextBlockReference);

                    // Text layers are styled once here, after their canvases are in the grid;
                    // later changes restyle them through OnLoopPropertyChanged.
                    this.UpdateTextOrientation();
                }
            }

            // Box already exists at this point, which UpdateVisual needs to attach the Subgrid.
            UpdateVisual();
            Contact_Update_Position();

            // Places the grid on the board canvas at the top-left corner of the rectangle and
            // clears any transform left on it.
            System.Windows.Controls.Canvas.SetLeft(Grid, left);
            System.Windows.Controls.Canvas.SetTop(Grid, top);
            Grid.RenderTransform = System.Windows.Media.Transform.Identity;

            Visual = Grid;
        }

        /// <summary>
        /// GetPath, GetMouse and GetHost all return the same rectangle between the two points, with
        /// no corner radius.
        /// </summary>
        public System.Windows.Shapes.Path GetPath()
        {
            return BELDANOR.Helper.ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }

        public System.Windows.Shapes.Path GetMouse()
        {
            return BELDANOR.Helper.ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }

        public System.Windows.Shapes.Path GetHost()
        {
            return BELDANOR.Helper.ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }

        /// <summary>
        /// Takes the minimum and maximum over all points, so the bounds stay right even if more
        /// than two points are stored.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);

            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }

        public System.Xml.Linq.XElement GetXml()
        {
            return this.GetSql().GetXElement();
        }

        /// <summary>
        /// Short XML: the helper's compact element for the stored record, plus one "pdt" child for
        /// each product attached to the device.
        /// </summary>
        public System.Xml.Linq.XElement GetXmlShort()
        {
            var xml = XmlDrawingSerializerHelper.GetShortXElement(this.GetSql());
            foreach (var pd in this.loopProducts)
            {
                xml.Add(pd.GetXmlShort("pdt"));
            }

            return xml;
        }


        /// <summary>
        /// Builds the stored record. The X fields here must match the ones InitializeFromSql reads
        /// back, so any change has to be made in both methods.
        /// </summary>
        public SqlElement GetSql()
        {
            //Contact ...
            if (Contact != null)
            {
                this.loopContactPoint = Contact.Points[0];
            }

            //Element...
            SqlElement arg = new SqlElement();
            arg.Type = Type;
            arg.Pid = this.Designer.Pid;
            arg.Uid = Uid.ToString();
            // An empty group id is stored as an empty string, and InitializeFromSql turns an empty
            // string back into Guid.Empty.
            arg.Gid = Gid == Guid.Empty ? "" : Gid.ToString();


            arg.Name = this.name;
            arg.Points = PointSerializer.Serialize(this.points);
            arg.Sequence = this.sequence;

            //Extended fields
            arg.X01 = this.locked ? "1" : "";
            arg.X02 = this.resize ? "1" : "";

            //X-ported...
            arg.X10 = this.loopCluster.ToString(System.Globalization.CultureInfo.InvariantCulture);
            arg.X11 = this.loopBase ? "1" : "";
            arg.X12 = LoopHelper.SerializeContactOrientation(loopContactOrientation);
            arg.X20 = this.loopDefaultTextOrientation;

            //Contacts - deviceContact
            {
                // Each device contact becomes one JSON object in an array kept as text in X24;
                // InitializeFromSql rebuilds the contacts with SetJson.
                var jArrayDeviceContacts = new JArray();
                foreach (var deviceContact in this.loopContacts)
                {
                    jArrayDeviceContacts.Add(deviceContact.GetJson());
                }
                arg.X24 = jArrayDeviceContacts.ToString();
            }
            arg.X23 = PointSerializer.SerializeSingle(this.loopContactPoint);

            arg.X35 = this.loopUnique;
            arg.X36 = this.loopKey;
            arg.X37 = this.loopCounter;
            arg.X38 = this.loopLabel;
            arg.X39 = this.loopType;
            arg.X40 = this.loopFunction;
            arg.X41 = this.loopInstallation;
            arg.X42 = this.loopTechnical;
            arg.X43 = this.loopEngraved;
            arg.X44 = this.loopFunctionGroup;

            arg.X46 = this.loopSymbol;
            arg.X47 = this.loopMark;

            (XElement cmb, XElement pds, _) = this.cxCombine.GetSqlShortLoops();
            arg.Combined = CompressionHelper.XElementToCompressedBase64(cmb);
            arg.Pins = CompressionHelper.XElementToCompressedBase64(pds);
            arg.Ports = "";

            return arg;
        }

        /// <summary>
        /// Builds a reference snapshot with the loop fields, the location taken from the points,
        /// and child entries for contacts and pins.
        /// </summary>
        public BELDANOR.References.RefLoop GetRefLoop()
        {
            var loop = new BELDANOR.References.RefLpDevice();


            loop.Pid = this.Designer.Pid;
            loop.Uid = this.Uid;
            loop.Generated = Generated;

            loop.LoopUnique = this.loopUnique;
            loop.LoopKey = this.loopKey;
            loop.LoopCounter = this.loopCounter;

            loop.LoopLabel = this.LoopLabel;
            loop.LoopFunctionGroup = this.loopFunctionGroup;

            loop.LoopType = this.loopType;
            loop.LoopFunction = this.loopFunction;
            loop.LoopInstallation = this.loopInstallation;
            loop.LoopTechnical = this.loopTechnical;

            loop.LoopEngraved = this.loopEngraved;

            loop.LoopSymbol = this.loopSymbol;
            loop.LoopMark = this.loopMark;

            loop.LoopCluster = this.loopCluster;
            loop.LoopBase = this.loopBase;
            loop.LoopLocation = LoopHelper.GetLocation(points);

            loop.Sequence = this.sequence;

            foreach (var contact in this.loopContacts)
            {
                // Each contact and pin entry gets the new snapshot as its Parent, so it can reach
                // the device it belongs to.
                BELDANOR.References.RefLpContact arg = contact.GetRefLoop();
                arg.Parent = loop;

                loop.LoopContacts.Add(arg);
            }

            // Only the cxLpPin items inside the combined drawing become pin entries; other
            // combined elements are left out.
            foreach (var pin in this.cxCombine.Combiens.OfType<cxLpPin>())
            {
                BELDANOR.References.RefLpPin arg = pin.GetRefLoop() as BELDANOR.References.RefLpPin;
                arg.Parent = loop;

                loop.LoopPins.Add(arg);
            }

            // The collection is new, but it holds the same RefProduct objects as loopProducts.
            loop.LoopProducts = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefProduct>(loopProducts.Select(pr => pr));

            return loop;
        }

        /// <summary>
        /// Builds the inner grid only once. Box must already exist, so this runs after GetVisual
        /// has made it; later calls do nothing.
        /// </summary>
        public void UpdateVisual()
        {

            if (Subgrid == null)
            {
                this.Subgrid = new Grid();

                //Box ...
                Box.Child = Subgrid;

                // Combine ... 
                this.cxCombine.GetVisual();

                Subgrid.Children.Add(this.cxCombine.Visual);
                Subgrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Subgrid.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Subgrid.Margin = new Thickness(0, 0, 0, 0);

                // Size
                Rect r = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));
                Subgrid.Height = r.Height;
                Subgrid.Width = r.Width;

            }
        }

        /// <summary>
        /// Replaces the combined drawing inside the existing inner grid with a freshly updated one.
        /// Before GetVisual has run, Subgrid is null and nothing happens, so setters can call this
        /// at any time.
        /// </summary>
        public void UpdateVisualTest()
        {
            if (Subgrid != null)
            {
                this.Subgrid.Children.Clear();

                this.cxCombine.UpdateVisual();
                this.Subgrid.Children.Add(this.cxCombine.Visual);
            }
        }


        /// <summary>
        /// Creates the selection host only once, in Fill mode.
        /// </summary>
        public void Host_Add()
        {
            if (this.Host == null)
            {
                this.Host = new Host(this.Designer, this, true, BELDANOR.Enums.HostMode.Fill);
            }
        }

        /// <summary>
        /// Removes the host and clears the field, so a later Host_Add makes a new one.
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
        /// Opens the edit dialog for pins, contacts and products and records an undo step if the
        /// dialog reports changes.
        /// </summary>
        public void Host_DoubleClick()
        {
            try
            {
                //for TrashService
                XElement xe = this.Designer.Board_Element_GetXml(this);

                // The dialog gets a separate list of the pins, but the contact and product
                // collections are this device's own, so edits to them act on the device directly.
                var a_cxLpPins = new System.Collections.ObjectModel.ObservableCollection<cxLpPin>();
                foreach (cxLpPin item in this.cxCombine.Combiens.OfType<cxLpPin>())
                {
                    a_cxLpPins.Add(item);
                }

                var a_loopProducts = this.loopProducts;
                var a_loopContacts = this.loopContacts;

                ShareWindow shareWindow = new ShareWindow();

                LpDeviceEdit dialog = new LpDeviceEdit(ref shareWindow, ref a_cxLpPins, ref a_loopContacts, ref a_loopProducts);
                dialog.ShowDialog();

                //Save...
                if (shareWindow.Share1 == "ChangesMade")
                {
                    // Starts a new undo step and stores the earlier XML as an update of this
                    // element.
                    this.Designer.TrashService.NewIndex();
                    this.Designer.TrashService.Add(Uid, this.GetType(), TashFunction.Update, "", xe, typeof(XElement));
                }

            }
            catch (Exception e)
            {
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), e.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }

            // Runs even after an error, so the drawing, text layers and contact dock show whatever
            // state the dialog left behind.
            this.UpdateVisualTest();
            this.UpdateTextOrientation();
            Contact_Add();
        }


        /// <summary>
        /// Makes one drag handle for each point and listens for its Position changes; a second call
        /// does nothing while handles exist.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();

                for (int i = 0; i < this.Points.Count; i++)
                {
                    MovePoint point = new MovePoint(this.Designer, this, Coloring, resize, this.Points[i], true);
                    this.MovePoints.Add(point);
                    point.MovePoint_Add();
                    point.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Unsubscribes before removing each handle, so removed handles can no longer write into
        /// Points.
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
        /// Moves the handles to the current points. The handler is detached during the change so
        /// this does not feed back into MovePoints_Changed.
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
        /// Copies every handle position back into Points by index, which relies on one handle per
        /// point, as MovePoints_Add creates them.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    // The list is changed in place, so the Points setter and its "Points" event
                    // are not triggered; the "Size" event below does the redraw.
                    Points[i] = MovePoints[i].Position;
                }

                //path update...
                this.Host_Update();

                // Raising "Size" runs OnPropertyChanged, which updates the host on the board and
                // moves the contact dock.
                this.OnPropertyChanged("Size");
                this.Designer?.Host_Single_Update(this);

                this.Designer?.Selection_Points_Update();
            }
        }

        /// <summary>
        /// Removes only the contact dock; the host and the handles have their own removal methods.
        /// </summary>
        public void Remove()
        {
            Contact_Remove();
        }

        #region "ISelect"

        /// <summary>
        /// Unique identification of each element. 
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public System.Guid Uid { get; set; }

        /// <summary>
        /// When an element is grouped, it will be given a guid. This serves to apply the operation to all elements in a group.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public System.Guid Gid { get; set; }

        /// <summary>
        /// Set to xLpDevice in InitializeDefaults and written into each stored record.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public BELDANOR.Enums.xType Type { get; set; }

        /// <summary>
        /// Holds the drawing of combined elements and pins shown inside the Viewbox; GetSql stores
        /// it and GetRefLoop reads pins from it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public cxCombine cxCombine { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        private string name { get; set; }

        [Display(AutoGenerateField = false)]
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                this.OnPropertyChanged("Name");
            }
        }

        private bool selected { get; set; }

        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                this.OnPropertyChanged("Selected");
            }
        }

        private bool locked { get; set; }

        [Display(AutoGenerateField = false)]
        public bool Locked
        {
            get { return locked; }
            set
            {
                locked = value;
                this.OnPropertyChanged("Locked");
            }
        }

        private bool resize { get; set; }

        [Display(AutoGenerateField = false)]
        public bool Resize
        {
            get { return resize; }
            set
            {
                resize = value;
                this.OnPropertyChanged("Resize");
            }
        }

        private int sequence { get; set; }

        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return sequence; }
            set
            {
                sequence = value;
                this.OnPropertyChanged("Sequence");
            }
        }

        /// <summary>
        /// The rectangle corners: index 0 and index 1 are used everywhere as the two opposite
        /// corners.
        /// </summary>
        private List<Point> points { get; set; }

        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return points; }
            set
            {
                points = value;
                this.OnPropertyChanged("Points");
            }
        }

        /// <summary>
        /// Fills every field with a starting value. Both constructors call it first, so the
        /// collections are never null when later steps add to them.
        /// </summary>
        private void InitializeDefaults()
        {
            // ID / Type
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = BELDANOR.Enums.xType.xLpDevice;

            // Element
            name = "";
            selected = false;
            locked = false;
            resize = false;
            sequence = 0;
            points = new List<Point>();
            // Starting corners (0,25) and (0,50); the constructors replace them.
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));

            // Storage
            this.cxCombine = new cxCombine();

            this.loopContactPoint = new Point(0, 0);

            // Loop
            loopPid = Guid.Empty;
            loopSequence = "";
            loopUnique = "";
            // A new device starts with key "F" and counter "?" until the user sets them.
            loopKey = "F";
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
            loopBase = false;

            Reference = "";
            loopPosition = new Point(0, 0);

            this.loopContactOrientation = LoopContactOrientation.Vertical;
            this.loopContacts = new System.Collections.ObjectModel.ObservableCollection<xLpDeviceContact>();

            this.loopProducts = new System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefProduct>();

            this.loopDefaultTextOrientation = string.Empty;
            // Picks the first TorLoopDefault style in the resource cache as the default text
            // layout; if there is none, the name stays empty.
            var rs = G_CacheResources.G.xItemResourceTextOrientations.Tendencies.OfType<BELDANOR.References.TorLoopDefault>().FirstOrDefault();
            if (rs != null)
            {
                this.loopDefaultTextOrientation = rs.Name;
            }
        }

        /// <summary>
        /// Reads a stored record and shifts its geometry by the offset.
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {

            this.Designer = designer;

            //Generic information such as type, UUID...
            this.Uid = (sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid));
            this.Gid = (sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid));

            this.name = sql.Name;


            this.sequence = sql.Sequence;

            //Extended fields
            this.locked = sql.X01 == "1";
            this.resize = sql.X02 == "1";


            //Additional fields to the Element[bean]...
            this.points = PointSerializer.Deserialize(sql.Points);
            // Shifts every point by the offset; with offset (5,5), point (10,20) becomes (15,25).
            for (int i = 0; i < this.points.Count; i++)
            {
                this.points[i] = new Point(this.points[i].X + offsetX, this.points[i].Y + offsetY);
            }

            // The combined drawing is rebuilt from the two shifted corners and the compressed
            // Combined and Pins data, so the record needs at least two points.
            this.cxCombine = new cxCombine(designer, this.points[0], this.points[1], this, 0, 0, sql.Combined, sql.Pins, null);

            //X-ported...
            this.loopCluster = int.TryParse(sql.X10, out int result) ? result : 0;
            this.loopBase = sql.X11 == "1";
            this.loopContactOrientation = LoopHelper.DeserializeContactOrientation(sql.X12);
            this.loopDefaultTextOrientation = sql.X20;
            this.loopContactPoint = PointSerializer.DeserializeSingle(sql.X23);
            // The dock point gets the same offset as the corners, so it keeps its place relative
            // to the device.
            this.loopContactPoint = new Point(this.loopContactPoint.X + offsetX, this.loopContactPoint.Y + offsetY);

            this.loopUnique = sql.X35;
            this.loopKey = sql.X36;
            this.loopCounter = sql.X37;
            this.loopLabel = sql.X38;
            this.loopType = sql.X39;
            this.loopFunction = sql.X40;
            this.loopInstallation = sql.X41;
            this.loopTechnical = sql.X42;
            this.loopEngraved = sql.X43;
            this.loopFunctionGroup = sql.X44;
            this.loopSymbol = sql.X46;
            this.loopMark = sql.X47;

            try
            {
                // No contact JSON means no contacts; since this is the last step, returning here
                // skips nothing.
                if (string.IsNullOrEmpty(sql.X24))
                {
                    return;
                }

                //JSON Contact ports...
                var contacts = JArray.Parse(sql.X24);
                // Contacts are added one by one, so if the JSON fails partway, the contacts read
                // before the failure stay in the list.
                foreach (JObject obj in contacts)
                {
                    xLpDeviceContact contact = new xLpDeviceContact();
                    contact.SetJson(obj);
                    this.loopContacts.Add(contact);
                }
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Setting the products restyles the text layers, so the product layer shows the new names.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public System.Collections.ObjectModel.ObservableCollection<References.RefProduct> LoopProducts
        {
            get { return loopProducts; }
            set
            {
                loopProducts = value;
                this.OnLoopPropertyChanged("LoopProducts");
            }
        }

        #region "INotifyPropertyChanged"

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises the event and, unless only the selection changed, updates the device on the board
        /// and moves the contact dock along with it.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            if (name == "Stretch" || name == "Sweep" || name == "ScaleX" || name == "ScaleY")
            {
                UpdateVisual();
            }

            // Selection changes skip the board update and the dock move.
            if (name != "Selected")
            {
                this.Designer?.Host_Single_Update(this);

                this.Contact_Update_Position();
            }
        }
        #endregion

        #region "Contact_"
        /// <summary>
        /// Keeps the dock in step with the contact list. With contacts it creates the dock at
        /// loopContactPoint and registers it with the designer, or refreshes its text if it exists.
        /// With no contacts it removes the dock.
        /// </summary>
        private void Contact_Add()
        {
            if (this.loopContacts.Count > 0)
            {
                if (this.Contact == null)
                {
                    this.Contact = new xLpContactDock(this.Designer, this, this.loopContactPoint);
                    this.Designer.Host_DockInfo_Create(this.Contact);
                }
                else
                {
                    this.Contact_Update_Text();
                }
            }
            else
            {
                this.Contact_Remove();
            }
        }

        /// <summary>
        /// Removes the dock's own visuals, then deletes it from the board, and clears the field so
        /// Contact_Add can make a new one.
        /// </summary>
        private void Contact_Remove()
        {
            if (this.Contact != null)
            {
                this.Contact.Remove();
                this.Designer?.Host_Single_Delete(this.Contact, false, false);
                this.Contact = null;
            }
        }

        /// <summary>
        /// Recalculates the dock's path and panel after the device has moved or changed.
        /// </summary>
        private void Contact_Update_Position()
        {
            if (this.Contact != null)
            {
                this.Contact.UpdatePath();
                this.Contact.UpdatePanel();
            }
        }

        /// <summary>
        /// Refreshes the dock text while contacts exist; if the last contact is gone, the dock is
        /// removed.
        /// </summary>
        public void Contact_Update_Text()
        {
            if (this.loopContacts.Count > 0)
            {
                if (this.Contact != null)
                {
                    this.Contact.UpdateText();
                }
            }
            else
            {
                this.Contact_Remove();
            }
        }
        #endregion


        /// <summary>
        /// Saved in X23. GetSql first copies it from the dock's current position when a dock
        /// exists.
        /// </summary>
        private Point loopContactPoint { get; set; }

        [Display(AutoGenerateField = false)]
        public Point LoopContactPoint
        {
            get { return loopContactPoint; }
            set
            {
                loopContactPoint = value;
                this.OnLoopPropertyChanged("LoopContactPoint");
            }
        }

        private Guid loopPid { get; set; }

        [Display(AutoGenerateField = false)]
        public Guid LoopPid
        {
            get { return loopPid; }
            set
            {
                loopPid = value;
                this.OnLoopPropertyChanged("LoopPid");
            }
        }

        private string loopSequence { get; set; }

        [Display(AutoGenerateField = false)]
        public string LoopSequence
        {
            get { return loopSequence; }
            set
            {
                loopSequence = value;
                this.OnLoopPropertyChanged("LoopSequence");
            }
        }

        /// <summary>
        /// The loop text fields below each raise OnLoopPropertyChanged, which redraws the drawing,
        /// the text layers and the dock text.
        /// </summary>
        private string loopKey { get; set; }

        [Category("Basic")]
        [Description("Key")]
        public string LoopKey
        {
            get { return loopKey; }
            set
            {
                loopKey = value;
                this.OnLoopPropertyChanged("LoopKey");
            }
        }

        private string loopCounter { get; set; }

        [Category("Basic")]
        [Description("Counter")]
        public string LoopCounter
        {
            get { return loopCounter; }
            set
            {
                loopCounter = value;
                this.OnLoopPropertyChanged("LoopCounter");
            }
        }

        private string loopLabel { get; set; }

        [Category("Basic")]
        [Description("Label")]
        public string LoopLabel
        {
            get { return loopLabel; }
            set
            {
                loopLabel = value;
                this.OnLoopPropertyChanged("LoopLabel");
            }
        }

        private string loopFunctionGroup { get; set; }

        [Category("Override")]
        [Description("Override")]
        public string LoopFunctionGroup
        {
            get { return loopFunctionGroup; }
            set
            {
                loopFunctionGroup = value;
                this.OnLoopPropertyChanged("LoopFunctionGroup");
            }
        }

        private string loopUnique { get; set; }

        [Category("Configuration")]
        [Description("Label")]
        public string LoopUnique
        {
            get { return loopUnique; }
            set
            {
                loopUnique = value;
                this.OnLoopPropertyChanged("LoopUnique");
            }
        }

        private string loopType { get; set; }

        [Category("Configuration")]
        public string LoopType
        {
            get { return loopType; }
            set
            {
                loopType = value;
                this.OnLoopPropertyChanged("LoopType");
            }
        }

        private string loopFunction { get; set; }

        [Category("Configuration")]
        [Description("Label")]
        public string LoopFunction
        {
            get { return loopFunction; }
            set
            {
                loopFunction = value;
                this.OnLoopPropertyChanged("LoopFunction");
            }
        }

        private string loopInstallation { get; set; }

        [Category("Configuration")]
        [Description("Label")]
        public string LoopInstallation
        {
            get { return loopInstallation; }
            set
            {
                loopInstallation = value;
                this.OnLoopPropertyChanged("LoopInstallation");
            }
        }

        private string loopTechnical { get; set; }

        [Category("Configuration")]
        [Description("Label")]
        public string LoopTechnical
        {
            get { return loopTechnical; }
            set
            {
                loopTechnical = value;
                this.OnLoopPropertyChanged("LoopTechnical");
            }
        }

        private string loopEngraved { get; set; }

        [Category("Configuration")]
        [Description("Label")]
        public string LoopEngraved
        {
            get { return loopEngraved; }
            set
            {
                loopEngraved = value;
                this.OnLoopPropertyChanged("LoopEngraved");
            }
        }

        private string loopSymbol { get; set; }

        [Category("Configuration")]
        public string LoopSymbol
        {
            get { return loopSymbol; }
            set
            {
                loopSymbol = value;
                this.OnLoopPropertyChanged("LoopSymbol");
            }
        }

        private string loopMark { get; set; }

        [Category("Option")]
        [Description("Mark")]
        public string LoopMark
        {
            get { return loopMark; }
            set
            {
                loopMark = value;
                this.OnLoopPropertyChanged("LoopMark");
            }
        }

        /// <summary>
        /// Stored in X10 as an invariant-culture number.
        /// </summary>
        private int loopCluster { get; set; }

        [Category("Option")]
        public int LoopCluster
        {
            get { return loopCluster; }
            set
            {
                loopCluster = value;
                this.OnLoopPropertyChanged("LoopCluster");
            }
        }

        private bool loopBase { get; set; }

        /// <summary>
        /// Unlike the loop text fields, this setter and LoopContactOrientation go through
        /// OnPropertyChanged, so they update the host and the dock position but do not restyle the
        /// text layers.
        /// </summary>
        [Category("Option")]
        public bool LoopBase
        {
            get { return this.loopBase; }
            set
            {
                this.loopBase = value;
                this.OnPropertyChanged("LoopBase");
            }
        }

        private LoopContactOrientation loopContactOrientation { get; set; }

        [Category("Option")]
        public LoopContactOrientation LoopContactOrientation
        {
            get { return this.loopContactOrientation; }
            set
            {
                this.loopContactOrientation = value;
                this.OnPropertyChanged("LoopContactOrientation");
            }
        }

        private string loopDefaultTextOrientation { get; set; }

        /// <summary>
        /// Name of the text style that UpdateTextOrientation looks up; a name with no matching
        /// TorLoopDefault leaves the text layers as they are.
        /// </summary>
        [Category("Style")]
        public string LoopDefaultTextOrientation
        {
            get { return loopDefaultTextOrientation; }
            set
            {
                loopDefaultTextOrientation = value;
                this.OnLoopPropertyChanged("LoopDefaultTextOrientation");
            }
        }

        private string reference { get; set; }

        /// <summary>
        /// Shown by the Reference text layer. This setter uses OnPropertyChanged, so the layer
        /// shows a new value only after the next call to UpdateTextOrientation.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get { return reference; }
            set
            {
                reference = value;
                this.OnPropertyChanged("Reference");
            }
        }

        private Point loopPosition { get; set; }

        [Display(AutoGenerateField = false)]
        public Point LoopPosition
        {
            get { return loopPosition; }
            set
            {
                loopPosition = value;
                this.OnLoopPropertyChanged("LoopPosition");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<xLpDeviceContact> loopContacts { get; set; }

        [Display(AutoGenerateField = false)]
        public System.Collections.ObjectModel.ObservableCollection<xLpDeviceContact> LoopContacts
        {
            get { return this.loopContacts; }
            set
            {
                this.loopContacts = value;
                this.OnLoopPropertyChanged("LoopContacts");
            }
        }

        /// <summary>
        /// Products attached to the device: their names form the Product text layer, and
        /// GetXmlShort and GetRefLoop include them.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<BELDANOR.References.RefProduct> loopProducts { get; set; }


        #region "OnLoopPropertyChanged"
        /// <summary>
        /// Loop field changes go through here: the drawing is rebuilt, the text layers restyled and
        /// the dock text refreshed. Unlike OnPropertyChanged, it does not update the host.
        /// </summary>
        protected void OnLoopPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));


            this.UpdateVisualTest();
            this.UpdateTextOrientation();

            this.Contact_Update_Text();
        }

        public void UpdateTextOrientation()
        {

            // Finds the style by name in the resource cache; if none is found, or it is not a
            // TorLoopDefault, the method returns without touching any layer.
            var referenceTextOrientation = G_CacheResources.G.xItemResourceTextOrientations.Tendencies.Where(x => x.Name == this.loopDefaultTextOrientation).FirstOrDefault();
            if (referenceTextOrientation is References.TorLoopDefault orientation)
            {

                var parameter = new BELDANOR.References.RefKeyIndex();
                // The key template "LoopDeviceKey" is filled from the current page and this
                // device, so Designer must be set.
                parameter.InputPage(this.Designer.PageReference);
                parameter.InputLpDevice(this);

                Generated = "";

                Generated = BELDANOR.Helper.KeyGenerator.Get("LoopDeviceKey", parameter);
                // Product names joined with "/": products "A1" and "B2" give "A1/B2"; with no
                // products the text is empty and the layer is hidden.
                var loopProduct = string.Join("/", loopProducts.Select(a => a.ProductName));

                //Key..
                this.ApplyTextLayer(CanvasKey, TextBlockKey,
                    orientation.KeyVisible, Generated, orientation.KeyFontBackground, orientation.KeyFontColor,
                    orientation.KeyFontSize, orientation.KeyFontFamily, orientation.KeyFontStyle, orientation.KeyFontStretch, orientation.KeyFontWeight,
                    orientation.KeyDock, orientation.KeyOffsetX, orientation.KeyOffsetY, orientation.KeyRotation, orientation.KeyFontAlign, true, loopMark);

                //Label..
                this.ApplyTextLayer(CanvasLabel, TextBlockLabel,
                    orientation.LabelVisible, loopLabel, orientation.LabelFontBackground, orientation.LabelFontColor,
                    orientation.LabelFontSize, orientation.LabelFontFamily, orientation.LabelFontStyle, orientation.LabelFontStretch, orientation.LabelFontWeight,
                    orientation.LabelDock, orientation.LabelOffsetX, orientation.LabelOffsetY, orientation.LabelRotation, orientation.LabelFontAlign, true, loopMark);

                //Function..
                this.ApplyTextLayer(CanvasFunction, TextBlockFunction,
                    orientation.FunctionVisible, loopFunction, orientation.FunctionFontBackground, orientation.FunctionFontColor,
                    orientation.FunctionFontSize, orientation.FunctionFontFamily, orientation.FunctionFontStyle, orientation.FunctionFontStretch, orientation.FunctionFontWeight,
                    orientation.FunctionDock, orientation.FunctionOffsetX, orientation.FunctionOffsetY, orientation.FunctionRotation, orientation.FunctionFontAlign, true, loopMark);

                //Installation..
                this.ApplyTextLayer(CanvasInstallation, TextBlockInstallation,
                    orientation.InstallationVisible, loopInstallation, orientation.InstallationFontBackground, orientation.InstallationFontColor,
                    orientation.InstallationFontSize, orientation.InstallationFontFamily, orientation.InstallationFontStyle, orientation.InstallationFontStretch, orientation.InstallationFontWeight,
                    orientation.InstallationDock, orientation.InstallationOffsetX, orientation.InstallationOffsetY, orientation.InstallationRotation, orientation.InstallationFontAlign, true, loopMark);

                //Technical..
                this.ApplyTextLayer(CanvasTechnical, TextBlockTechnical,
                    orientation.TechnicalVisible, loopTechnical, orientation.TechnicalFontBackground, orientation.TechnicalFontColor,
                    orientation.TechnicalFontSize, orientation.TechnicalFontFamily, orientation.TechnicalFontStyle, orientation.TechnicalFontStretch, orientation.TechnicalFontWeight,
                    orientation.TechnicalDock, orientation.TechnicalOffsetX, orientation.TechnicalOffsetY, orientation.TechnicalRotation, orientation.TechnicalFontAlign, true, loopMark);

                //Engraved..
                this.ApplyTextLayer(CanvasEngraved, TextBlockEngraved,
                    orientation.EngravedVisible, loopEngraved, orientation.EngravedFontBackground, orientation.EngravedFontColor,
                    orientation.EngravedFontSize, orientation.EngravedFontFamily, orientation.EngravedFontStyle, orientation.EngravedFontStretch, orientation.EngravedFontWeight,
                    orientation.EngravedDock, orientation.EngravedOffsetX, orientation.EngravedOffsetY, orientation.EngravedRotation, orientation.EngravedFontAlign, true, loopMark);

                //Product
                this.ApplyTextLayer(CanvasProduct, TextBlockProduct,
                    orientation.ProductVisible, loopProduct, orientation.ProductFontBackground, orientation.ProductFontColor,
                    orientation.ProductFontSize, orientation.ProductFontFamily, orientation.ProductFontStyle, orientation.ProductFontStretch, orientation.ProductFontWeight,
                    orientation.ProductDock, orientation.ProductOffsetX, orientation.ProductOffsetY, orientation.ProductRotation, orientation.ProductFontAlign, true, loopMark);

                //Reference
                this.ApplyTextLayer(CanvasReference, TextBlockReference,
                           orientation.ReferenceVisible, Reference, orientation.ReferenceFontBackground, orientation.ReferenceFontColor,
                           orientation.ReferenceFontSize, orientation.ReferenceFontFamily, orientation.ReferenceFontStyle, orientation.ReferenceFontStretch, orientation.ReferenceFontWeight,
                           orientation.ReferenceDock, orientation.ReferenceOffsetX, orientation.ReferenceOffsetY, orientation.ReferenceRotation, orientation.ReferenceFontAlign, false, loopMark);
                return;
            }
        }

        /// <summary>
        /// Styles one text layer and places its canvas. A hidden or empty layer only hides its
        /// canvas and keeps its earlier style until it is shown again.
        /// </summary>
        private void ApplyTextLayer(
            Canvas canvas, TextBlock tb,
            bool visible, string text, Brush background, Brush foreground,
            double fontSize, FontFamily fontFamily, FontStyle fontStyle, FontStretch fontStretch, FontWeight fontWeight,
            TextOrientation dock, double offsetX, double offsetY, double rotation, TextAlignment align, bool applyMark, string mark)
        {
            if (!visible || string.IsNullOrWhiteSpace(text))
            {
                // Hidden keeps the canvas in the layout but draws nothing.
                canvas.Visibility = Visibility.Hidden;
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
            // Text is cleared of decorations before the mark step, so a decoration from a mark
            // that no longer applies does not stay.
            tb.Text = text ?? "";
            tb.TextWrapping = TextWrapping.WrapWithOverflow;
            tb.TextDecorations = null;

            // --- Перебиваем с loopMark ---
            if (applyMark)
            {
                // A mark found by name replaces the style colours with its stroke and fill and
                // adds its decoration; an unknown mark name leaves the style as it is.
                var markSymbol = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == mark);
                if (markSymbol != null)
                {
                    tb.Foreground = markSymbol.Stroke;
                    tb.Background = markSymbol.Fill;
                    tb.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(markSymbol.Decoration);
                }
            }

            // Placement
            canvas.VerticalAlignment = AdjustPositionHelper.Vertical(dock);
            canvas.HorizontalAlignment = AdjustPositionHelper.Horizontal(dock);

            // The offset is applied first and the rotation second, turning about the middle of the
            // canvas (origin 0.5,0.5).
            var tg = new TransformGroup();
            tg.Children.Add(new TranslateTransform(offsetX, offsetY));
            tg.Children.Add(new RotateTransform(rotation));
            canvas.RenderTransform = tg;
            canvas.RenderTransformOrigin = new Point(0.5, 0.5);

            // Size
            tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            tb.Arrange(new Rect(tb.DesiredSize));
            tb.UpdateLayout();

            // The canvas position is the anchor. Left puts the text's right end on it, Center puts
            // its middle on it, and any other alignment starts the text at it; for a 40-wide text
            // the left offset is -40, -20 or 0.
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

            canvas.Visibility = Visibility.Visible;
        }
        #endregion
    }
}
