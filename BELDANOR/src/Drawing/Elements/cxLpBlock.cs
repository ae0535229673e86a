/*
 * Restores a block element from a stored SqlElement row, writes it back to one, and builds its WPF
 * visual. The visual is a stroked grid path sized to the rectangle between two points, with a
 * centred caption over it. The constructor must run first, because GetVisual reads the points,
 * orientation, column and row counts and fill that it sets. GetSql writes the same X06–X14 slots
 * the constructor reads, so a load followed by a save keeps every field. The load offset is added
 * to the points once, and GetSql stores that shifted position.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;

namespace BELDANOR.Drawing.Elements;

public class cxLpBlock : ICombine
{
    private Designer Designer;
    private IElement Element;
    public xType Type { get; set; } = xType.xLpBlock;
    private string name { get; set; } = string.Empty;
    private LoopBlockOrientation orientation { get; set; } = LoopBlockOrientation.Horizontal;
    private Brush fill { get; set; } = Brushes.Transparent;
    private string text { get; set; } = string.Empty;
    private double fontSize { get; set; } = 8;
    /// <summary>
    /// Default outline. The constructor replaces it, and GetVisual reads only the first two
    /// entries, as opposite corners.
    /// </summary>
    private List<Point> points { get; set; } = [new Point(0, 25), new Point(0, 50)];

    public cxLpBlock(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
    {
        Designer = designer;
        Element = element;
        name = sql.Name;
        // Flags are stored as "1" for true and an empty string for false, so any value other than
        // "1" reads as false.
        resize = sql.X06 == "1";
        railSnap = sql.X07 == "1";
        partSnap = sql.X08 == "1";
        orientation = LoopHelper.DeserializeBlockOrientation(sql.X09);
        text = sql.X10;
        // Parsed with the invariant culture, so a value GetSql wrote as "8.5" reads back the same
        // under any system locale. A missing or non-numeric value throws.
        fontSize = double.Parse(sql.X11, CultureInfo.InvariantCulture);
        fill = BrushSerializer.Deserialize(sql.X12);
        columns = int.Parse(sql.X13, CultureInfo.InvariantCulture);
        rows = int.Parse(sql.X14, CultureInfo.InvariantCulture);
        points = PointSerializer.Deserialize(sql.Points);
        // Every point moves by the same offset, so the block keeps its size. For example, (0,25)
        // with offset (100,10) becomes (100,35).
        for (var i = 0; i < points.Count; i++)
        {
            points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
        }
    }
    
    public SqlElement GetSql()
    {
        return new SqlElement
        {
            Type = Type,
            Name = name,
            Points = PointSerializer.Serialize(points),
            X06 = resize ? "1" : "",
            X07 = railSnap ? "1" : "",
            X08 = partSnap ? "1" : "",
            X09 = LoopHelper.SerializeBlockOrientation(orientation),
            X10 = text,
            X11 = fontSize.ToString(CultureInfo.InvariantCulture),
            X12 = BrushSerializer.Serialize(fill),
            X13 = columns.ToString(CultureInfo.InvariantCulture),
            X14 = rows.ToString(CultureInfo.InvariantCulture),
        };
    }

    private bool resize { get; set; }
    private bool railSnap { get; set; }
    private bool partSnap { get; set; }
    private int columns { get; set; }
    private int rows { get; set; }
    
    public UIElement Visual { get; set; }

    public void GetVisual()
    {
        var path = new Path();
        var tb = new TextBlock();
        var rt = new Grid();
        var vb = new Viewbox();
        var gg = new Grid();

        // Rect normalises the two corners, so they may come in either order. (60,40) and (10,20)
        // give Left 10, Top 20, Width 50 and Height 20.
        var r = new Rect(new Point(points[0].X,points[0].Y), new Point(points[1].X,points[1].Y));
        
        var left = r.Left;
        var top = r.Top;
        var w = r.Width;
        var h = r.Height;
        
        if (orientation == LoopBlockOrientation.Vertical)
        {
            // The path is drawn in local coordinates from (0,0) to (w,h), because the containing
            // Grid carries the canvas position set below.
            path = ElementCreator.GetCabinetBlockVertical(new Point(0,0), new Point(w,h), columns, rows);
        }
        else
        {
            path = ElementCreator.GetCabinetBlockHorizontal(new Point(0,0), new Point(w,h), columns, rows);
        }

        if (path != null) 
        {
            path.StrokeThickness = 0.5;
            path.StrokeEndLineCap = PenLineCap.Flat;
            path.StrokeStartLineCap = PenLineCap.Flat;
            path.StrokeLineJoin = PenLineJoin.Round;
            path.Fill = fill;
            path.Stroke = Brushes.Black;
        }
        
        tb.IsHitTestVisible = false;
        
        if (orientation == LoopBlockOrientation.Vertical)
        {
            var rotate = new RotateTransform();
            rotate.Angle = 270;
            // A LayoutTransform, unlike a RenderTransform, makes layout measure the rotated size,
            // so vertical text is centred as a tall box.
            tb.LayoutTransform = rotate;
        }
        
        tb.TextAlignment = TextAlignment.Center;
        tb.Text = text;
        tb.FontSize = fontSize;
        tb.Foreground = Brushes.Black;
        tb.FontFamily = new FontFamily("Arial");
        tb.VerticalAlignment = VerticalAlignment.Center;
        tb.HorizontalAlignment = HorizontalAlignment.Center;
        tb.Margin = new Thickness(0, 0, 0, 0);
        tb.Background = Brushes.Yellow;

        // With Stretch.None the caption keeps its font size. The Viewbox and the inner Grid take
        // the rectangle's size only so that the centred TextBlock lands in the middle of the
        // block.
        vb.Stretch = Stretch.None;
        vb.Height = r.Height;
        vb.Width = r.Width;
        vb.Margin = new Thickness(0, 0, 0, 0);
        
        gg.Height = vb.Height;
        gg.Width = vb.Width;
        gg.Children.Add(tb);
        vb.Child = gg;
        
        // Children draw in the order they are added, so the caption is drawn on top of the path.
        rt.Children.Add(path);
        rt.Children.Add(vb);

        Canvas.SetLeft(rt, left);
        Canvas.SetTop(rt, top);

        Visual = rt;
        VirtualizingPanel.SetIsVirtualizing(Visual, true);
    }
}
