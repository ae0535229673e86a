/*
 * Draws a vertical list of a motor's contacts on the designer's info-dock canvas, anchored at one
 * point that can be dragged. GetVisual adds the grid, canvas and panel tree to
 * Designer.CanvasInfoDock once, fills it through UpdateText and places it through UpdatePanel.
 * Later changes reach the panel through OnPropertyChanged and MovePoints_Changed. Either
 * constructor leaves exactly one point in Points, and the shape, hit-test and host geometry are
 * all built from that first point. GetVisual needs the constructor with values, because the empty
 * one leaves Designer and Motor null.
 */
using Newtonsoft.Json.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.References;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using Visibility = System.Windows.Visibility;

namespace BELDANOR.Drawing.Elements;

public class xMotorDock : INotifyPropertyChanged, ISelect, IElement
{
    #region Global
    /// <summary>
    /// This is null after the empty constructor, and GetVisual and Remove dereference it directly.
    /// </summary>
    private Designer Designer;
    /// <summary>
    /// Supplies the contact list, the text orientation name and, for MotorCenter, the points to
    /// average.
    /// </summary>
    [Display(AutoGenerateField = false)] private xMotor Motor;
    /// <summary>
    /// grid holds canvas, which holds panel. Only grid is added to and removed from the designer
    /// canvas, so the other two move with it.
    /// </summary>
    private System.Windows.Controls.Grid grid = new();
    private System.Windows.Controls.Canvas canvas = new();
    private System.Windows.Controls.StackPanel panel = new();
    [Display(AutoGenerateField = false)] public xUpdateType UpdateType { get; set; } = xUpdateType.now;
    /// <summary>
    /// This colour is handed to each MovePoint when MovePoints_Add creates the drag handles.
    /// </summary>
    [Display(AutoGenerateField = false)] public System.Windows.Media.Brush Coloring { get; set; } = System.Windows.Media.Brushes.Fuchsia;
    #endregion

    #region Constructors
    public xMotorDock()//empty constructor
    {
        InitializeDefaults();
    }

    public xMotorDock(Designer designer, xMotor component, System.Windows.Point p1)//constructor with values
    {
        InitializeDefaults();
        InitializeWithValues(designer, component, p1);
    }
    #endregion

    #region Properties
    [Display(AutoGenerateField = false)] public Host Host { get; set; }
    [Display(AutoGenerateField = false)] public System.Windows.UIElement Visual { get; set; }
    [Display(AutoGenerateField = false)] public List<MovePoint> MovePoints { get; set; }

    public void GetVisual()
    {
        // The check stops repeated calls from adding the same tree twice; later calls only
        // reposition the panel.
        if (!Designer.CanvasInfoDock.Children.Contains(grid))
        {
            InitializePath();

            panel.RenderTransformOrigin = new(0.5, 0.5);
            panel.MinHeight = 1;
            panel.MinWidth = 1;
            panel.Orientation = System.Windows.Controls.Orientation.Vertical;
            canvas.Children.Add(panel);
            grid.Children.Add(canvas);
            UpdateText();
            Designer.CanvasInfoDock.Children.Add(grid);
        }
        UpdatePath();
        UpdatePanel();
        // Every call replaces Visual with a new empty Grid, and the next GetTransform(Visual)
        // reads that Grid. The drawn content lives in grid, not in Visual.
        Visual = new System.Windows.Controls.Grid();
    }

