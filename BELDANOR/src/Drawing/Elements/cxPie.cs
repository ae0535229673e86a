/*
 * Turns one stored pie or arc record into a styled WPF Path and back. The constructor parses the
 * record's string slots with the invariant culture and shifts every stored point by the given
 * offsets. GetSql writes the same fields back into the same slots, so a slot change must be made
 * in both places. GetVisual draws from the first two points and the two angles. It chooses a
 * closed pie or an open arc by the closed flag, then copies the pen and brush settings onto the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    public class cxPie : ICombine
    {
        ////////////////////////////////////////////////////////////////////////// COMMON
        private Designer Designer;
        private IElement Element;
        ////////////////////////////////////////////////////////////////////////// TYPE
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xPie;
        ////////////////////////////////////////////////////////////////////////// FIELDS
        private String name { get; set; } = string.Empty;
        private Double opacity { get; set; } = 1.0f;
        private Double thickness { get; set; } = 1.0;
        private Brush stroke { get; set; } = Brushes.Black;
        private Brush fill { get; set; } = Brushes.Transparent;
        private String dash { get; set; } = "0";
        private PenLineCap cap { get; set; } = PenLineCap.Round;
        private double anglestart { get; set; }
        private double anglesweep { get; set; } = 90;
        /// <summary>
        /// Stored as "1" for true and an empty string for false; on load, any slot text other than
        /// "1" reads as false.
        /// </summary>
        private bool angleclosed { get; set; }
        private List<Point> points { get; set; } = new List<Point>()
        {
            new Point(0, 25),
            new Point(0, 50),
        };
        ////////////////////////////////////////////////////////////////////////// CTOR
        public cxPie(Designer designer,
                     IElement element,
                     BELDANOR.Sql.SqlElement sql,
                     Double offsetX,
                     Double offsetY)
        {
            this.Designer = designer;
            this.Element = element;
            //
            name = sql.Name;
            // Double.Parse throws FormatException on text that is not a number and
            // ArgumentNullException on a null slot, so a malformed record stops construction.
            opacity = Double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = Double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X04);
            fill = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X05);
            dash = sql.X06;
            cap = BELDANOR.Helper.PenSettingsSerializer.DeserializePenLineCap(sql.X07);
            angleclosed = sql.X08 == "1";
            anglestart = Double.Parse(sql.X09, CultureInfo.InvariantCulture);
            anglesweep = Double.Parse(sql.X10, CultureInfo.InvariantCulture);
            //
            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            // Points are shifted in place, e.g. a stored (10, 20) with offsets 5 and -5 becomes
            // (15, 15); GetSql saves the shifted values.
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
                X04 = BELDANOR.Helper.BrushSerializer.Serialize(stroke),
                X05 = BELDANOR.Helper.BrushSerializer.Serialize(fill),
                X06 = dash.ToString(),
                X07 = BELDANOR.Helper.PenSettingsSerializer.SerializePenLineCap(cap),
                X08 = angleclosed ? "1" : "",
                X09 = anglestart.ToString(CultureInfo.InvariantCulture),
                X10 = anglesweep.ToString(CultureInfo.InvariantCulture)
            };
        }
        ////////////////////////////////////////////////////////////////////////// VISUAL
        public UIElement Visual { get; set; }
        //
        public void GetVisual()
        {
            // A zero sweep is replaced by 1 before drawing, and the replacement stays in the
            // field, so a later GetSql saves 1 rather than 0.
            anglesweep = (anglesweep == 0) ? 1 : anglesweep;
            //
            if (angleclosed)
            {
                // Needs at least two points; a shorter list makes the index throw
                // ArgumentOutOfRangeException.
                this.Visual = BELDANOR.Helper.ElementCreator.GetPie(points[0],
                                                           points[1],
                                                           anglestart,
                                                           anglesweep);
            }
            else
            {
                this.Visual = BELDANOR.Helper.ElementCreator.GetArc(points[0],
                                                           points[1],
                                                           anglestart,
                                                           anglesweep);
            }
            //
            Path path = Visual as Path;
            // Styling runs only when ElementCreator returned a Path; any other element is kept as
            // created, without pen or brush settings.
            if (path != null)
            {
                path.Stroke = stroke;
                path.Fill = fill;
                path.Opacity = opacity;
                path.StrokeThickness = thickness;
                // One cap value is used for both line ends and for each dash end, and joins are
                // always round.
                path.StrokeEndLineCap = cap;
                path.StrokeDashCap = cap;
                path.StrokeStartLineCap = cap;
                path.StrokeLineJoin = PenLineJoin.Round;
                // "0" stands for a solid line: no dash array is set, and DashSerializer is only
                // asked for other text.
                if (dash != "0")
                {
                    path.StrokeDashArray = BELDANOR.Helper.DashSerializer.Get(dash);
                }
            }
        }
    }
}
