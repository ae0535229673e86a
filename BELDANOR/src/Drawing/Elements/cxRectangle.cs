/*
 * Turns one stored rectangle record into a styled WPF Path and back. The constructor parses
 * opacity, thickness, rx, ry, the two brushes, the dash text and the line cap from slots X02 to
 * X09. It also shifts the points by the given offsets. GetSql writes each value back to the slot
 * it came from. GetVisual builds the shape from the first two points plus rx and ry, then copies
 * the pen and brush settings onto it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    public class cxRectangle : ICombine
    {
        ////////////////////////////////////////////////////////////////////////// COMMON
        private Designer Designer;
        private IElement Element;
        ////////////////////////////////////////////////////////////////////////// TYPE
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xRectangle;
        ////////////////////////////////////////////////////////////////////////// FIELDS
        private String name { get; set; } = string.Empty;
        private Double opacity { get; set; } = 1.0f;
        private Double thickness { get; set; } = 1.0;
        private Brush stroke { get; set; } = Brushes.Black;
        private Brush fill { get; set; } = Brushes.Transparent;
        private String dash { get; set; } = "0";
        /// <summary>
        /// rx and ry are read from X04 and X05 and passed unchanged to ElementCreator.GetRectangle;
        /// nothing in this class checks their range.
        /// </summary>
        private Double rx { get; set; }
        private Double ry { get; set; }
        private PenLineCap cap { get; set; } = PenLineCap.Round;
        private List<Point> points { get; set; } = new List<Point>()
        {
            new Point(0, 25),
            new Point(0, 50),
        };
        ////////////////////////////////////////////////////////////////////////// CTOR
        public cxRectangle(Designer designer,
                     IElement element,
                     BELDANOR.Sql.SqlElement sql,
                     Double offsetX,
                     Double offsetY)
        {
            this.Designer = designer;
            this.Element = element;
            //
            name = sql.Name;
            opacity = Double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = Double.Parse(sql.X03, CultureInfo.InvariantCulture);
            // rx and ry sit between thickness and the brushes, so the stroke, fill, dash and cap
            // slots come two places later than in the pie and polygon records.
            rx = Double.Parse(sql.X04, CultureInfo.InvariantCulture);
            ry = Double.Parse(sql.X05, CultureInfo.InvariantCulture);
            stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X06);
            fill = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X07);
            dash = sql.X08;
            cap = BELDANOR.Helper.PenSettingsSerializer.DeserializePenLineCap(sql.X09);
            //
            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            // Point is a value type, so each entry is rebuilt with the offset added rather than
            // changed in place; e.g. (0, 50) with offsets 10 and 10 becomes (10, 60).
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }
        //
        public BELDANOR.Sql.SqlElement GetSql()
        {
            return new BELDANOR.Sql.SqlElement()
            {
                Type = Type,
                Name = name,
                //
                Points = BELDANOR.Helper.PointSerializer.Serialize(points),
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = thickness.ToString(CultureInfo.InvariantCulture),
                X04 = rx.ToString(CultureInfo.InvariantCulture),
                X05 = ry.ToString(CultureInfo.InvariantCulture),
                X06 = BELDANOR.Helper.BrushSerializer.Serialize(stroke),
                X07 = BELDANOR.Helper.BrushSerializer.Serialize(fill),
                X08 = dash.ToString(),
                X09 = BELDANOR.Helper.PenSettingsSerializer.SerializePenLineCap(cap),
            };
        }
        ////////////////////////////////////////////////////////////////////////// VISUAL
        public UIElement Visual { get; set; }
        //
        public void GetVisual()
        {
            // Uses only points[0] and points[1]. Extra points are kept and saved but not drawn,
            // and a list shorter than two throws ArgumentOutOfRangeException.
            this.Visual = BELDANOR.Helper.ElementCreator.GetRectangle(points[0],
                                                           points[1],
                                                           rx,
                                                           ry);
            //
            Path path = Visual as Path;
            // If the helper returns something other than a Path, none of the settings below are
            // applied.
            if (path != null)
            {
                path.Stroke = stroke;
                path.Fill = fill;
                path.Opacity = opacity;
                path.StrokeThickness = thickness;
                path.StrokeEndLineCap = cap;
                path.StrokeDashCap = cap;
                path.StrokeStartLineCap = cap;
                path.StrokeLineJoin = PenLineJoin.Round;
                // Text "0" keeps the stroke solid; any other text is converted into a dash array.
                if (dash != "0")
                {
                    path.StrokeDashArray = BELDANOR.Helper.DashSerializer.Get(dash);
                }
            }
        }
    }
}
