using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using BELDANOR.Helper;

namespace BELDANOR.Drawing.Elements.Combine
{
    /// <summary>
    /// A bezier curve inside a combined block, with the columns of xBezier: X02 opacity, X03
    /// thickness, X04 stroke, X05 dash ("0" solid), X06 cap.
    /// </summary>
    public class cxBezier : ICombine
    {
        Designer Designer;
        IElement Element;

        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xBezier;
        string name { get; set; } = string.Empty;
        double opacity { get; set; } = 1;
        double thickness { get; set; } = 1;
        Brush stroke { get; set; } = Brushes.Black;
        string dash { get; set; } = "0";
        PenLineCap cap { get; set; } = PenLineCap.Round;
        List<Point> points { get; set; } = new List<Point>();

        public cxBezier(Designer designer, IElement element, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Element = element;

            name = sql.Name;
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            dash = sql.X05;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X06);

            points = PointSerializer.Deserialize(sql.Points);
            for (int i = 0; i < points.Count; i++)
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
        }

        public BELDANOR.Sql.SqlElement GetSql()
        {
            return new BELDANOR.Sql.SqlElement()
            {
                Type = Type,
                Name = name,
                Points = PointSerializer.Serialize(points),
                X02 = this.opacity.ToString(CultureInfo.InvariantCulture),
                X03 = this.thickness.ToString(CultureInfo.InvariantCulture),
                X04 = BrushSerializer.Serialize(stroke),
                X05 = dash.ToString(),
                X06 = PenSettingsSerializer.SerializePenLineCap(cap)
            };
        }

        public UIElement Visual { get; set; }

        public void GetVisual()
        {
            this.Visual = ElementCreator.GetBezier(points);

            if (this.Visual is Path path)
            {
                path.Stroke = this.stroke;
                path.Opacity = this.opacity;
                path.StrokeThickness = this.thickness;
                path.StrokeEndLineCap = this.cap;
                path.StrokeDashCap = this.cap;
                path.StrokeStartLineCap = this.cap;
                path.StrokeLineJoin = PenLineJoin.Round;
                if (dash != "0")
                    path.StrokeDashArray = DashSerializer.Get(dash);
            }
        }
    }
}