    public void InitializePath()
    {
        System.Windows.Point p = Points[0];
       
        var transform = ElementTransform.GetTransform(Visual);
        if (transform is not null && Designer.Move)
        {
            double dx = transform.X;
            double dy = transform.Y;
            p = new System.Windows.Point(p.X + dx, p.Y + dy);
        }
    }
    public void UpdatePath()
    {
        System.Windows.Point p = Points[0];
        var transform = ElementTransform.GetTransform(Visual);
        if (transform is not null && Designer.Move)
        {
            double dx = transform.X;
            double dy = transform.Y;
            p = new System.Windows.Point(p.X + dx, p.Y + dy);
        }
    }
    public void UpdatePanel()
    {
        System.Windows.Point p = Points[0];
        var transform = ElementTransform.GetTransform(Visual);
        // While the designer is moving elements, the anchor is shifted by the Visual's transform
        // offset. For example, point (100, 50) with X = 10 and Y = -5 places the panel at (110,
        // 45).
        if (transform is not null && Designer.Move)
        {
            double dx = transform.X;
            double dy = transform.Y;
            p = new System.Windows.Point(p.X + dx, p.Y + dy);
        }
        // Measuring with unlimited space lets the panel take its natural size from its rows, and
        // Arrange applies that size before the panel is placed on the canvas.
        panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
        panel.Arrange(new System.Windows.Rect(panel.DesiredSize));

        System.Windows.Controls.Canvas.SetLeft(panel, 0);
        System.Windows.Controls.Canvas.SetTop(panel, 0);

        System.Windows.Controls.Canvas.SetLeft(panel, p.X);
        System.Windows.Controls.Canvas.SetTop(panel, p.Y);
    }
    public void UpdateText()
    {
        // Rows are rebuilt from scratch on each call, so the panel mirrors the current
        // MotorContacts. With no contacts the panel is collapsed and takes no layout space.
        panel.Children.Clear();
        if (Motor.MotorContacts.Count() == 0)
        {
            panel.Visibility = Visibility.Collapsed;
            return;
        }
        panel.Visibility = Visibility.Visible;

        foreach (var x in Motor.MotorContacts)
        {
            //Contacts
            System.Windows.Controls.StackPanel refPanel = new();
            refPanel.Orientation = System.Windows.Controls.Orientation.Horizontal;
            refPanel.Margin = new System.Windows.Thickness(0, 1.5, 0, 0);

            System.Windows.Controls.Canvas refContact = new();

            // LoopHelper.GetContact supplies the glyph canvas for the contact's type and pins,
            // replacing the Canvas created just above. Its width is fixed at 10 so all rows line
            // up.
            refContact = Helper.LoopHelper.GetContact(x.ContactType, x.ContactPins);
            refContact.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            refContact.Width = 10;
            refPanel.Children.Add(refContact);

            // The lookup takes the first orientation whose Name equals the motor's text
            // orientation. If none is found, or it is not a TorMotor, the row shows only the glyph
            // with no reference text.
            var result = Cache.G_CacheResources.G.xItemResourceTextOrientations.Orientations.FirstOrDefault(x => x.Name == Motor.MotorTextOrientation);
            TorMotor refOrientation = result as TorMotor;
            if (refOrientation is not null)
            {
                System.Windows.Controls.TextBlock refReference = new();
                refReference.Background = refOrientation.ReferenceFontBackground;
                refReference.Margin = new System.Windows.Thickness(8, -2.5, 0, 0);
                refReference.Foreground = refOrientation.ReferenceFontColor;
                refReference.FontSize = refOrientation.ReferenceFontSize;
                refReference.FontFamily = refOrientation.ReferenceFontFamily;
                refReference.FontStyle = refOrientation.ReferenceFontStyle;
                refReference.FontStretch = refOrientation.ReferenceFontStretch;
                refReference.FontWeight = refOrientation.ReferenceFontWeight;
                // The text comes from ContactReference, which is not stored in the contact's JSON.
                refReference.Text = x.ContactReference;
                refReference.TextWrapping = System.Windows.TextWrapping.Wrap;
                refReference.TextDecorations = null;
                refReference.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                refPanel.Children.Add(refReference);
            }
            panel.Children.Add(refPanel);

        }
    }

    public System.Windows.Shapes.Path GetPath()
    {
        var refPath = new System.Windows.Shapes.Path();
        // GetPath, GetMouse and GetHost each build a new circle of radius 3 around the anchor
        // point, so drawing, hit testing and the host outline share one shape.
        System.Windows.Media.EllipseGeometry g = new System.Windows.Media.EllipseGeometry(points[0], 3, 3d);
        refPath.Data = g;
        return refPath;
    }

