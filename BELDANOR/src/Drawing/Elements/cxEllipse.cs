/*
 * Represents one ellipse shape defined by two points, with stroke and fill brushes, thickness,
 * dash pattern, line cap and opacity. The constructor reads these from numbered slots of a
 * SqlElement and shifts each point by the offset. GetSql writes the same slots back, and GetVisual
 * asks ElementCreator for a new Path on every call and styles it.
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
    public class cxEllipse : ICombine
    {
        Designer Designer;
        IElement Element;

        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xEllipse;
        string name { get; set; } = string.Empty;
        double opacity { get; set; } = 1;

        double thickness { get; set; } = 1;
        Brush stroke { get; set; } = Brushes.Black;
        Brush fill { get; set; } = Brushes.Transparent;
        string dash { get; set; } = "0";
        PenLineCap cap { get; set; } = PenLineCap.Round;

        List<Point> points { get; set; } = new List<Point>()
           {
              new Point( 0, 25 ),
              new Point( 0, 50 ),              
           };


        public cxEllipse(Designer designer, IElement xml, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Element = xml;
            this.Type = BELDANOR.Enums.xType.xEllipse;


            // Slot layout: X02 opacity, X03 thickness, X04 stroke, X05 fill, X06 dash, X07 cap,
            // matching GetSql; a missing or malformed number makes double.Parse throw.
            name = sql.Name;
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X04);
            fill = BrushSerializer.Deserialize(sql.X05);
            dash = sql.X06;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);

            points = PointSerializer.Deserialize(sql.Points);
            // The offset is added to every point before storing, so saved coordinates include it.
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
                X05 = BrushSerializer.Serialize(fill),
                X06 = dash.ToString(),
                X07 = PenSettingsSerializer.SerializePenLineCap(cap)
            };

            return xml;
        }

        public System.Windows.UIElement? Visual { get; set; }

        public void GetVisual()
        {
            // Only the first two points are passed on; fewer than two throws.
            this.Visual = ElementCreator.GetEllipse(points[0], points[1]);


            // Stroke, fill and caps are set only if the result is a Path.
            if ((this.Visual as Path) is Path path)
            {
                path.Stroke = this.stroke;
                path.Fill = this.fill;
                path.Opacity = this.opacity;
                path.StrokeThickness = this.thickness;
                path.StrokeEndLineCap = this.cap;
                // The same cap is used for both line ends and each dash end.
                path.StrokeDashCap = this.cap;
                path.StrokeStartLineCap = this.cap;
                path.StrokeLineJoin = PenLineJoin.Round;
                // The string "0" marks a solid outline; any other value is converted by
                // DashSerializer into a dash array.
                if (dash != "0")
                    path.StrokeDashArray = DashSerializer.Get(dash);
            }
        }
    }
}
