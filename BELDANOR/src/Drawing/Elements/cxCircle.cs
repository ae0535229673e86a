/*
 * Restores a circle drawing element from a SqlElement record, moves its stored points by an
 * offset, writes its settings back into a new SqlElement, and builds a styled WPF Path for
 * display. The constructor reads slots X02 to X07 as opacity, thickness, stroke, fill, dash and
 * cap, and GetSql writes the same values to the same slots, so the two must stay in step for a
 * save and reload to round-trip. GetVisual has to be called before Visual is read, since only it
 * assigns Visual. The circle is built from the first two points alone.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    public class cxCircle : ICombine
    {
        Designer Designer;
        IElement Element;
        public xType Type { get; set; } = xType.xCircle;
        string name { get; set; } = string.Empty;
        double opacity { get; set; } = 1;
        double thickness { get; set; } = 1;
        Brush stroke { get; set; } = Brushes.Black;
        Brush fill { get; set; } = Brushes.Transparent;
        string dash { get; set; } = "0";
        PenLineCap cap { get; set; } = PenLineCap.Round;
        List<Point> points { get; set; } = new List<Point>
        {
            new Point(0,25),new Point(0,50)
        };

        public cxCircle(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;
            Element = element;
            name = sql.Name;
            // Invariant culture makes "0.5" parse the same way on any machine locale; a null or
            // badly formatted slot makes double.Parse throw, which stops construction.
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            fill = BrushSerializer.Deserialize(sql.X05);
            dash = sql.X06;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);
            points = PointSerializer.Deserialize(sql.Points);
            // Every point is moved by the offset, so (0,25) with offsetX 10 and offsetY 5 becomes
            // (10,30); GetSql later stores these moved coordinates, not the ones read from the
            // record.
            for (int i = 0; i < points.Count; i++)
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
            };
        }

        public UIElement Visual { get; set; }
        public void GetVisual()
        {
            // Only points[0] and points[1] are passed, so a list with fewer than two points throws
            // here and any extra points are ignored.
            Visual = ElementCreator.GetCircle(points[0], points[1]);
            // The stored style is applied only when the creator returns a Path; any other element
            // keeps its default look.
            if (Visual is Path visual)
            {
                visual.Stroke = stroke;
                visual.Fill = fill;
                visual.Opacity = opacity;
                visual.StrokeThickness = thickness;
                visual.StrokeEndLineCap = cap;
                visual.StrokeDashCap = cap;
                visual.StrokeStartLineCap = cap;
                visual.StrokeLineJoin = PenLineJoin.Round;
                // The value "0" means a solid line, so no dash array is set and the Path keeps its
                // default.
                if (dash != "0")
                {
                    visual.StrokeDashArray = DashSerializer.Get(dash);
                }
            }
        }
    }
}
