/*
 * Models a rectangular loop device element on the designer canvas, defined by two corner points
 * and holding a cxCombine whose children include cxLpPin pins. GetVisual builds the WPF tree once:
 * an outer Grid holds a fill-stretched Viewbox, which holds a Subgrid showing the combine's
 * visual, and seven Canvas/TextBlock text layers styled from a named text orientation in the
 * global resource cache. GetSql and InitializeFromSql round-trip the state through SqlElement,
 * using its generic X columns and compressed Base64 XML for the combine. Host_DoubleClick,
 * SetLoopLink, GetRefLoop and SetRefLoop link the element and its pins to other loop devices.
 * GetVisual must run before UpdateVisual, because UpdateVisual assigns Box.Child.
 */
using BELDANOR.Cache;
using BELDANOR.Converters;
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Attaches the CustomDropDownLoop editor to the LoopDefaultTextOrientation property, so the
    /// property grid offers a drop-down for it.
    /// </summary>
    [Editor("LoopDefaultTextOrientation", typeof(CustomDropDownLoop))]
    public class xLpDeviceExt : INotifyPropertyChanged, ISelect, IElement, ILoopCombined, ILoopSave, ILoopReference, ICombiend
    {
        /// <summary>
        /// Only the constructors that take a designer set this field; the parameterless constructor
        /// leaves it null. It supplies Pid, history, host and loop lookups, and OnPropertyChanged
        /// and MovePoints_Changed reach it through null-conditional calls.
        /// </summary>
        private Designer Designer;

        #region + PROPERTIES + PRIMARY +

        /// <summary>
        /// InitializeDefaults gives every instance a fresh Guid; InitializeFromSql replaces it with
        /// the stored value when that value is non-empty.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }

        /// <summary>
        /// Guid.Empty marks an element with no group; GetSql writes that case as an empty string,
        /// and InitializeFromSql maps an empty string back to Guid.Empty.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        /// <summary>
        /// Passed to every MovePoint handle created in MovePoints_Add.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Fuchsia;

        /// <summary>
        /// Created on demand by Host_Add in HostMode.Fill and released by Host_Remove.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Host? Host { get; set; }

        /// <summary>
        /// GetVisual assigns the outer Grid here after positioning it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public UIElement? Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public cxCombine? cxCombine { get; set; }

        /// <summary>
        /// Private property used as a backing store; GetSql and InitializeFromSql read and write it
        /// directly, so those paths raise no change notification.
        /// </summary>
        private string name { get; set; }
        [Display(AutoGenerateField = false)]
        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }

        private bool selected { get; set; }

        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set { selected = value; OnPropertyChanged("Selected"); }
        }

        private bool locked { get; set; }
        [Display(AutoGenerateField = false)]
        public bool Locked
        {
            get { return locked; }
            set { locked = value; OnPropertyChanged("Locked"); }
        }

        private bool resize { get; set; }
        [Display(AutoGenerateField = false)]
        public bool Resize
        {
            get { return resize; }
            set { resize = value; OnPropertyChanged("Resize"); }
        }

        private int sequence { get; set; }
        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; OnPropertyChanged("Sequence"); }
        }

        /// <summary>
        /// Holds two corner points in any diagonal order. Index 0 and index 1 feed every Rect and
        /// path built here, while GetBounds scans the whole list.
        /// </summary>
        private List<Point> points { get; set; }
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return points; }
            set { points = value; OnPropertyChanged("Points"); }
        }

        /// <summary>
        /// Null while no handles are shown; otherwise it holds one handle per entry of Points,
        /// matched by index.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<MovePoint>? MovePoints { get; set; }

        /// <summary>
        /// Outer container, created once in GetVisual and reused; later calls only move it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Grid Grid { get; set; }

        /// <summary>
        /// Stretch.Fill scales the Subgrid content to the rectangle's current width and height,
        /// even after the corners move.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Viewbox Box { get; set; }

        /// <summary>
        /// Created once in UpdateVisual with the rectangle's size at that moment; the Viewbox
        /// scales it afterwards.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Grid Subgrid { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        #endregion

        #region + CONSTRUCTORS +

        /// <summary>
        /// Leaves Designer null, so only the default state from InitializeDefaults is set.
        /// </summary>
        public xLpDeviceExt()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Restores an element from storage, shifting every stored point by offsetX and offsetY.
        /// </summary>
        public xLpDeviceExt(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        /// <summary>
        /// Builds a new element from two corners and the SqlElements that the combine composes,
        /// with dX and dY passed on as its offsets.
        /// </summary>
        public xLpDeviceExt(Designer designer, Point p1, Point p2, List<SqlElement> sqlElements, double dX, double dY)
        {
            InitializeDefaults();

            Designer = designer;

            this.points = new List<Point>();
            this.points.Add(new Point(p1.X + 0, p1.Y + 0));
            this.points.Add(new Point(p2.X + 0, p2.Y + 0));

            // Replaces the empty cxCombine that InitializeDefaults created.
            this.cxCombine = new cxCombine(designer, p1, p2, this, sqlElements, dX, dY);
        }

        /// <summary>
        /// Same as the previous constructor, but stores the corner points unchanged.
        /// </summary>
        public xLpDeviceExt(Designer designer, Point p1, Point p2, Point dimensions, List<SqlElement> sqlCombines, double cx_offsetX, double cx_offsetY)
        {
            InitializeDefaults();

            Designer = designer;

            this.points = new List<Point>();
            this.points.Add(p1);
            this.points.Add(p2);

            this.cxCombine = new cxCombine(designer, p1, p2, this, sqlCombines, cx_offsetX, cx_offsetY);
        }

        #endregion

        #region + METHODS + DRAWING +

        /// <summary>
        /// Rect normalizes the corners: points (100,50) and (20,10) give Left 20, Top 10, Width 80,
        /// Height 40, and the Grid is then placed at (20,10) on the canvas.
        /// </summary>
        public void GetVisual()
        {
            Rect r = new Rect(new Point(this.points[0].X, this.points[0].Y), new Point(this.points[1].X, this.points[1].Y));
            double x = r.Left;
            double y = r.Top;
            double width = r.Width;
            double height = r.Height;

            // The Viewbox is kept between calls, but its size is refreshed on every call, so moved
            // corners resize the scaled content.
            if (Box == null) Box = new Viewbox();
            Box.Stretch = Stretch.Fill;
            Box.Height = r.Height;
            Box.Width = r.Width;
            Box.Margin = new Thickness(0, 0, 0, 0);

            // Runs once. The Box goes in first so the text canvases added after it render above
            // the scaled content, because a Grid draws later children on top.
            if (Grid == null)
            {
                Grid = new Grid();
                Grid.Children.Add(Box);

                Grid.Children.Add(CanvasKey);
                CanvasKey.Children.Add(TextBlockKey);

                Grid.Children.Add(CanvasLabel);
                CanvasLabel.Children.Add(TextBlockLabel);

                Grid.Children.Add(CanvasFunction);
                CanvasFunction.Children.Add(TextBlockFunction);

                Grid.Children.Add(CanvasInstallation);
                CanvasInstallation.Children.Add(TextBlockInstallation);

                Grid.Children.Add(CanvasTechnical);
                CanvasTechnical.Children.Add(TextBlockTechnical);

                Grid.Children.Add(CanvasEngraved);
                CanvasEngraved.Children.Add(TextBlockEngraved);

                Grid.Children.Add(CanvasReference);
                CanvasReference.Children.Add(TextBlockReference);

                // Styles the text layers now that their canvases are in the tree.
                UpdateTextOrientation();
            }

            // Must follow the Box creation above, because UpdateVisual sets Box.Child when it
            // builds the Subgrid.
            UpdateVisual();

            Canvas.SetLeft(Grid, x);
            Canvas.SetTop(Grid, y);
            // Clears any transform left on the Grid, so the position comes only from Canvas.Left
            // and Canvas.Top.
            Grid.RenderTransform = Transform.Identity;
            Visual = Grid;
        }

        /// <summary>
        /// GetPath, GetMouse and GetHost all return the same rectangle built from the two corner
        /// points.
        /// </summary>
        public Path GetPath()
        {
            return ElementCreator.GetRectangle(this.points[0], this.points[1], 0, 0);
        }

        public Path GetMouse()
        {
            return ElementCreator.GetRectangle(this.points[0], this.points[1], 0, 0);
        }

        public Path GetHost()
        {
            return ElementCreator.GetRectangle(this.points[0], this.points[1], 0, 0);
        }

        /// <summary>
        /// Takes the minimum and maximum over all points, so (100,50) and (20,10) give the rect
        /// from (20,10) to (100,50). Enumerable.Min throws on an empty list.
        /// </summary>
        public Rect GetBounds()
        {
            double left = this.points.Min(p => p.X);
            double top = this.points.Min(p => p.Y);
            double right = this.points.Max(p => p.X);
            double bottom = this.points.Max(p => p.Y);

            return new Rect(new Point(left, top), new Point(right, bottom));
        }

        #endregion

        #region + METHODS + SERIALIZER +

        /// <summary>
        /// Full XML form of the same SqlElement that GetSql produces.
        /// </summary>
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        public XElement GetXmlShort()
        {
            return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }

        /// <summary>
        /// Booleans are stored as "1" or "". LoopCluster is written with the invariant culture, so
        /// InitializeFromSql's int.TryParse reads it back the same way on any locale.
        /// </summary>
        public SqlElement GetSql()
        {
            var sql = new SqlElement()
            {
                Type = this.Type,                                                    // Type
                Pid = this.Designer.Pid,                                             // Designer
                Uid = this.Uid.ToString(),                                           // Uid

                Gid = this.Gid == Guid.Empty ? "" : this.Gid.ToString(),             // Gid (nullable safe)

                Name = this.name,                                                    // Name
                Points = PointSerializer.Serialize(this.points),                     // Points
                Sequence = this.sequence,                                            // Sequence

                X01 = this.locked ? "1" : "",                                        // Locked
                X02 = this.resize ? "1" : "",                                        // Resize
                X10 = this.loopCluster.ToString(CultureInfo.InvariantCulture),       // LoopCluster
                X11 = this.loopLink,                                                 // LoopLink
                X20 = this.loopDefaultTextOrientation
            };

            // The combine supplies three short XML shapes; only the device shape and the pin shape
            // are stored, each compressed to Base64, and Ports is always empty.
            var (shortDeviceShape, shortPinShape, shortContainerShape) = this.cxCombine.GetSqlShortLoops();

            sql.Combined = CompressionHelper.XElementToCompressedBase64(shortDeviceShape);
            sql.Pins = CompressionHelper.XElementToCompressedBase64(shortPinShape);
            sql.Ports = "";

            return sql;
        }

        #endregion

        #region + METHODS + HOST +

        /// <summary>
        /// Creates the host only if none exists, so repeated calls keep one host.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null) Host = new Host(Designer, this, true, HostMode.Fill);
        }

        /// <summary>
        /// Calls Remove on the host before dropping the reference, then allows a later Host_Add to
        /// build a new one.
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

        /// <summary>
        /// No action on single click.
        /// </summary>
        public void Host_SingleClick()
        {

        }

        /// <summary>
        /// Opens the loop editing dialog. The state captured before the dialog becomes the undo
        /// record. Depending on the dialog's result, the method clears the link or links to a
        /// chosen device and copies contact pins onto this element's pins. The child visual and
        /// text layers are refreshed afterwards, even if an error occurred.
        /// </summary>
        public void Host_DoubleClick()
        {
            try
            {
                // Set by either outcome branch below, so a history entry is recorded even when the
                // dialog did not report "ChangesMade".
                bool refresh = false;

                //History
                XElement before = Designer.Board_Element_GetXml(this);

                //ItemLinks
                var listShapeItemLink = new ObservableCollection<cxLpPin>();
                // Only the cxLpPin children take part in linking; other combine children are
                // ignored.
                foreach (var cxCombein in this.cxCombine.Combiens.OfType<cxLpPin>())
                {
                    listShapeItemLink.Add(cxCombein);
                }

                var listContacts = new ObservableCollection<RefLpContact>();
                listContacts = Designer.Loops_GetContacts();
                listContacts.OrderBy(x => int.Parse(Regex.Match(x.Parent.Generated, @"\d+").Value));

                // Windows
                var share = new ShareWindow();

                ObservableCollection<RefLpContact> contactRefLoops = new ObservableCollection<RefLpContact>();
                // The dialog reports its outcome through share.Share1 and returns the selected
                // contacts by filling contactRefLoops.
                var win = new LpDeviceExtEdit(ref share, ref listShapeItemLink, ref listContacts, ref contactRefLoops);
                win.ShowDialog();

                // "Clear" drops the device link, all LoopLink text fields and every pin's link.
                if (share.Share1 == "Clear")
                {
                    this.loopLink = "";
                    this.ClearLoopLink();
                    this.ClearLoopPins();
                    refresh = true;
                }

                // The link always comes from the first selected contact's parent; if that parent
                // is missing or not a RefLpDevice, LoopLink stays empty.
                if (contactRefLoops.Count() > 0)
                {
                    this.loopLink = "";

                    RefLpContact contactRefLoop = contactRefLoops.FirstOrDefault();
                    if (contactRefLoop.Parent != null)
                    {
                        RefLpDevice refLoopDevice = contactRefLoop.Parent as RefLpDevice;
                        if (refLoopDevice != null)
                        {
                            this.loopLink = refLoopDevice.Uid.ToString();
                        }
                    }

                    // Flattens the comma-separated pin and name lists of all selected contacts in
                    // order; for example, ContactPins "1, 2,,3" yields "1", "2" and "3".
                    List<string> listContactPins = new List<string>();
                    List<string> listContactNames = new List<string>();
                    foreach (RefLpContact con in contactRefLoops)
                    {
                        listContactPins.AddRange
                        (
                            (con.ContactPins ?? "")
                            .Split(',', StringSplitOptions.RemoveEmptyEntries)
                            .Select(x => x.Trim())
                            .Where(x => !string.IsNullOrWhiteSpace(x))
                            .ToList()
                        );

                        listContactNames.AddRange
                        (
                            (con.ContactNames ?? "")
                            .Split(',', StringSplitOptions.RemoveEmptyEntries)
                            .Select(x => x.Trim())
                            .Where(x => !string.IsNullOrWhiteSpace(x))
                            .ToList()
                        );
                    }

                    // Pairs this element's pins, sorted by LoopOrder, with the flattened contact
                    // pins by position. With pins at LoopOrder 2, 1, 3 and contact pins A and B,
                    // order 1 gets A, order 2 gets B and order 3 is left unchanged. Missing names
                    // become empty strings.
                    int i = 0;
                    foreach (cxLpPin item in listShapeItemLink.OrderBy(x => x.LoopOrder))
                    {
                        if (i >= listContactPins.Count()) break;
                        item.SetCounterLoopLink(listContactPins[i], i < listContactNames.Count() ? listContactNames[i] : string.Empty);
                        i++;
                    }

                    refresh = true;
                }

                // Starts a new history index, stores the pre-dialog XML as an Update entry, then
                // recomputes loop references across the designer.
                if (share.Share1 == "ChangesMade" || refresh == true)
                {
                    Designer.TrashService.NewIndex();
                    Designer.TrashService.Add(this.Uid, this.GetType(), TashFunction.Update, "", before, typeof(XElement));
                    Designer.Loops_References(true);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the refresh below still runs.
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }

            // Rebuilds the combine visual and restyles the text, since the link and pin data may
            // have changed.
            UpdateVisualTest();
            UpdateTextOrientation();
        }

        #endregion

        #region + METHODS + MOVE POINT +

        /// <summary>
        /// Creates one handle per point only when none exist, and subscribes to each handle so that
        /// dragging it feeds back into Points.
        /// </summary>
        public void MovePoints_Add()
        {
            if (this.MovePoints == null)
            {
                this.MovePoints = new List<MovePoint>();
                for (int i = 0; i < this.Points.Count; i++)
                {
                    var movePointTemp = new MovePoint(Designer, this, this.Coloring, this.resize, this.Points[i], true);
                    this.MovePoints.Add(movePointTemp);
                    movePointTemp.MovePoint_Add();
                    movePointTemp.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Unsubscribes before removing each handle, so its removal cannot write back into Points.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (this.MovePoints != null)
            {
                foreach (var movePointTemp in this.MovePoints)
                {
                    movePointTemp.PropertyChanged -= MovePoints_Changed;
                    movePointTemp.MovePoint_Remove();
                }
                this.MovePoints = null;
            }
        }

        /// <summary>
        /// Detaches the handler while setting Position; otherwise each assignment would re-enter
        /// MovePoints_Changed, copy all positions back and trigger host and designer updates.
        /// </summary>
        public void MovePoints_Update()
        {
            if (this.MovePoints != null)
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    this.MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    this.MovePoints[i].Position = this.Points[i];
                    this.MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// On a Position change, copies every handle position into Points by index, which assumes
        /// both lists have the same count. It then updates the host, raises "Size" and refreshes
        /// the designer's host and selection points.
        /// </summary>
        private void MovePoints_Changed(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    this.Points[i] = this.MovePoints[i].Position;
                }

                Host_Update();
                OnPropertyChanged("Size");
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        #endregion

        #region + METODO + PRIVATE + 

        /// <summary>
        /// Builds the Subgrid and the combine visual only on the first call; later calls do
        /// nothing. Box must already exist, which GetVisual ensures.
        /// </summary>
        public void UpdateVisual()
        {
            if (Subgrid == null)
            {
                Subgrid = new Grid();
                Box.Child = Subgrid;

                cxCombine.GetVisual();
                Subgrid.Children.Add(cxCombine.Visual);

                Subgrid.HorizontalAlignment = HorizontalAlignment.Stretch;
                Subgrid.VerticalAlignment = VerticalAlignment.Stretch;
                Subgrid.Margin = new Thickness(0, 0, 0, 0);

                // Fixes the Subgrid at the rectangle's size when it is first built, for example 80
                // by 40 for corners (20,10) and (100,50); the Viewbox rescales it when the corners
                // change later.
                Rect rect = new Rect(new Point(this.points[0].X, this.points[0].Y), new Point(this.points[1].X, this.points[1].Y));
                Subgrid.Height = rect.Height;
                Subgrid.Width = rect.Width;

            }

        }

        /// <summary>
        /// Replaces the Subgrid content with a freshly updated combine visual; before GetVisual has
        /// built the Subgrid, it does nothing.
        /// </summary>
        public void UpdateVisualTest()
        {
            if (Subgrid != null)
            {
                Subgrid.Children.Clear();
                cxCombine.UpdateVisual();
                Subgrid.Children.Add(cxCombine.Visual);
            }
        }

        // Remove
        public void Remove()
        {

        }

        #endregion

        #region + PROPERTIES + OBSERVABLE +

        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged. "Stretch", "Sweep", "ScaleX" and "ScaleY" also call
        /// UpdateVisual, which only builds the Subgrid if it is still missing. Every name except
        /// "Selected" asks the designer to update this element's host.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            if (name == "Stretch" || name == "Sweep" || name == "ScaleX" || name == "ScaleY")
            {
                UpdateVisual();
            }

            if (name != "Selected") Designer?.Host_Single_Update(this);
        }

        #endregion

        #region + ILOOPCOMBINIED +

        /// <summary>
        /// Setters in this region go through OnLoopPropertyChanged, which rebuilds the combine
        /// visual and restyles the text instead of notifying the designer host.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid LoopPid
        {
            get { return loopPid; }
            set { loopPid = value; OnLoopPropertyChanged("LoopPid"); }
        }
        private Guid loopPid { get; set; }

        [Display(AutoGenerateField = false)]
        public string LoopSequence
        {
            get { return loopSequence; }
            set { loopSequence = value; OnLoopPropertyChanged("LoopSequence"); }
        }
        private string loopSequence { get; set; }

        [Category("Basic")]
        [Display(AutoGenerateField = false)]
        public string LoopLink
        {
            get { return loopLink; }
            set { loopLink = value; OnLoopPropertyChanged("LoopLink"); }
        }
        private string loopLink { get; set; }

        /// <summary>
        /// Shown in the property grid under Option and stored in column X10.
        /// </summary>
        [Category("Option")]
        public int LoopCluster
        {
            get { return loopCluster; }
            set { loopCluster = value; OnLoopPropertyChanged("LoopCluster"); }
        }
        private int loopCluster { get; set; }

        /// <summary>
        /// Names a TorLoopDefault text orientation in the resource cache; stored in column X20 and
        /// used by UpdateTextOrientation.
        /// </summary>
        [Category("Style")]
        public string LoopDefaultTextOrientation
        {
            get { return loopDefaultTextOrientation; }
            set { loopDefaultTextOrientation = value; OnLoopPropertyChanged("LoopDefaultTextOrientation"); }
        }
        private string loopDefaultTextOrientation { get; set; }

        #endregion

        #region + ILOOPSAVE +

        [Display(AutoGenerateField = false)]
        public Point LoopPosition
        {
            get { return this.loopPosition; }
            set { this.loopPosition = value; OnLoopPropertyChanged("LoopPosition"); }
        }
        private Point loopPosition { get; set; }

        /// <summary>
        /// Filled by SetLoopLink and emptied by ClearLoopLink. These are plain auto-properties with
        /// no notification, so the text layers pick up changes only on the next
        /// UpdateTextOrientation call. GetSql does not store them.
        /// </summary>
        [Display(AutoGenerateField = false)] public string LoopLinkKey { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkCounter { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkLabel { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkType { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkFunction { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkInstallation { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkTechnical { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkEngraved { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkSymbol { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkMark { get; set; } = "";
        [Display(AutoGenerateField = false)] public string LoopLinkGenerated { get; set; } = "";

        [Display(AutoGenerateField = false)] public string Generated { get; set; } = "";

        /// <summary>
        /// Resets every LoopLink text field to an empty string but leaves LoopLink itself
        /// unchanged.
        /// </summary>
        public void ClearLoopLink()
        {
            this.LoopLinkKey = "";
            this.LoopLinkCounter = "";
            this.LoopLinkLabel = "";
            this.LoopLinkType = "";
            this.LoopLinkFunction = "";
            this.LoopLinkInstallation = "";
            this.LoopLinkTechnical = "";
            this.LoopLinkEngraved = "";
            this.LoopLinkSymbol = "";
            this.LoopLinkMark = "";
            this.LoopLinkGenerated = "";
        }

        /// <summary>
        /// Clears the full loop link on each cxLpPin child; other combine children are untouched.
        /// </summary>
        public void ClearLoopPins()
        {
            var listCxLpPin = new List<cxLpPin>();
            listCxLpPin = this.cxCombine.Combiens.OfType<cxLpPin>().ToList();

            for (int x = 0; x < listCxLpPin.Count(); x++)
            {
                listCxLpPin[x].ClearFullLoopLink();
            }

        }

        /// <summary>
        /// A null device clears all link texts; otherwise each field is copied from the device,
        /// with null values stored as "".
        /// </summary>
        public void SetLoopLink(RefLpDevice device)
        {

            if (device == null)
            {
                this.ClearLoopLink();
                return;
            }

            // Assets
            this.LoopLinkKey = device.LoopKey ?? "";
            this.LoopLinkCounter = device.LoopCounter ?? "";
            this.LoopLinkLabel = device.LoopLabel ?? "";
            this.LoopLinkType = device.LoopType ?? "";
            this.LoopLinkFunction = device.LoopFunction ?? "";
            this.LoopLinkInstallation = device.LoopInstallation ?? "";
            this.LoopLinkTechnical = device.LoopTechnical ?? "";
            this.LoopLinkEngraved = device.LoopEngraved ?? "";
            this.LoopLinkSymbol = device.LoopSymbol ?? "";
            this.LoopLinkMark = device.LoopMark ?? "";
            this.LoopLinkGenerated = device.Generated ?? "";
        }

        /// <summary>
        /// Text shown in the Reference text layer; its setter goes through OnPropertyChanged, not
        /// OnLoopPropertyChanged.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Reference { get { return reference; } set { reference = value; OnPropertyChanged("Reference"); } }
        private string reference { get; set; }

        #endregion

        #region + ILOOPREFERENCE +

        /// <summary>
        /// Builds a reference snapshot of this element for loop resolution, adding one RefLpPin per
        /// cxLpPin child with its Parent set to the new snapshot. The location is computed from all
        /// points.
        /// </summary>
        public RefLoop GetRefLoop()
        {
            var refLoop = new RefLpDeviceExt();

            refLoop.Pid = Designer.Pid;
            refLoop.Uid = this.Uid;
            refLoop.Generated = this.Generated;

            refLoop.LoopCluster = this.loopCluster;
            refLoop.LoopLink = this.loopLink;
            refLoop.LoopLocation = LoopHelper.GetLocation(this.Points);
            refLoop.Sequence = this.Sequence;

            var listCxLpPin = this.cxCombine.Combiens.OfType<cxLpPin>();
            foreach (var contact in listCxLpPin)
            {
                var refLpPin = contact.GetRefLoop() as RefLpPin;
                refLpPin.Parent = refLoop;
                refLoop.LoopPins.Add(refLpPin);
            }

            return refLoop;
        }

        /// <summary>
        /// A null argument is ignored. Otherwise the link is copied straight into the field, with
        /// no notification, and pins are paired by list position up to the shorter count: with 4
        /// pins and 3 references, only the first 3 pins are updated.
        /// </summary>
        public void SetRefLoop(RefLpDeviceExt refLoop)
        {
            if (refLoop == null) return;
            this.loopLink = refLoop.LoopLink;
          
            var listCxLpPin = this.cxCombine.Combiens.OfType<cxLpPin>().ToList();
            var listRefLpPin = refLoop.LoopPins.OfType<RefLpPin>().ToList();
            var maxPins = Math.Min(listCxLpPin.Count, listRefLpPin.Count);
            for (int i = 0; i < maxPins; i++)
            {
                listCxLpPin[i].SetRefLoop(listRefLpPin[i]);
            }
        }

        #endregion

        #region + PRIVATE + LOOPSAVE + TEXTORIENTATION

        /// <summary>
        /// Seven text layers, each a Canvas holding one TextBlock. They exist from construction and
        /// are added to the Grid when GetVisual first runs.
        /// </summary>
        private System.Windows.Controls.Canvas CanvasKey { get; set; } = new();
        private System.Windows.Controls.TextBlock TextBlockKey { get; set; } = new();

        private System.Windows.Controls.Canvas CanvasLabel { get; set; } = new();
        private System.Windows.Controls.TextBlock TextBlockLabel { get; set; } = new();

        private System.Windows.Controls.Canvas CanvasFunction { get; set; } = new();
        private System.Windows.Controls.TextBlock TextBlockFunction { get; set; } = new();

        private System.Windows.Controls.Canvas CanvasInstallation { get; set; } = new();
        private System.Windows.Controls.TextBlock TextBlockInstallation { get; set; } = new();

        private System.Windows.Controls.Canvas CanvasTechnical { get; set; } = new();
        private System.Windows.Controls.TextBlock TextBlockTechnical { get; set; } = new();

        private System.Windows.Controls.Canvas CanvasEngraved { get; set; } = new();
        private System.Windows.Controls.TextBlock TextBlockEngraved { get; set; } = new();

        private System.Windows.Controls.Canvas CanvasReference { get; set; } = new();
        private System.Windows.Controls.TextBlock TextBlockReference { get; set; } = new();

        /// <summary>
        /// Unlike OnPropertyChanged, this skips the designer host update and instead refreshes the
        /// combine visual and all text layers.
        /// </summary>
        protected void OnLoopPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            UpdateVisualTest();
            UpdateTextOrientation();
        }

        /// <summary>
        /// Looks up the text orientation by its stored name. When no TorLoopDefault matches, every
        /// layer keeps its current state. The Key layer shows LoopLinkGenerated, the Reference
        /// layer shows Reference, and every layer applies the LoopLinkMark style.
        /// </summary>
        public void UpdateTextOrientation()
        {
            var tendency = G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == loopDefaultTextOrientation) as TorLoopDefault;

            if (tendency != null)
            {
                ApplyTextLayer(CanvasKey, TextBlockKey, tendency.KeyVisible, this.LoopLinkGenerated, tendency.KeyFontBackground, tendency.KeyFontColor, tendency.KeyFontSize, tendency.KeyFontFamily, tendency.KeyFontStyle, tendency.KeyFontStretch, tendency.KeyFontWeight, tendency.KeyDock, tendency.KeyOffsetX, tendency.KeyOffsetY, tendency.KeyRotation, tendency.KeyFontAlign, true, this.LoopLinkMark);
                ApplyTextLayer(CanvasLabel, TextBlockLabel, tendency.LabelVisible, this.LoopLinkLabel, tendency.LabelFontBackground, tendency.LabelFontColor, tendency.LabelFontSize, tendency.LabelFontFamily, tendency.LabelFontStyle, tendency.LabelFontStretch, tendency.LabelFontWeight, tendency.LabelDock, tendency.LabelOffsetX, tendency.LabelOffsetY, tendency.LabelRotation, tendency.LabelFontAlign, true, this.LoopLinkMark);
                ApplyTextLayer(CanvasFunction, TextBlockFunction, tendency.FunctionVisible, this.LoopLinkFunction, tendency.FunctionFontBackground, tendency.FunctionFontColor, tendency.FunctionFontSize, tendency.FunctionFontFamily, tendency.FunctionFontStyle, tendency.FunctionFontStretch, tendency.FunctionFontWeight, tendency.FunctionDock, tendency.FunctionOffsetX, tendency.FunctionOffsetY, tendency.FunctionRotation, tendency.FunctionFontAlign, true, this.LoopLinkMark);
                ApplyTextLayer(CanvasInstallation, TextBlockInstallation, tendency.InstallationVisible, this.LoopLinkInstallation, tendency.InstallationFontBackground, tendency.InstallationFontColor, tendency.InstallationFontSize, tendency.InstallationFontFamily, tendency.InstallationFontStyle, tendency.InstallationFontStretch, tendency.InstallationFontWeight, tendency.InstallationDock, tendency.InstallationOffsetX, tendency.InstallationOffsetY, tendency.InstallationRotation, tendency.InstallationFontAlign, true, this.LoopLinkMark);
                ApplyTextLayer(CanvasTechnical, TextBlockTechnical, tendency.TechnicalVisible, this.LoopLinkTechnical, tendency.TechnicalFontBackground, tendency.TechnicalFontColor, tendency.TechnicalFontSize, tendency.TechnicalFontFamily, tendency.TechnicalFontStyle, tendency.TechnicalFontStretch, tendency.TechnicalFontWeight, tendency.TechnicalDock, tendency.TechnicalOffsetX, tendency.TechnicalOffsetY, tendency.TechnicalRotation, tendency.TechnicalFontAlign, true, this.LoopLinkMark);
                ApplyTextLayer(CanvasEngraved, TextBlockEngraved, tendency.EngravedVisible, this.LoopLinkEngraved, tendency.EngravedFontBackground, tendency.EngravedFontColor, tendency.EngravedFontSize, tendency.EngravedFontFamily, tendency.EngravedFontStyle, tendency.EngravedFontStretch, tendency.EngravedFontWeight, tendency.EngravedDock, tendency.EngravedOffsetX, tendency.EngravedOffsetY, tendency.EngravedRotation, tendency.EngravedFontAlign, true, this.LoopLinkMark);
                ApplyTextLayer(CanvasReference, TextBlockReference, tendency.ReferenceVisible, this.Reference, tendency.ReferenceFontBackground, tendency.ReferenceFontColor, tendency.ReferenceFontSize, tendency.ReferenceFontFamily, tendency.ReferenceFontStyle, tendency.ReferenceFontStretch, tendency.ReferenceFontWeight, tendency.ReferenceDock, tendency.ReferenceOffsetX, tendency.ReferenceOffsetY, tendency.ReferenceRotation, tendency.ReferenceFontAlign, true, this.LoopLinkMark);
            }

        }

        /// <summary>
        /// Styles one text layer. It hides the canvas when the layer is off or the text is blank;
        /// otherwise it applies the font, an optional mark override, dock alignment, offset and
        /// rotation, and a horizontal shift that depends on the text's measured width.
        /// </summary>
        private void ApplyTextLayer
        (
            System.Windows.Controls.Canvas canvas,
            System.Windows.Controls.TextBlock tb,
            bool visible,
            string text,
            Brush background,
            Brush foreground,
            double fontSize,
            FontFamily fontFamily,
            FontStyle fontStyle,
            FontStretch fontStretch,
            FontWeight fontWeight,
            TextOrientation dock,
            double offsetX,
            double offsetY,
            double rotation,
            TextAlignment align,
            bool applyMark,
            string mark
        )
        {
            // Visible
            if (!visible || string.IsNullOrWhiteSpace(text))
            {
                // Collapsing the canvas removes the layer from layout without clearing the
                // TextBlock's previous content.
                canvas.Visibility = Visibility.Collapsed;
                return;
            }

            // 1. Content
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

            // 2. MarkReference
            if (applyMark)
            {
                // A mark with the given name overrides the text color, background and decorations;
                // if none matches, the orientation's colors stay.
                var refMark = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == mark);
                if (refMark != null)
                {
                    tb.Foreground = refMark.Stroke;
                    tb.Background = refMark.Fill;
                    tb.TextDecorations = TextDecorationConverter.Convert(refMark.Decoration);
                }
            }

            // 3. Alignment
            canvas.VerticalAlignment = AdjustPositionHelper.Vertical(dock);
            canvas.HorizontalAlignment = AdjustPositionHelper.Horizontal(dock);

            // 5. Transform (Offset + Rotation)
            var transformGroup = new TransformGroup();
            // TransformGroup applies its children in order, so the offset moves the canvas first
            // and the rotation is then applied about the canvas's relative center.
            transformGroup.Children.Add(new TranslateTransform(offsetX, offsetY));
            transformGroup.Children.Add(new RotateTransform(rotation));
            canvas.RenderTransform = transformGroup;
            canvas.RenderTransformOrigin = new Point(0.5, 0.5);

            // 6. Actual Width
            tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            tb.Arrange(new Rect(tb.DesiredSize));
            tb.UpdateLayout();

            // 7. Position Offset
            switch (align)
            {
                // The shift is relative to the canvas origin. For a 60-wide text, Left sets
                // Canvas.Left to -60 so the text ends at the origin, Center sets -30, and any
                // other alignment sets 0 so the text starts there.
                case TextAlignment.Left:
                    Canvas.SetLeft(tb, -tb.ActualWidth);
                    break;
                case TextAlignment.Center:
                    Canvas.SetLeft(tb, -(tb.ActualWidth / 2));
                    break;
                default:
                    Canvas.SetLeft(tb, 0);
                    break;
            }

            // 8. Visibility
            canvas.Visibility = Visibility.Visible;
        }

        #endregion

        #region + PRIVATE + INIT +

        /// <summary>
        /// Shared first step of every constructor. The default corners (0,25) and (0,50) form a
        /// zero-width rectangle 25 high.
        /// </summary>
        private void InitializeDefaults()
        {
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xLpDeviceExt;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.resize = false;
            this.sequence = 0;
            this.points = new List<Point>();
            this.points.Add(new Point(0, 25));
            this.points.Add(new Point(0, 50));

            //ILoopCombined
            this.cxCombine = new cxCombine();
            this.loopPid = Guid.Empty;
            this.loopSequence = "";
            this.loopLink = "";
            this.loopCluster = 0;
            // Assigned through the property, so OnPropertyChanged fires; Designer is still null at
            // this point in every constructor, so the host update is skipped.
            this.Reference = "";
            this.loopPosition = new Point(0, 0);
            this.loopDefaultTextOrientation = "";

            // Uses the first TorLoopDefault in the resource cache as the default text orientation;
            // if there is none, the name stays empty.
            var temp = G_CacheResources.G.xItemResourceTextOrientations.Tendencies.OfType<TorLoopDefault>().FirstOrDefault();
            if (temp != null) this.loopDefaultTextOrientation = temp.Name;
        }

        /// <summary>
        /// Empty Uid or Gid strings become a new Guid or Guid.Empty; new Guid throws on a malformed
        /// non-empty string. Only "1" sets locked or resize. Each point is shifted by the offsets,
        /// so (10,20) with offsets (5,-5) becomes (15,15).
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            this.Uid = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
            this.Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            this.name = sql.Name;
            this.sequence = sql.Sequence;
            this.locked = sql.X01 == "1" ? true : false;
            this.resize = sql.X02 == "1" ? true : false;
            this.points = PointSerializer.Deserialize(sql.Points);

            for (int i = 0; i < points.Count; i++)
            {
                var point = points[i];
                points[i] = new Point(point.X + offsetX, point.Y + offsetY);
            }

            // Rebuilds the combine from the shifted first two points and the stored compressed
            // XML, so the points list must hold at least two entries.
            this.cxCombine = new cxCombine(designer, this.points[0], this.points[1], this, 0, 0, sql.Combined, sql.Pins, null);
            // A missing or non-numeric X10 gives a cluster of 0 instead of an exception.
            this.loopCluster = int.TryParse(sql.X10, out var int10) ? int10 : 0;
            this.loopLink = sql.X11;
            this.loopDefaultTextOrientation = sql.X20;
        }

        #endregion

    }
}