    public System.Windows.Shapes.Path GetMouse()
    {
        var refMouse = new System.Windows.Shapes.Path();
        System.Windows.Media.EllipseGeometry g = new System.Windows.Media.EllipseGeometry(points[0], 3, 3d);
        refMouse.Data = g;
        return refMouse;
    }

    public System.Windows.Shapes.Path GetHost()
    {
        var refHost = new System.Windows.Shapes.Path();
        System.Windows.Media.EllipseGeometry g = new System.Windows.Media.EllipseGeometry(points[0], 3, 3d);
        refHost.Data = g;
        return refHost;
    }

    public System.Windows.Rect GetBounds()
    {

        // With the single anchor point the result is a zero-size Rect at that point; an empty list
        // makes Min throw InvalidOperationException.
        double minX = points.Min(p => p.X);
        double minY = points.Min(p => p.Y);
        double maxX = points.Max(p => p.X);
        double maxY = points.Max(p => p.Y);
        return new System.Windows.Rect(new System.Windows.Point(minX, minY), new System.Windows.Point(maxX, maxY)); ;
    }

    public XElement GetXml()
    {
        // This is default for a reference type, so callers receive null, as they do from GetSql
        // below.
        return default;
    }

    /// <summary>
    /// This type has no short form of its own (see XmlDrawingSerializerHelper), so the caller
    /// receives null.
    /// </summary>
    public XElement GetXmlShort()
    {
        return null;
    }

    public SqlElement GetSql()
    {
        return default;
    }
    public System.Windows.Point MotorCenter()
    {
        // Returns the mean of the motor's points; for example, (0,0), (10,0), (10,20) and (0,20)
        // give (5,10). Without a Motor it returns the origin, and a null or empty point list
        // throws ArgumentException.
        if (Motor is not null)
        {
            var points = new List<System.Windows.Point>();
            points = Motor.Points;
            if (points == null || points.Count == 0)
            {
                throw new ArgumentException("The points list cannot be null or empty.");
            }

            double sumX = 0;
            double sumY = 0;

            foreach (var point in points)
            {
                sumX += point.X;
                sumY += point.Y;
            }

            double centerX = sumX / points.Count;
            double centerY = sumY / points.Count;

            return new System.Windows.Point(centerX, centerY);
        }
        else
        {
            return new System.Windows.Point(0, 0);
        }

    }
    #endregion

    #region Host
    public void Host_Add()
    {
        // At most one host is created, in Fill mode; repeated calls keep the existing one.
        if (Host is null) Host = new Host(Designer, this, true, HostMode.Fill);
    }
    public void Host_Remove()
    {
        // Host = null sits outside the if, so Host ends as null whether or not a host existed.
        if (Host is not null) Host.Remove(); Host = null;
    }
    public void Host_Update()
    {
        if (Host is not null) Host.Update();
    }
    #endregion
    #region HostActions
    public void Host_SingleClick()
    {
    }
    public void Host_DoubleClick()
    {
    }
    #endregion

    #region MovePoints
    public void MovePoints_Add()
    {
        // Handles are made only when none exist: one per point, each registered with MovePoint_Add
        // before the handler is attached.
        if (MovePoints == null)
        {
            MovePoints = new List<MovePoint>();
            for (int i = 0; i < Points.Count; i++)
            {
                MovePoint refMovePoint = new MovePoint(Designer, this, Coloring, true, Points[i], false);
                MovePoints.Add(refMovePoint);
                refMovePoint.MovePoint_Add();
                refMovePoint.PropertyChanged += MovePoints_Changed;
            }
        }
    }
    public void MovePoints_Remove()
    {
        if (MovePoints != null)
        {
            foreach (MovePoint pt in MovePoints)
            {
                // Detaching first means a late Position change cannot write back into Points
                // during removal.
                pt.PropertyChanged -= MovePoints_Changed;
                pt.MovePoint_Remove();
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
                // The handler is detached while Position is written from Points, so syncing the
                // handles does not loop back through MovePoints_Changed and start a second round
                // of updates.
                MovePoints[i].PropertyChanged -= MovePoints_Changed;
                MovePoints[i].Position = Points[i];
                MovePoints[i].PropertyChanged += MovePoints_Changed;
            }
        }
    }

