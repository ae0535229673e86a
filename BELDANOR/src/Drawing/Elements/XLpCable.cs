/*
 * A straight cable line element for a designer canvas, drawn between its first two points, with an
 * optional dashed shield line beside it, four text labels and small labels at crossing points. A
 * constructor seeds defaults and then either stays bare, takes two points, or loads a stored row
 * shifted by an offset. GetVisual builds the WPF tree once and then redraws the line, the labels
 * and the intersection labels from the current loop fields. GetSql and InitializeFromSql map the
 * same fields to the same X columns in both directions. Move-point handles write dragged positions
 * back into Points, and property setters notify listeners and the Designer.
 */
using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.References;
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
    #region LoopKey
    // Nine class-level Editor attributes, each pairing a loop property name with
    // CustomDropDownLoop; they are metadata for whatever property grid inspects this type.
    [Editor("LoopCableTextOrientation", typeof(CustomDropDownLoop))]
    [Editor("LoopKey", typeof(CustomDropDownLoop))]
    [Editor("LoopFunction", typeof(CustomDropDownLoop))]
    [Editor("LoopTrade", typeof(CustomDropDownLoop))]
    [Editor("LoopVoltage", typeof(CustomDropDownLoop))]
    [Editor("LoopIntersectionsText", typeof(CustomDropDownLoop))]
    [Editor("LoopType", typeof(CustomDropDownLoop))]
    [Editor("LoopGauge", typeof(CustomDropDownLoop))]
    [Editor("LoopMark", typeof(CustomDropDownLoop))]
    #endregion
    public class xLpCable : INotifyPropertyChanged, ISelect, IElement, ILoopReference, ILoopSave, ILoopCluster
    {
        #region Variables
        /// <summary>
        /// Set only by the constructors that take a designer, so it stays null after the
        /// parameterless one. OnPropertyChanged and MovePoints_Changed use null-conditional calls
        /// on it, while GetSql, GetRefLoop and UpdateTextOrientation read Designer members directly
        /// and need it set.
        /// </summary>
        private Designer Designer;
        /// <summary>
        /// Brush handed to every move-point handle created in MovePoints_Add.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Fuchsia;
        #region Collections
        /// <summary>
        /// Anchor positions for the intersection labels; UpdateIntersections pairs entry i with the
        /// i-th comma-separated part of LoopIntersectionsText.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> LoopIntersections { get; set; } = new List<Point>();
        #endregion
        #region Strings
        /// <summary>
        /// Key text produced by UpdateTextOrientation through KeyGenerator, shown in the key label
        /// and copied into GetRefLoop; it is not written by GetSql.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public String Generated { get; set; } = "";
        /// <summary>
        /// Holds only the intersection labels; UpdateIntersections clears and refills it on every
        /// run.
        /// </summary>
        private Canvas CanvasCableIntersections { get; set; } = new Canvas();
        #region Text
        /// <summary>
        /// Each label uses a Canvas and TextBlock pair: the canvas carries dock alignment, offset,
        /// rotation and visibility, while the TextBlock carries font, colors and its horizontal
        /// alignment shift.
        /// </summary>
        private Canvas CanvasCableKey { get; set; } = new Canvas();
        private TextBlock TextBlockCableKey { get; set; } = new TextBlock();
        private Canvas CanvasCableTypeGauge { get; set; } = new Canvas();
        private TextBlock TextBlockCableTypeGauge { get; set; } = new TextBlock();
        private Canvas CanvasCableFunction { get; set; } = new Canvas();
        private TextBlock TextBlockCableFunction { get; set; } = new TextBlock();
        private Canvas CanvasCableReference { get; set; } = new Canvas();
        private TextBlock TextBlockCableReference { get; set; } = new TextBlock();
        #endregion
        #region Constructor
        /// <summary>
        /// Leaves Designer null and both points at (0,25), so the element has no length until
        /// points are assigned.
        /// </summary>
        public xLpCable()
        {
            InitializeDefaults();
        }
        /// <summary>
        /// The two points become the line ends; the order matters because the text grid is anchored
        /// at p1.
        /// </summary>
        public xLpCable(Designer designer, Point p1, Point p2)
        {
            InitializeDefaults();
            InitializeWithPoints(designer, p1, p2);
        }
        /// <summary>
        /// Every stored point is shifted by (offsetX, offsetY) after loading; see
        /// InitializeFromSql.
        /// </summary>
        public xLpCable(Designer designer, SqlElement sql, Double offsetX, Double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }
        #endregion
        #endregion

        #region General
        /// <summary>
        /// Created by Host_Add and cleared by Host_Remove; Host_Update does nothing while it is
        /// null.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }
        /// <summary>
        /// Null whenever the element is not being edited; otherwise it holds one handle per entry
        /// of Points, in the same order.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }
        [Display(AutoGenerateField = false)]
        public Point MovePoint { get; set; }
        //
        [Display(AutoGenerateField = false)]
        private Canvas Canvas { get; set; }
        /// <summary>
        /// Grid that stacks the four label canvases in one cell, so each canvas is positioned by
        /// its own dock alignment within the grid.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Grid TextGrid { get; set; }
        [Display(AutoGenerateField = false)]
        private Path Path { get; set; }
        [Display(AutoGenerateField = false)]
        private Path Shield { get; set; }
        #endregion

        #region Methods
        #region Get
        /// <summary>
        /// Builds each visual part only if it is still null, so repeated calls reuse the same
        /// objects and only refresh them. It must run before UpdateVisual, whose Path, Shield and
        /// Canvas accesses need these objects to exist.
        /// </summary>
        public void GetVisual()
        {
            #region Path
            if (Path == null)
            {
                Path = new Path();
            }
            #endregion
            #region Shield
            if (Shield == null)
            {
                Shield = new Path();
            }
            #endregion
            #region MyTextGrid
            if (TextGrid == null)
            {
                TextGrid = new Grid();
                // Every label TextBlock is nested in its own canvas, so the canvas transform moves
                // the text without disturbing the TextBlock's own left offset.
                TextGrid.Children.Add(CanvasCableKey);
                CanvasCableKey.Children.Add(TextBlockCableKey);
                //
                TextGrid.Children.Add(CanvasCableTypeGauge);
                CanvasCableTypeGauge.Children.Add(TextBlockCableTypeGauge);
                //
                TextGrid.Children.Add(CanvasCableFunction);
                CanvasCableFunction.Children.Add(TextBlockCableFunction);
                //
                TextGrid.Children.Add(CanvasCableReference);
                CanvasCableReference.Children.Add(TextBlockCableReference);
            }
            #endregion
            #region Canvas
            if (Canvas == null)
            {
                Canvas = new Canvas();
                // Child order sets drawing order: line first, then the shield, then the labels,
                // with intersection labels on top.
                Canvas.Children.Add(Path);
                Canvas.Children.Add(Shield);
                Canvas.Children.Add(TextGrid);
                Canvas.Children.Add(CanvasCableIntersections);
            }
            #endregion
            #region Disposals
            // Redraw steps run on every call, including calls made after the tree already exists.
            UpdateVisual();
            UpdateTextOrientation();
            UpdateIntersections();
            #region Position (generic)
            // The whole label grid is anchored at the first point; moving points[0] moves every
            // text label.
            Canvas.SetLeft(TextGrid, points[0].X);
            Canvas.SetTop(TextGrid, points[0].Y);
            #endregion
            #region RenderTransform (generic)
            // Clears any render transform left on the root canvas, so geometry comes only from the
            // point coordinates.
            Canvas.RenderTransform = Transform.Identity;
            #endregion
            #endregion
            #region Location (generic)
            // The root canvas is what other code reads through Visual.
            Visual = Canvas;
            #endregion
        }
        /// <summary>
        /// Draws only the segment from points[0] to points[1]; later points in the list are not
        /// drawn. It uses Path, Shield and Canvas, so GetVisual must already have created them.
        /// </summary>
        public void UpdateVisual()
        {
            Path.Data = (ElementCreator.GetLine(points[0], points[1])).Data;
            #region Stroke (generic)
            Path.StrokeThickness = 1;
            Path.Stroke = Brushes.Black;
            //
            Path.StrokeEndLineCap = PenLineCap.Round;
            Path.StrokeLineJoin = PenLineJoin.Round;
            Path.StrokeStartLineCap = PenLineCap.Round;
            #endregion
            #region Fill (generic)
            Path.Fill = Brushes.Transparent;
            #endregion
            // The shield child is added or removed to match LoopShield, so switching to None and
            // back does not leave a stale line or add a second copy.
            if (loopShield != LoopShield.None)
            {
                if (!Canvas.Children.Contains(Shield))
                {
                    Canvas.Children.Add(Shield);
                }
                //
                List<Point> ListShield = new List<Point>();
                // Before and After call the same parallel-line helper with distances -10 and +10,
                // which puts the shield on opposite sides of the cable.
                if (loopShield == LoopShield.Before)
                {
                    ListShield = ElementCreator.CreateParallelLine(Points, -10);
                }
                else if (loopShield == LoopShield.After)
                {
                    ListShield = ElementCreator.CreateParallelLine(Points, 10);
                }
                // Only the first two points of the parallel line are used, which matches the
                // two-point cable line drawn above.
                Shield.Data = (ElementCreator.GetShield(ListShield[0], ListShield[1], 3)).Data;
                #region Stroke (generic)
                Shield.StrokeThickness = 1;
                Shield.Stroke = Brushes.Black;
                //
                Shield.StrokeEndLineCap = PenLineCap.Round;
                Shield.StrokeLineJoin = PenLineJoin.Round;
                Shield.StrokeStartLineCap = PenLineCap.Round;
                #endregion
                #region Fill (generic)
                Shield.Fill = Brushes.Transparent;
                #endregion
                #region Dashed
                // Dash pattern text parsed by DashSerializer gives the shield its dashed look, in
                // contrast to the solid cable line.
                Shield.StrokeDashArray = DashSerializer.Get("4,2");
                #endregion
            }
            else
            {
                if (Canvas.Children.Contains(Shield))
                {
                    Canvas.Children.Remove(Shield);
                }
            }
        }

        /// <summary>
        /// These three methods each build a fresh line Path from the first two points rather than
        /// returning the drawn Path object.
        /// </summary>
        public Path GetPath() { return ElementCreator.GetLine(points[0], points[1]); }
        public Path GetMouse() { return (ElementCreator.GetLine(points[0], points[1])); }
        public Path GetHost() { return (ElementCreator.GetLine(points[0], points[1])); }
        /// <summary>
        /// Axis-aligned box around all points. For example, points (10,40) and (30,5) give a Rect
        /// from (10,5) to (30,40), width 20 and height 35. Enumerable.Min throws on an empty list,
        /// so Points must hold at least one entry.
        /// </summary>
        public Rect GetBounds()
        {
            Double minX = points.Min(p => p.X);
            Double minY = points.Min(p => p.Y);
            Double maxX = points.Max(p => p.X);
            Double maxY = points.Max(p => p.Y);
            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }
        /// <summary>
        /// Both XML forms are derived from GetSql, so the fields they carry are exactly the ones
        /// GetSql fills.
        /// </summary>
        public XElement GetXml() { return GetSql().GetXElement();  }
        public XElement GetXmlShort() { return XmlDrawingSerializerHelper.GetShortXElement(GetSql()); }
        /// <summary>
        /// Flattens the element into a SqlElement row. The X column numbers must match
        /// InitializeFromSql exactly, or a reload puts values into the wrong properties. Locked is
        /// stored as "1" or "", an empty Gid as "", and the cluster as invariant-culture text. Name
        /// is always written as empty, and Reference and Generated are not stored.
        /// </summary>
        public SqlElement GetSql()
        {
            return new SqlElement
            {
                Type = Type,
                Pid = Designer.Pid,
                Uid = Uid.ToString(),
                Gid = (Gid == Guid.Empty) ? "" : Gid.ToString(),
                Name = "",
                Points = PointSerializer.Serialize(points),
                Sequence = sequence,
                //
                X01 = locked ? "1" : "",
                X11 = loopKey,
                X12 = loopCounter,
                X13 = loopFunction,
                X14 = loopIntersectionsText,
                X15 = loopMark,
                X16 = loopCableTextOrientation,
                X17 = LoopHelper.SerializeShield(loopShield),
                X18 = loopStartpoint,
                X19 = LoopHelper.SerializeRole(loopRole),
                X20 = loopType,
                X21 = loopGauge,
                X22 = loopVoltage,
                X23 = loopCurrent,
                X24 = loopPower,
                X25 = loopCluster.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X44 = loopFunctionGroup
            };

        }
        /// <summary>
        /// Snapshot used by reference lists; LoopLocation is computed from the points by
        /// LoopHelper, and Generated carries the key from the last UpdateTextOrientation.
        /// </summary>
        public RefLoop GetRefLoop()
        {
            return new RefLpCable
            {
                Pid = Designer.Pid,
                Uid = Uid,
                Generated = Generated,
                LoopKey = loopKey,
                LoopCounter = loopCounter,
                LoopFunction = loopFunction,
                LoopFunctionGroup = loopFunctionGroup,
                LoopType = loopType,
                LoopGauge = loopGauge,
                LoopVoltage = loopVoltage,
                LoopCurrent = loopCurrent,
                LoopPower = loopPower,
                LoopCluster = loopCluster,
                LoopIntersectionsText = loopIntersectionsText,
                LoopMark = loopMark,
                LoopLocation = LoopHelper.GetLocation(points),
                LoopShield = loopShield,
                LoopRole = loopRole,
                LoopStartpoint = loopStartpoint,
                Sequence = sequence,
                Points = points
            };
        }
        /// <summary>
        /// Writes the backing fields directly, so no PropertyChanged is raised and the designer is
        /// not refreshed. Function group, cluster, shield, role, mark text for intersections and
        /// orientation are left unchanged.
        /// </summary>
        public void SetRefLoop(RefLpCable refLoop)
        {
            loopKey = refLoop.LoopKey;
            loopCounter = refLoop.LoopCounter;
            loopFunction = refLoop.LoopFunction;
            loopType = refLoop.LoopType;
            loopGauge = refLoop.LoopGauge;
            loopVoltage = refLoop.LoopVoltage;
            loopCurrent = refLoop.LoopCurrent;
            loopPower = refLoop.LoopPower;
            loopMark = refLoop.LoopMark;
            loopStartpoint = refLoop.LoopStartpoint;
        }
        /// <summary>
        /// Goes through the public setters, so each of the nine assignments raises PropertyChanged
        /// and, when Designer is set, a Host_Single_Update call. Null wire strings become "".
        /// Current and power are turned into text with ToString.
        /// </summary>
        public void InputRefWire(RefWire Input)
        {
            #region Update
            LoopKey = Input.WireGeneratedKey ?? "";
            LoopCounter = Input.WireCounter ?? "";
            LoopFunction = Input.WireFunction ?? "";
            LoopType = Input.WireType ?? "";
            LoopGauge = Input.WireGauge ?? "";
            LoopVoltage = Input.WireVoltage ?? "";
            LoopCurrent = Input.WireCurrent.ToString() ?? "";
            LoopPower = Input.WirePower.ToString() ?? "";
            LoopMark = Input.WireMark ?? "";
            #endregion
        }
        /// <summary>
        /// Resets loop fields directly, without notifications. Unlike InitializeDefaults it clears
        /// type and gauge to "" and sets intersections text to "". Function group, cluster,
        /// reference and text orientation keep their current values.
        /// </summary>
        public void Clear()
        {
            #region Defaults
            loopKey = "W";
            loopCounter = "?";
            loopFunction = "";
            loopType = "";
            loopShield = LoopShield.None;
            loopRole = LoopRole.None;
            loopGauge = "";
            loopVoltage = "";
            loopCurrent = "";
            loopPower = "";
            loopMark = "";
            loopIntersectionsText = "";
            loopStartpoint = "?";
            #endregion
        }
        #endregion
        #region Host
        /// <summary>
        /// Creating the host only when none exists keeps repeated calls from stacking hosts.
        /// </summary>
        public void Host_Add()
        {
            if (Host == null)
            {
                Host = new Host(Designer, this, true, HostMode.Fill);
            }
        }
        /// <summary>
        /// The host is told to remove itself before the reference is dropped, so Host_Add can later
        /// build a fresh one.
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
            if (Host != null) { Host.Update(); }
        }
        public void Host_SingleClick() { }
        /// <summary>
        /// Collects the wires of every component in the designer's project reference and opens
        /// CabelPicker as a modal dialog with them. Any exception is reported in an error message
        /// box instead of propagating.
        /// </summary>
        public void Host_DoubleClick()
        {
            try
            {
                List<RefWire> AllWires = new List<RefWire>();
                foreach (RefComponent Component in Designer.ComponentProjectReference)
                {
                    AllWires.AddRange(Component.ComponentWires.ToList());
                }
                var PropertyGridHelper = new ShareWindow();
                List<RefWire> SelectedWires = new List<RefWire>();
                CabelPicker CabelPicker = new CabelPicker(ref PropertyGridHelper, ref AllWires, ref SelectedWires);
                CabelPicker.ShowDialog();
                //
                if (SelectedWires != null)
                {
                    var CountSelected = SelectedWires.Count;
                }
            }
            catch (Exception exc)
            {
                CustomMessageBox.Show(BELDANOR.Converters.LanguageConverter.ConvertInCode("Message.Error"), exc.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }
        #endregion
        #region MovePoints
        /// <summary>
        /// Creates one handle per point only when no handles exist. Each handle is added to the
        /// designer before its Position change is subscribed, and the same index is used for handle
        /// and point.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    MovePoint MovePoint = new MovePoint(Designer, this, Coloring, true, Points[i], true);
                    MovePoints.Add(MovePoint);
                    MovePoint.MovePoint_Add();
                    //
                    MovePoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }
        /// <summary>
        /// Unsubscribing before MovePoint_Remove keeps removal-time changes from writing back into
        /// Points.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (MovePoint MovePoint in MovePoints)
                {
                    MovePoint.PropertyChanged -= MovePoints_Changed;
                    MovePoint.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }
        /// <summary>
        /// Detaches the handler while it sets each Position, so pushing points out to the handles
        /// does not fire MovePoints_Changed and write them straight back. Handles and points share
        /// the same index.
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
        /// Reacts only to Position changes. It copies every handle position into Points in place,
        /// without the Points setter, so no Points notification is raised. After that it refreshes
        /// the host, announces Size, and asks the designer to redraw this element and its selection
        /// points.
        /// </summary>
        private void MovePoints_Changed(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    Points[i] = MovePoints[i].Position;
                }
                Host_Update();
                OnPropertyChanged(nameof(Size));
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }
        #endregion

        public void Remove()
        {
        }
        #endregion

        #region Properties
        #region Drawing
        /// <summary>
        /// A new GUID from InitializeDefaults, replaced by the stored value when loading from a row
        /// with non-empty Uid.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }

        /// <summary>
        /// Guid.Empty means no group; GetSql writes it as "" and InitializeFromSql turns "" back
        /// into Empty.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        #region Name
        /// <summary>
        /// Backing members are auto-properties; the class writes them directly to skip
        /// notifications, for example in Clear and the initializers.
        /// </summary>
        private string name { get; set; }

        [Display(AutoGenerateField = false)]
        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }
        #endregion
        #region Selected
        private bool selected { get; set; }

        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set { selected = value; OnPropertyChanged(nameof(Selected)); }
        }
        #endregion
        #region Locked
        private bool locked { get; set; }

        [Display(AutoGenerateField = false)]
        public bool Locked
        {
            get { return locked; }
            set { locked = value; OnPropertyChanged(nameof(Locked)); }
        }
        #endregion
        #region Sequence
        /// <summary>
        /// Saved and loaded as Sequence in the row without conversion.
        /// </summary>
        private int sequence { get; set; }
        
        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; OnPropertyChanged(nameof(Sequence)); }
        }
        #endregion

        #region Points
        /// <summary>
        /// Public backing list for Points; code that assigns it directly bypasses the Points
        /// notification. Most members read this list, so index 0 and 1 must exist.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> points { get; set; }

        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return points; }
            set { points = value; OnPropertyChanged(nameof(Points)); }
        }
        #endregion

        /// <summary>
        /// Set to the origin by InitializeDefaults and not included in GetSql.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Point Location { get; set; }
        #region Reference
        private string reference { get; set; }

        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get { return reference; }
            set { reference = value; OnPropertyChanged(nameof(Reference)); }
        }

        #endregion
        #endregion
        #region Options
        #region LoopKey
        /// <summary>
        /// Each loop property below follows one pattern: a private backing member and a public
        /// setter that raises PropertyChanged, which also triggers a designer refresh through
        /// OnPropertyChanged.
        /// </summary>
        private string loopKey { get; set; }
        [Category("Basic")]
        public string LoopKey
        {
            get { return loopKey; }
            set { loopKey = value; OnPropertyChanged(nameof(LoopKey)); }
        }
        #endregion
        #region LoopCounter
        private string loopCounter { get; set; }
        [Category("Basic")]
        public string LoopCounter
        {
            get { return loopCounter; }
            set { loopCounter = value; OnPropertyChanged(nameof(LoopCounter)); }
        }
        #endregion
        #region LoopFunction
        private string loopFunction { get; set; }
        [Category("Basic")]
        public string LoopFunction
        {
            get { return loopFunction; }
            set { loopFunction = value; OnPropertyChanged(nameof(LoopFunction)); }
        }
        #endregion
        #region LoopFunctionGroup
        private string loopFunctionGroup { get; set; }
        /// <summary>
        /// Saved to X44, apart from the X11 to X25 block used by the other loop values.
        /// </summary>
        [Category("Override")]
        [Description("Override")]
        public string LoopFunctionGroup
        {
            get { return loopFunctionGroup; }
            set { loopFunctionGroup = value; OnPropertyChanged(nameof(LoopFunctionGroup)); }
        }
        #endregion
        #region LoopType
        private string loopType { get; set; }
        [Category("Configuration")]
        public string LoopType
        {
            get { return loopType; }
            set { loopType = value; OnPropertyChanged(nameof(LoopType)); }
        }
        #endregion
        #region LoopGauge
        private string loopGauge { get; set; }
        [Category("Configuration")]
        public string LoopGauge
        {
            get { return loopGauge; }
            set { loopGauge = value; OnPropertyChanged(nameof(LoopGauge)); }
        }
        #endregion
        #region LoopVoltage
        private string loopVoltage { get; set; }
        [Category("Power")]
        public string LoopVoltage
        {
            get { return loopVoltage; }
            set { loopVoltage = value; OnPropertyChanged(nameof(LoopVoltage)); }
        }
        #endregion
        #region LoopCurrent
        private string loopCurrent { get; set; }
        [Category("Power")]
        public string LoopCurrent
        {
            get { return loopCurrent; }
            set { loopCurrent = value; OnPropertyChanged(nameof(LoopCurrent)); }
        }
        #endregion
        #region LoopPower
        private string loopPower { get; set; }
        [Category("Power")]
        public string LoopPower
        {
            get { return loopPower; }
            set { loopPower = value; OnPropertyChanged(nameof(LoopPower)); }
        }
        #endregion
        #region LoopMark
        private string loopMark { get; set; }
        [Category("Option")]
        public string LoopMark
        {
            get { return loopMark; }
            set { loopMark = value; OnPropertyChanged(nameof(LoopMark)); }
        }
        #endregion
        #region LoopIntersectionsText
        private string loopIntersectionsText { get; set; }
        [Category("Option")]
        public string LoopIntersectionsText
        {
            get { return loopIntersectionsText; }
            set { loopIntersectionsText = value; OnPropertyChanged(nameof(LoopIntersectionsText)); }
        }
        #endregion
        #region LoopShield
        /// <summary>
        /// Read by UpdateVisual to decide whether the dashed shield is drawn and on which side.
        /// </summary>
        private LoopShield loopShield { get; set; }
        [Category("Option")]
        public LoopShield LoopShield
        {
            get { return loopShield; }
            set { loopShield = value; OnPropertyChanged(nameof(LoopShield)); }
        }
        #endregion
        #region LoopRole 
        private LoopRole loopRole { get; set; }
        [Category("Option")]
        public LoopRole LoopRole
        {
            get { return loopRole; }
            set { loopRole = value; OnPropertyChanged(nameof(LoopRole)); }
        }
        #endregion
        #region LoopCluster 
        /// <summary>
        /// The only numeric loop value; stored as invariant text, and a row whose text does not
        /// parse loads as 0.
        /// </summary>
        private int loopCluster { get; set; }
        [Category("Option")]
        public int LoopCluster
        {
            get { return loopCluster; }
            set { loopCluster = value; OnPropertyChanged(nameof(LoopCluster)); }
        }
        #endregion
        #region LoopStartpoint
        private string loopStartpoint { get; set; }
        [Category("Option")]
        public string LoopStartpoint
        {
            get { return loopStartpoint; }
            set { loopStartpoint = value; OnPropertyChanged(nameof(LoopStartpoint)); }
        }
        #endregion
        #region LoopCableTextOrientation
        /// <summary>
        /// Name looked up among the cached Tendencies; if no TorLoopCable has this name, the label
        /// and intersection updates leave the visuals as they are.
        /// </summary>
        private string loopCableTextOrientation { get; set; }
        [Category("Style")]
        public string LoopCableTextOrientation
        {
            get { return loopCableTextOrientation; }
            set { loopCableTextOrientation = value; OnPropertyChanged(nameof(LoopCableTextOrientation)); }
        }
        #endregion
        #endregion
        #endregion


        #region Helper
        /// <summary>
        /// Runs first in every constructor, so values from InitializeWithPoints or
        /// InitializeFromSql overwrite these. LoopRole is the only value set through its property,
        /// but Designer is still null and nothing is subscribed yet, so no refresh happens.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xLpCable;
            //
            name = "";
            selected = false;
            locked = false;
            sequence = 0;
            points = new List<Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 25));
            Location = new Point();
            //
            loopKey = "W";
            loopCounter = "?";
            loopFunction = "";
            loopFunctionGroup = "";
            reference = "";
            loopType = "NYM-J";
            loopShield = LoopShield.None;
            LoopRole = LoopRole.None;
            loopGauge = "5x1,5";
            loopVoltage = "";
            loopCurrent = "";
            loopPower = "";
            loopCluster = 0;
            loopMark = "";
            loopIntersectionsText = "rt,bl,glb,gr";
            loopStartpoint = "?";
            loopCableTextOrientation = "";
            //
            var OrientationCable = G_CacheResources.G.xItemResourceTextOrientations.Orientations.OfType<BELDANOR.References.TorLoopCable>().FirstOrDefault();
            if (OrientationCable != null)
            {
                loopCableTextOrientation = OrientationCable.Name;
            }
        }
        /// <summary>
        /// Row values replace the defaults one for one through the same X columns that GetSql
        /// writes. An empty Uid gets a fresh GUID, and the Guid constructor throws on any other
        /// text that is not a GUID.
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, Double offsetX, Double offsetY)
        {
            this.Designer = designer;

            Uid = (sql.Uid == "") ? Guid.NewGuid() : new Guid(sql.Uid);
            Gid = (sql.Gid == "") ? Guid.Empty : new Guid(sql.Gid);
            name = sql.Name;
            locked = (sql.X01 == "1");
            sequence = sql.Sequence;
            points = PointSerializer.Deserialize(sql.Points);
            // Offsets are added to each loaded point. For example, (100,50) with offsetX 20 and
            // offsetY -10 becomes (120,40).
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
            loopKey = sql.X11;
            loopCounter = sql.X12;
            loopFunction = sql.X13;
            loopIntersectionsText = sql.X14;
            loopMark = sql.X15;
            loopCableTextOrientation = sql.X16;
            loopShield = LoopHelper.DeserializeShield(sql.X17);
            loopStartpoint = sql.X18;
            loopRole = LoopHelper.DeserializeRole(sql.X19);
            loopType = sql.X20;
            loopGauge = sql.X21;
            loopVoltage = sql.X22;
            loopCurrent = sql.X23;
            loopPower = sql.X24;
            loopCluster = int.TryParse(sql.X25, out int parsedCluster) ? parsedCluster : 0;
            loopFunctionGroup = sql.X44;
        }
        /// <summary>
        /// Only the designer and the two points are set; every other value comes from
        /// InitializeDefaults.
        /// </summary>
        private void InitializeWithPoints(Designer designer, Point p1, Point p2)
        {
            this.Designer = designer;

            points = new List<Point>();
            points.Add(p1);
            points.Add(p2);
        }
        #endregion

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event, then asks the designer to redraw this element for every property
        /// except Selected, so selection changes do not cause a redraw.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name != nameof(Selected))
            {
                Designer?.Host_Single_Update(this);
            }
        }
        #endregion

        #region Orientation
        /// <summary>
        /// Does nothing when the orientation name matches no TorLoopCable in Tendencies. Otherwise
        /// it first builds a key index from the page and this cable and stores the generated key in
        /// Generated, then lays out the four labels with the tendency's style and the current loop
        /// mark.
        /// </summary>
        public void UpdateTextOrientation()
        {
            if (G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == loopCableTextOrientation) is TorLoopCable Tendency)
            {
                RefKeyIndex RefKeyIndex = new RefKeyIndex();
                RefKeyIndex.InputPage(Designer.PageReference);
                RefKeyIndex.InputLpCable(this);
                Generated = KeyGenerator.Get("LoopCableKey", RefKeyIndex);
                //
                ApplyTextLayer(CanvasCableKey, TextBlockCableKey, Tendency.KeyVisible, Generated, Tendency.KeyFontBackground, Tendency.KeyFontColor, Tendency.KeyFontSize, Tendency.KeyFontFamily, Tendency.KeyFontStyle, Tendency.KeyFontStretch, Tendency.KeyFontWeight, Tendency.KeyDock, Tendency.KeyOffsetX, Tendency.KeyOffsetY, Tendency.KeyRotation, Tendency.KeyFontAlign, true, loopMark);
                // Type and gauge are joined with one space. For example, type "A" and gauge "B"
                // show "A B", while two empty values give " ", which ApplyTextLayer treats as
                // blank and hides.
                ApplyTextLayer(CanvasCableTypeGauge, TextBlockCableTypeGauge, Tendency.TypeGaugeVisible, (loopType + " " + loopGauge), Tendency.TypeGaugeFontBackground, Tendency.TypeGaugeFontColor, Tendency.TypeGaugeFontSize, Tendency.TypeGaugeFontFamily, Tendency.TypeGaugeFontStyle, Tendency.TypeGaugeFontStretch, Tendency.TypeGaugeFontWeight, Tendency.TypeGaugeDock, Tendency.TypeGaugeOffsetX, Tendency.TypeGaugeOffsetY, Tendency.TypeGaugeRotation, Tendency.TypeGaugeFontAlign, true, loopMark);
                ApplyTextLayer(CanvasCableFunction, TextBlockCableFunction, Tendency.FunctionVisible, loopFunction, Tendency.FunctionFontBackground, Tendency.FunctionFontColor, Tendency.FunctionFontSize, Tendency.FunctionFontFamily, Tendency.FunctionFontStyle, Tendency.FunctionFontStretch, Tendency.FunctionFontWeight, Tendency.FunctionDock, Tendency.FunctionOffsetX, Tendency.FunctionOffsetY, Tendency.FunctionRotation, Tendency.FunctionFontAlign, true, loopMark);
                ApplyTextLayer(CanvasCableReference, TextBlockCableReference, Tendency.ReferenceVisible, reference, Tendency.ReferenceFontBackground, Tendency.ReferenceFontColor, Tendency.ReferenceFontSize, Tendency.ReferenceFontFamily, Tendency.ReferenceFontStyle, Tendency.ReferenceFontStretch, Tendency.ReferenceFontWeight, Tendency.ReferenceDock, Tendency.ReferenceOffsetX, Tendency.ReferenceOffsetY, Tendency.ReferenceRotation, Tendency.ReferenceFontAlign, true, loopMark);
            }
        }

        // Helper Method
        private void ApplyTextLayer(Canvas canvas, TextBlock tb, Boolean visible, string text, Brush background, Brush foreground, Double fontSize, FontFamily fontFamily, FontStyle fontStyle, FontStretch fontStretch, FontWeight fontWeight, TextOrientation dock, Double offsetX, Double offsetY, Double rotation, TextAlignment align, Boolean applyMark, string mark)
        {
            #region Visibility
            // A hidden or whitespace-only layer only collapses its canvas and returns, leaving its
            // previous text, fonts and transform in place.
            if (!visible || String.IsNullOrWhiteSpace(text))
            {
                canvas.Visibility = Visibility.Collapsed;
                return;
            }
            #endregion
            #region Surface
            tb.Background = background;
            tb.Opacity = 1;
            #endregion
            #region Font
            tb.Foreground = foreground;
            tb.FontSize = fontSize;
            tb.FontFamily = fontFamily;
            tb.FontStyle = fontStyle;
            tb.FontStretch = fontStretch;
            tb.FontWeight = fontWeight;
            #endregion
            #region Content
            tb.Text = text ?? "";
            tb.TextWrapping = TextWrapping.WrapWithOverflow;
            tb.TextDecorations = null;
            #endregion
            #region Mark
            // Every caller passes true. The mark is matched by name in the cached marks; a match
            // replaces the tendency's foreground and background and sets text decorations, and no
            // match keeps the tendency style.
            if (applyMark)
            {
                var TorMark = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == mark);
                if (TorMark != null)
                {
                    tb.Foreground = TorMark.Stroke;
                    tb.Background = TorMark.Fill;
                    tb.TextDecorations = TextDecorationConverter.Convert(TorMark.Decoration);
                }
            }
            #endregion
            #region Transform
            // Dock decides where the canvas sits inside the shared TextGrid cell.
            canvas.VerticalAlignment = AdjustPositionHelper.Vertical(dock);
            canvas.HorizontalAlignment = AdjustPositionHelper.Horizontal(dock);
            // TransformGroup applies its children in order, so the offset is applied first and
            // then rotated with the text. For example, an offset of (10,0) with a 90 degree
            // rotation no longer points along x.
            var transform = new TransformGroup();
            transform.Children.Add(new TranslateTransform(offsetX, offsetY));
            transform.Children.Add(new RotateTransform(rotation));
            canvas.RenderTransform = transform;
            canvas.RenderTransformOrigin = new Point(.5, .5);
            #endregion
            #region Layout
            // The TextBlock is measured with unlimited space and arranged at once, so ActualWidth
            // holds a real value before the alignment step reads it.
            tb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            tb.Arrange(new Rect(tb.DesiredSize));
            tb.UpdateLayout();
            #endregion
            #region Alignment
            // The anchor is the canvas origin. With a width of 40, Left places the text at -40 so
            // it ends at the anchor, Center at -20, and any other alignment at 0 so it starts
            // there.
            if (align == TextAlignment.Left) { Canvas.SetLeft(tb, -tb.ActualWidth); }
            else if (align == TextAlignment.Center) { Canvas.SetLeft(tb, -tb.ActualWidth / 2); }
            else { Canvas.SetLeft(tb, 0); }
            #endregion
            #region Done 
            // Visibility is restored last, which undoes a collapse from an earlier blank or hidden
            // call.
            canvas.Visibility = Visibility.Visible;
            #endregion
        }
        /// <summary>
        /// Rebuilds the intersection labels only when the orientation matches a TorLoopCable. The
        /// number of labels is the smaller of the point count and the text part count: "a,b" with
        /// four points gives two labels, and four parts with two points give two. Empty text splits
        /// into one empty part, so the first point still gets an empty label.
        /// </summary>
        public void UpdateIntersections()
        {
            if (G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == loopCableTextOrientation) is TorLoopCable Tendency)
            {
                String[] MyValues = loopIntersectionsText.Split(',');
                CanvasCableIntersections.Children.Clear();
                for (int i = 0; i < LoopIntersections.Count; i++)
                {
                    if (i >= MyValues.Length) break;
                    Point MyPoint = LoopIntersections[i];
                    TextBlock TextBlock = new TextBlock();
                    #region Surface
                    // Every intersection label takes the same style from the tendency; unlike the
                    // main labels, no mark is applied.
                    TextBlock.Background = Tendency.IntersectionsFontBackground;
                    TextBlock.Opacity = 1;
                    #endregion
                    #region Font
                    TextBlock.Foreground = Tendency.IntersectionsFontColor;
                    TextBlock.FontSize = Tendency.IntersectionsFontSize;
                    TextBlock.FontFamily = Tendency.IntersectionsFontFamily;
                    TextBlock.FontStyle = Tendency.IntersectionsFontStyle;
                    TextBlock.FontStretch = Tendency.IntersectionsFontStretch;
                    TextBlock.FontWeight = Tendency.IntersectionsFontWeight;
                    #endregion
                    #region Content
                    TextBlock.Text = MyValues[i];
                    TextBlock.TextWrapping = TextWrapping.WrapWithOverflow;
                    TextBlock.TextDecorations = null;
                    #endregion
                    #region Measure
                    TextBlock.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    TextBlock.Arrange(new Rect(TextBlock.DesiredSize));
                    #endregion
                    #region Alignment
                    TextBlock.VerticalAlignment = AdjustPositionHelper.Vertical(Tendency.IntersectionsDock);
                    TextBlock.HorizontalAlignment = AdjustPositionHelper.Horizontal(Tendency.IntersectionsDock);
                    #endregion
                    #region Transform
                    // As in ApplyTextLayer, translate comes before rotate, so the offset turns
                    // with the label around its center.
                    TranslateTransform TranslateTransform = new TranslateTransform();
                    TranslateTransform.X = Tendency.IntersectionsOffsetX;
                    TranslateTransform.Y = Tendency.IntersectionsOffsetY;
                    RotateTransform RotateTransform = new RotateTransform();
                    RotateTransform.Angle = Tendency.IntersectionsRotation;
                    TransformGroup Transform = new TransformGroup();
                    Transform.Children.Add(TranslateTransform);
                    Transform.Children.Add(RotateTransform);
                    TextBlock.RenderTransform = Transform;
                    TextBlock.RenderTransformOrigin = new Point(0.5, 0.5);
                    #endregion
                    #region Alignment
                    if (Tendency.IntersectionsFontAlign == TextAlignment.Left) { Canvas.SetLeft(TextBlock, -TextBlock.ActualWidth); }
                    else if (Tendency.IntersectionsFontAlign == TextAlignment.Center) { Canvas.SetLeft(TextBlock, -TextBlock.ActualWidth / 2);}
                    else { Canvas.SetLeft(TextBlock, 0); }
                    #endregion
                    #region Done 
                    // The label's top-left corner is set at its intersection point; the tendency
                    // offset and rotation then apply through the render transform.
                    TextBlock.UpdateLayout();
                    Canvas.SetLeft(TextBlock, MyPoint.X);
                    Canvas.SetTop(TextBlock, MyPoint.Y);
                    CanvasCableIntersections.Children.Add(TextBlock);
                    #endregion
                }

            }
        }
        #endregion
    }
    #endregion
}
