/*
 * Implements a three-point curve element for the designer. It is built either from two points or
 * from a stored SqlElement, and GetSql packs the same state back into the X01 to X06 text columns
 * that InitializeFromSql reads. Style and geometry sit in private fields behind properties that
 * raise PropertyChanged through OnPropertyChanged, which also asks the designer to refresh this
 * element. While the element is being edited, a Host and one MovePoint per point can be attached.
 * Dragging a MovePoint copies its position back into Points and refreshes the host and the
 * designer.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements;

[Editor("Stroke", typeof(CustomColorPicker))]
public class xCurve : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
{
    private Designer Designer;
    /// <summary>
    /// Coloring is only handed to each MovePoint created in MovePoints_Add, and GetSql does not
    /// store it.
    /// </summary>
    [Display(AutoGenerateField = false)] public Brush Coloring { get; set; } = Brushes.Red;

    // New
    public xCurve(Designer designer, Point p1, Point p2)
    {
        // InitializeWithPoints assigns every field that InitializeDefaults set, so the two default
        // points are replaced by three.
        InitializeDefaults();
        InitializeWithPoints(designer, p1, p2);
    }

    //Sql
    public xCurve(Designer designer, SqlElement sql, double offsetX, double offsetY)
    {
        InitializeDefaults();
        // InitializeFromSql assigns every field except selected, which keeps the false set by
        // InitializeDefaults.
        InitializeFromSql(designer, sql, offsetX, offsetY);
    }

    /// <summary>
    /// A new Uid is generated on every construction, including loading from a SqlElement, and
    /// GetSql writes Uid as an empty string.
    /// </summary>
    [ReadOnly(true)] [Display(AutoGenerateField = false)] public Guid Uid { get; set; }
    /// <summary>
    /// Guid.Empty stands for no group; it is stored as an empty string and read back the same way.
    /// </summary>
    [ReadOnly(true)] [Display(AutoGenerateField = false)] public Guid Gid { get; set; }
    [Display(AutoGenerateField = false)] public xType Type { get; set; }
    [Display(AutoGenerateField = false)] public xUpdateType UpdateType { get; set; }

    private string name { get; set; }
    private bool selected { get; set; }

    // Basic
    private bool locked { get; set; }

    // Style
    private double opacity { get; set; }
    private double thickness { get; set; }
    private Brush stroke { get; set; }
    private string dash { get; set; }
    private PenLineCap cap { get; set; }

    // Hidden
    private int sequence { get; set; }
    /// <summary>
    /// GetVisual, GetPath and GetHost read only entries 0, 1 and 2, while GetMouse and GetBounds
    /// use every entry.
    /// </summary>
    private List<Point> points { get; set; }

    /// <summary>
    /// Every public setter below goes through OnPropertyChanged, so changing any of them except
    /// Selected also calls Designer.Host_Single_Update.
    /// </summary>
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
    public double Thickness
    {
        get
        {
            return thickness;
        }

        set
        {
            thickness = value;
            OnPropertyChanged("Thickness");
        }
    }
    [Category("Style")]
    public Brush Stroke
    {
        get
        {
            return stroke;
        }

        set
        {
            stroke = value;
            OnPropertyChanged("Stroke");
        }
    }
    [Category("Style")]
    public string Dash
    {
        get
        {
            return dash;
        }

        set
        {
            dash = value;
            OnPropertyChanged("Dash");
        }
    }
    [Category("Style")]
    public PenLineCap Cap
    {
        get
        {
            return cap;
        }

        set
        {
            cap = value;
            OnPropertyChanged("Cap");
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
    public List<Point> Points
    {
        get
        {
            return points;
        }

        set
        {
            points = value;
            OnPropertyChanged("Points");
        }
    }

    // Visuals
    [Display(AutoGenerateField = false)] public Host Host { get; set; }
    [Display(AutoGenerateField = false)] public UIElement Visual { get; set; }
    [Display(AutoGenerateField = false)] public List<MovePoint> MovePoints { get; set; }

    // Defaults
    private void InitializeDefaults()
    {
        Uid = Guid.NewGuid();
        Gid = Guid.Empty;
        Type = xType.xCurve;

        name = "";

        selected = false;

        // Basic
        locked = false;

        // Style
        opacity = 1;
        thickness = 1;
        stroke = Brushes.Black;
        // The value "0" means a solid line, because GetVisual only sets StrokeDashArray when dash
        // differs from "0".
        dash = "0";
        cap = PenLineCap.Round;

        // Hidden
        sequence = 0;
        points = new List<Point>();
        points.Add(new Point(0, 25));
        points.Add(new Point(0, 50));
    }

    // SQL
    private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
    {
        this.Designer = designer;

        Uid = Guid.NewGuid();
        // An empty stored Gid becomes Guid.Empty, mirroring the conversion in GetSql.
        Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
        Type = xType.xCurve;

        name = sql.Name;

        // Basic
        locked = (sql.X01 == "1");

        // Style
        opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
        // Opacity and thickness are parsed with the invariant culture, matching GetSql, so a
        // stored "0.5" reads back as 0.5 whatever the machine's locale.
        thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
        stroke = BrushSerializer.Deserialize(sql.X04);
        dash = sql.X05;
        cap = PenSettingsSerializer.DeserializePenLineCap(sql.X06);

        // Hidden
        sequence = sql.Sequence;
        points = PointSerializer.Deserialize(sql.Points);

        // Offset
        for (int i = 0; i < points.Count; i++)
        {
            // Every loaded point is shifted by the offset; for example, (10,20) with offset (5,-5)
            // becomes (15,15).
            points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
        }
    }

    // New
    private void InitializeWithPoints(Designer designer, Point p1, Point p2)
    {
        this.Designer = designer;

        Uid = Guid.NewGuid();
        Gid = Guid.Empty;
        Type = xType.xCurve;

        name = "";

        selected = false;

        // Basic
        locked = false;

        // Style
        opacity = 1;
        thickness = 1;
        stroke = Brushes.Black;
        dash = "0";
        cap = PenLineCap.Round;

        // Hidden
        sequence = 0;
        points = new List<Point>();
        points.Add(p1);
        points.Add(p2);
        // p2 is added twice, so the second and third points both start at p2 until a MovePoint
        // moves one of them.
        points.Add(p2);
    }

    // Visual
    public void GetVisual()
    {
        // Each call builds a new Path and replaces Visual, then copies the current style fields
        // onto it.
        Visual = ElementCreator.GetCurve(points[0], points[1], points[2]);

        if (Visual is Path a)
        {
            a.Stroke = stroke;
            a.Opacity = opacity;
            a.StrokeThickness = thickness;
            a.StrokeEndLineCap = cap;
            // The single cap value is applied to the start, end and dash caps alike.
            a.StrokeDashCap = cap;
            a.StrokeStartLineCap = cap;
            a.StrokeLineJoin = PenLineJoin.Round;

            if (dash != "0")
            {
                a.StrokeDashArray = DashSerializer.Get(dash);
            }
        }
    }

    // Drawing
    public Path GetPath()
    {
        return ElementCreator.GetCurve(points[0], points[1], points[2]);
    }

    // Mouse
    public Path GetMouse()
    {
        // Unlike GetPath and GetHost, which build the curve from three points, this builds a
        // polyline through all points.
        return ElementCreator.GetPolyline(points);
    }

    public Path GetHost()
    {
        return ElementCreator.GetCurve(points[0], points[1], points[2]);
    }

    // Bounds
    public Rect GetBounds()
    {
        // The bounds enclose every point; for example, (0,25), (10,5) and (4,40) give x from 0 to
        // 10 and y from 5 to 40. Min and Max throw on an empty list.
        var minX = points.Min(p => p.X);
        var minY = points.Min(p => p.Y);

        var maxX = points.Max(p => p.X);
        var maxY = points.Max(p => p.Y);

        return new Rect(new Point(minX, minY), new Point(maxX, maxY));
    }

    // Xml
    public XElement GetXml()
    {
        return GetSql().GetXElement();
    }

    public XElement GetXmlShort()
    {
        return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
    }

    // Sql
    public SqlElement GetSql()
    {
        // Pid comes from the Designer passed to the constructor, so this needs a non-null
        // designer.
        var sql = new SqlElement()
        {
            // Hidden Control
            Type = Type,

            // Hidden Database
            Pid = Designer.Pid,
            Uid = "",
            Gid = (Gid == Guid.Empty ? "" : Gid.ToString()),
            Name = name,

            Points = PointSerializer.Serialize(points),
            Sequence = sequence,

            // Basic
            X01 = (locked ? "1" : ""),

            // Style
            X02 = (opacity).ToString(CultureInfo.InvariantCulture),
            X03 = (thickness).ToString(CultureInfo.InvariantCulture),
            X04 = BrushSerializer.Serialize(stroke),
            X05 = dash.ToString(),
            X06 = PenSettingsSerializer.SerializePenLineCap(cap)
        };

        return sql;
    }

    // Host
    public void Host_Add()
    {
        // The null check makes repeated calls create only one Host.
        if (Host == null)
        {
            Host = new Host(Designer, this, true, HostMode.Fill);
        }
    }

    public void Host_Remove()
    {
        if (Host != null)
        {
            // Host is cleared after removal so that a later Host_Add creates a fresh one.
            Host.Remove();
            Host = null;
        }
    }

    public void Host_Update()
    {
        if (Host != null)
        {
            Host.Update();
        }
    }

    public void Host_SingleClick() { }
    public void Host_DoubleClick() { }

    // MovePoints
    public void MovePoints_Add()
    {
        if (MovePoints == null)
        {
            // MovePoints is filled in the same order as Points, so MovePoints[i] belongs to
            // Points[i]; MovePoints_Update and MovePoints_Changed rely on this pairing.
            MovePoints = [];

            for (int i = 0; i < Points.Count; i++)
            {
                var movePoint = new MovePoint(Designer, this, Coloring, true, Points[i], true);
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

    public void MovePoints_Update()
    {
        if (MovePoints != null)
        {
            for (int i = 0; i < MovePoints.Count; i++)
            {
                // The handler is detached while Position is set, so that syncing a MovePoint from
                // Points does not fire MovePoints_Changed and copy positions back or refresh the
                // designer for each point.
                MovePoints[i].PropertyChanged -= MovePoints_Changed; 
                MovePoints[i].Position = Points[i];
                MovePoints[i].PropertyChanged += MovePoints_Changed;
            }
        }
    }

    // Update MovePoint updates Element/Element.Host
    private void MovePoints_Changed(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "Position")
        {
            for (int i = 0; i < MovePoints.Count; i++)
            {
                // All positions are copied, not only the sender's, which keeps Points equal to the
                // MovePoints list after any single drag.
                Points[i] = MovePoints[i].Position;
            }

            Host_Update();
            // "Size" is raised after the host update so that listeners see the moved geometry.
            OnPropertyChanged("Size");
            Designer?.Host_Single_Update(this);
            Designer?.Selection_Points_Update(); 
        }
    }

    // Other
    public void Remove() { }

    // INotifyPropertyChanged
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        // A selection change raises the event but skips the designer's host refresh, which every
        // other property change triggers.
        if (name != "Selected")
        {
            Designer?.Host_Single_Update(this);
        }
    }
}