    private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
    {
        // Only Position changes are handled. Points are copied index by index, which relies on
        // MovePoints and Points having the same count, as MovePoints_Add sets up.
        if (e.PropertyName == "Position")
        {
            for (int i = 0; i < MovePoints.Count; i++)
            {
                Points[i] = MovePoints[i].Position;
            }
            Host_Update();
            // Raising "Size" also runs OnPropertyChanged's host refresh and row rebuild, before
            // the panel is repositioned and the designer's selection points are updated.
            OnPropertyChanged("Size");
            UpdatePath();
            UpdatePanel();
            Designer?.Host_Single_Update(this);
            Designer?.Selection_Points_Update();
        }

    }
    #endregion

    #region Remove
    public void Remove()
    {
        if (Designer.CanvasInfoDock.Children.Contains(grid))
        {
            Designer.CanvasInfoDock.Children.Remove(grid);
        }
    }
    #endregion
    #region PropertyGridBinding
    [ReadOnly(true)]
    [Display(AutoGenerateField = false)] public Guid Uid { get; set; }
    [ReadOnly(true)]
    [Display(AutoGenerateField = false)] public Guid Gid { get; set; }
    [Display(AutoGenerateField = false)] public xType Type { get; set; }
    private string name { get; set; }
    private bool selected { get; set; }
    private bool locked { get; set; }
    private double opacity { get; set; }
    private int sequence { get; set; }
    private List<System.Windows.Point> points { get; set; }


    [Display(AutoGenerateField = false)]
    public string Name
    {
        get { return name; }
        set { name = value; OnPropertyChanged("Name"); }
    }
    [Display(AutoGenerateField = false)]
    public bool Selected
    {
        get { return selected; }
        set { selected = value; OnPropertyChanged("Selected"); }
    }
    [Display(AutoGenerateField = false)]
    public bool Locked
    {
        get { return locked; }
        set { locked = value; OnPropertyChanged("Locked"); }
    }

    [Display(AutoGenerateField = false)]
    public int Sequence
    {
        get { return sequence; }
        set { sequence = value; OnPropertyChanged("Sequence"); }
    }
    [Display(AutoGenerateField = false)]
    public List<System.Windows.Point> Points
    {
        get { return points; }
        set { points = value; OnPropertyChanged("Points"); }
    }
    #endregion

    #region Initialize
    /// <summary>
    /// Defaults use the backing fields, so no events fire during construction. Each instance gets a
    /// new Uid, and Gid starts as Guid.Empty.
    /// </summary>
    private void InitializeDefaults()
    {
        Uid = Guid.NewGuid();
        Gid = Guid.Empty;
        Type = xType.xMotorDock;
        name = "";
        selected = false;
        locked = false;
        sequence = 0;
        points = new List<System.Windows.Point>();
        points.Add(new System.Windows.Point(0, 0));
    }

    /// <summary>
    /// Repeats the defaults but stores p1 as the only point, and keeps the designer and motor that
    /// the drawing methods depend on.
    /// </summary>
    private void InitializeWithValues(Designer designer, xMotor component, System.Windows.Point p1)
    {
        Designer = designer;
        Motor = component;
        Uid = Guid.NewGuid();
        Gid = Guid.Empty;
        Type = xType.xMotorDock;
        name = "";
        selected = false;
        locked = false;
        sequence = 0;
        points = new List<System.Windows.Point>();
        points.Add(p1);
    }
    #endregion

    #region RRPropertyChanged
    public event PropertyChangedEventHandler? PropertyChanged;
    /// <summary>
    /// Every change except Selected also refreshes the designer host and, when Motor is set, rebuilds the rows.
    /// Toggling selection therefore leaves the panel untouched.
    /// </summary>
    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        if (name != "Selected")
        {
            Designer?.Host_Single_Update(this);
            if (Motor is not null) UpdateText();
        }
    }
    #endregion
}
