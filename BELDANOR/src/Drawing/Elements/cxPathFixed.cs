/*
 * Loads a path-markup shape with its pen, fill, rotation and scale from a stored SqlElement row,
 * saves it back, and renders it stretched into the rectangle between two points. GetVisual parses
 * the markup and scales then rotates the path through a layout transform. A Viewbox with
 * Stretch.Fill then forces the result to the rectangle's exact width and height. Markup that fails
 * to parse is replaced by a fixed built-in geometry, so rendering continues.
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

public class cxPathFixed : ICombine
{
    private Designer Designer;
    private IElement Element;
    public xType Type { get; set; } = xType.xPathFixed;
    private string name { get; set; } = "";
    private double opacity { get; set; } = 1;
    private double thickness { get; set; } = 1;
    private Brush stroke { get; set; } = Brushes.Black;
    private Brush fill { get; set; } = Brushes.Transparent;
    /// <summary>
    /// Dash pattern text. "0" gives a solid line, and any other value goes to DashSerializer.
    /// </summary>
    private string dash { get; set; }
    private PenLineCap cap { get; set; } = 
        PenLineCap.Round;
    private string data { get; set; } =
        "M 80,200 A 100,50 45 1 0 100,50";
    /// <summary>
    /// Rotation angle in degrees, applied after the sx/sy scale in GetVisual.
    /// </summary>
    private double sweep { get; set; }
    private double sx { get; set; } = 1;
    private double sy { get; set; } = 1;
    private List<Point> points { get; set; } = [new Point(0, 25), new Point(0, 50)];

    public cxPathFixed(Designer designer, IElement xml, SqlElement sql, double offsetX, double offsetY)
    {
        Designer = designer;
        Element = xml;
        Type = xType.xPathFixed;
        name = sql.Name;
        // Each numeric slot is parsed with the invariant culture, matching how GetSql writes it,
        // and throws on a missing or non-numeric value.
        opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
        thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
        stroke = BrushSerializer.Deserialize(sql.X04);
        fill = BrushSerializer.Deserialize(sql.X05);
        dash = sql.X06;
        cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);
        data = sql.X08;
        sweep = double.Parse(sql.X09, CultureInfo.InvariantCulture);
        sx = double.Parse(sql.X10, CultureInfo.InvariantCulture);
        sy = double.Parse(sql.X11, CultureInfo.InvariantCulture);
        points = PointSerializer.Deserialize(sql.Points);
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
            X02 = opacity.ToString(CultureInfo.InvariantCulture),
            X03 = thickness.ToString(CultureInfo.InvariantCulture),
            X04 = BrushSerializer.Serialize(stroke),
            X05 = BrushSerializer.Serialize(fill),
            X06 = dash.ToString(),
            X07 = PenSettingsSerializer.SerializePenLineCap(cap),
            X08 = data.ToString(CultureInfo.CreateSpecificCulture("en-US")),
            X09 = sweep.ToString(CultureInfo.InvariantCulture),
            X10 = sx.ToString(CultureInfo.InvariantCulture),
            X11 = sy.ToString(CultureInfo.InvariantCulture),
        };
    }

    public UIElement Visual { get; set; }

    public void GetVisual()
    {
        var vb = new Viewbox();
        var path = new Path();
        Geometry geometry;
        // Any exception from Geometry.Parse is caught, so bad markup falls back to the built-in
        // geometry instead of stopping the render.
        try
        {
            geometry = Geometry.Parse(data);
        }
        catch
        {
            geometry = Geometry.Parse(
                "M94.25,210.49c5.48-1.88,7.16,5.46,1.04,4.75v3.24h-1.04V210.49z M95.29,214.39c3.82,0.94,3.79-4.18,0-3.14V214.39z M100.93,215.94l-0.84,2.54h-1.08l2.75-8.08h1.26l2.76,8.08h-1.12l-0.86-2.54H100.93z M103.58,215.12c-0.32-0.95-1.01-2.87-1.21-3.8h-0.02c-0.21,0.96-0.88,2.85-1.2,3.8H103.58z M107.58,211.29h-2.46v-0.89h5.98v0.89h-2.47v7.2h-1.06V211.29z M113.05,210.4v3.38h3.91v-3.38h1.06v8.08h-1.06v-3.79h-3.91v3.79H112v-8.08H113.05z");
        }
        path.Data = geometry;
        if (path != null)
        {
            path.Stroke = stroke;
            path.Fill = fill;
            path.Opacity = opacity;
            path.StrokeThickness = thickness;
            path.StrokeEndLineCap = cap;
            // One cap setting is used for both line ends and for every dash.
            path.StrokeDashCap = cap;
            path.StrokeStartLineCap = cap;
            path.StrokeLineJoin = PenLineJoin.Round;
            // With Stretch.Fill the path is drawn from its geometry's bounding box, so the
            // markup's absolute coordinates do not shift it.
            path.Stretch = Stretch.Fill;
            if (dash != "0") path.StrokeDashArray = DashSerializer.Get(dash);
        }
        
        var r = new Rect(new Point(points[0].X,points[0].Y), new Point(points[1].X,points[1].Y));
        
        var scaleTransform = new ScaleTransform();
        scaleTransform.ScaleX = sx;
        scaleTransform.ScaleY = sy;

        var rotateTransform = new RotateTransform();
        rotateTransform.Angle = sweep;

        // A TransformGroup applies its children in order, scale first and then rotation. With sx
        // 2, sy 1 and sweep 90, the shape is widened and then turned a quarter turn.
        var transformGroup = new TransformGroup();
        transformGroup.Children.Add(scaleTransform);
        transformGroup.Children.Add(rotateTransform);

        // Because this is a LayoutTransform, the rotation changes the path's layout bounds, and
        // the Viewbox stretches that rotated bounding box.
        path.LayoutTransform = transformGroup;
        
        vb.Child = path;
        vb.RenderTransformOrigin = new Point(0.5, 0.5);
        // Stretch.Fill scales each axis separately, so the shape may be distorted to fit. A 100 by
        // 50 layout box in a 40 by 40 rectangle is scaled 0.4 wide and 0.8 tall.
        vb.Stretch = Stretch.Fill;
        vb.Margin = new Thickness(0, 0, 0, 0);
        vb.IsHitTestVisible = false;
        // Opacity is set on the path only, so the Viewbox stays fully opaque and the saved value
        // renders as stored.
        vb.Opacity = 1;
        vb.Height = r.Height;
        vb.Width = r.Width;

        // The Viewbox, not the path, carries the canvas position, at the rectangle's top-left
        // corner.
        Canvas.SetLeft(vb, r.Left);
        Canvas.SetTop(vb, r.Top);

        Visual = vb;
    }
}
