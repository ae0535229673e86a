/*
 * Loads a duct element from a stored SqlElement row, saves it back, and renders it as a slate-grey
 * rectangle spanning two points with a centred caption that can be rotated. The constructor reads
 * X06, X08, X09 and X10, and GetSql writes those same slots, leaving X07 unset in both directions.
 * GetVisual depends on the constructor having supplied at least two points.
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

public class cxLpDuct : ICombine
{
    private Designer Designer;
    private IElement Element;
    public xType Type { get; set; } = xType.xLpDuct;
    private string name { get; set; } = string.Empty;
    private LoopDuctOrientation orientation { get; set; } = LoopDuctOrientation.Horizontal;
    private string text { get; set; } = string.Empty;
    private double fontSize { get; set; } = 8;
    private List<Point> points { get; set; } = [new Point(0, 25), new Point(0, 50)];

    public cxLpDuct(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
    {
        Designer = designer;
        Element = element;
        name = sql.Name;
        resize = sql.X06 == "1";
        // Orientation is read from X08, not X07. GetSql writes it back to X08, so the two sides
        // must stay in step.
        orientation = LoopHelper.DeserializeDuctOrientation(sql.X08);
        text = sql.X09;
        fontSize = double.Parse(sql.X10, CultureInfo.InvariantCulture);
        points = PointSerializer.Deserialize(sql.Points);
        for (var i = 0; i < points.Count; i++)
        {
            // The load offset is added to every point and remains in what GetSql saves.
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
            X08 = LoopHelper.SerializeDuctOrientation(orientation),
            X09 = text,
            X10 = fontSize.ToString(CultureInfo.InvariantCulture),
        };
    }
    
    private bool resize { get; set; }
    
    public UIElement Visual { get; set; }

    public void GetVisual()
    {
        var path = new Path();
        var tb = new TextBlock();
        var rt = new Grid();
        var vb = new Viewbox();
        var gg = new Grid();

        // The corners may arrive in either order. Rect takes the smaller coordinates as Left/Top
        // and the absolute differences as Width/Height, so (40,80) and (20,30) give 20, 30, 20 and
        // 50.
        var r = new Rect(new Point(points[0].X,points[0].Y), new Point(points[1].X,points[1].Y));
        
        var left = r.Left;
        var top = r.Top;
        var w = r.Width;
        var h = r.Height;
        
        // The rectangle is built at the local origin, because the wrapping Grid carries the canvas
        // position.
        path = ElementCreator.GetRectangle(new Point(0,0), new Point(w,h), 0, 0);
        
        if (path != null) 
        {
            path.StrokeThickness = 0.5;
            path.StrokeEndLineCap = PenLineCap.Flat;
            path.StrokeStartLineCap = PenLineCap.Flat;
            path.StrokeLineJoin = PenLineJoin.Round;
            path.Fill = Brushes.LightSlateGray;
            path.Stroke = Brushes.Black;
        }
        
        tb.IsHitTestVisible = false;
        
        if (orientation == LoopDuctOrientation.Vertical)
        {
            var rotate = new RotateTransform();
            rotate.Angle = 270;
            // A 270 degree LayoutTransform makes the text read bottom to top, and layout uses the
            // rotated size when centring it.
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
        tb.Background = Brushes.Transparent;

        // The Viewbox does not scale the caption. It and the inner Grid only give the text a box
        // the size of the duct to centre in.
        vb.Stretch = Stretch.None;
        vb.Height = r.Height;
        vb.Width = r.Width;
        vb.Margin = new Thickness(0, 0, 0, 0);
        
        gg.Height = vb.Height;
        gg.Width = vb.Width;
        gg.Children.Add(tb);
        vb.Child = gg;
        
        rt.Children.Add(path);
        rt.Children.Add(vb);

        Canvas.SetLeft(rt, left);
        Canvas.SetTop(rt, top);

        Visual = rt;
        VirtualizingPanel.SetIsVirtualizing(Visual, true);
    }
}
