/*
 * Keeps one rectangular loop component on the designer canvas and moves its data between the
 * editor, SQL/XML storage and the reference model. Its drawing is a Grid that stacks a stretched
 * cxCombine drawing under eight text layers, and each layer is a Canvas holding one TextBlock. The
 * layers are styled from the text orientation entry named by loopDefaultTextOrientation and from
 * the mark named by loopMark. Setting a loop property through its public setter raises
 * PropertyChanged, rebuilds the combine drawing and restyles every text layer, while the
 * constructors and the bulk setters write backing fields and raise nothing. GetSql and
 * InitializeFromSql use the same X-column layout, so a saved element loads back with the same
 * values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements;

/// <summary>
/// Each attribute links a property name to the CustomDropDownLoop editor, so the property grid
/// shows a drop-down for these loop fields and not a plain text box.
/// </summary>
[Editor("LoopKey", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopCounter", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopUnique", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopType", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopFunction", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopInstallation", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopTechnical", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopLabel", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopEngraved", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopSymbol", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopMark", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopMacro", typeof(Propertygrid.CustomDropDownLoop))]
[Editor("LoopDefaultTextOrientation", typeof(Propertygrid.CustomDropDownLoop))]
public class xLpComponent : INotifyPropertyChanged, ISelect, IElement, ILoopCombined, ILoopSave, ILoopBase, ILoopCluster, ILoopReference, ICombiend
{
    #region Public

    /// <summary>
    /// Set by the second constructor and by InitializeFromSql, and used for the Pid, the page
    /// reference, undo entries and host updates.
    /// </summary>
    private Designer Designer;

    /// <summary>
    /// Passed to every MovePoint handle created in MovePoints_Add, so it sets the colour of this
    /// element's resize handles.
    /// </summary>
    [Display(AutoGenerateField = false)]
    public Brush Coloring { get; set; } = Brushes.Fuchsia;

    /// <summary>
    /// Key text built by UpdateTextOrientation through the key generator, shown on the key layer
    /// and copied into GetRefLoop results.
    /// </summary>
    [Display(AutoGenerateField = false)]
    public string Generated { get; set; } = "";

    /// <summary>
    /// Each Canvas/TextBlock pair below is one text layer; they are created with the object and
    /// attached to Grid only once, in the first GetVisual call.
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

    /// <summary>
    /// Loads a stored element; the defaults run first so that any field the SQL row does not set
    /// still has a defined value.
    /// </summary>
    public xLpComponent(Designer designer, Sql.SqlElement sql, double offsetX, double offsetY)
    {
        InitializeDefaults();
        // The offset is added to every stored point, which lets a pasted or imported row land at a
        // new position.
        InitializeFromSql(designer, sql, offsetX, offsetY);
    }

    /// <summary>
    /// Builds a new element from a drawn rectangle: p1 and p2 replace the default points, and the
    /// combine is built from the given SQL elements.
    /// </summary>
    public xLpComponent(Designer designer, Point p1, Point p2, List<Sql.SqlElement> sqlElements, double dX, double dY)
    {
        InitializeDefaults();
        Designer = designer;
        // Replaces the two default points from InitializeDefaults with the drawn corners, in the
        // order they were given.
        points = new List<Point>();
        points.Add(new Point(p1.X + 0, p1.Y + 0));
        points.Add(new Point(p2.X + 0, p2.Y + 0));
        // Replaces the empty cxCombine that InitializeDefaults created with one filled from the
        // rectangle and the supplied elements.
        cxCombine = new cxCombine(designer, p1, p2, this, sqlElements, dX, dY);
    }

    [Display(AutoGenerateField = false)]
    public Host Host { get; set; }

    /// <summary>
    /// Holds the root Grid after GetVisual; the designer places this element on its canvas.
    /// </summary>
    [Display(AutoGenerateField = false)]
    public UIElement Visual { get; set; }

    [Display(AutoGenerateField = false)]
    public List<MovePoint> MovePoints { get; set; }
            
    /// <summary>
    /// Root of the visual; Box is its first child, so the combine drawing is rendered below every
    /// text canvas added after it.
    /// </summary>
    [Display(AutoGenerateField = false)] 
    private Grid Grid { get; set; }

    /// <summary>
    /// Stretch.Fill scales the combine drawing to the full rectangle, even if that distorts its
    /// aspect ratio.
    /// </summary>
    [Display(AutoGenerateField = false)]
    private Viewbox Box { get; set; }
    
    /// <summary>
    /// Holds cxCombine.Visual inside Box and is created only once, in UpdateVisual.
    /// </summary>
    [Display(AutoGenerateField = false)]
    private Grid Subgrid { get; set; }


    /// <summary>
    /// Erzeugt das sichtbare Element.
    /// </summary>
    public void GetVisual()
    {
        // Rect normalises the two corners in either order; for example (50,40) and (10,20) give
        // Left 10, Top 20, Width 40, Height 20. At least two points are required.
        var r1 = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));
        var left = r1.Left;
        var top = r1.Top;

        var width = r1.Width;
        var height = r1.Height;

        // The Viewbox is created once but resized on each call, so later GetVisual calls pick up
        // moved corners.
        if (Box == null)
        {
            Box = new Viewbox();
        }
        Box.Stretch = Stretch.Fill;
        Box.Height = r1.Height;
        Box.Width = r1.Width;
        Box.Margin = new Thickness(0, 0, 0, 0);

        // The layers are added only on the first build; adding them again would throw, because a
        // WPF element can have only one parent.
        if (Grid == null)
        {
            Grid = new Grid();
            Grid.Children.Add(Box);

            // Combine-Symbol bleibt Hintergrund, Text liegt darüber.
            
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

            Grid.Children.Add(CanvasProduct);
            CanvasProduct.Children.Add(TextBlockProduct);

            Grid.Children.Add(CanvasReference);
            CanvasReference.Children.Add(TextBlockReference);

            // Runs after the canvases are attached so the first styling acts on the text blocks
            // that will be shown.
            UpdateTextOrientation();
        }

        // Combine-Drawing in das Viewbox legen.
        UpdateVisual();

        // The Grid is placed at the top-left of the normalised rectangle on the designer canvas;
        // any earlier render transform is cleared.
        Canvas.SetLeft(Grid, left);
        Canvas.SetTop(Grid, top);
        Grid.RenderTransform = Transform.Identity;
        Visual = Grid;
    }

    /// <summary>
    /// Liefert den regulären Hit-Pfad bzw. Selektionsrahmen.
    /// </summary>
    public Path GetPath()
    {
        // The hit path, mouse path and host path are all the same plain rectangle between the two
        // corner points, with both extra arguments 0.
        return Helper.ElementCreator.GetRectangle(points[0], points[1], 0, 0);
    }

    public Path GetMouse()
    {
        return Helper.ElementCreator.GetRectangle(points[0], points[1], 0, 0);
    }

    public Path GetHost()
    {
        return Helper.ElementCreator.GetRectangle(points[0], points[1], 0, 0);
    }

    /// <summary>
    /// Liefert die Bounding-Box aus den aktuellen Eckpunkten.
    /// </summary>
    public Rect GetBounds()
    {
        // Min and max over all points rather than only the first two, so the box is correct
        // whatever order the corners are in.
        var minX = points.Min(p => p.X);
        var minY = points.Min(p => p.Y);
        var maxX = points.Max(p => p.X);
        var maxY = points.Max(p => p.Y);

        return new Rect(new Point(minX, minY), new Point(maxX, maxY));
    }

    /// <summary>
    /// Erzeugt die XML-Repräsentation.
    /// </summary>
    public XElement GetXml()
    {
        // The full XML is derived from the SQL form, so both always hold the same fields.
        return GetSql().GetXElement();
    }

    public XElement GetXmlShort()
    {
        // The short form adds one child per linked product after the base element, each built by
        // the product's own GetXmlShort with the argument "pdt".
        var result = Helper.XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        foreach (var product in loopProducts)
        {
            result.Add(product.GetXmlShort("pdt"));
        }
        return result;
    }

    /// <summary>
    /// Erstellt die SQL-Repräsentation des Elements.
    /// </summary>
    public Sql.SqlElement GetSql()
    {
        // Builds the row saved for this element; InitializeFromSql reads the same X columns back
        // in the same meaning.
        var result = new Sql.SqlElement();
        result.Type = Type;
        result.Pid = Designer.Pid;
        result.Uid = Uid.ToString();
        // An empty Gid is saved as an empty string, and InitializeFromSql turns an empty string
        // back into Guid.Empty.
        result.Gid = Gid == Guid.Empty ? "" : Gid.ToString();
        result.Name = name;
        result.Points = Helper.PointSerializer.Serialize(points);
        result.Sequence = sequence;
        // Flags are saved as "1" when true and "" when false, and are read back by comparing with
        // "1".
        result.X01 = (locked ? "1" : "");
        result.X02 = (resize ? "1" : "");

        // Invariant culture keeps the number free of culture-specific formatting, so int.TryParse
        // on load reads it back; 12 is saved as "12".
        result.X10 = loopCluster.ToString(System.Globalization.CultureInfo.InvariantCulture);

        result.X11 = (loopBase ? "1" : "");
        result.X20 = (loopDefaultTextOrientation);
        result.X35 = (loopUnique);
        result.X36 = (loopKey);
        result.X37 = (loopCounter);
        result.X38 = (loopLabel);
        result.X39 = (loopType);
        result.X40 = (loopFunction);
        result.X41 = (loopInstallation);
        result.X42 = (loopTechnical);
        result.X43 = (loopEngraved);
        result.X44 = (loopFunctionGroup);
        result.X46 = (loopSymbol);
        result.X47 = (loopMark);

        // Only the combined and pins parts of the combine's tuple are kept; the third part is
        // discarded and Ports is written empty.
        var (combined, pins, _) = cxCombine.GetSqlShortLoops();

        // Both parts are stored as compressed Base64 text, and the cxCombine loading constructor
        // receives these same strings.
        result.Combined = Helper.CompressionHelper.XElementToCompressedBase64(combined);
        result.Pins = Helper.CompressionHelper.XElementToCompressedBase64(pins);
        result.Ports = "";
        return result;
    }

    public References.RefLoop GetRefLoop()
    {
        // Creates the reference-model copy of this element; points is the same list object, so
        // later edits to the points show in this result.
        var result = new References.RefLpComponent();
        result.Pid = Designer.Pid;
        result.Uid = Uid;
        result.Generated = Generated;
        result.LoopUnique = loopUnique;
        result.LoopKey = loopKey;
        result.LoopCounter = loopCounter;
        result.LoopLabel = loopLabel;
        result.LoopFunctionGroup = loopFunctionGroup;
        result.LoopType = loopType;
        result.LoopFunction = loopFunction;
        result.LoopInstallation = loopInstallation;
        result.LoopTechnical = loopTechnical;
        result.LoopEngraved = loopEngraved;
        result.LoopSymbol = loopSymbol;
        result.LoopMark = loopMark;
        result.LoopCluster = loopCluster;
        result.LoopBase = loopBase;
        // The location is computed from the current points by LoopHelper.
        result.LoopLocation = Helper.LoopHelper.GetLocation(points);
        result.Sequence = sequence;
        result.Points = points;

        // Only combine members of type cxLpPin become pin references; each pin's reference points
        // back to this result through Parent.
        foreach (var pin in cxCombine.Combiens.OfType<Combine.cxLpPin>())
        {
            // The pin's reference is cast to RefLpPin, and Parent is set on that casted object.
            var refLoop = pin.GetRefLoop() as References.RefLpPin;
            refLoop.Parent = result;
            result.LoopPins.Add(refLoop);
        }

        // A new collection is built, so adding or removing products on the result does not change
        // this element's own list.
        result.LoopProducts = new ObservableCollection<References.RefProduct>(loopProducts.Select(pr => pr));

        return result;
    }

    public void InputRefComponent(References.RefComponent Input)
    {
        // Copies component reference data into the backing fields; these writes raise no change
        // events and do not redraw the text layers.
        loopKey = Input.ComponentGeneratedKey;
        loopFunction = Input.ComponentFunction;
        loopUnique = Input.ComponentUnique;
        loopType = Input.ComponentType;
        loopFunction = Input.ComponentFunction;
        loopInstallation = Input.ComponentInstallation;
        loopTechnical = Input.ComponentTechnical;
        loopLabel = Input.ComponentGeneratedLabel;
        loopEngraved = Input.ComponentEngraved;
        loopSymbol = Input.ComponentSymbol;
        // Unlike the lines above, this goes through the public setter, so it raises
        // PropertyChanged and restyles the text layers once, after all the other values are in
        // place.
        LoopMark = Input.ComponentMark;
    }


    /// <summary>
    /// Überträgt Referenzdaten in die Eigenschaften.
    /// </summary>
    public void SetRefLoop(References.RefLpComponent refLoop)
    {
        // Writes fields directly, so no notifications fire; call UpdateTextOrientation or
        // UpdateVisualTest afterwards if the display must follow. Generated, function group and
        // products are not copied.
        loopUnique = refLoop.LoopUnique;
        loopKey = refLoop.LoopKey;
        loopCounter = refLoop.LoopCounter;
        loopLabel = refLoop.LoopLabel;
        loopType = refLoop.LoopType;
        loopFunction = refLoop.LoopFunction;
        loopInstallation = refLoop.LoopInstallation;
        loopTechnical = refLoop.LoopTechnical;
        loopEngraved = refLoop.LoopEngraved;
        loopSymbol = refLoop.LoopSymbol;
        loopMark = refLoop.LoopMark;
        loopCluster = refLoop.LoopCluster;
        loopBase = refLoop.LoopBase;
    }

    #endregion

    #region Paint

    public void Clear()
    {
        // Resets the loop texts without notifications; the counter becomes "?" like the default,
        // but the key becomes empty rather than the default "X".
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


    }

    /// <summary>
    /// Builds the combine drawing only the first time; later calls do nothing, and UpdateVisualTest
    /// is the call that rebuilds it.
    /// </summary>
    public void UpdateVisual()
    {
        if (Subgrid == null)
        {
            Subgrid = new Grid();
            // Box must exist already, so GetVisual has to run before this method.
            Box.Child = Subgrid;
            // The combine must build its Visual before it can be added to the subgrid.
            cxCombine.GetVisual();
            Subgrid.Children.Add(cxCombine.Visual);

            Subgrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Subgrid.VerticalAlignment = VerticalAlignment.Stretch;
            Subgrid.Margin = new Thickness(0, 0, 0, 0);

            // The subgrid gets the rectangle's size at build time, and the Viewbox then scales it
            // to the current Box size.
            var r1 = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));
            Subgrid.Height = r1.Height;
            Subgrid.Width = r1.Width;
        }
    }

    /// <summary>
    /// Rebuilds the combine drawing inside the existing subgrid; before GetVisual has created the
    /// subgrid it does nothing.
    /// </summary>
    public void UpdateVisualTest()
    {
        if (Subgrid != null)
        {
            // The old combine visual is removed first, so that the rebuilt Visual can be added
            // without a duplicate-parent error.
            Subgrid.Children.Clear();
            cxCombine.UpdateVisual();
            Subgrid.Children.Add(cxCombine.Visual);
        }
    }

    public void Host_Add()
    {
        // At most one host is kept; repeated calls do not create a second one.
        if (Host == null) Host = new Host(Designer, this, true, Enums.HostMode.Fill);
    }

    public void Host_Remove()
    {
        // Removes the host from the designer and clears the reference so Host_Add can create a new
        // one later.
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
        // The edit dialog and the undo entry are wrapped so that any failure is shown to the user
        // instead of being thrown to the caller.
        try
        {
            // The XML is captured before the dialog opens, so the undo entry holds the state from
            // before the edit.
            var xe = Designer.Board_Element_GetXml(this);
            // The dialog receives a separate list of the combine's pins, so changes to that list's
            // membership do not reach cxCombine.
            var lstCombiens = new ObservableCollection<Combine.cxLpPin>();
            foreach (var pin in cxCombine.Combiens.OfType<Combine.cxLpPin>())
            {
                lstCombiens.Add(pin);
            }
            // This is the same collection object as loopProducts, so products the dialog adds or
            // removes go straight into this element.
            var lstProducts = loopProducts;
            var ShareWindow = new Helper.ShareWindow();
            var window = new Windows.LpComponentEdit(ref ShareWindow, ref lstCombiens, ref lstProducts);
            window.ShowDialog();
            // The dialog reports through ShareWindow.Share1; only the value "ChangesMade" records
            // an undo step and refreshes the designer's loop references.
            if (ShareWindow.Share1 == "ChangesMade")
            {
                // A new index groups this update as one undo step; the update entry stores the
                // pre-edit XML under this element's Uid.
                Designer.TrashService.NewIndex();
                Designer.TrashService.Add(Uid, GetType(), TashFunction.Update, "", xe, typeof(XElement));
                Designer.Loops_References(true);
            }
        }
        catch (Exception ex)
        {
            Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error);
        }

        // Runs whether the dialog succeeded, failed or was cancelled, so the display always
        // follows the current data.
        UpdateVisualTest();
        UpdateTextOrientation();
    }

    public void MovePoints_Add()
    {
        // Handles are created only once; a second call while they exist does nothing.
        if (MovePoints == null)
        {
            MovePoints = new List<MovePoint>();

            for (int i = 0; i <= Points.Count - 1; i++)
            {
                // One handle per point, coloured with Coloring and made resizable according to the
                // resize flag.
                var point = new MovePoint(Designer, this, Coloring, resize, Points[i], true);
                MovePoints.Add(point);
                point.MovePoint_Add();
                // Dragging a handle raises PropertyChanged, and MovePoints_Changed writes the new
                // position back into Points.
                point.PropertyChanged += MovePoints_Changed;
            }
        }
    }

    public void MovePoints_Remove()
    {
        // Each handle is unsubscribed before removal, so a removed handle can no longer change the
        // points.
        if (MovePoints != null)
        {
            foreach (var point in MovePoints)
            {
                point.PropertyChanged -= MovePoints_Changed;
                point.MovePoint_Remove();
            }
            // Setting this to null lets MovePoints_Add create new handles later.
            MovePoints = null;
        }
    }

    public void MovePoints_Update()
    {
        // Handles and points are matched by index, so this assumes MovePoints has no more entries
        // than Points.
        if (MovePoints != null)
        {
            for (int i = 0; i <= MovePoints.Count - 1; i++)
            {
                // The handler is detached while Position is set; otherwise the handler would fire
                // and copy positions back and run the designer updates for a change that came from
                // the points themselves.
                MovePoints[i].PropertyChanged -= MovePoints_Changed;
                MovePoints[i].Position = Points[i];
                MovePoints[i].PropertyChanged += MovePoints_Changed;
            }
        }
    }
    private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
    {
        // Only position changes count; other property changes on a handle are ignored.
        if (e.PropertyName == "Position")
        {
            // All handle positions are copied back, not only the sender's; for example, dragging
            // the second handle to (80,60) gives Points[1] = (80,60).
            for (int i = 0; i <= MovePoints.Count - 1; i++)
            {
                Points[i] = MovePoints[i].Position;
            }

            // The host, the Size listeners and the designer's selection all follow the new
            // corners.
            Host_Update();
            OnPropertyChanged("Size");
            Designer?.Host_Single_Update(this);
            Designer?.Selection_Points_Update();
        }
    }

    public void Remove()
    {

    }
    #endregion

    #region ILoopBase

    /// <summary>
    /// Read-only in the property grid and hidden from it; InitializeDefaults gives a new Guid, and
    /// stored rows keep their own.
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    [Display(AutoGenerateField = false)]
    public Guid Uid {  get; set; }

    [System.ComponentModel.ReadOnly(true)]
    [Display(AutoGenerateField = false)]
    public Guid Gid { get; set; }

    [Display(AutoGenerateField = false)]
    public Enums.xType Type { get; set; }

    [Display(AutoGenerateField = false)]
    public cxCombine cxCombine { get; set; }

    [Display(AutoGenerateField = false)]
    public Enums.xUpdateType UpdateType { get; set; }


    /// <summary>
    /// Name and the other element properties below raise PropertyChanged through OnPropertyChanged,
    /// which also asks the designer to update this element's host.
    /// </summary>
    private string name {  get; set; }
    [Display(AutoGenerateField = false)]
    public string Name
    {
        get => name;
        set { name = value; OnPropertyChanged(nameof(Name)); }
    }

    private bool selected { get; set; }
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

    /// <summary>
    /// Saved as X01 and restored from it.
    /// </summary>
    private bool locked { get; set; }

    [Display(AutoGenerateField = false)]
    public bool Locked
    {
        get => locked;
        set
        {
            locked = value;
            OnPropertyChanged(nameof(Locked));
        }
    }
    /// <summary>
    /// Saved as X02; MovePoints_Add passes it to each handle.
    /// </summary>
    private bool resize { get; set; }
    [Display(AutoGenerateField = false)]
    public bool Resize
    {
        get => resize;
        set { resize = value; OnPropertyChanged(nameof(Resize)); }
    }

    private int sequence { get; set; }
    [Display(AutoGenerateField = false)]
    public int Sequence
    {
        get => sequence;
        set { sequence = value; OnPropertyChanged(nameof(Sequence)); }
    }

    /// <summary>
    /// Needs at least two entries, because GetVisual, UpdateVisual, GetPath and the constructors
    /// read indices 0 and 1.
    /// </summary>
    private List<Point> points { get; set; }
    [Display(AutoGenerateField = false)]
    public List<Point> Points
    {
        get => points;
        set { points = value; OnPropertyChanged(nameof(Points)); }
    }

    /// <summary>
    /// Every value is written to a backing field so that no change handler runs while the object is
    /// still being built.
    /// </summary>
    private void InitializeDefaults()
    {
        // Each new element gets its own Uid; InitializeFromSql replaces it when the stored row has
        // one.
        Uid = Guid.NewGuid();
        Gid = Guid.Empty;
        Type = Enums.xType.xLpComponent;
        name = "";
        selected = false;
        locked = false;
        resize = false;
        sequence = 0;
        // The default corners (0,25) and (0,50) give a zero-width rectangle until real points are
        // set.
        points = new List<Point>();
        points.Add(new Point(0, 25));
        points.Add(new Point(0, 50));
        // An empty combine stands in until a constructor replaces it with a filled one.
        cxCombine = new Drawing.Elements.cxCombine();

        loopPid = Guid.Empty;
        loopSequence = "";
        loopUnique = "";
        // Default key "X" and counter "?"; Clear later sets the counter back to "?" but leaves the
        // key empty.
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
        // New elements start as base loops; stored rows set this from X11.
        loopBase = true;
        Reference = "";
        loopPosition = new Point(0, 0);
        // Starts empty, so the product layer stays hidden until products are added.
        loopProducts = new ObservableCollection<References.RefProduct>();

        loopDefaultTextOrientation = "";
        // The first cached TorLoopDefault tendency becomes the default style; if there is none,
        // the name stays empty and UpdateTextOrientation finds no style.
        var resourceTextOrientation = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies
            .OfType<References.TorLoopDefault>()
            .FirstOrDefault();

        if (resourceTextOrientation != null)
        {
            loopDefaultTextOrientation = resourceTextOrientation.Name;
        }
    }

    /// <summary>
    /// Reads the X-column layout written by GetSql and applies the paste or import offset to the
    /// points.
    /// </summary>
    private void InitializeFromSql(Designer designer, Sql.SqlElement sql, double offsetX, double offsetY)
    {
        Designer = designer;
        // An empty Uid gets a new Guid; any other value must parse as a Guid, or the Guid
        // constructor throws.
        Uid = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
        Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
        name = sql.Name;
        sequence = sql.Sequence;
        // Only the exact string "1" means true; empty or any other value means false.
        locked = (sql.X01 == "1");
        resize = (sql.X02 == "1");
        // The deserialised list replaces the default points, so the stored row must provide at
        // least two of them.
        points = Helper.PointSerializer.Deserialize(sql.Points);

        // The offset is added to each point; for example (10,20) with offset (5,-5) becomes
        // (15,15).
        for (int i = 0; i <= points.Count - 1; i++)
        {
            points[i] = new Point(points[i].X + (offsetX), points[i].Y + (offsetY));
        }
        // The combine is rebuilt from the shifted corners and the stored combined and pins
        // strings, with zero extra offset because the points already include it.
        cxCombine = new Drawing.Elements.cxCombine(designer, points[0], points[1], this, 0, 0, sql.Combined, sql.Pins, null);

        // Text that does not parse falls back to 0; for example "3" gives 3, and "" or "x" give 0.
        loopCluster = int.TryParse(sql.X10, out var parsedLoopCluster) ? parsedLoopCluster : 0;
        loopBase = sql.X11 == "1";
        // Replaces the default chosen by InitializeDefaults with the stored style name, even when
        // that stored name is empty.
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

    #region INotifyPropertyChanged

    /// <summary>
    /// Raised by both OnPropertyChanged and OnLoopPropertyChanged with the property name.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        // These names rebuild the drawing through UpdateVisual, which only builds the subgrid
        // while it does not yet exist.
        if (name == "Stretch" || name == "Sweep" || name == "ScaleX" || name == "ScaleY") UpdateVisual();
        // Every change except selection asks the designer to update this element's host.
        if (name != "Selected") Designer?.Host_Single_Update(this);

    }

    #endregion

    #region ILoopCombined

    /// <summary>
    /// The loop properties below use OnLoopPropertyChanged, so each set rebuilds the combine
    /// drawing and restyles all text layers, but does not trigger the designer host update.
    /// </summary>
    private Guid loopPid { get; set; }
    [Display(AutoGenerateField = false)]
    public Guid LoopPid
    {
        get => loopPid;
        set { loopPid = value; OnLoopPropertyChanged(nameof(LoopPid)); }
    }

    private string loopSequence {  get; set; }
    [Display(AutoGenerateField = false)]
    public string LoopSequence
    {
        get => loopSequence;
        set { loopSequence = value; OnLoopPropertyChanged(nameof(LoopSequence)); }
    }

    /// <summary>
    /// The key text goes to the key generator through RefKeyIndex, and the result is shown in
    /// Generated rather than the raw value.
    /// </summary>
    private string loopKey { get; set; }
    [System.ComponentModel.Category("Basic")]
    [System.ComponentModel.Description("Key")]
    public string LoopKey
    {
        get => loopKey;
        set { loopKey = value; OnLoopPropertyChanged(nameof(LoopKey)); }
    }
    
    private string loopCounter { get; set; }
    [System.ComponentModel.Category("Basic")]
    [System.ComponentModel.Description("Counter")]
    public string LoopCounter
    {
        get => loopCounter;
        set { loopCounter = value; OnLoopPropertyChanged(nameof(LoopCounter)); }
    }

    private string loopLabel { get; set; }
    [System.ComponentModel.Category("Basic")]
    [System.ComponentModel.Description("Label")]
    public string LoopLabel
    {
        get => loopLabel;
        set { loopLabel = value; OnLoopPropertyChanged(nameof(LoopLabel)); }
    }

    /// <summary>
    /// Not shown on any text layer; it is saved as X44 and copied to references.
    /// </summary>
    private string loopFunctionGroup { get; set; }
    [System.ComponentModel.Category("Override")]
    [System.ComponentModel.Description("Override")]
    public string LoopFunctionGroup
    {
        get => loopFunctionGroup;
        set { loopFunctionGroup = value; OnLoopPropertyChanged(nameof(LoopFunctionGroup)); }
    }

    private string loopUnique { get; set; }
    [System.ComponentModel.Category("Configuration")]
    [System.ComponentModel.Description("Label")]
    public string LoopUnique
    {
        get => loopUnique;
        set { loopUnique = value; OnLoopPropertyChanged(nameof(LoopUnique)); }
    }

    private string loopType { get; set; }
    [System.ComponentModel.Category("Configuration")]
    public string LoopType
    {
        get => loopType;
        set { loopType = value; OnLoopPropertyChanged(nameof(LoopType)); }
    }

    private string loopFunction { get; set; }
    [System.ComponentModel.Category("Configuration")]
    [System.ComponentModel.Description("Label")]
    public string LoopFunction
    {
        get => loopFunction;
        set { loopFunction = value; OnLoopPropertyChanged(nameof(LoopFunction)); }
    }

    private string loopInstallation { get; set; }
    [System.ComponentModel.Category("Configuration")]
    [System.ComponentModel.Description("Label")]
    public string LoopInstallation
    {
        get => loopInstallation;
        set { loopInstallation = value; OnLoopPropertyChanged(nameof(LoopInstallation)); }
    }

    private string loopTechnical { get; set; }
    [System.ComponentModel.Category("Configuration")]
    [System.ComponentModel.Description("Label")]
    public string LoopTechnical
    {
        get => loopTechnical;
        set { loopTechnical = value; OnLoopPropertyChanged(nameof(LoopTechnical)); }
    }

    private string loopEngraved { get; set; }
    [System.ComponentModel.Category("Configuration")]
    [System.ComponentModel.Description("Label")]
    public string LoopEngraved
    {
        get => loopEngraved;
        set { loopEngraved = value; OnLoopPropertyChanged(nameof(LoopEngraved)); }
    }

    private string loopSymbol { get; set; }
    [System.ComponentModel.Category("Configuration")]
    public string LoopSymbol
    {
        get => loopSymbol;
        set { loopSymbol = value; OnLoopPropertyChanged(nameof(LoopSymbol)); }
    }

    private string loopMark { get; set; }
    [System.ComponentModel.Category("Option")]
    [System.ComponentModel.Description("Mark")]
    public string LoopMark
    {
        get => loopMark;
        set { loopMark = value; OnLoopPropertyChanged(nameof(LoopMark)); }
    }

    /// <summary>
    /// Saved as X10 using invariant-culture text.
    /// </summary>
    private int loopCluster { get; set; }
    [System.ComponentModel.Category("Option")]

    public int LoopCluster
    {
        get => loopCluster;
        set { loopCluster = value; OnLoopPropertyChanged(nameof(LoopCluster)); }
    }
    private bool loopBase { get; set; }
    [System.ComponentModel.Category("Option")]

    public bool LoopBase
    {
        get => loopBase;
        // This setter goes through OnPropertyChanged, so it triggers the designer host update but
        // does not rebuild the drawing or restyle the text layers.
        set { loopBase = value; OnPropertyChanged(nameof(LoopBase)); }
    }

    /// <summary>
    /// Selects the text orientation tendency by name; UpdateTextOrientation does nothing when no
    /// TorLoopDefault has this name.
    /// </summary>
    private string loopDefaultTextOrientation { get; set; }
    [System.ComponentModel.Category("Style")]
    public string LoopDefaultTextOrientation
    {
        get => loopDefaultTextOrientation;
        set
        {
            loopDefaultTextOrientation = value;
            OnLoopPropertyChanged(nameof(LoopDefaultTextOrientation));
        }
    }

    private string reference { get; set; }
    [Display(AutoGenerateField = false)]
    public string Reference
    {
        get => reference;
        // Shown on the reference layer; the setter goes through OnPropertyChanged, so the layer
        // text is not refreshed until the next loop change or UpdateTextOrientation call.
        set { reference = value; OnPropertyChanged(nameof(Reference)); }
    }

    /// <summary>
    /// Not saved by GetSql; it is kept only in memory.
    /// </summary>
    private Point loopPosition { get; set; }

    [Display(AutoGenerateField = false)]
    public Point LoopPosition
    {
        get => loopPosition;
        set { loopPosition = value; OnLoopPropertyChanged(nameof(LoopPosition)); }
    }

    /// <summary>
    /// Used for the product layer text, GetXmlShort children, GetRefLoop and the edit dialog, which
    /// receives this same collection.
    /// </summary>
    private ObservableCollection<References.RefProduct> loopProducts { get; set; }
    [Display(AutoGenerateField = false)]
    public ObservableCollection<References.RefProduct> LoopProducts
    {
        get => loopProducts;
        set { loopProducts = value; OnLoopPropertyChanged(nameof(LoopProducts)); }
    }

    protected void OnLoopPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        
        // The drawing is rebuilt only after GetVisual has created the subgrid, while the text
        // restyle runs on every change.
        UpdateVisualTest();
        UpdateTextOrientation();

    }

    #endregion

    #region Combien

    // Combine stays as backdrop, text overlays are managed independently.

    public void UpdateTextOrientation()
    {
        // The style is looked up by name and must be a TorLoopDefault; if it is not found or has
        // another type, no layer is touched and the previous text stays on screen.
        var txtDefault = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == loopDefaultTextOrientation) as References.TorLoopDefault;

        if (txtDefault != null)
        {
            // The key index is filled from the page and from this component, and the key generator
            // builds the shown key from it.
            var refKey = new References.RefKeyIndex();
            refKey.InputPage(Designer.PageReference);
            refKey.InputLpComponent(this);

            // Generated is reset to "" first, so the old key is not kept when the generator call
            // runs.
            Generated = "";
            Generated = Helper.KeyGenerator.Get("LoopComponentKey", refKey);

            // Product names are joined with "/"; for example products A and B give "A/B", and no
            // products give "", which hides the layer.
            string productText = string.Join("/", loopProducts.Select(a => a.ProductName));

            // Every layer except the reference layer lets the mark override its colours and
            // decoration; the reference layer passes false.
            ApplyTextLayer(
              CanvasKey,
              TextBlockKey,
              txtDefault.KeyVisible,
              Generated,
              txtDefault.KeyFontBackground,
              txtDefault.KeyFontColor,
              txtDefault.KeyFontSize,
              txtDefault.KeyFontFamily,
              txtDefault.KeyFontStyle,
              txtDefault.KeyFontStretch,
              txtDefault.KeyFontWeight,
              txtDefault.KeyDock,
              txtDefault.KeyOffsetX,
              txtDefault.KeyOffsetY,
              txtDefault.KeyRotation,
              txtDefault.KeyFontAlign,               
              true,
              loopMark
              );

            ApplyTextLayer(
                CanvasLabel,
                TextBlockLabel,
                txtDefault.LabelVisible,
                loopLabel,
                txtDefault.LabelFontBackground,
                txtDefault.LabelFontColor,
                txtDefault.LabelFontSize,
                txtDefault.LabelFontFamily,
                txtDefault.LabelFontStyle,
                txtDefault.LabelFontStretch,
                txtDefault.LabelFontWeight,
                txtDefault.LabelDock,
                txtDefault.LabelOffsetX,
                txtDefault.LabelOffsetY,
                txtDefault.LabelRotation,
                txtDefault.LabelFontAlign,                
                true,
              loopMark
              );

            ApplyTextLayer(
              CanvasFunction,
              TextBlockFunction,
              txtDefault.FunctionVisible,
              loopFunction,
              txtDefault.FunctionFontBackground,
              txtDefault.FunctionFontColor,
              txtDefault.FunctionFontSize,
              txtDefault.FunctionFontFamily,
              txtDefault.FunctionFontStyle,
              txtDefault.FunctionFontStretch,
              txtDefault.FunctionFontWeight,
              txtDefault.FunctionDock,
              txtDefault.FunctionOffsetX,
              txtDefault.FunctionOffsetY,
              txtDefault.FunctionRotation,
              txtDefault.FunctionFontAlign,                
              true,
              loopMark
              );

            ApplyTextLayer(
              CanvasInstallation,
              TextBlockInstallation,
              txtDefault.InstallationVisible,
              loopInstallation,
              txtDefault.InstallationFontBackground,
              txtDefault.InstallationFontColor,
              txtDefault.InstallationFontSize,
              txtDefault.InstallationFontFamily,
              txtDefault.InstallationFontStyle,
              txtDefault.InstallationFontStretch,
              txtDefault.InstallationFontWeight,
              txtDefault.InstallationDock,
              txtDefault.InstallationOffsetX,
              txtDefault.InstallationOffsetY,
              txtDefault.InstallationRotation,
              txtDefault.InstallationFontAlign,                
              true,
              loopMark
              );

            ApplyTextLayer(
              CanvasTechnical,
              TextBlockTechnical,
              txtDefault.TechnicalVisible,
              loopTechnical,
              txtDefault.TechnicalFontBackground,
              txtDefault.TechnicalFontColor,
              txtDefault.TechnicalFontSize,
              txtDefault.TechnicalFontFamily,
              txtDefault.TechnicalFontStyle,
              txtDefault.TechnicalFontStretch,
              txtDefault.TechnicalFontWeight,
              txtDefault.TechnicalDock,
              txtDefault.TechnicalOffsetX,
              txtDefault.TechnicalOffsetY,
              txtDefault.TechnicalRotation,
              txtDefault.TechnicalFontAlign,
              true,
              loopMark
              );

            ApplyTextLayer(
              CanvasEngraved,
              TextBlockEngraved,
              txtDefault.EngravedVisible,
              loopEngraved,
              txtDefault.EngravedFontBackground,
              txtDefault.EngravedFontColor,
              txtDefault.EngravedFontSize,
              txtDefault.EngravedFontFamily,
              txtDefault.EngravedFontStyle,
              txtDefault.EngravedFontStretch,
              txtDefault.EngravedFontWeight,
              txtDefault.EngravedDock,
              txtDefault.EngravedOffsetX,
              txtDefault.EngravedOffsetY,
              txtDefault.EngravedRotation,
              txtDefault.EngravedFontAlign,
              true,
              loopMark
              );

            ApplyTextLayer(
              CanvasProduct,
              TextBlockProduct,
              txtDefault.ProductVisible,
              productText,
              txtDefault.ProductFontBackground,
              txtDefault.ProductFontColor,
              txtDefault.ProductFontSize,
              txtDefault.ProductFontFamily,
              txtDefault.ProductFontStyle,
              txtDefault.ProductFontStretch,
              txtDefault.ProductFontWeight,
              txtDefault.ProductDock,
              txtDefault.ProductOffsetX,
              txtDefault.ProductOffsetY,
              txtDefault.ProductRotation,
              txtDefault.ProductFontAlign,                
              true,
              loopMark
              );

            ApplyTextLayer(
              CanvasReference,
              TextBlockReference,
              txtDefault.ReferenceVisible,
              Reference,
              txtDefault.ReferenceFontBackground,
              txtDefault.ReferenceFontColor,
              txtDefault.ReferenceFontSize,
              txtDefault.ReferenceFontFamily,
              txtDefault.ReferenceFontStyle,
              txtDefault.ReferenceFontStretch,
              txtDefault.ReferenceFontWeight,
              txtDefault.ReferenceDock,
              txtDefault.ReferenceOffsetX,
              txtDefault.ReferenceOffsetY,
              txtDefault.ReferenceRotation,
              txtDefault.ReferenceFontAlign,                
              false,
              loopMark
              );

        }
    }

    /// <summary>
    /// Styles one text layer: it hides the canvas or fills the text block, applies the mark, docks
    /// and transforms the canvas, and places the text by its measured width.
    /// </summary>
    private void ApplyTextLayer(
     Canvas canvas,
     TextBlock tb,
     bool visible,
     string text,
     Brush background,
     Brush foreground,
     double fontSize,
     FontFamily fontFamily,
     FontStyle fontStyle,
     FontStretch fontStretch,
     FontWeight fontWeight,
     Enums.TextOrientation dock,
     double offsetX,
     double offsetY,
     double rotation,
     TextAlignment align,   
     bool applyMark,
     string mark)
    {
        // A hidden style or blank text collapses the canvas and returns early, so the other text
        // block settings keep their last values.
        if (!visible || string.IsNullOrWhiteSpace(text))
        {
            canvas.Visibility = Visibility.Collapsed;
            return;
        }

        // The style's colours are set first, so a matching mark can replace them below.
        tb.Background = background;
        tb.Opacity = 1;
        tb.Foreground = foreground;
        tb.FontSize = fontSize;
        tb.FontFamily = fontFamily;
        tb.FontStyle = fontStyle;
        tb.FontStretch = fontStretch;
        tb.FontWeight = fontWeight;
        tb.Text = text ?? "";
        tb.TextWrapping = TextWrapping.Wrap;
        tb.TextDecorations = null;

        // The mark is looked up by name in the cached marks; if none has that name, the style's
        // colours stay.
        if (applyMark)
        {
            var marker = Cache.G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == mark);
            if (marker != null)
            {
                tb.Foreground = marker.Stroke;
                tb.Background = marker.Fill;
                // The mark's Decoration value is turned into WPF text decorations by
                // TextDecorationConverter.
                tb.TextDecorations = Helper.TextDecorationConverter.Convert(marker.Decoration);
            }
        }

        // The dock value sets the canvas alignment inside the Grid, which places the text anchor
        // at that edge or corner.
        canvas.VerticalAlignment = Helper.AdjustPositionHelper.Vertical(dock);
        canvas.HorizontalAlignment = Helper.AdjustPositionHelper.Horizontal(dock);

        // The translation is added before the rotation, so the offset is applied first and the
        // offset position is then rotated around the canvas centre given by RenderTransformOrigin.
        var transformGroup = new TransformGroup();
        transformGroup.Children.Add(new TranslateTransform(offsetX, offsetY));
        transformGroup.Children.Add(new RotateTransform(rotation));

        canvas.RenderTransform = transformGroup;
        canvas.RenderTransformOrigin = new Point(0.5, 0.5);

        // Measuring and arranging here gives ActualWidth before the next layout pass, and the
        // placement below depends on it.
        tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        tb.Arrange(new Rect(tb.DesiredSize));
        tb.UpdateLayout();

        // The text is placed relative to the canvas origin; for a width of 40, Left gives -40 so
        // the text ends at the anchor, Center gives -20, and any other alignment gives 0.
        switch (align)
        {
            case TextAlignment.Left:
                Canvas.SetLeft(tb, -(tb.ActualWidth));
                break;
            case TextAlignment.Center:
                Canvas.SetLeft(tb, -(tb.ActualWidth / 2.0));
                break;
            default:
                Canvas.SetLeft(tb, 0);
                break;
        }

        // Set last, so a layer collapsed by an earlier call is shown again once it has visible
        // text.
        canvas.Visibility = Visibility.Visible;
    }
    #endregion
}
