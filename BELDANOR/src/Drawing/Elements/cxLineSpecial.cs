/*
 * Holds a connector line with a selectable route shape and moves it to and from a SqlElement
 * record. The constructor reads opacity, thickness, brush, dash text, line cap and a LineStyle
 * from slots X02 to X07 and shifts the points by an offset; GetSql writes them back. GetVisual
 * picks an ElementCreator builder by style, always passing the first two points, falls back to a
 * straight line for an unlisted style, and then applies the stroke settings when the result is a
 * Path. Unlike the plain line, it has no assist flag and is drawn the same in print mode.
 */
using BELDANOR.Enums;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    public class cxLineSpecial : ICombine
    {
        private Designer Designer;
        private IElement Element;
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xLineSpecial;
        private string name { get; set; } = string.Empty;
        private double opacity { get; set; } = 1;
        private double thickness { get; set; } = 1;
        private Brush stroke { get; set; } = System.Windows.Media.Brushes.Black;
        /// <summary>
        /// "0" means a solid line; any other text is turned into a dash array in GetVisual.
        /// </summary>
        private string dash { get; set; } = "0";
        private System.Windows.Media.PenLineCap cap { get; set; } = PenLineCap.Round;
        /// <summary>
        /// Chooses the route shape in GetVisual; it holds the enum's zero value until the
        /// constructor reads X07.
        /// </summary>
        private LineStyle style { get; set; }
        private List<Point> points { get; set; } = new List<Point>
        {
            new Point(0, 25),
            new Point(0, 50),
        };

        public cxLineSpecial(Designer designer, IElement element, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer; Element = element;

            name = sql.Name;
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X04);
            dash = sql.X05;
            cap = BELDANOR.Helper.PenSettingsSerializer.DeserializePenLineCap(sql.X06);
            // X07 holds the route style here, where the plain line element keeps its assist flag
            // in the same slot.
            style = BELDANOR.Helper.LineStyleSerializer.Deserialize(sql.X07);

            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);

            // Each point is shifted by the offset, e.g. (0, 50) with offset (30, 0) becomes (30,
            // 50); GetSql saves the shifted values.
            for (int a = 0; a < points.Count; a++)
            {
                points[a] = new Point(points[a].X + offsetX, points[a].Y + offsetY);
            }
        }
        /// <summary>
        /// Slots must stay in step with the constructor: X02 opacity, X03 thickness, X04 brush, X05
        /// dash, X06 cap, X07 style.
        /// </summary>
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
                X07 = BELDANOR.Helper.LineStyleSerializer.Serialize(style)
            };
        }

        public UIElement? Visual { get; set; }
        public void GetVisual()
        {
            // Every branch receives only the first two points as the route's start and end, so a
            // list with fewer than two throws.
            switch (style)
            {
                case BELDANOR.Enums.LineStyle.direct:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.rect_vertical:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Rect_Vertical(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.rect_horizontal:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Rect_Horizontal(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.rect_bottom:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Rect_Bottom(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.rect_top:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Rect_Top(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.curve_bottom:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Curve_Bottom(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.curve_top:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Curve_Top(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.bezier_horizontal:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Bezier_Horizontal(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.bezier_verical:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Bezier_Vertical(points[0], points[1]);
                        break;
                    }
                case BELDANOR.Enums.LineStyle.special:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine_Style_Special(points[0], points[1]);
                        break;
                    }
                // Any style value not listed above is drawn as a straight line, the same as
                // direct.
                default:
                    {
                        Visual = BELDANOR.Helper.ElementCreator.GetLine(points[0], points[1]);
                        break;
                    }
            }

            // Styling applies only when the builder returned a Path; other elements keep their own
            // stroke settings.
            if (Visual is Path path)
            {
                path.Stroke = stroke;
                path.Opacity = opacity;
                path.StrokeThickness = thickness;
                path.StrokeEndLineCap = cap;
                // One cap setting is used for both ends and for every dash end, and joins are
                // always rounded so corners in the routed shapes look smooth.
                path.StrokeDashCap = cap;
                path.StrokeStartLineCap = cap;
                path.StrokeLineJoin = PenLineJoin.Round;
                // The dash array is set only for non-solid lines, so a "0" line keeps the Path's
                // default solid stroke.
                if (dash != "0")
                {
                    path.StrokeDashArray = BELDANOR.Helper.DashSerializer.Get(dash);
                }
            }
        }
    }
}
