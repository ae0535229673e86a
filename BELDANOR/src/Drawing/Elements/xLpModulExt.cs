/*
 * Represents a resizable rectangular loop module on a Designer surface. Two corner points define a
 * Viewbox that stretches a cxCombine of pins and ports, and seven text layers are overlaid on top.
 * State comes either from a stored SqlElement shifted by an offset, or from two points and a list
 * of child elements. GetSql writes it back, packing flags and loop settings into the X columns and
 * the combined children into compressed Base64. Text layers are styled from the cached
 * TorLoopDefault whose Name matches LoopDefaultTextOrientation, with an optional mark override,
 * and linking runs through a port picker on double click. GetVisual must run before UpdateVisual,
 * because the sub grid is placed inside the Viewbox that GetVisual creates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Cache;
using BELDANOR.Converters;
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;

namespace BELDANOR.Drawing.Elements;

/// <summary>
/// Uses the CustomDropDownLoop editor for LoopDefaultTextOrientation. Among the public properties,
/// only LoopCluster and LoopDefaultTextOrientation lack the Display(AutoGenerateField = false)
/// opt-out.
/// </summary>
[Editor("LoopDefaultTextOrientation", typeof(CustomDropDownLoop))]
public class xLpModulExt : INotifyPropertyChanged, ISelect, IElement, ILoopCombined, ILoopSave, ILoopCluster,
  ILoopReference, ICombiend
{
  /// <summary>
  /// Owning designer, used for Pid, host and selection refreshes, undo records and loop port
  /// lookups. Both constructors set it.
  /// </summary>
  private Designer Designer;

  /// <summary>
  /// Defaults run first, so every value InitializeFromSql does not read keeps its default, for
  /// example LoopPid, LoopSequence and Reference.
  /// </summary>
  public xLpModulExt(Designer designer, SqlElement sql, double offsetX, double offsetY)
  {
    InitializeDefaults();

    InitializeFromSql(designer, sql, offsetX, offsetY);
  }

  /// <summary>
  /// Builds a new module from two corner points and the child elements it groups. The default
  /// points and empty cxCombine from InitializeDefaults are replaced, and dX and dY go only to
  /// cxCombine, while the corner points are stored unshifted.
  /// </summary>
  public xLpModulExt(Designer designer, Point p1, Point p2, List<SqlElement> sqlElements, double dX, double dY)
  {
    InitializeDefaults();

    Designer = designer;

    points = new List<Point> { new(p1.X + 0, p1.Y + 0), new(p2.X + 0, p2.Y + 0) };

    cxCombine = new cxCombine(designer, p1, p2, this, sqlElements, dX, dY);
  }

  [Display(AutoGenerateField = false)] public Host Host { get; set; }

  [Display(AutoGenerateField = false)] public UIElement Visual { get; set; }

  /// <summary>
  /// Null while no handles are shown; MovePoints_Add and MovePoints_Remove toggle it.
  /// </summary>
  [Display(AutoGenerateField = false)] public List<MovePoint> MovePoints { get; set; }

  /// <summary>
  /// Outer container, assembled once by GetVisual; null means the visual tree has not been built
  /// yet.
  /// </summary>
  [Display(AutoGenerateField = false)]
  private Grid Grid { get; set; }

  [Display(AutoGenerateField = false)]
  private Viewbox Box { get; set; }

  /// <summary>
  /// Holds cxCombine.Visual inside Box; UpdateVisual creates it once and UpdateVisualTest refills
  /// it.
  /// </summary>
  [Display(AutoGenerateField = false)]
  private Grid Subgrid { get; set; }

  /// <summary>
  /// Passed to every move handle as its colour.
  /// </summary>
  [Display(AutoGenerateField = false)] public Brush Coloring { get; set; } = Brushes.Fuchsia;

  /// <summary>
  /// The LoopLink texts cache values copied from the linked module by SetLoopLink and emptied by
  /// ClearLoopLink. GetSql does not write them.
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

  /// <summary>
  /// Copied into RefLpModulExt.Generated by GetRefLoop; the Key text layer shows LoopLinkGenerated
  /// instead.
  /// </summary>
  [Display(AutoGenerateField = false)] public string Generated { get; set; } = "";

  /// <summary>
  /// Each text layer is a Canvas holding one TextBlock. They are created with the object, so
  /// UpdateTextOrientation can style them even before GetVisual puts them in the Grid.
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

  private Canvas CanvasReference { get; set; } = new Canvas();

  private TextBlock TextBlockReference { get; set; } = new TextBlock();

  /// <summary>
  /// Builds or refreshes the visual. Rect normalises the corners, so points (100,80) and (40,20)
  /// give left 40, top 20, width 60 and height 60. Box is resized on every call, but the Grid and
  /// its children are assembled only once.
  /// </summary>
  public void GetVisual()
  {
    var originalRect = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));

    var left = originalRect.Left;
    var top = originalRect.Top;

    if (Box == null) Box = new Viewbox();

    // Fill stretches the sub grid, which is sized once at creation, to the current rectangle, so a
    // resize scales the children instead of laying them out again.
    Box.Stretch = Stretch.Fill;
    Box.Height = originalRect.Height;
    Box.Width = originalRect.Width;
    Box.Margin = new Thickness(0, 0, 0, 0);

    if (Grid == null)
    {
      Grid = new Grid();

      // Box is added first, so the text canvases added after it draw on top of the module content.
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
      
      // Styles the text layers on first build; later changes arrive through OnLoopPropertyChanged.
      UpdateTextOrientation();
    }

    // Must come after Box exists, since UpdateVisual places the sub grid in Box.Child.
    UpdateVisual();

    // Placement uses attached Canvas coordinates, so the Grid lands at the corner only when its
    // parent is a Canvas. Any earlier render transform is reset.
    Canvas.SetLeft(Grid, left);
    Canvas.SetTop(Grid, top);
    Grid.RenderTransform = Transform.Identity;

    Visual = Grid;
  }

  /// <summary>
  /// GetPath, GetMouse and GetHost each return the same rectangle path between the two corner
  /// points.
  /// </summary>
  public Path GetPath()
  {
    return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
  }

  public Path GetMouse()
  {
    return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
  }

  public Path GetHost()
  {
    return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
  }

  /// <summary>
  /// Takes the min and max over every point, so the result covers any corner order and any points
  /// beyond the first two.
  /// </summary>
  public Rect GetBounds()
  {
    var minX = points.Min(p => p.X);
    var minY = points.Min(p => p.Y);
    var maxX = points.Max(p => p.X);
    var maxY = points.Max(p => p.Y);

    return new Rect(new Point(minX, minY), new Point(maxX, maxY));
  }

  public XElement GetXml()
  {
    // Full XML form, built from the same row that GetSql produces.
    return GetSql().GetXElement();
  }

  public XElement GetXmlShort()
  {
    var sql = GetSql();
    return XmlDrawingSerializerHelper.GetShortXElement(sql);
  }

  /// <summary>
  /// InitializeFromSql reads these columns back. Booleans become "1" or an empty string, and an
  /// empty Gid becomes an empty string. LoopCluster uses the invariant culture, so 12 is written as
  /// "12" whatever the locale.
  /// </summary>
  public SqlElement GetSql()
  {
    var sql = new SqlElement
    {
      Type = Type,
      Pid = Designer.Pid,
      Uid = Uid.ToString(),
      Gid = Gid == Guid.Empty ? "" : Gid.ToString(),
      Name = name,
      Points = PointSerializer.Serialize(points),
      Sequence = sequence,
      X01 = locked ? "1" : "",
      X02 = resize ? "1" : "",
      X10 = loopCluster.ToString(CultureInfo.InvariantCulture),
      X11 = loopLink,
      X20 = loopDefaultTextOrientation
    };

    // The grouped children, pins and ports are each compressed to Base64 and passed back to
    // cxCombine on load.
    var (combinedGroup, combinedPins, combinedPorts) = cxCombine.GetSqlShortLoops();
    sql.Combined = CompressionHelper.XElementToCompressedBase64(combinedGroup);
    sql.Pins = CompressionHelper.XElementToCompressedBase64(combinedPins);
    sql.Ports = CompressionHelper.XElementToCompressedBase64(combinedPorts);

    return sql;
  }

  /// <summary>
  /// Builds the reference model used for loop resolution. It holds the module's identity and
  /// settings, plus one RefLpPin per pin child and one RefLpPort per port child, each pointing back
  /// to the module as Parent. LoopHelper derives LoopLocation from the corner points.
  /// </summary>
  public RefLoop GetRefLoop()
  {
    var modul = new RefLpModulExt
    {
      Pid = Designer.Pid,
      Uid = Uid,
      Generated = Generated,
      LoopCluster = loopCluster,
      LoopLink = loopLink,
      LoopLocation = LoopHelper.GetLocation(points),
      Sequence = sequence
    };

    foreach (var cxPin in cxCombine.Combiens.OfType<cxLpPin>())
    {
      var loopPin = cxPin.GetRefLoop() as RefLpPin;
      loopPin.Parent = modul;
      modul.LoopPins.Add(loopPin);
    }

    foreach (var cxPort in cxCombine.Combiens.OfType<cxLpPort>())
    {
      var loopPort = cxPort.GetRefLoop() as RefLpPort;

      loopPort.Parent = modul;

      modul.LoopPorts.Add(loopPort);
    }

    return modul;
  }

  /// <summary>
  /// Applies resolved loop data back onto this module. Ports and pins are matched by list position,
  /// not identity, and only up to the shorter list: with three ports and two references, the third
  /// port keeps its previous state. A null reference changes nothing.
  /// </summary>
  public void SetRefLoop(RefLpModulExt refLoop)
  {
    if (refLoop == null) return;

    loopLink = refLoop.LoopLink;

    var cxPorts = cxCombine.Combiens.OfType<cxLpPort>().ToList();
    var refPorts = refLoop.LoopPorts.OfType<RefLpPort>().ToList();

    var count = Math.Min(cxPorts.Count, refPorts.Count);

    for (var i = 0; i < count; i++) cxPorts[i].SetRefLoop(refPorts[i]);

    var cxPins = cxCombine.Combiens.OfType<cxLpPin>().ToList();
    var refPins = refLoop.LoopPins.OfType<RefLpPin>().ToList();

    var countPin = Math.Min(cxPins.Count, refPins.Count);

    for (var i = 0; i < countPin; i++) cxPins[i].SetRefLoop(refPins[i]);
  }

  public void Clear()
  {
    // Written through the backing field, so no PropertyChanged is raised for LoopLink and no
    // redraw follows.
    loopLink = "";

    ClearLoopLink();
    ClearLoopPorts();
  }

  /// <summary>
  /// Creates the sub grid once, fills it with cxCombine's visual and sizes it to the corner
  /// rectangle; later calls do nothing. Box must already exist, which GetVisual ensures.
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

      var originalRect = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));

      Subgrid.Height = originalRect.Height;
      Subgrid.Width = originalRect.Width;
    }
  }

  /// <summary>
  /// After a loop property change, asks cxCombine to update and re-adds its visual. Does nothing
  /// before UpdateVisual has created the sub grid.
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

  public void Host_Add()
  {
    // Creates the host only once, in fill mode; repeated calls keep the existing one.
    if (Host == null) Host = new Host(Designer, this, true, HostMode.Fill);
  }

  public void Host_Remove()
  {
    // Clearing the reference after removal lets a later Host_Add build a fresh host.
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

  /// <summary>
  /// Opens the port picker and applies its result. The picker can return a "Clear" request, a set
  /// of selected ports, or both. The clear branch runs first, so a clear followed by selected ports
  /// ends with a fresh link.
  /// </summary>
  public void Host_DoubleClick()
  {
    try
    {
      var refPorts = new ObservableCollection<RefLpPort>();

      // The empty collection created above is replaced by the designer's list of available ports.
      refPorts = Designer.Loops_GetPorts();

      var details = new ShareWindow();

      var selectedItems = new ObservableCollection<RefLpPort>();

      new LpPortPicker(ref details, ref refPorts, ref selectedItems).ShowDialog();

      var success = false;

      // Snapshot of the element's XML before any change, recorded as the undo state.
      var from = Designer.Board_Element_GetXml(this);

      if (details.Share1 == "Clear")
      {
        loopLink = "";

        ClearLoopLink();
        ClearLoopPorts();

        success = true;
      }

      // Selecting ports replaces the cached link texts. The link uid is taken from the first
      // selected port's parent when that parent is a RefLpModul; otherwise loopLink stays empty.
      if (selectedItems.Count() > 0)
      {
        loopLink = "";

        ClearLoopLink();

        var fLoop = selectedItems.FirstOrDefault();

        if (fLoop.Parent != null)
          if (fLoop.Parent is RefLpModul fLoopItem)
            loopLink = fLoopItem.Uid.ToString();


        var cxCombines = new List<cxLpPort>();
        cxCombines = cxCombine.Combiens.OfType<cxLpPort>().ToList();

        // Own ports receive the selections in order, up to the shorter count: picking four ports
        // for a module with two ports links only the first two.
        var count = Math.Min(selectedItems.Count(), cxCombines.Count());

        for (var i = 0; i < count; i++) cxCombines[i].SetFullLoopLink(selectedItems[i]);


        success = true;
      }

      // One undo step is opened and the pre-change XML recorded before the designer resolves all
      // loop references again.
      if (success)
      {
        Designer.TrashService.NewIndex();
        Designer.TrashService.Add(Uid, GetType(), TashFunction.Update, "", from, typeof(XElement));

        Designer.Loops_References(true);
      }
    }
    catch (Exception e)
    {
      // Any failure is shown in an error dialog instead of leaving the click handler.
      _ = CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), e.ToString(),
        MessageBoxButton.OK, MessageBoxStyle.Error);
    }
  }

  /// <summary>
  /// Creates one handle per point, coloured by Coloring and resizable according to Resize, and
  /// subscribes to each so that drags flow back into Points. Does nothing when handles already
  /// exist.
  /// </summary>
  public void MovePoints_Add()
  {
    if (MovePoints == null)
    {
      MovePoints = new List<MovePoint>();

      for (var i = 0; i < Points.Count; i++)
      {
        var movePoint = new MovePoint(Designer, this, Coloring, resize, Points[i], true);
        MovePoints.Add(movePoint);

        movePoint.MovePoint_Add();

        movePoint.PropertyChanged += MovePoints_Changed;
      }
    }
  }

  public void MovePoints_Remove()
  {
    if (MovePoints != null)
    {
      foreach (var movePoint in MovePoints)
      {
        movePoint.PropertyChanged -= MovePoints_Changed;

        movePoint.MovePoint_Remove();
      }

      MovePoints = null;
    }
  }

  /// <summary>
  /// Moves the handles to the current points by index. The handler is detached while each Position
  /// is set, so this programmatic move does not re-enter MovePoints_Changed and write back to
  /// Points.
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
  /// On a handle drag, copies every handle position into Points by index. This mutates the list in
  /// place, bypassing the Points setter and its notification. It then refreshes the host, raises
  /// Size and asks the designer to update this host and the selection points.
  /// </summary>
  private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName == "Position")
    {
      for (var i = 0; i < MovePoints.Count; i++) Points[i] = MovePoints[i].Position;

      Host_Update();

      OnPropertyChanged("Size");

      Designer?.Host_Single_Update(this);

      Designer?.Selection_Points_Update();
    }
  }

  public void Remove()
  {
  }

  #region INTERFACE

  #region IBase

  /// <summary>
  /// InitializeFromSql keeps a stored Uid and generates a new Guid only when the row has none.
  /// </summary>
  [ReadOnly(true)]
  [Display(AutoGenerateField = false)]
  public Guid Uid { get; set; }

  /// <summary>
  /// Guid.Empty means no group and is stored as an empty string.
  /// </summary>
  [ReadOnly(true)]
  [Display(AutoGenerateField = false)]
  public Guid Gid { get; set; }

  [Display(AutoGenerateField = false)] public xType Type { get; set; }

  [Display(AutoGenerateField = false)] public cxCombine cxCombine { get; set; }

  [Display(AutoGenerateField = false)]
  public xUpdateType UpdateType { get; set; }

  /// <summary>
  /// The lower-case private properties are backing stores. Writing them directly, as the
  /// initialisers and loop handlers do, skips the notifications of their public counterparts.
  /// </summary>
  private string name { get; set; }

  [Display(AutoGenerateField = false)]
  public string Name
  {
    get => name;
    set
    {
      name = value;
      OnPropertyChanged(nameof(Name));
    }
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

  private bool resize { get; set; }

  [Display(AutoGenerateField = false)]
  public bool Resize
  {
    get => resize;
    set
    {
      resize = value;
      OnPropertyChanged(nameof(Resize));
    }
  }

  private int sequence { get; set; }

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

  #endregion

  #region IElement

  /// <summary>
  /// points[0] and points[1] are read as the opposite corners of the rectangle.
  /// </summary>
  private List<Point> points { get; set; }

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

  #endregion

  /// <summary>
  /// Resets the element to a fresh state: a new Uid, no group, a zero-width default rectangle from
  /// (0,25) to (0,50) and an empty cxCombine. The text orientation defaults to the first
  /// TorLoopDefault in the cached resources, or to empty when there is none.
  /// </summary>
  private void InitializeDefaults()
  {
    Uid = Guid.NewGuid();
    Gid = Guid.Empty;
    Type = xType.xLpModulExt;
    name = "";
    selected = false;
    locked = false;
    resize = false;
    sequence = 0;
    points = new List<Point>();
    points.Add(new Point(0, 25));
    points.Add(new Point(0, 50));
    cxCombine = new cxCombine();
    loopPid = Guid.Empty;
    loopSequence = "";
    loopLink = "";
    loopCluster = 0;
    Reference = "";
    loopPosition = new Point(0, 0);

    loopDefaultTextOrientation = "";

    var first = G_CacheResources.G.xItemResourceTextOrientations.Tendencies
      .OfType<TorLoopDefault>()
      .FirstOrDefault();

    if (first != null) loopDefaultTextOrientation = first.Name;
  }

  /// <summary>
  /// Reads the columns that GetSql writes. Each stored point is shifted by the offset, so (10,20)
  /// with offset (5,5) becomes (15,25). cxCombine is then rebuilt from the shifted first two points
  /// and the three compressed blobs.
  /// </summary>
  private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
  {
    Designer = designer;

    // A non-empty Uid or Gid must be a valid Guid string, because new Guid throws otherwise.
    Uid = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
    Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);

    name = sql.Name;
    sequence = sql.Sequence;
    locked = sql.X01 == "1";
    resize = sql.X02 == "1";

    points = PointSerializer.Deserialize(sql.Points);
    for (var i = 0; i < points.Count; i++) points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);

    cxCombine = new cxCombine(designer, points[0], points[1], this, 0, 0, sql.Combined, sql.Pins, sql.Ports);

    // An unparsable or empty X10 gives cluster 0.
    loopCluster = int.TryParse(sql.X10, out var value) ? value : 0;
    loopLink = sql.X11;
    loopDefaultTextOrientation = sql.X20;
  }

  #endregion

  #region INotifyPropertyChanged Members

  public event PropertyChangedEventHandler PropertyChanged;

  /// <summary>
  /// Raises the event, redraws for the scaling names, and asks the designer to refresh this
  /// element's host for every name except Selected.
  /// </summary>
  protected void OnPropertyChanged(string name)
  {
    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

    if (name == "Stretch" || name == "Sweep" || name == "ScaleX" || name == "ScaleY")
      UpdateVisual();

    if (name != nameof(Selected))
      Designer?.Host_Single_Update(this);
  }

  #endregion

  #region LOOPS

  #region ILoopSave

  /// <summary>
  /// GetSql does not write LoopPid or LoopSequence, so a restored element gets their defaults.
  /// </summary>
  private Guid loopPid { get; set; }

  [Display(AutoGenerateField = false)]
  public Guid LoopPid
  {
    get => loopPid;
    set
    {
      loopPid = value;
      OnLoopPropertyChanged(nameof(LoopPid));
    }
  }

  private string loopSequence { get; set; }

  [Display(AutoGenerateField = false)]
  public string LoopSequence
  {
    get => loopSequence;
    set
    {
      loopSequence = value;
      OnLoopPropertyChanged(nameof(LoopSequence));
    }
  }

  /// <summary>
  /// Uid string of the linked module, persisted as X11 and set from the port picker.
  /// </summary>
  private string loopLink { get; set; }

  [Display(AutoGenerateField = false)]
  [Category("Basic")]
  public string LoopLink
  {
    get => loopLink;
    set
    {
      loopLink = value;

      OnLoopPropertyChanged(nameof(LoopLink));
    }
  }

  #endregion

  #region ILoopCluster

  /// <summary>
  /// Persisted as X10.
  /// </summary>
  private int loopCluster { get; set; }

  [Category("Option")]
  public int LoopCluster
  {
    get => loopCluster;
    set
    {
      loopCluster = value;

      OnLoopPropertyChanged(nameof(LoopCluster));
    }
  }

  /// <summary>
  /// Name of the TorLoopDefault that styles the text layers, persisted as X20. A name with no
  /// matching entry leaves the layers as they were.
  /// </summary>
  private string loopDefaultTextOrientation { get; set; }

  [Category("Style")]
  public string LoopDefaultTextOrientation
  {
    get => loopDefaultTextOrientation;
    set
    {
      loopDefaultTextOrientation = value;

      OnLoopPropertyChanged(nameof(LoopDefaultTextOrientation));
    }
  }

  public void ClearLoopLink()
  {
    // Empties all eleven cached link texts. It runs from Clear, from SetLoopLink with null, and
    // before a newly picked link.
    LoopLinkKey = "";
    LoopLinkCounter = "";
    LoopLinkLabel = "";
    LoopLinkType = "";
    LoopLinkFunction = "";
    LoopLinkInstallation = "";
    LoopLinkTechnical = "";
    LoopLinkEngraved = "";
    LoopLinkSymbol = "";
    LoopLinkMark = "";
    LoopLinkGenerated = "";
  }

  /// <summary>
  /// Asks each own port to drop its full loop link; the module's loopLink is left to the caller.
  /// </summary>
  public void ClearLoopPorts()
  {
    var cxPorts = new List<cxLpPort>();

    cxPorts = cxCombine.Combiens.OfType<cxLpPort>().ToList();

    for (var i = 0; i < cxPorts.Count(); i++) cxPorts[i].ClearFullLoopLink();
  }

  /// <summary>
  /// Copies the linked module's loop texts, turning nulls into empty strings; a null module clears
  /// them instead. These setters raise no notification, so they do not redraw by themselves.
  /// </summary>
  public void SetLoopLink(RefLpModul modul)
  {
    if (modul == null)
    {
      ClearLoopLink();
      return;
    }

    LoopLinkKey = modul.LoopKey ?? "";
    LoopLinkCounter = modul.LoopCounter ?? "";
    LoopLinkLabel = modul.LoopLabel ?? "";
    LoopLinkType = modul.LoopType ?? "";
    LoopLinkFunction = modul.LoopFunction ?? "";
    LoopLinkInstallation = modul.LoopInstallation ?? "";
    LoopLinkTechnical = modul.LoopTechnical ?? "";
    LoopLinkEngraved = modul.LoopEngraved ?? "";
    LoopLinkSymbol = modul.LoopSymbol ?? "";
    LoopLinkMark = modul.LoopMark ?? "";
    LoopLinkGenerated = modul.Generated ?? "";
  }

  #endregion

  #region ILoopReference

  /// <summary>
  /// Text for the Reference layer. It notifies through OnPropertyChanged, not
  /// OnLoopPropertyChanged, so a change does not restyle the text layers by itself.
  /// </summary>
  private string reference { get; set; }

  [Display(AutoGenerateField = false)]
  public string Reference
  {
    get => reference;
    set
    {
      reference = value;
      OnPropertyChanged(nameof(Reference));
    }
  }

  private Point loopPosition { get; set; }

  [Display(AutoGenerateField = false)]
  public Point LoopPosition
  {
    get => loopPosition;
    set
    {
      loopPosition = value;

      OnLoopPropertyChanged(nameof(LoopPosition));
    }
  }

  /// <summary>
  /// Loop settings take this path. Besides raising the event, it rebuilds the sub grid and restyles
  /// all text layers, but unlike OnPropertyChanged it does not notify the designer.
  /// </summary>
  protected void OnLoopPropertyChanged(string name)
  {
    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

    UpdateVisualTest();
    UpdateTextOrientation();
  }

  /// <summary>
  /// Looks up the orientation entry by Name; when it is missing or not a TorLoopDefault, the layers
  /// keep their last state. Each of the seven layers pulls its own style values and shares the same
  /// LoopLinkMark.
  /// </summary>
  public void UpdateTextOrientation()
  {
    if (G_CacheResources.G.xItemResourceTextOrientations.Tendencies
          .FirstOrDefault(x => x.Name == loopDefaultTextOrientation) is not TorLoopDefault fLoopTo)
      return;

    // The Key layer shows LoopLinkGenerated, not LoopLinkKey.
    ApplyTextLayer(
      CanvasKey, TextBlockKey,
      fLoopTo.KeyVisible, LoopLinkGenerated, fLoopTo.KeyFontBackground, fLoopTo.KeyFontColor,
      fLoopTo.KeyFontSize, fLoopTo.KeyFontFamily, fLoopTo.KeyFontStyle, fLoopTo.KeyFontStretch, fLoopTo.KeyFontWeight,
      fLoopTo.KeyDock, fLoopTo.KeyOffsetX, fLoopTo.KeyOffsetY, fLoopTo.KeyRotation, fLoopTo.KeyFontAlign, true,
      LoopLinkMark);

    ApplyTextLayer(
      CanvasLabel, TextBlockLabel,
      fLoopTo.LabelVisible, LoopLinkLabel, fLoopTo.LabelFontBackground, fLoopTo.LabelFontColor,
      fLoopTo.LabelFontSize, fLoopTo.LabelFontFamily, fLoopTo.LabelFontStyle, fLoopTo.LabelFontStretch,
      fLoopTo.LabelFontWeight,
      fLoopTo.LabelDock, fLoopTo.LabelOffsetX, fLoopTo.LabelOffsetY, fLoopTo.LabelRotation, fLoopTo.LabelFontAlign,
      true,
      LoopLinkMark);

    ApplyTextLayer(
      CanvasFunction, TextBlockFunction,
      fLoopTo.FunctionVisible, LoopLinkFunction, fLoopTo.FunctionFontBackground, fLoopTo.FunctionFontColor,
      fLoopTo.FunctionFontSize, fLoopTo.FunctionFontFamily, fLoopTo.FunctionFontStyle, fLoopTo.FunctionFontStretch,
      fLoopTo.FunctionFontWeight,
      fLoopTo.FunctionDock, fLoopTo.FunctionOffsetX, fLoopTo.FunctionOffsetY, fLoopTo.FunctionRotation,
      fLoopTo.FunctionFontAlign, true,
      LoopLinkMark);

    ApplyTextLayer(
      CanvasInstallation, TextBlockInstallation,
      fLoopTo.InstallationVisible, LoopLinkInstallation, fLoopTo.InstallationFontBackground,
      fLoopTo.InstallationFontColor,
      fLoopTo.InstallationFontSize, fLoopTo.InstallationFontFamily, fLoopTo.InstallationFontStyle,
      fLoopTo.InstallationFontStretch, fLoopTo.InstallationFontWeight,
      fLoopTo.InstallationDock, fLoopTo.InstallationOffsetX, fLoopTo.InstallationOffsetY,
      fLoopTo.InstallationRotation, fLoopTo.InstallationFontAlign, true,
      LoopLinkMark);

    ApplyTextLayer(
      CanvasTechnical, TextBlockTechnical,
      fLoopTo.TechnicalVisible, LoopLinkTechnical, fLoopTo.TechnicalFontBackground, fLoopTo.TechnicalFontColor,
      fLoopTo.TechnicalFontSize, fLoopTo.TechnicalFontFamily, fLoopTo.TechnicalFontStyle, fLoopTo.TechnicalFontStretch,
      fLoopTo.TechnicalFontWeight,
      fLoopTo.TechnicalDock, fLoopTo.TechnicalOffsetX, fLoopTo.TechnicalOffsetY, fLoopTo.TechnicalRotation,
      fLoopTo.TechnicalFontAlign, true,
      LoopLinkMark);

    ApplyTextLayer(
      CanvasEngraved, TextBlockEngraved,
      fLoopTo.EngravedVisible, LoopLinkEngraved, fLoopTo.EngravedFontBackground, fLoopTo.EngravedFontColor,
      fLoopTo.EngravedFontSize, fLoopTo.EngravedFontFamily, fLoopTo.EngravedFontStyle, fLoopTo.EngravedFontStretch,
      fLoopTo.EngravedFontWeight,
      fLoopTo.EngravedDock, fLoopTo.EngravedOffsetX, fLoopTo.EngravedOffsetY, fLoopTo.EngravedRotation,
      fLoopTo.EngravedFontAlign, true,
      LoopLinkMark);

    // The Reference layer shows this element's own Reference text rather than a linked value.
    ApplyTextLayer(
      CanvasReference, TextBlockReference,
      fLoopTo.ReferenceVisible, Reference, fLoopTo.ReferenceFontBackground, fLoopTo.ReferenceFontColor,
      fLoopTo.ReferenceFontSize, fLoopTo.ReferenceFontFamily, fLoopTo.ReferenceFontStyle, fLoopTo.ReferenceFontStretch,
      fLoopTo.ReferenceFontWeight,
      fLoopTo.ReferenceDock, fLoopTo.ReferenceOffsetX, fLoopTo.ReferenceOffsetY, fLoopTo.ReferenceRotation,
      fLoopTo.ReferenceFontAlign, true,
      LoopLinkMark);
  }

  /// <summary>
  /// Styles one canvas and text block pair. Hidden or blank text collapses the canvas and leaves
  /// the earlier styling untouched.
  /// </summary>
  private void ApplyTextLayer(Canvas canvas, TextBlock tb, bool visible, string text,
    Brush background, Brush foreground, double fontSize, FontFamily fontFamily,
    FontStyle fontStyle, FontStretch fontStretch, FontWeight fontWeight,
    TextOrientation dock, double offsetX, double offsetY, double rotation,
    TextAlignment align, bool applyMark, string mark)
  {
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

    // A mark whose Name matches overrides the configured colours with the mark's stroke and fill
    // and adds its decoration; with no match the configured style stays.
    if (applyMark)
      if (G_CacheResources.G.xItemResourceMark.Marks
            .FirstOrDefault(x => x.Name == mark) is { } m)
      {
        tb.Foreground = m.Stroke;
        tb.Background = m.Fill;
        tb.TextDecorations = TextDecorationConverter.Convert(m.Decoration);
      }

    // The dock decides where the canvas sits within the Grid.
    canvas.VerticalAlignment = AdjustPositionHelper.Vertical(dock);
    canvas.HorizontalAlignment = AdjustPositionHelper.Horizontal(dock);

    // TransformGroup applies its children in order, so the offset is applied first and then the
    // rotation, around the canvas centre.
    var transformGroup = new TransformGroup();
    transformGroup.Children.Add(new TranslateTransform(offsetX, offsetY));
    transformGroup.Children.Add(new RotateTransform(rotation));

    canvas.RenderTransform = transformGroup;
    canvas.RenderTransformOrigin = new Point(.5, .5);

    // Measuring with unlimited space and then arranging gives the text block its natural width
    // now, so ActualWidth is valid below.
    tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
    tb.Arrange(new Rect(tb.DesiredSize));
    tb.UpdateLayout();

    // Positions the text relative to the canvas anchor. For text 40 wide, Left gives -40 so it
    // ends at the anchor, Center gives -20 so it straddles it, and any other value starts at the
    // anchor.
    switch (align)
    {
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

    canvas.Visibility = Visibility.Visible;
  }

  #endregion

  #endregion
}
