/*
 * Loads a path-markup shape with its pen and fill from a stored SqlElement row, saves it back, and
 * renders it so the geometry's bounds exactly cover the rectangle between two points. Instead of
 * using a Viewbox, GetVisual rewrites the geometry itself with a scale followed by a translation.
 * As a result the Path needs no canvas position, and the pen thickness is not scaled. Markup that
 * fails to parse is replaced by a fixed built-in geometry.
 */
using System.Collections.Generic;
using System.Globalization;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;

namespace BELDANOR.Drawing.Elements;

public class cxPathReal : ICombine
{
    private Designer Designer;
    private IElement Element;
    public xType Type { get; set; } = xType.xPathReal;
    private string name { get; set; } = string.Empty;
    private double opacity { get; set; } = 1;
    private double thickness { get; set; } = 1;
    private Brush stroke { get; set; } = Brushes.Black;
    private Brush fill { get; set; } = Brushes.Transparent;
    /// <summary>
    /// Dash text; "0" leaves the stroke solid.
    /// </summary>
    private string dash { get; set; } = "0";
    private PenLineCap cap { get; set; } = 
        PenLineCap.Round;
    private string data { get; set; } =
        "M 80,200 A 100,50 45 1 0 100,50"; 
    private List<Point> points { get; set; } = [new Point(0, 25), new Point(0, 50)];

    public cxPathReal(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
    {
        Designer = designer;
        Element = element;
        name = sql.Name;
        opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
        thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
        stroke = BrushSerializer.Deserialize(sql.X04);
        fill = BrushSerializer.Deserialize(sql.X05);
        dash = sql.X06;
        cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);
        data = sql.X08;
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
        };
    }

    public UIElement Visual { get; set; }

    public void GetVisual()
    {
        Geometry geometry;
        try
        {
            // A parse failure of any kind is caught and replaced by the built-in geometry below.
            geometry = Geometry.Parse(data);
        }
        catch
        {
            geometry = Geometry.Parse(
                "M94.25,210.49c5.48-1.88,7.16,5.46,1.04,4.75v3.24h-1.04V210.49z M95.29,214.39c3.82,0.94,3.79-4.18,0-3.14V214.39z M100.93,215.94l-0.84,2.54h-1.08l2.75-8.08h1.26l2.76,8.08h-1.12l-0.86-2.54H100.93z M103.58,215.12c-0.32-0.95-1.01-2.87-1.21-3.8h-0.02c-0.21,0.96-0.88,2.85-1.2,3.8H103.58z M107.58,211.29h-2.46v-0.89h5.98v0.89h-2.47v7.2h-1.06V211.29z M113.05,210.4v3.38h3.91v-3.38h1.06v8.08h-1.06v-3.79h-3.91v3.79H112v-8.08H113.05z");
        }
        
        // Get old rect
        var bounds = geometry.Bounds;

        // Create new rect
        var target = new Rect(points[0], points[1]);

        // Scale
        var scaleX = bounds.Width > 0 ? target.Width / bounds.Width : 1;
        // A zero-width or zero-height geometry, such as a straight horizontal line, keeps a scale
        // of 1 on that axis.
        var scaleY = bounds.Height > 0 ? target.Height / bounds.Height : 1;
        // Each axis is scaled on its own. Bounds 20 wide and 40 tall, fitted to a 40 by 20 target,
        // give scaleX 2 and scaleY 0.5.
        var scale = new ScaleTransform(scaleX, scaleY);

        // Move
        var scaled = geometry.Clone();
        scaled.Transform = scale;
        // The offset is measured on the scaled clone, because scaling about the origin also moves
        // the bounds. Under that scale, bounds at (10,10) move to (20,5).
        bounds = scaled.Bounds;

        // With a target at (100,50), the move is (80,45), which puts the scaled top-left exactly
        // on the target's top-left.
        var offsetX = target.Left - bounds.Left;
        var offsetY = target.Top - bounds.Top;
        var move = new TranslateTransform(offsetX, offsetY);

        // Combine
        var combined = new TransformGroup();
        // The scale must run before the move, because the offsets were measured on bounds that are
        // already scaled.
        combined.Children.Add(scale);
        combined.Children.Add(move);

        // A fresh clone receives the combined transform, so neither the parsed geometry nor the
        // measuring clone is changed.
        var result = geometry.Clone();
        result.Transform = combined;
        // Freezing makes the geometry read-only before it is handed to the Path.
        result.Freeze();

        var path = new Path();
        path.Data = result;
        if (path != null)
        {
            path.Stroke = stroke;
            path.Fill = fill;
            path.Opacity = opacity;
            // The fit uses the geometry's bounds without the pen, so the stroke reaches half its
            // thickness beyond the target rectangle.
            path.StrokeThickness = thickness;
            path.StrokeEndLineCap = cap;
            path.StrokeDashCap = cap;
            path.StrokeStartLineCap = cap;
            path.StrokeLineJoin = PenLineJoin.Round;
            if (dash != "0") path.StrokeDashArray = DashSerializer.Get(dash);
        }

        Visual  = path;
    }
}
