using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;

namespace BELDANOR.Drawing.Elements.Combine
{
    /// <summary>
    /// A loop corner inside a combined block: the lines of its eight-character pin mask (X16) drawn
    /// from its single point (see LoopHelper.GetAngle). X01 is the lock flag, X22 the loop link.
    /// </summary>
    public class cxLpCorner : ICombine
    {
        private Designer Designer;
        private IElement Element;
        public xType Type { get; set; } = xType.xLpCorner;
        private string name { get; set; } = string.Empty;
        private bool locked { get; set; }
        private string pins { get; set; } = "00000000";
        private string link { get; set; } = string.Empty;
        private List<Point> points { get; set; } = [new Point(0, 0)];

        public cxLpCorner(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;
            Element = element;
            name = sql.Name;
            locked = sql.X01 == "1";
            pins = sql.X16;
            link = sql.X22;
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
                X01 = locked ? "1" : "",
                X16 = pins,
                X22 = link,
            };
        }

        public UIElement Visual { get; set; }

        public void GetVisual()
        {
            Path path = LoopHelper.GetAngle(pins);
            path.Stroke = Brushes.Black;
            path.StrokeThickness = 1;
            path.StrokeStartLineCap = PenLineCap.Round;
            path.StrokeEndLineCap = PenLineCap.Round;
            Canvas.SetLeft(path, points[0].X);
            Canvas.SetTop(path, points[0].Y);
            Visual = path;
        }
    }
}
