/*
 * Turns one stored polygon record into a styled WPF Path and back. The constructor parses opacity,
 * thickness, the stroke and fill brushes, the dash text and the line cap from slots X02 to X07,
 * and it shifts all points by the given offsets. GetSql writes the same values back to the same
 * slots. GetVisual hands the whole point list to ElementCreator and styles the Path it returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    public class cxPolygon : ICombine
    {
        ////////////////////////////////////////////////////////////////////////// COMMON
        private Designer Designer;
        private IElement Element;
        ////////////////////////////////////////////////////////////////////////// TYPE
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xPolygon;
        ////////////////////////////////////////////////////////////////////////// FIELDS
        private String name { get; set; } = string.Empty;
        private Double opacity { get; set; } = 1.0f;
        private Double thickness { get; set; } = 1.0;
        private Brush stroke { get; set; } = Brushes.Black;
        private Brush fill { get; set; } = Brushes.Transparent;
        private String dash { get; set; } = "0";
        private PenLineCap cap { get; set; } = PenLineCap.Round;
        private List<Point> points { get; set; } = new List<Point>()
        {
            new Point(0, 25),
            new Point(0, 50),
        };
        ////////////////////////////////////////////////////////////////////////// CTOR
        public cxPolygon(Designer designer,
                     IElement element,
                     BELDANOR.Sql.SqlElement sql,
                     Double offsetX,
                     Double offsetY)
        {
            this.Designer = designer;
            this.Element = element;
            //
            name = sql.Name;
            // Parsing uses the invariant culture, so the text written by GetSql reads back the
            // same on any system; a non-numeric or null slot makes Double.Parse throw, and the
            // element is not built.
            opacity = Double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = Double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X04);
            fill = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X05);
            dash = sql.X06;
            cap = BELDANOR.Helper.PenSettingsSerializer.DeserializePenLineCap(sql.X07);
            //
            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            // Each point is replaced by a shifted copy because Point is a value type; e.g. (0, 25)
            // with offsets 100 and 10 becomes (100, 35). The shifted points are what GetSql saves.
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
            };
        }
        ////////////////////////////////////////////////////////////////////////// VISUAL
        public UIElement Visual { get; set; }
        //
        public void GetVisual()
        {
            // All points go to ElementCreator unchanged; unlike the two-point shapes, nothing here
            // indexes the list, so any count reaches the helper.
            this.Visual = BELDANOR.Helper.ElementCreator.GetPolygon(points);
            //
            Path path = Visual as Path;
            // Pen and brush settings are applied only if the helper returned a Path.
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
                // The stored text "0" means a solid stroke and leaves StrokeDashArray untouched;
                // any other text is turned into a dash array by DashSerializer.
                if (dash != "0")
                {
                    path.StrokeDashArray = BELDANOR.Helper.DashSerializer.Get(dash);
                }
            }
        }
    }
}
