/*
 * Restores a cloud drawing element from a SqlElement record, moves its stored points by an offset,
 * writes its settings back into a new SqlElement, and builds a styled WPF Path for display. The
 * constructor reads slots X02 to X07 as opacity, thickness, stroke, fill, dash and cap, and GetSql
 * writes the same values to the same slots, so a save and reload round-trips only while both
 * agree. Visual stays unset until GetVisual runs. Unlike the circle element, the whole point list
 * is handed to the shape builder.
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
    public class cxCloud : ICombine
    {
        Designer Designer;
        IElement Element;
        public xType Type { get; set; } = xType.xCloud;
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

        public cxCloud(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;
            Element = element;
            name = sql.Name;
            // Parsing with invariant culture reads "1.5" the same way under any locale; a null or
            // malformed slot makes double.Parse throw and aborts construction.
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            fill = BrushSerializer.Deserialize(sql.X05);
            dash = sql.X06;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);
            points = PointSerializer.Deserialize(sql.Points);
            // Each point is shifted in place, so (0,50) with offsets 20 and -10 becomes (20,40);
            // later saves through GetSql keep the shifted positions.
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
            // The full point list goes to the cloud builder, so every stored point shapes the
            // outline.
            Visual = ElementCreator.GetCloud(points);
            // Styling happens only if a Path comes back; any other element type is left unstyled.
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
                // "0" stands for a solid stroke, so a dash array is built only for any other
                // stored dash value.
                if (dash != "0")
                {
                    visual.StrokeDashArray = DashSerializer.Get(dash);
                }
            }
        }
    }
}
