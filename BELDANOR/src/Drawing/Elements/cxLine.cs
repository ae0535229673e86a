/*
 * Holds a straight line element and moves it to and from a SqlElement record. The constructor
 * reads opacity, thickness, brush, dash text, line cap and an assist flag from slots X02 to X07
 * and shifts the points by an offset; GetSql writes them back. GetVisual asks ElementCreator for a
 * line between the first two points and styles it when the result is a Path; in print mode an
 * assist line becomes an empty Grid.
 */
using BELDANOR.Enums;
using System.Collections.Generic;
using System.Globalization;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    public class cxLine : ICombine
    {
        private Designer Designer;
        private IElement Element;
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xLine;
        private string name { get; set; } = string.Empty;
        private double opacity { get; set; } = 1;
        private double thickness { get; set; } = 1;
        private System.Windows.Media.Brush stroke { get; set; } = System.Windows.Media.Brushes.Black;
        /// <summary>
        /// "0" means a solid line; any other text is turned into a dash array by DashSerializer in
        /// GetVisual.
        /// </summary>
        private string dash { get; set; } = "0";
        private System.Windows.Media.PenLineCap cap { get; set; } = PenLineCap.Round;
        /// <summary>
        /// Only the exact value "1" in X07 sets this, and GetSql writes "1" or an empty string.
        /// </summary>
        private bool assist { get; set; } = false;
        private List<Point> points { get; set; } = new List<Point>
        {
            new Point(0, 25),
            new Point(0, 50),
        };



        public cxLine(Designer designer, IElement element, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer; Element = element;

            name = sql.Name;
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X04);
            dash = sql.X05;
            cap = BELDANOR.Helper.PenSettingsSerializer.DeserializePenLineCap(sql.X06);
            assist = (sql.X07 == "1");

            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);

            // Shifts each point by the offset, e.g. (0, 25) with offset (10, 10) becomes (10, 35);
            // GetSql saves the shifted values.
            for (int a = 0; a < points.Count; a++)
            {
                points[a] = new Point(points[a].X + offsetX, points[a].Y + offsetY);
            }
        }
        public BELDANOR.Sql.SqlElement GetSql()
        {
            return new BELDANOR.Sql.SqlElement
            {
                Type = Type,
                Name = name,
                Points = BELDANOR.Helper.PointSerializer.Serialize(points),
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = thickness.ToString(CultureInfo.InvariantCulture),
                X04 = BELDANOR.Helper.BrushSerializer.Serialize(stroke),
                X05 = dash.ToString(),
                X06 = BELDANOR.Helper.PenSettingsSerializer.SerializePenLineCap(cap),
                X07 = assist ? "1" : ""
            };
        }

        public UIElement? Visual { get; set; }
        public void GetVisual()
        {
            if (this.Designer.Mode == DesignerMode.Print && assist)
            {
                // An empty Grid keeps Visual non-null while nothing is printed for assist lines.
                Visual = new Grid();
            }
            else
            {
                // Only the first two points are used; a list with fewer than two throws.
                Visual = BELDANOR.Helper.ElementCreator.GetLine(points[0], points[1]);

                // Styling applies only when the created element is a Path; any other element is
                // shown as created.
                if (Visual is Path path)
                {
                    path.Stroke = stroke;
                    path.Opacity = opacity;
                    path.StrokeThickness = thickness;
                    path.StrokeEndLineCap = cap;
                    // One cap setting is used for both ends and for every dash end.
                    path.StrokeDashCap = cap;
                    path.StrokeStartLineCap = cap;
                    path.StrokeLineJoin = PenLineJoin.Round;
                    if (dash != "0")
                    {
                        path.StrokeDashArray = BELDANOR.Helper.DashSerializer.Get(dash);
                    }
                }
            }
        }
    }
}
