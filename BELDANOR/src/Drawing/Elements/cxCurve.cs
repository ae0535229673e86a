/*
 * Represents one curve shape defined by three points and drawn with a stroke brush, thickness,
 * dash pattern, line cap and opacity. The constructor reads these from numbered slots of a
 * SqlElement and shifts each point by the offset. GetSql writes the same slots back, and GetVisual
 * asks ElementCreator for a fresh Path on every call and styles it.
 */
using BELDANOR.Helper;
using BELDANOR.Sql;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    public class cxCurve : ICombine
    {
        Designer Designer;
        IElement Element;

        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xCurve;
        string name { get; set; } = string.Empty;
        double opacity { get; set; } = 1;

        double thickness { get; set; } = 1;
        Brush stroke { get; set; } = Brushes.Black;
        string dash { get; set; } = "0";
        PenLineCap cap { get; set; } = PenLineCap.Round;

        List<Point> points { get; set; } = new List<Point>()
           {
              new Point( 0, 25 ),
              new Point( 0, 50 ),
              new Point( 0, 50 )
           };


        /// <summary>
        /// Slot layout: X02 opacity, X03 thickness, X04 stroke, X05 dash, X06 cap. double.Parse
        /// throws on a missing or malformed value and nothing here catches it.
        /// </summary>
        public cxCurve(Designer designer, IElement xml, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Element = xml;

            name = sql.Name;
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            dash = sql.X05;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X06);

            points = PointSerializer.Deserialize(sql.Points);
            // Offsets are baked into the stored points, so GetSql later writes the shifted
            // coordinates.
            for (int i = 0; i < points.Count; i++)
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);

        }

        /// <summary>
        /// SQL POINT must be little mofdified 
        /// P1 and P2 are bottom and top Left and Right
        /// </summary>      
        public BELDANOR.Sql.SqlElement GetSql()
        {
            BELDANOR.Sql.SqlElement xml = new BELDANOR.Sql.SqlElement()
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

            return xml;
        }


        public System.Windows.UIElement? Visual { get; set; }
        public void GetVisual()
        {
            // Only the first three points are used, and fewer than three throws.
            this.Visual = ElementCreator.GetCurve(points[0], points[1], points[2]);

            // Styling is applied only when ElementCreator returns a Path; any other element is
            // left as created.
            if ((this.Visual as Path) is Path path)
            {
                path.Stroke = this.stroke;
                path.Opacity = this.opacity;
                path.StrokeThickness = this.thickness;
                path.StrokeEndLineCap = this.cap;
                path.StrokeDashCap = this.cap;
                path.StrokeStartLineCap = this.cap;
                path.StrokeLineJoin = PenLineJoin.Round;
                // A dash value of "0" means a solid line, so no dash array is set.
                if (dash != "0")
                    path.StrokeDashArray = DashSerializer.Get(dash);
            }
        }
    }
}
