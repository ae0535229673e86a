/*
 * Represents one cable on a drawing page: a line drawn from its first to its second point, an
 * optional dashed shield line beside it, four text labels anchored at the first point, and short
 * labels at intersection points. It also converts the cable to and from a flat SqlElement record.
 * Each of the three constructors first applies InitializeDefaults. Two of them then either take
 * two points or load a stored record shifted by an offset. GetVisual builds a WPF Canvas tree once
 * and refreshes it on every call, taking label styling from the cached text orientation named by
 * CableTextOrientation and the mark named by CableMark. Property setters raise PropertyChanged
 * and, except for Selected, ask the owning Designer to refresh this element's host. Drag handles
 * write their positions back into Points, and GetSql, GetRefLoop and GetXml all read the same
 * private values, so GetSql and InitializeFromSql must keep one slot mapping.
 */
using BELDANOR.Cache;
using BELDANOR.Converters;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using BELDANOR.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// The class-level Editor attributes pair property names with CustomDropDownEditor for the
    /// property grid. CableShield, CableCounter, CableCurrent, CablePower and CableCluster are not
    /// named among them.
    /// </summary>
    [Editor("CableTextOrientation", typeof(CustomDropDownEditor))]
    [Editor("CableKey", typeof(CustomDropDownEditor))]
    [Editor("CableFunction", typeof(CustomDropDownEditor))]
    [Editor("CableTrade", typeof(CustomDropDownEditor))]
    [Editor("CableVoltage", typeof(CustomDropDownEditor))]
    [Editor("CableIntersectionsText", typeof(CustomDropDownEditor))]
    [Editor("CableType", typeof(CustomDropDownEditor))]
    [Editor("CableGauge", typeof(CustomDropDownEditor))]
    [Editor("CableMark", typeof(CustomDropDownEditor))]
    public class xCable: INotifyPropertyChanged, ISelect, IElement, ILoopReference
    {
        /// <summary>
        /// Owning designer, set only by the two constructors that take one; the parameterless
        /// constructor leaves it null. GetSql, GetRefLoop, Host_DoubleClick and
        /// UpdateTextOrientation (when the key label is visible) need it to be set, while
        /// OnPropertyChanged and MovePoints_Changed tolerate null through the ?. operator.
        /// </summary>
        private Designer Designer;
        /// <summary>
        /// Brush handed to every drag handle that MovePoints_Add creates. Display(AutoGenerateField
        /// = false), used here and on many members below, keeps a member out of automatically
        /// generated property editors.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Fuchsia;
        /// <summary>
        /// Gets or sets the list of cable intersections.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> CableIntersections { get; set; } = new List<Point>();
        /// <summary>
        /// Gets or sets the generated string.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Generated { get; set; } = "";
        /// <summary>
        /// Gets or sets the Canvas for CableKey.
        /// </summary>
        private Canvas CanvasCableKey { get; set; } = new Canvas();
        /// <summary>
        /// Gets or sets the TextBlock for CableKey.
        /// </summary>
        private TextBlock TextBlockCableKey { get; set; } = new TextBlock();
        /// <summary>
        /// Gets or sets the Canvas for CableTypeGauge.
        /// </summary>
        private Canvas CanvasCableTypeGauge { get; set; } = new Canvas();
        /// <summary>
        /// Gets or sets the TextBlock for CableTypeGauge.
        /// </summary>
        private TextBlock TextBlockCableTypeGauge { get; set; } = new TextBlock();
        /// <summary>
        /// Gets or sets the Canvas for CableFunction.
        /// </summary>
        private Canvas CanvasCableFunction { get; set; } = new Canvas();
        /// <summary>
        /// Gets or sets the TextBlock for CableFunction.
        /// </summary>
        private TextBlock TextBlockCableFunction { get; set; } = new TextBlock();
        /// <summary>
        /// Gets or sets the Canvas for CableReference.
        /// </summary>
        private Canvas CanvasCableReference { get; set; } = new Canvas();
        /// <summary>
        /// Gets or sets the TextBlock for CableReference.
        /// </summary>
        private TextBlock TextBlockCableReference { get; set; } = new TextBlock();
        /// <summary>
        /// Gets or sets the Canvas for CableIntersections.
        /// </summary>
        private Canvas CanvasCableIntersections { get; set; } = new Canvas();
        #region [INITIALIZATION]
        /// <summary>
        /// Constructor for xCable setting all defaults.
        /// </summary>
        public xCable()
        {
            // Only the defaults apply here: a zero-length cable at (0,25) with no Designer.
            InitializeDefaults();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="xCable"/> class with point coordinates.
        /// </summary>
        public xCable(Designer designer, Point p1, Point p2)
        {
            // Defaults run first, so every value the two points do not cover (key "W", counter
            // "100", type, gauge, orientation and so on) starts from InitializeDefaults.
            // InitializeWithPoints then replaces only the designer and the point list.
            InitializeDefaults();
            InitializeWithPoints(designer, p1, p2);
        }
        /// <summary>Initializes the cable with SQL data.</summary>
        public xCable(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            // Defaults run first and the stored values then overwrite them, including the fresh
            // Uid from Guid.NewGuid. Reference and Location are not in the record, so they keep
            // their defaults ("" and (0,0)) after loading.
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }
        #endregion
        #region [COMMON]

        /// <summary>
        /// Null means no host exists; Host_Add creates it, Host_Remove removes it and clears it
        /// again.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }
        /// <summary>
        /// Set to the root Canvas at the end of GetVisual; stays null until GetVisual has run once.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }
        /// <summary>
        /// While non-null, holds one handle per entry of Points, in the same index order;
        /// MovePoints_Changed and MovePoints_Update rely on that pairing. Null means no handles
        /// exist, which MovePoints_Add and MovePoints_Remove use as their guard.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }
        [Display(AutoGenerateField = false)]
        public System.Windows.Point MovePoint { get; set; }
        /// <summary>
        /// Root canvas, built once by GetVisual. UpdateVisual adds the shield to and removes it
        /// from this canvas's children, so UpdateVisual needs GetVisual to have created the canvas
        /// first.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Canvas Canvas { get; set; }
        /// <summary>
        /// Holds the four label canvases; GetVisual places it at the first point.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Grid TextGrid { get; set; }
        /// <summary>
        /// Main line; its geometry is rebuilt from the first two points on every UpdateVisual.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Path Path { get; set; }
        /// <summary>
        /// Second line drawn beside the main one; it is only a child of Canvas while CableShield is
        /// not None.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Path Shield { get; set; }
        /// <summary>
        /// Gets the actual visual of the element.
        /// </summary>
        public void GetVisual()
        {
            // Path
            if (Path == null)
            {
                // The shapes are created only when missing, so repeated GetVisual calls reuse the
                // same Path, Shield, grid and canvases instead of stacking new ones.
                Path = new Path();
            }
            // Shield
            if (Shield == null)
            {
                Shield = new Path();
            }
            // TextGrid
            if (TextGrid == null)
            {
                // The label canvases are attached to the grid only here, once. Each TextBlock sits
                // in its own canvas: the canvas carries the dock alignment and the transform, and
                // the TextBlock's Canvas.Left carries the text-alignment shift.
                TextGrid = new Grid();
                TextGrid.Children.Add(CanvasCableKey);
                CanvasCableKey.Children.Add(TextBlockCableKey);
                TextGrid.Children.Add(CanvasCableTypeGauge);
                CanvasCableTypeGauge.Children.Add(TextBlockCableTypeGauge);
                TextGrid.Children.Add(CanvasCableFunction);
                CanvasCableFunction.Children.Add(TextBlockCableFunction);
                TextGrid.Children.Add(CanvasCableReference);
                CanvasCableReference.Children.Add(TextBlockCableReference);
            }

            // Canvas
            if (Canvas == null)
            {
                // Child order sets drawing order: the line first, then the shield, the labels, and
                // the intersection labels on top. The shield is added even when CableShield is
                // None; UpdateVisual then takes it out again.
                Canvas = new Canvas();
                Canvas.Children.Add(Path);
                Canvas.Children.Add(Shield);
                Canvas.Children.Add(TextGrid);
                Canvas.Children.Add(CanvasCableIntersections);
            }

            // These refreshes touch Canvas, TextGrid and the label canvases, which is why they
            // come after the creation blocks above. UpdateVisual must precede any use of the
            // shield, because it decides whether the shield stays in Canvas.
            UpdateVisual();
            UpdateTextOrientation();
            UpdateIntersections();

            // Only GetVisual sets the grid position, so the labels follow the first point when
            // GetVisual runs again, not when a point is dragged.
            Canvas.SetLeft(TextGrid, points[0].X);
            Canvas.SetTop(TextGrid, points[0].Y);
            // Clears any transform on the root canvas so its children sit at the coordinates set
            // above.
            Canvas.RenderTransform = Transform.Identity;

            Visual = Canvas;
        }
        /// <summary>
        /// Updates the visual.
        /// </summary>
        public void UpdateVisual()
        {
            // Path
            Path.Data = ElementCreator.GetLine(points[0], points[1]).Data;
            // The line geometry just assigned uses only points[0] and points[1]; further points
            // loaded from a stored record are not drawn. The stroke settings below are reapplied
            // on every call.
            Path.StrokeThickness = 1;
            Path.Stroke = Brushes.Black;
            Path.StrokeEndLineCap = PenLineCap.Round;
            Path.StrokeLineJoin = PenLineJoin.Round;
            Path.StrokeStartLineCap = PenLineCap.Round;
            Path.Fill = Brushes.Transparent;

            // A shield taken out by an earlier call with None is put back here before its geometry
            // is refreshed.
            if (cableShield != LoopShield.None)
            {
                if (!Canvas.Children.Contains(Shield))
                {
                    Canvas.Children.Add(Shield);
                }

                // Before builds the parallel line at an offset of -10 and After at +10, so the two
                // values put the shield on opposite sides of the cable. Which side each sign means
                // is decided by ElementCreator.CreateParallelLine. The shield geometry then comes
                // from the first two points of that parallel line.
                List<Point> parlel = new List<Point>();
                if (cableShield == LoopShield.Before)
                {
                    parlel = ElementCreator.CreateParallelLine(Points, -10.0);       
                }
                else if (cableShield == LoopShield.After)
                {
                    parlel = ElementCreator.CreateParallelLine(Points, 10.0);
                }

                Shield.Data = ElementCreator.GetShield(parlel[0], parlel[1],3).Data;
                Shield.StrokeThickness = 1;
                Shield.Stroke = Brushes.Black;
                Shield.StrokeEndLineCap = PenLineCap.Round;
                Shield.StrokeLineJoin = PenLineJoin.Round;
                Shield.StrokeStartLineCap = PenLineCap.Round;
                Shield.Fill = Brushes.Transparent;

                // The dash pattern comes from the text "4,2" through DashSerializer and is
                // reassigned on every refresh.
                Shield.StrokeDashArray = DashSerializer.Get("4,2");
            }
            else
            {
                // With no shield, the path is taken out of the canvas rather than hidden. A later
                // call with Before or After adds it back through the branch above.
                if (Canvas.Children.Contains(Shield))
                {
                    Canvas.Children.Remove(Shield);
                }
            }
        }
        /// <summary>
        /// Gets the actual line.
        /// </summary>
        public Path GetPath()
        {
            // Builds a fresh line Path from the first two points on each call. It is independent
            // of the displayed Path, so changing the returned object does not change the drawing.
            return ElementCreator.GetLine(points[0], points[1]);
        }
        /// <summary>
        /// Gets the mouse.
        /// </summary>
        public Path GetMouse()
        {
            // Same geometry as GetPath, returned as a separate new Path on each call.
            return ElementCreator.GetLine(points[0], points[1]);
        }
        /// <summary>
        /// Gets the host path.
        /// </summary>
        public Path GetHost()
        {
            // Same geometry again; each call returns a new Path built from points[0] and
            // points[1].
            return ElementCreator.GetLine(points[0], points[1]);
        }
        /// <summary>
        /// Gets the bounds.
        /// </summary>
        public Rect GetBounds()
        {
            // Covers every point, not just the first two. For points (0,25) and (40,10) the result
            // runs from (0,10) to (40,25): width 40, height 15. The default two identical points
            // give a zero-size rectangle at (0,25). An empty list makes Min throw
            // InvalidOperationException.
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);
            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }
        /// <summary>
        /// Gets the XML representation of the current object.
        /// </summary>
        /// <returns>An <see cref="XElement"/> representing the object in XML format.</returns>
        public XElement GetXml()
        {
            // The XML is produced from the SQL record, so it carries exactly the fields GetSql
            // writes and nothing else.
            return GetSql().GetXElement();
        }

        /// <summary>
        /// This type has no short form of its own (see XmlDrawingSerializerHelper), so the caller
        /// receives null.
        /// </summary>
        public XElement GetXmlShort()
        {
            return null;
        }
        /// <summary>
        /// Flattens the cable into a SqlElement. X01 is "1" when locked, otherwise "". X11 to X17
        /// hold key, counter, function, intersections text, mark, orientation and shield; X20 to
        /// X25 hold type, gauge, voltage, current, power and cluster. InitializeFromSql reads the
        /// same slots, so a change here needs the matching change there. An empty Gid is written as
        /// "" and reads back as Guid.Empty, and cluster 12 is written as "12" with the invariant
        /// culture. Name is always written as "".
        /// </summary>
        public SqlElement GetSql()
        {
            return new SqlElement
            {
                Type = Type,
                Pid = Designer.Pid,
                Uid = Uid.ToString(),
                Gid = Gid == Guid.Empty ? "" : Gid.ToString(),
                Name = "",
                Points = PointSerializer.Serialize(points),
                Sequence = sequence,

                X01 = locked ? "1" : "",
                X11 = cableKey,
                X12 = cableCounter,
                X13 = cableFunction,
                X14 = cableIntersectionsText,
                X15 = cableMark,
                X16 = cableTextOrientation,
                X17 = LoopHelper.SerializeShield(cableShield),

                X20 = cableType,
                X21 = cableGauge,
                X22 = cableVoltage,
                X23 = cableCurrent,
                X24 = cablePower,
                X25 = cableCluster.ToString(CultureInfo.InvariantCulture)
            };
        }
        /// <summary>
        /// Builds a RefCable snapshot of the current values. Generated is the key text from the
        /// last UpdateTextOrientation run that had the key label visible, or "" if there was none.
        /// Location is taken from the first point, not from the Location property.
        /// </summary>
        public BELDANOR.References.RefLoop GetRefLoop()
        {
            return new BELDANOR.References.RefCable
            {
                Pid = Designer.Pid,
                Uid = Uid,
                Generated = Generated,

                CableKey = cableKey,
                CableCounter = cableCounter,
                CableFunction = cableFunction,
                CableType = cableType,
                CableGauge = cableGauge,
                CableVoltage = cableVoltage,
                CableCurrent = cableCurrent,
                CablePower = cablePower,
                CableCluster = cableCluster,
                CableIntersectionsText = cableIntersectionsText,
                CableMark = cableMark,
                Sequence = sequence,
                Location = points[0],
            };
        }
        /// <summary>
        /// Adds the host.
        /// </summary>
        public void Host_Add()
        {
            // The guard keeps a second call from creating a second host for the same cable.
            if (Host == null)
            {
                Host = new Host(Designer, this, true, HostMode.Fill);
            }
        }
        /// <summary>
        /// Removes the host.
        /// </summary>
        public void Host_Remove()
        {
            if (Host != null)
            {
                // The host is told to remove itself before the reference is cleared; clearing it
                // lets Host_Add create a new one later.
                Host.Remove();
                Host = null;
            }
        }
        /// <summary>
        /// Updates the host.
        /// </summary>
        public void Host_Update()
        {
            // Does nothing when no host exists.
            Host?.Update();
        }
        /// <summary>
        /// Handles a single click host event.
        /// </summary>
        public void Host_SingleClick()
        {
        }
        /// <summary>
        /// Handles a double click host event.
        /// </summary>
        public void Host_DoubleClick()
        {
            try
            {
                #region CableSelector
                // Gathers the wires of every component reference in the designer into one list for
                // the picker. The picker receives the window, the wire list and the result list by
                // ref, and ShowDialog blocks until it is closed.
                List<BELDANOR.References.RefWire> extracted = new List<BELDANOR.References.RefWire>();
                foreach (BELDANOR.References.RefComponent component in Designer.ComponentProjectReference)
                {
                    extracted.AddRange(component.ComponentWires.ToList());
                }
                ShareWindow window = new ShareWindow();
                List<BELDANOR.References.RefWire> cablelist = new List<BELDANOR.References.RefWire>();
                CabelPicker Picker = new CabelPicker(ref window, ref extracted, ref cablelist);
                Picker.ShowDialog();
                if (cablelist != null)
                {
                    int i = cablelist.Count;
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any exception while building the list or running the dialog is caught here and
                // shown with a localized error title and the full exception text, so it does not
                // leave this handler.
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), e.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }
        /// <summary>
        /// Adds MovePoints for each point in the list.
        /// </summary>
        public void MovePoints_Add()
        {
            // Handles are created only when none exist, one per point in index order, each with
            // the designer, this cable, Coloring and that point's position.
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    MovePoint p = new MovePoint(Designer,this, Coloring, true, Points[i], true);
                    MovePoints.Add(p);
                    p.MovePoint_Add();
                    // This subscription is how dragging a handle reaches Points, through
                    // MovePoints_Changed.
                    p.PropertyChanged += MovePoints_Changed;
                }
            }
        }
        /// <summary>
        /// Removes all MovePoints from the element.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (MovePoint p in MovePoints)
                {
                    // Unsubscribing before removal stops a removed handle from writing into
                    // Points. Setting the list to null afterwards lets MovePoints_Add build new
                    // handles.
                    p.PropertyChanged -= MovePoints_Changed;
                    p.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }
        /// <summary>
        /// Updates the MovePoints positions based on the current points.
        /// </summary>
        public void MovePoints_Update()
        {
            // Pushes positions from Points to the handles by index, so Points must have at least
            // as many entries as MovePoints.
            if (MovePoints != null)
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    // The handler is detached while Position is written. Otherwise the write would
                    // fire MovePoints_Changed, which would copy every handle back into Points and
                    // trigger host and designer updates for a change that came from Points itself.
                    MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    MovePoints[i].Position = Points[i];
                    MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }
        /// <summary>
        /// Handles PropertyChanged events from MovePoints.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes of a handle are ignored.
            if (e.PropertyName == "Position")
            {
                // Copies every handle, not only the sender, by index: handle i writes point i.
                // Dragging the second handle to (50,30) sets Points[1] to (50,30) and rewrites
                // Points[0] with its unchanged handle position. The list is changed in place, so
                // no "Points" notification is raised.
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    Points[i] = MovePoints[i].Position;
                }
                // After Points is updated, the host is refreshed and "Size" is announced. Through
                // OnPropertyChanged that announcement also asks the designer for a host update,
                // before the designer's own selection refresh.
                Host_Update();
                OnPropertyChanged("Size");
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }
        /// <summary>
        /// Removes the element.
        /// </summary>
        public void Remove()
        {
        }
        #endregion
        #region [PROPERTY]
        /// <summary>Gets or sets the uid.</summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }
        /// <summary>
        /// Gets or sets the Group ID.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }
        /// <summary>
        /// Gets or sets the type of the element.
        /// </summary>
        [Display(AutoGenerateField = false)]  
        public xType Type { get; set; }
        /// <summary>
        /// Gets or sets the update type, which specifies how the element will be updated in the host collection
        /// (e.g., appended, inserted, changed, or deleted).
        /// </summary>
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }
        /// <summary>
        /// Backing field for Name to support INotifyPropertyChanged.
        /// </summary>
        private string name { get; set; }
        /// <summary>
        /// Gets or sets a friendly or user provided name.
        /// Fires OnPropertyChanged so consumers know when the name changes.
        /// </summary>
        [Category("Basic")]
        [Display(AutoGenerateField = false)]
        public string Name
        {
            // Each public property in this region writes its private backing property and then
            // calls OnPropertyChanged, even when the value did not change. The Initialize methods
            // write the private ones directly, so no notifications or designer updates fire while
            // the cable is being built.
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        /// <summary>
        /// Backing field for Selected to support INotifyPropertyChanged.
        /// </summary>
        private bool selected { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the item is selected. Useful for UI bindings
        /// and selection logic. Fires OnPropertyChanged for "Selected".
        /// </summary>
        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set
            {
                // OnPropertyChanged raises the event for this name but skips the designer host
                // update.
                selected = value;
                OnPropertyChanged(nameof(Selected));
            }
        }

        /// <summary>
        /// Backing field for Locked.
        /// </summary>
        private bool locked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the item is locked (prevent changes).
        /// Fires OnPropertyChanged for "Locked".
        /// </summary>
        [Category("Basic")]
        [Display(AutoGenerateField = false)]
        public bool Locked
        {
            // Stored in the record as X01, "1" when true.
            get { return locked; }
            set
            {
                locked = value;
                OnPropertyChanged(nameof(Locked));
            }
        }
        /// <summary>
        /// Backing field for Sequence.
        /// </summary>
        private int sequence { get; set; }
        /// <summary>
        /// Gets or sets an integer sequence/index used for ordering.
        /// Fires OnPropertyChanged for "Sequence".
        /// </summary>
        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            // Written to both SqlElement.Sequence and RefCable.Sequence.
            get { return sequence; }
            set
            {
                sequence = value;
                OnPropertyChanged(nameof(Sequence));
            }
        }

        /// <summary>
        /// List of points defining the line path on the canvas.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> points { get; set; }
        /// <summary>
        /// Gets or sets the points and fires OnPropertyChanged for "Points".
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return points; }
            set
            {
                // Assigning replaces the whole list and stores the caller's list object itself.
                // Writes into list elements, as MovePoints_Changed does, do not raise "Points".
                points = value;
                OnPropertyChanged(nameof(Points));
            }
        }
        /// <summary>
        /// Gets or sets the location of the Loop in the Schema.
        /// </summary>
        [Category("Loop")]
        [Display(AutoGenerateField = false)]
        public Point Location { get; set; }

        /// <summary>
        /// Backing field for Reference.
        /// </summary>
        private string reference { get; set; }
        /// <summary>
        /// Gets or sets the reference string.
        /// </summary>
        [Category("Loop")]
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            // Text of the reference label. It is not part of GetSql or InitializeFromSql, so a
            // loaded cable starts with "".
            get { return reference; }
            set
            {
                reference = value;
                OnPropertyChanged(nameof(Reference));
            }
        }

        /// <summary>
        /// Key text, default "W", stored in X11 and copied into RefCable.CableKey.
        /// </summary>
        private string cableKey { get; set; }
        [Category("Loop")]
        public string CableKey
        {
            get { return cableKey; }
            set
            {
                cableKey = value;
                OnPropertyChanged(nameof(CableKey));
            }
        }

        /// <summary>
        /// Counter held as text, default "100", stored in X12; nothing here parses it as a number.
        /// </summary>
        private string cableCounter { get; set; }
        [Category("Loop")]
        public string CableCounter
        {
            get { return cableCounter; }
            set
            {
                cableCounter = value;
                OnPropertyChanged(nameof(CableCounter));
            }
        }

        /// <summary>
        /// Text shown by the function label, stored in X13.
        /// </summary>
        private string cableFunction { get; set; }
        [Category("Loop")]
        public string CableFunction
        {
            get { return cableFunction; }
            set
            {
                cableFunction = value;
                OnPropertyChanged(nameof(CableFunction));
            }
        }

        /// <summary>
        /// Combined with the gauge in the type/gauge label. With the defaults the label reads
        /// "NYM-J 5x1,5".
        /// </summary>
        private string cableType { get; set; }
        [Category("Loop")]
        public string CableType
        {
            get { return cableType; }
            set
            {
                cableType = value;
                OnPropertyChanged(nameof(CableType));
            }
        }

        /// <summary>
        /// Stored in X17 through LoopHelper.SerializeShield. UpdateVisual reads it to place or
        /// remove the shield path.
        /// </summary>
        private LoopShield cableShield { get; set; }
        [Category("Loop")]
        public LoopShield CableShield
        {
            get { return cableShield; }
            set
            {
                cableShield = value;
                OnPropertyChanged(nameof(CableShield));
            }
        }

        /// <summary>
        /// Gauge text, default "5x1,5", stored in X21; the comma is part of the text.
        /// </summary>
        private string cableGauge { get; set; }
        [Category("Loop")]
        public string CableGauge
        {
            get { return cableGauge; }
            set
            {
                cableGauge = value;
                OnPropertyChanged(nameof(CableGauge));
            }
        }


        /// <summary>
        /// Voltage, current and power are free text, empty by default and stored in X22, X23 and
        /// X24. No label in this class shows them.
        /// </summary>
        private string cableVoltage { get; set; }
        [Category("Loop")]
        public string CableVoltage
        {
            get { return cableVoltage; }
            set
            {
                cableVoltage = value;
                OnPropertyChanged(nameof(CableVoltage));
            }
        }
        private string cableCurrent { get; set; }
        [Category("Loop")]
        public string CableCurrent
        {
            get { return cableCurrent; }
            set
            {
                cableCurrent = value;
                OnPropertyChanged(nameof(CableCurrent));
            }
        }

        private string cablePower { get; set; }
        [Category("Loop")]
        public string CablePower
        {
            get { return cablePower; }
            set
            {
                cablePower = value;
                OnPropertyChanged(nameof(CablePower));
            }
        }

        /// <summary>
        /// The only numeric Loop value. It is written as invariant text in X25 and read back with
        /// int.TryParse, so an empty or non-numeric entry loads as 0.
        /// </summary>
        private int cableCluster { get; set; }
        [Category("Loop")]
        public int CableCluster
        {
            get { return cableCluster; }
            set
            {
                cableCluster = value;
                OnPropertyChanged(nameof(CableCluster));
            }
        }

        /// <summary>
        /// Comma-separated labels for the intersection points, stored in X14. The default
        /// "rt,bl,glb,gr" yields four labels.
        /// </summary>
        private string cableIntersectionsText { get; set; }
        [Category("Loop")]
        public string CableIntersectionsText
        {
            get { return cableIntersectionsText; }
            set
            {
                cableIntersectionsText = value;
                OnPropertyChanged(nameof(CableIntersectionsText));
            }
        }

        /// <summary>
        /// Name looked up in the cached marks. When found, it overrides foreground, background and
        /// decoration of the key, type/gauge and function labels; the reference label is not
        /// changed by it.
        /// </summary>
        private string cableMark { get; set; }
        [Category("Loop")]
        public string CableMark
        {
            get { return cableMark; }
            set
            {
                cableMark = value;
                OnPropertyChanged(nameof(CableMark));
            }
        }

        /// <summary>
        /// Name looked up in the cached Tendencies list. If no TorLoopCable of that name exists,
        /// UpdateTextOrientation hides the key and type/gauge labels and UpdateIntersections leaves
        /// the intersection labels as they were.
        /// </summary>
        private string cableTextOrientation { get; set; }
        [Category("Loop")]
        public string CableTextOrientation
        {
            get { return cableTextOrientation; }
            set
            {
                cableTextOrientation = value;
                OnPropertyChanged(nameof(CableTextOrientation));
            }
        }
        /// <summary>
        /// Initializes all default values for the cable instance.
        /// </summary>
        private void InitializeDefaults()
        {
            // Each call draws a new Uid. Gid starts as Guid.Empty, which GetSql writes as "".
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xCable;
            name = "";
            selected = false;
            locked = false;
            sequence = 0;
            // Two identical points give a zero-length line until InitializeWithPoints or
            // InitializeFromSql replaces the list.
            points = new List<Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 25));
            Location = new Point();

            cableKey = "W";
            cableCounter = "100";
            cableFunction = "Spannungsversorgung";
            reference = "";
            cableType = "NYM-J";
            cableShield = LoopShield.None;
            cableGauge = "5x1,5";
            cableVoltage = "";
            cableCurrent = "";
            cablePower = "";
            cableCluster = 0;
            cableMark = "";
            cableIntersectionsText = "rt,bl,glb,gr";
            cableTextOrientation = "";
            // The default orientation is the first TorLoopCable among the cached orientations. If
            // there is none, the name stays empty.
            BELDANOR.References.TorLoopCable? Test = G_CacheResources.G.xItemResourceTextOrientations.Orientations.OfType<BELDANOR.References.TorLoopCable>().FirstOrDefault();
            if (Test != null)
            {
                cableTextOrientation = Test.Name;
            }
        }
        /// <summary>
        /// Initializes the cable instance from SQL data, adjusting points by offset.
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            // Stored values go straight into the private backing properties, so no PropertyChanged
            // or designer update fires during loading.
            this.Designer = designer;

            // An empty string becomes Guid.Empty. Any other text must be in a Guid format, or the
            // Guid constructor throws FormatException, which is not caught here.
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);

            name = sql.Name;

            // Only the exact text "1" means locked; anything else, including null, means unlocked.
            locked = sql.X01 == "1";
            sequence = sql.Sequence;
            points = PointSerializer.Deserialize(sql.Points);
            // Every stored point is shifted by the offset, for example (10,20) with offset (5,-5)
            // becomes (15,15). Point is a struct, so each element is replaced through the indexer
            // rather than changed in place.
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }

            cableKey = sql.X11;
            cableCounter = sql.X12;
            cableFunction = sql.X13;
            cableIntersectionsText = sql.X14;
            cableMark = sql.X15;
            cableTextOrientation = sql.X16;
            // Counterpart of LoopHelper.SerializeShield in GetSql; the two must agree on the X17
            // format.
            cableShield = LoopHelper.DeserializeShield(sql.X17);

            cableType = sql.X20;
            cableGauge = sql.X21;
            cableVoltage = sql.X22;
            cableCurrent = sql.X23;
            cablePower = sql.X24;
            // For example "12" loads as 12, while null, "" or "abc" load as 0.
            cableCluster = int.TryParse(sql.X25, out var i2) ? i2 : 0;
        }
        /// <summary>
        /// Initializes the cable instance using two point coordinates.
        /// </summary>
        private void InitializeWithPoints(Designer designer, Point p1, Point p2)
        {
            // The default two-point list is replaced by a new list holding p1 and p2 in that
            // order, so p1 is where the labels are anchored.
            this.Designer = designer;

            points = new List<Point>();
            points.Add(p1);
            points.Add(p2);
        }
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Invoked when a property changes.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Listeners are notified first; then, for every name except "Selected", the designer
            // is asked to refresh this element's host. With no designer only the event fires.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name != "Selected")
            {
                Designer?.Host_Single_Update(this);
            }
        }
        /// <summary>
        /// Updates the cable labels based on the selected text orientation.
        /// </summary>
        private void UpdateTextOrientation()
        {
            // The as cast means an entry of that name that is not a TorLoopCable is treated the
            // same as no entry at all.
            BELDANOR.References.TorLoopCable? res = G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == cableTextOrientation) as BELDANOR.References.TorLoopCable;
            if (res != null)
            {
                // Null when no cached mark has the name in cableMark; the labels then keep the
                // orientation's own colours.
                BELDANOR.References.MarkReference? mar = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == cableMark);

                if (res.KeyVisible)
                {
                    // The key text comes from KeyGenerator with the "CableInternalKey" pattern and
                    // an index filled from the designer's page and this cable. It is kept in
                    // Generated, which GetRefLoop reports, and it is only recomputed while the key
                    // label is visible.
                    BELDANOR.References.RefKeyIndex Index = new BELDANOR.References.RefKeyIndex();
                    Index.InputPage(Designer.PageReference);
                    Index.InputCable(this);
                    Generated = KeyGenerator.Get("CableInternalKey", Index);
                    TextBlockCableKey.Background = res.KeyFontBackground;
                    TextBlockCableKey.Opacity = 1;
                    TextBlockCableKey.Foreground = res.KeyFontColor;
                    TextBlockCableKey.FontSize = res.KeyFontSize;
                    TextBlockCableKey.FontFamily = res.KeyFontFamily;
                    TextBlockCableKey.FontStyle = res.KeyFontStyle;
                    TextBlockCableKey.FontStretch = res.KeyFontStretch;
                    TextBlockCableKey.FontWeight = res.KeyFontWeight;
                    TextBlockCableKey.Text = Generated;
                    TextBlockCableKey.TextWrapping = TextWrapping.NoWrap;
                    TextBlockCableKey.TextDecorations = null;
                    // Measuring with unlimited space and then arranging gives ActualWidth the
                    // text's natural one-line width before the alignment switch below uses it.
                    TextBlockCableKey.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockCableKey.Arrange(new Rect(TextBlockCableKey.DesiredSize));
                    // Mark colours are applied after the orientation styling, so they take
                    // precedence over the orientation's font colour and background.
                    if (mar != null)
                    {
                        TextBlockCableKey.Foreground = mar.Stroke;
                        TextBlockCableKey.Background = mar.Fill;
                        TextBlockCableKey.TextDecorations = TextDecorationConverter.Convert(mar.Decoration);
                    }
                    // The dock setting becomes the canvas alignment inside TextGrid, which places
                    // the label around the first point.
                    CanvasCableKey.VerticalAlignment = BELDANOR.Helper.AdjustPositionHelper.Vertical(res.KeyDock);
                    CanvasCableKey.HorizontalAlignment = BELDANOR.Helper.AdjustPositionHelper.Horizontal(res.KeyDock);
                    // The group translates by the orientation's offsets and then rotates by its
                    // angle, around the middle of the label canvas.
                    TranslateTransform RenderTranslateTransform = new TranslateTransform();
                    RenderTranslateTransform.X = res.KeyOffsetX;
                    RenderTranslateTransform.Y = res.KeyOffsetY;
                    RotateTransform RenderRotateTransform = new RotateTransform();
                    RenderRotateTransform.Angle = res.KeyRotation;
                    TransformGroup RenderTransformGroup = new TransformGroup();
                    RenderTransformGroup.Children.Add(RenderTranslateTransform);
                    RenderTransformGroup.Children.Add(RenderRotateTransform);
                    CanvasCableKey.RenderTransform = RenderTransformGroup;
                    CanvasCableKey.RenderTransformOrigin = new Point(0.5, 0.5);

                    // For a label 40 wide: Left puts Canvas.Left at -40, so the text ends at the
                    // anchor; Center puts it at -20; any other alignment puts it at 0, so the text
                    // starts at the anchor.
                    switch (res.KeyFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockCableKey, -TextBlockCableKey.ActualWidth);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockCableKey, -(TextBlockCableKey.ActualWidth / 2));
                            break;
                        default:
                            Canvas.SetLeft(TextBlockCableKey, 0);
                            break;
                    }

                    TextBlockCableKey.UpdateLayout();
                    CanvasCableKey.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the canvas in the grid's layout but does not draw it.
                    CanvasCableKey.Visibility = Visibility.Hidden;
                }
                if (res.TypeGaugeVisible)
                {
                    // Same steps as the key label, with the type/gauge font settings, offsets,
                    // rotation and dock, and the text "type gauge".
                    TextBlockCableTypeGauge.Background = res.TypeGaugeFontBackground;
                    TextBlockCableTypeGauge.Opacity = 1;
                    TextBlockCableTypeGauge.Foreground = res.TypeGaugeFontColor;
                    TextBlockCableTypeGauge.FontSize = res.TypeGaugeFontSize;
                    TextBlockCableTypeGauge.FontFamily = res.TypeGaugeFontFamily;
                    TextBlockCableTypeGauge.FontStyle = res.TypeGaugeFontStyle;
                    TextBlockCableTypeGauge.FontStretch = res.TypeGaugeFontStretch;
                    TextBlockCableTypeGauge.FontWeight = res.TypeGaugeFontWeight;
                    TextBlockCableTypeGauge.Text = cableType+" "+cableGauge;
                    TextBlockCableTypeGauge.TextWrapping = TextWrapping.NoWrap;
                    TextBlockCableTypeGauge.TextDecorations = null;
                    TextBlockCableTypeGauge.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockCableTypeGauge.Arrange(new Rect(TextBlockCableTypeGauge.DesiredSize));
                    if (mar != null)
                    {
                        TextBlockCableTypeGauge.Foreground = mar.Stroke;
                        TextBlockCableTypeGauge.Background = mar.Fill;
                        TextBlockCableTypeGauge.TextDecorations = TextDecorationConverter.Convert(mar.Decoration);
                    }
                    CanvasCableTypeGauge.VerticalAlignment = BELDANOR.Helper.AdjustPositionHelper.Vertical(res.TypeGaugeDock);
                    CanvasCableTypeGauge.HorizontalAlignment = BELDANOR.Helper.AdjustPositionHelper.Horizontal(res.TypeGaugeDock);
                    TranslateTransform RenderTranslateTransform = new TranslateTransform();
                    RenderTranslateTransform.X = res.TypeGaugeOffsetX;
                    RenderTranslateTransform.Y = res.TypeGaugeOffsetY;
                    RotateTransform RenderRotateTransform = new RotateTransform();
                    RenderRotateTransform.Angle = res.TypeGaugeRotation;
                    TransformGroup RenderTransformGroup = new TransformGroup();
                    RenderTransformGroup.Children.Add(RenderTranslateTransform);
                    RenderTransformGroup.Children.Add(RenderRotateTransform);
                    CanvasCableTypeGauge.RenderTransform = RenderTransformGroup;
                    CanvasCableTypeGauge.RenderTransformOrigin = new Point(0.5, 0.5);

                    switch (res.TypeGaugeFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockCableTypeGauge, -TextBlockCableTypeGauge.ActualWidth);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockCableTypeGauge, -(TextBlockCableTypeGauge.ActualWidth / 2));
                            break;
                        default:
                            Canvas.SetLeft(TextBlockCableTypeGauge, 0);
                            break;
                    }

                    TextBlockCableTypeGauge.UpdateLayout();
                    CanvasCableTypeGauge.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasCableTypeGauge.Visibility = Visibility.Hidden;
                }
                
                if (res.FunctionVisible)
                {
                    // Same steps as the key label, with the function settings and the function
                    // text as content.
                    TextBlockCableFunction.Background = res.FunctionFontBackground;
                    TextBlockCableFunction.Opacity = 1;
                    TextBlockCableFunction.Foreground = res.FunctionFontColor;
                    TextBlockCableFunction.FontSize = res.FunctionFontSize;
                    TextBlockCableFunction.FontFamily = res.FunctionFontFamily;
                    TextBlockCableFunction.FontStyle = res.FunctionFontStyle;
                    TextBlockCableFunction.FontStretch = res.FunctionFontStretch;
                    TextBlockCableFunction.FontWeight = res.FunctionFontWeight;
                    TextBlockCableFunction.Text = cableFunction;
                    TextBlockCableFunction.TextWrapping = TextWrapping.NoWrap;
                    TextBlockCableFunction.TextDecorations = null;
                    TextBlockCableFunction.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockCableFunction.Arrange(new Rect(TextBlockCableFunction.DesiredSize));
                    if (mar != null)
                    {
                        TextBlockCableFunction.Foreground = mar.Stroke;
                        TextBlockCableFunction.Background = mar.Fill;
                        TextBlockCableFunction.TextDecorations = TextDecorationConverter.Convert(mar.Decoration);
                    }
                    CanvasCableFunction.VerticalAlignment = BELDANOR.Helper.AdjustPositionHelper.Vertical(res.FunctionDock);
                    CanvasCableFunction.HorizontalAlignment = BELDANOR.Helper.AdjustPositionHelper.Horizontal(res.FunctionDock);
                    TranslateTransform RenderTranslateTransform = new TranslateTransform();
                    RenderTranslateTransform.X = res.FunctionOffsetX;
                    RenderTranslateTransform.Y = res.FunctionOffsetY;
                    RotateTransform RenderRotateTransform = new RotateTransform();
                    RenderRotateTransform.Angle = res.FunctionRotation;
                    TransformGroup RenderTransformGroup = new TransformGroup();
                    RenderTransformGroup.Children.Add(RenderTranslateTransform);
                    RenderTransformGroup.Children.Add(RenderRotateTransform);
                    CanvasCableFunction.RenderTransform = RenderTransformGroup;
                    CanvasCableFunction.RenderTransformOrigin = new Point(0.5, 0.5);

                    switch (res.FunctionFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockCableFunction, -TextBlockCableFunction.ActualWidth);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockCableFunction, -(TextBlockCableFunction.ActualWidth / 2));
                            break;
                        default:
                            Canvas.SetLeft(TextBlockCableFunction, 0);
                            break;
                    }

                    TextBlockCableFunction.UpdateLayout();
                    CanvasCableFunction.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasCableFunction.Visibility = Visibility.Hidden;
                }
                if (res.ReferenceVisible)
                {
                    // Same steps as the other labels, except that no mark override is applied.
                    TextBlockCableReference.Background = res.ReferenceFontBackground;
                    TextBlockCableReference.Opacity = 1;
                    TextBlockCableReference.Foreground = res.ReferenceFontColor;
                    TextBlockCableReference.FontSize = res.ReferenceFontSize;
                    TextBlockCableReference.FontFamily = res.ReferenceFontFamily;
                    TextBlockCableReference.FontStyle = res.ReferenceFontStyle;
                    TextBlockCableReference.FontStretch = res.ReferenceFontStretch;
                    TextBlockCableReference.FontWeight = res.ReferenceFontWeight;
                    TextBlockCableReference.Text = reference;
                    TextBlockCableReference.TextWrapping = TextWrapping.NoWrap;
                    TextBlockCableReference.TextDecorations = null;
                    TextBlockCableReference.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockCableReference.Arrange(new Rect(TextBlockCableReference.DesiredSize));
                    CanvasCableReference.VerticalAlignment = BELDANOR.Helper.AdjustPositionHelper.Vertical(res.ReferenceDock);
                    CanvasCableReference.HorizontalAlignment = BELDANOR.Helper.AdjustPositionHelper.Horizontal(res.ReferenceDock);
                    TranslateTransform RenderTranslateTransform = new TranslateTransform();
                    RenderTranslateTransform.X = res.ReferenceOffsetX;
                    RenderTranslateTransform.Y = res.ReferenceOffsetY;
                    RotateTransform RenderRotateTransform = new RotateTransform();
                    RenderRotateTransform.Angle = res.ReferenceRotation;
                    TransformGroup RenderTransformGroup = new TransformGroup();
                    RenderTransformGroup.Children.Add(RenderTranslateTransform);
                    RenderTransformGroup.Children.Add(RenderRotateTransform);
                    CanvasCableReference.RenderTransform = RenderTransformGroup;
                    CanvasCableReference.RenderTransformOrigin = new Point(0.5, 0.5);

                    switch (res.ReferenceFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockCableReference, -TextBlockCableReference.ActualWidth);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockCableReference, -(TextBlockCableReference.ActualWidth / 2));
                            break;
                        default:
                            Canvas.SetLeft(TextBlockCableReference, 0);
                            break;
                    }

                    TextBlockCableReference.UpdateLayout();
                    CanvasCableReference.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasCableReference.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // Without a matching orientation, only the key and type/gauge canvases are hidden;
                // the function and reference canvases keep whatever visibility they had.
                CanvasCableKey.Visibility = Visibility.Hidden;
                CanvasCableTypeGauge.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Updates the visual representation of the intersections based on the selected text orientation.
        /// </summary>
        public void UpdateIntersections()
        {
            // Same lookup as UpdateTextOrientation. When nothing matches, the existing
            // intersection labels are not cleared or rebuilt.
            BELDANOR.References.TorLoopCable? res = G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == cableTextOrientation) as BELDANOR.References.TorLoopCable;
            if (res != null)
            {
                // The labels are rebuilt from scratch on every call, so clearing first keeps
                // repeated calls from piling up TextBlocks.
                string[] split = cableIntersectionsText.Split(',');
                // Remove children from Canvas
                CanvasCableIntersections.Children.Clear();
                for (int i = 0; i < CableIntersections.Count; i++)
                {
                    // Point i gets label i, and the loop stops at the shorter of the two lists.
                    // With "rt,bl,glb,gr", three points get rt, bl and glb, while five points get
                    // four labels and the fifth stays unlabeled.
                    if (i >= split.Length) break;
                    Point inter = CableIntersections[i];
                    TextBlock TextBlockIntersections = new TextBlock();
                    // Styling, dock, offsets and rotation come from the orientation's
                    // Intersections settings. No mark override is applied to these labels.
                    TextBlockIntersections.Background = res.IntersectionsFontBackground;
                    TextBlockIntersections.Opacity = 1;
                    TextBlockIntersections.Foreground = res.IntersectionsFontColor;
                    TextBlockIntersections.FontSize = res.IntersectionsFontSize;
                    TextBlockIntersections.FontFamily = res.IntersectionsFontFamily;
                    TextBlockIntersections.FontStyle = res.IntersectionsFontStyle;
                    TextBlockIntersections.FontStretch = res.IntersectionsFontStretch;
                    TextBlockIntersections.FontWeight = res.IntersectionsFontWeight;
                    TextBlockIntersections.Text = split[i];
                    TextBlockIntersections.TextWrapping = TextWrapping.NoWrap;
                    TextBlockIntersections.TextDecorations = null;
                    TextBlockIntersections.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockIntersections.Arrange(new Rect(TextBlockIntersections.DesiredSize));
                    // Continue with transformation.
                    TextBlockIntersections.VerticalAlignment = BELDANOR.Helper.AdjustPositionHelper.Vertical(res.IntersectionsDock);
                    TextBlockIntersections.HorizontalAlignment = BELDANOR.Helper.AdjustPositionHelper.Horizontal(res.IntersectionsDock);
                    TranslateTransform RenderTranslateTransform = new TranslateTransform();
                    RenderTranslateTransform.X = res.IntersectionsOffsetX;
                    RenderTranslateTransform.Y = res.IntersectionsOffsetY;
                    RotateTransform RenderRotateTransform = new RotateTransform();
                    RenderRotateTransform.Angle = res.IntersectionsRotation;
                    TransformGroup RenderTransformGroup = new TransformGroup();
                    RenderTransformGroup.Children.Add(RenderTranslateTransform);
                    RenderTransformGroup.Children.Add(RenderRotateTransform);
                    TextBlockIntersections.RenderTransform = RenderTransformGroup;
                    TextBlockIntersections.RenderTransformOrigin = new Point(0.5, 0.5);

                    switch (res.IntersectionsFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockIntersections, -TextBlockIntersections.ActualWidth);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockIntersections, -(TextBlockIntersections.ActualWidth / 2));
                            break;
                        default:
                            Canvas.SetLeft(TextBlockIntersections, 0);
                            break;
                    }
                    TextBlockIntersections.UpdateLayout();
                    // The final Canvas.Left is the intersection's X, which replaces the value set
                    // by the alignment switch; Canvas.Top is its Y.
                    Canvas.SetLeft(TextBlockIntersections, inter.X);
                    Canvas.SetTop(TextBlockIntersections, inter.Y);
                    // Each label is a new TextBlock, added to the intersections canvas that
                    // GetVisual placed on top of the other children.
                    CanvasCableIntersections.Children.Add(TextBlockIntersections);
                }
            }
        }
    }
    #endregion
}
