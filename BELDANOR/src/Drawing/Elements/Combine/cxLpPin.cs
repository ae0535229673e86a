/*
 * Represents a loop pin in the designer. The constructor reads it from a SqlElement row, shifts
 * every stored point by the given offset and copies the numbered X columns into loop properties,
 * and GetSql writes the same columns back. GetVisual builds a Grid once, holding a Canvas for the
 * pin shape drawn by UpdateVisual and four text canvases filled by UpdateTextOrientation, then
 * places the Grid at the first point. The key, counter, potential and name texts take their font,
 * docking, offset and rotation from a cached text orientation whose name equals
 * LoopPinTextOrientation, and a cached mark can override their colours. GetRefLoop and the Set and
 * Clear methods copy loop values to and from RefLpPin objects.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using BELDANOR.Enums;
using BELDANOR.Helper;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System;
using System.Linq;
using BELDANOR.Cache;
using BELDANOR.Propertygrid;
using BELDANOR.References;
using BELDANOR.Sql;

namespace BELDANOR.Drawing.Elements.Combine;

/// <summary>
/// Each Editor attribute ties one property name to the CustomDropDownLoop editor, so those six
/// properties are edited through that dropdown in the property grid.
/// </summary>
[Editor("LoopKey", typeof(CustomDropDownLoop))]
[Editor("LoopCounter", typeof(CustomDropDownLoop))]
[Editor("LoopPotential", typeof(CustomDropDownLoop))]
[Editor("LoopName", typeof(CustomDropDownLoop))]
[Editor("LoopMark", typeof(CustomDropDownLoop))]
[Editor("LoopPinTextOrientation", typeof(CustomDropDownLoop))]
public class cxLpPin : ICombine, ILoop, INotifyPropertyChanged
{
    /// <summary>
    /// Designer supplies the Pid that GetRefLoop copies into each RefLpPin.
    /// </summary>
    private Designer Designer;
    private IElement Element;

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so each setter below can call this
    /// with no argument.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public cxLpPin(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
    {
        Designer = designer;
        this.Element = element;

        points = PointSerializer.Deserialize(sql.Points);
        // Each stored point is shifted by the offset, so a point (5, 5) loaded with offsetX 100
        // and offsetY 20 becomes (105, 25); GetSql later serializes these shifted values.
        for (int i = 0; i < points.Count; i++)
        {
            points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
        }

        // The numbered X columns map one to one onto loop properties and GetSql writes the same
        // columns, so a new property has to be added in both places. The setters raise nothing
        // here because no handler can be attached before construction ends.
        LoopPins = sql.X16;
        LoopKey = sql.X17;
        LoopCounter = sql.X18;
        LoopPotential = sql.X19;
        LoopName = sql.X20;
        LoopMark = sql.X25;
        LoopProcessing = LoopHelper.DeserializeLoopProcessing(sql.X27);
        LoopOrder = sql.X28;
        LoopPinTextOrientation = sql.X30;
        LoopLook = LoopHelper.DeserializeStyle(sql.X33);
    }

    [Display(AutoGenerateField = false)]
    public xType Type { get; set; } = xType.xLpPin;

    [Display(AutoGenerateField = false)]
    public UIElement Visual { get; set; }

    /// <summary>
    /// Builds a new SqlElement from the current state, with the column choice mirroring the
    /// constructor and LoopProcessing and LoopLook turned into text by LoopHelper.
    /// </summary>
    public SqlElement GetSql()
    {
        return new SqlElement
        {
            Type = Type,
            Points = PointSerializer.Serialize(points),

            X16 = LoopPins,
            X17 = LoopKey,
            X18 = LoopCounter,
            X19 = LoopPotential,
            X20 = LoopName,
            X25 = LoopMark,
            X27 = LoopHelper.SerializeDisplays(LoopProcessing),
            X28 = LoopOrder,
            X30 = LoopPinTextOrientation,
            X33 = LoopHelper.SerializeStyle(LoopLook),
        };

    }

    /// <summary>
    /// points holds the pin's location; GetVisual and GetRefLoop read index 0, so it must contain
    /// at least one point before they are called.
    /// </summary>
    [Display(AutoGenerateField = false)]
    public List<Point> points { get; set; } = new List<Point>();

    [Display(AutoGenerateField = false)]
    private Grid Grid { get; set; }

    [Display(AutoGenerateField = false)]
    private Canvas Canvas { get; set; }

    [Display(AutoGenerateField = false)]
    public List<Point> Points { get; set; } = new List<Point>();

    // PROPERTYGRID
    private double thickness { get; set; } = 1;
    /// <summary>
    /// thickness and stroke feed the pin path in UpdateVisual; LoopSetDefault resets them to 1 and
    /// black.
    /// </summary>
    private Brush stroke { get; set; } = Brushes.Black;
    private string dash { get; set; } = "0";

    /// <summary>
    /// LoopLook selects the pin shape passed with LoopPins to LoopHelper.GetPin, and it is read
    /// from and written to column X33.
    /// </summary>
    private LoopPinStyle LoopLook { get; set; } = LoopPinStyle.Circle;

    /// <summary>
    /// Backing fields start empty, and ApplyTextLayer collapses a layer whose text is blank, so
    /// each text layer stays hidden until its value is set.
    /// </summary>
    private string loopKey = "";
    private string loopCounter = "";
    private string loopName = "";
    private string loopPotential = "";
    private string loopMark = "";
    private string loopOrder = "";
    private LoopProcessings loopProcessing;
    private string loopPinTextOrientation = "";

    /// <summary>
    /// Generated holds the key text last passed to the key layer by UpdateTextOrientation.
    /// </summary>
    private string Generated { get; set; } = "";


    // VISUAL
    private Canvas CanvasKey { get; set; } = new Canvas();
    /// <summary>
    /// Each text value gets its own Canvas wrapping a TextBlock, so docking, offset and rotation
    /// act on the canvas while the horizontal alignment shifts the TextBlock inside it.
    /// </summary>
    private TextBlock TextBlockKey { get; set; } = new TextBlock();

    private Canvas CanvasCounter { get; set; } = new Canvas();
    private TextBlock TextBlockCounter { get; set; } = new TextBlock();

    private Canvas CanvasPotential { get; set; } = new Canvas();
    private TextBlock TextBlockPotential { get; set; } = new TextBlock();

    private Canvas CanvasName { get; set; } = new Canvas();
    private TextBlock TextBlockName { get; set; } = new TextBlock();

    public void GetVisual()
    {
        // The Canvas and Grid are created only on the first call; later calls reuse them and just
        // redraw and reposition, so the text canvases are never added twice.
        if (Canvas == null)
        {
            Canvas = new Canvas
            {
                RenderTransformOrigin = new Point(0.5, 0.5),
                Margin = new Thickness(0, 0, 0, 0),
                SnapsToDevicePixels = false
            };
        }

        if (Grid == null)
        {
            Grid = new Grid();
            // Children added later render on top, so the pin shape lies beneath the four text
            // layers.
            Grid.Children.Add(Canvas);

            Grid.Children.Add(CanvasKey);
            CanvasKey.Children.Add(TextBlockKey);

            Grid.Children.Add(CanvasCounter);
            CanvasCounter.Children.Add(TextBlockCounter);

            Grid.Children.Add(CanvasPotential);
            CanvasPotential.Children.Add(TextBlockPotential);

            Grid.Children.Add(CanvasName);
            CanvasName.Children.Add(TextBlockName);

        }

        // UpdateVisual has to run after the Canvas exists, since it does nothing while Canvas is
        // null.
        UpdateVisual();
        UpdateTextOrientation();

        // The Grid's Canvas.Left and Canvas.Top attached values place it at the first point once
        // the Grid sits inside a parent Canvas.
        Canvas.SetLeft(Grid, points[0].X);
        Canvas.SetTop(Grid, points[0].Y);
        // Identity clears any render transform left on the Grid.
        Grid.RenderTransform = Transform.Identity;

        this.Visual = Grid;
    }

    public void UpdateVisual()
    {

        if (Canvas != null)
        {
            // Clearing first keeps a single pin path on the canvas across repeated calls; the
            // shape comes from LoopHelper.GetPin using LoopLook and LoopPins, then takes this
            // instance's thickness and stroke with round caps and joins and a transparent fill.
            Canvas.Children.Clear();

            Path Path = new Path();
            Path = LoopHelper.GetPin(LoopLook, LoopPins);
            Path.StrokeThickness = thickness;
            Path.Stroke = stroke;
            Path.StrokeEndLineCap = PenLineCap.Round;
            Path.StrokeLineJoin = PenLineJoin.Round;
            Path.StrokeStartLineCap = PenLineCap.Round;
            Path.Fill = Brushes.Transparent;

            Canvas.Children.Add(Path);
        }

    }

    public RefLoop GetRefLoop()
    {
        // Takes a snapshot of the loop values for reference handling, tagged with the designer's
        // Pid and using the first point as LoopLocation.
        return new RefLpPin
        {
            Pid = this.Designer.Pid,

            LoopPins = LoopPins,
            LoopKey = LoopKey,
            LoopCounter = LoopCounter,
            LoopName = LoopName,
            LoopPotential = LoopPotential,
            LoopMark = LoopMark,
            
            LoopProcessing = LoopProcessing,
            LoopOrder = LoopOrder,
            LoopPinTextOrientation = LoopPinTextOrientation,
            LoopLook = LoopLook,
            
            LoopLocation = points[0]
        };

    }

    public void SetRefLoop(RefLpPin refLoop)
    {
        // Copies only the five text values; processing, order, orientation, look and pins stay as
        // they are.
        LoopKey = refLoop.LoopKey;
        LoopCounter = refLoop.LoopCounter;
        LoopName = refLoop.LoopName;
        LoopPotential = refLoop.LoopPotential;
        LoopMark = refLoop.LoopMark;
    }

    public void ClearFullLoopLink()
    {
        // Empties key, counter, name and mark, while LoopPotential is left as it is.
        LoopKey = "";
        LoopCounter = "";
        LoopName = "";
        LoopMark = "";
    }

    public void SetFullLoopLink(RefLpPin pin)
    {
        // A null pin leaves all values untouched; null strings inside a pin become empty strings,
        // matching the field defaults.
        if (pin == null)
        {
            return;
        }

        LoopKey = pin.LoopKey ?? "";
        LoopCounter = pin.LoopCounter ?? "";
        LoopName = pin.LoopName ?? "";
        LoopMark = pin.LoopMark ?? "";
    }

    public void SetCounterLoopLink(string pin, string name)
    {

        // A null pin string leaves both values unchanged; a null name alone becomes an empty
        // string.
        if (pin == null)
        {
            return;
        }

        LoopCounter = pin ?? "";
        LoopName = name ?? "";
    }

    public void LoopSetDefault()
    {
        // Resets the stroke style and redraws the pin, which only shows once GetVisual has built
        // the canvas; the loop text values are kept.
        thickness = 1;
        stroke = Brushes.Black;
        dash = "0";

        UpdateVisual();

        LoopUnique = 0; // UNIQUE
    }

    public void LoopSetDefinition(xLpDefinition loopDefinition)
    {
    }

    /// <summary>
    /// The loop function group, as RefLpPin and xLpCable have it (RefKeyIndex.InputLpPin reads it).
    /// </summary>
    [Display(AutoGenerateField = false)]
    public string LoopFunctionGroup { get; set; } = "";

    // PROPERTYGRID
    [Category("Basic")]
    public string LoopKey
    {
        get => loopKey;
        set
        {
            // The equality check stops repeated assignment of the same value from raising
            // PropertyChanged, and the other string properties follow the same pattern. Within
            // this class the text layers pick up new values only when GetVisual runs again.
            if (loopKey != value)
            {
                loopKey = value;
                OnPropertyChanged();
            }
        }
    }

    [Category("Basic")]
    public string LoopCounter
    {
        get => loopCounter;
        set
        {
            if (loopCounter != value)
            {
                loopCounter = value;
                OnPropertyChanged();
            }
        }
    }

    [Category("Basic")]
    public string LoopName
    {
        get => loopName;
        set
        {
            if (loopName != value)
            {
                loopName = value;
                OnPropertyChanged();
            }
        }
    }

    [Category("Option")]
    public string LoopPotential
    {
        get => loopPotential;
        set
        {
            if (loopPotential != value)
            {
                loopPotential = value;
                OnPropertyChanged();
            }
        }
    }

    [Category("Option")]
    public string LoopMark
    {
        get => loopMark;
        set
        {
            if (loopMark != value)
            {
                loopMark = value;
                OnPropertyChanged();
            }
        }
    }

    [Category("Option")]
    public string LoopOrder
    {
        get => loopOrder;
        set
        {
            if (loopOrder != value)
            {
                loopOrder = value;
                OnPropertyChanged();
            }
        }
    }

    [Category("Option")]
    public LoopProcessings LoopProcessing
    {
        get => loopProcessing;
        set
        {
            // This setter has no equality check and passes an empty name, which
            // INotifyPropertyChanged listeners treat as all properties having changed, and it does
            // so on every assignment.
            loopProcessing = value;
            OnPropertyChanged("");
        }
    }

    [Category("Style")]
    public string LoopPinTextOrientation
    {
        get => loopPinTextOrientation;
        set
        {
            if (loopPinTextOrientation != value)
            {
                loopPinTextOrientation = value;
                OnPropertyChanged();
            }
        }
    }

    // INLINE
    [Display(AutoGenerateField = false)]
    public string LoopPins { get; set; } = "00000000";

    [Display(AutoGenerateField = false)]
    public Point LoopLocation { get; set; }

    [Display(AutoGenerateField = false)]
    public int LoopUnique { get; set; }

    // TEXT ORIENTATION
    private void UpdateTextOrientation()
    {
        // Looks up the cached tendency whose Name equals loopPinTextOrientation; if none matches
        // or it is not a TorLoopPin, no layer is touched and the text canvases keep their previous
        // state. Otherwise each of the four layers uses its own settings from that tendency, and
        // all of them apply loopMark.
        if (G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == loopPinTextOrientation) is TorLoopPin tor)
        {
            Generated = LoopKey;
            ApplyTextLayer(CanvasKey, TextBlockKey, tor.KeyVisible, Generated, tor.KeyFontBackground, tor.KeyFontColor, tor.KeyFontSize, tor.KeyFontFamily, tor.KeyFontStyle, tor.KeyFontStretch, tor.KeyFontWeight, tor.KeyDock, tor.KeyOffsetX, tor.KeyOffsetY, tor.KeyRotation, tor.KeyFontAlign, true, loopMark);

            ApplyTextLayer(CanvasCounter,
                TextBlockCounter,
                tor.CounterVisible,
                loopCounter,
                tor.CounterFontBackground,
                tor.CounterFontColor,
                tor.CounterFontSize,
                tor.CounterFontFamily,
                tor.CounterFontStyle,
                tor.CounterFontStretch,
                tor.CounterFontWeight,
                tor.CounterDock,
                tor.CounterOffsetX,
                tor.CounterOffsetY,
                tor.CounterRotation,
                tor.CounterFontAlign, true, loopMark);

            ApplyTextLayer(CanvasPotential, TextBlockPotential, tor.PotentialVisible, loopPotential, tor.PotentialFontBackground, tor.PotentialFontColor, tor.PotentialFontSize, tor.PotentialFontFamily, tor.PotentialFontStyle, tor.PotentialFontStretch, tor.PotentialFontWeight, tor.PotentialDock, tor.PotentialOffsetX, tor.PotentialOffsetY, tor.PotentialRotation, tor.PotentialFontAlign, true, loopMark);

            ApplyTextLayer(CanvasName, TextBlockName, tor.NameVisible, loopName, tor.NameFontBackground, tor.NameFontColor, tor.NameFontSize, tor.NameFontFamily, tor.NameFontStyle, tor.NameFontStretch, tor.NameFontWeight, tor.NameDock, tor.NameOffsetX, tor.NameOffsetY, tor.NameRotation, tor.NameFontAlign, true, loopMark);

        }
    }

    private void ApplyTextLayer(
    Canvas canvas,
    TextBlock tb,
    bool visible,
    string? text,
    Brush? background,
    Brush? foreground,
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
    string? mark
)
    {
        // Hidden layers and blank text collapse the canvas and return before any styling, so a
        // collapsed layer keeps its old TextBlock settings until it is shown again.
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
        // Decorations are reset before the mark lookup so an underline from an earlier mark does
        // not survive when the mark changes or no longer matches.
        tb.TextDecorations = null;

        // A mark found by name in the cache overrides the foreground and background passed in and
        // sets the decorations; an unknown or null mark leaves the given colours.
        if (applyMark && G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == mark) is MarkReference mrk)
        {
            tb.Foreground = mrk.Stroke;
            tb.Background = mrk.Fill;
            tb.TextDecorations = TextDecorationConverter.Convert(mrk.Decoration);
        }

        // dock picks where the canvas sits inside the Grid through AdjustPositionHelper.
        canvas.VerticalAlignment = AdjustPositionHelper.Vertical(dock);
        canvas.HorizontalAlignment = AdjustPositionHelper.Horizontal(dock);

        // The translation comes first in the group, so the rotation turns the offset too: an
        // offset of (10, 0) with rotation 90 ends up 10 units below the anchor, because WPF
        // rotates clockwise with y pointing down. The rotation pivots on the canvas centre set by
        // RenderTransformOrigin.
        var group = new TransformGroup();
        group.Children.Add(new TranslateTransform(offsetX, offsetY));
        group.Children.Add(new RotateTransform(rotation));

        canvas.RenderTransform = group;
        canvas.RenderTransformOrigin = new Point(0.5, 0.5);

        // force layout für sauberen Zugriff auf ActualWidth
        tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        tb.Arrange(new Rect(tb.DesiredSize));
        tb.UpdateLayout();

        // Ausrichtung
        switch (align)
        {

            // With an ActualWidth of 40, Left sets Canvas.Left to -40 so the text ends at the
            // canvas origin, Center sets -20 to centre it, and Right or Justify fall to default
            // and start the text at the origin.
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

        // The canvas is made visible last, after text, style and position are set.
        canvas.Visibility = Visibility.Visible;
    }


}
