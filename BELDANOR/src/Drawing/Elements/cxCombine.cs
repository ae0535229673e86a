/*
 * Implements a composite drawing element: child ICombine shapes drawn inside a box given by two
 * corner points. Children come from a full SqlElement tree or from compressed Base64 short XML
 * strings. SetCombines turns each entry into a shape by its xType, so an xCombine entry nests
 * another cxCombine. GetSql writes the full tree back, while GetSqlShort and GetSqlShortLoops
 * write the compact form that the string constructors read. GetVisual sizes a Viewbox to the box,
 * and UpdateVisual, which needs that Viewbox to exist, fills its scaled and rotated inner canvas
 * with the children's visuals.
 */
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    public class cxCombine : ICombine
    {
        Designer Designer;
        IElement Element;

        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xCombine;
        string name { get; set; } = string.Empty;
        double opacity { get; set; } = 1;

        /// <summary>
        /// Horizontal and vertical scale factors applied to the inner canvas in UpdateVisual;
        /// stored in slots X04 and X05.
        /// </summary>
        double sx { get; set; } = 1;
        double sy { get; set; } = 1;
        /// <summary>
        /// Child shapes in load order; UpdateVisual adds their visuals in this order, so later
        /// children are drawn over earlier ones.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ICombine> Combiens { get; set; } = new System.Collections.ObjectModel.ObservableCollection<ICombine>();

        /// <summary>
        /// Size of the inner canvas in the children's own coordinates; the Viewbox stretches it to
        /// the corner rectangle, so dimensions (100, 50) in a 200 by 50 box doubles every child
        /// horizontally.
        /// </summary>
        public Point dimensions { get; set; } = new Point(0, 0);

        /// <summary>
        /// Two corner points of the outer box on the drawing; the defaults describe a zero-width
        /// box from (0, 25) to (0, 50).
        /// </summary>
        List<Point> points { get; set; } = new List<Point>()
           {
              new Point( 0, 25 ),
              new Point( 0, 50 )
           };

        public cxCombine()
        { }

        /// <summary>
        /// Takes the corners as given and derives dimensions from them; dX and dY shift the
        /// children, not the corners.
        /// </summary>
        public cxCombine(Designer designer, Point p1, Point p2, IElement element, List<BELDANOR.Sql.SqlElement> sqlCombines, double dX, double dY)
        {
            InitializeWithPoints(designer, p1, p2, element, sqlCombines, dX, dY);
        }

        public cxCombine(Designer designer, Point p1, Point p2, IElement element, List<BELDANOR.Sql.SqlElement> sqlCombines, Point d)
        {
            InitializeWithPointsAndDimension(designer, p1, p2, element, sqlCombines, d);
        }


        public cxCombine(Designer designer, IElement element, SqlElement sql, double dX, double dY)
        {
            InitializeFromSql(designer, element, sql, dX, dY);
        }

        public cxCombine(Designer designer, Point p1, Point p2, IElement element, double dX, double dY, string combined)
        {
            InitializeFromSql(designer, p1, p2, element, dX, dY, combined, null, null);
        }
        /// <summary>
        /// Restores a group from the compressed short form, where pins and ports carry the elements
        /// GetSqlShortLoops split off; either may be null or empty.
        /// </summary>
        public cxCombine(Designer designer, Point p1, Point p2, IElement element, double dX, double dY, string combined, string pins, string ports)
        {
            InitializeFromSql(designer, p1, p2, element, dX, dY, combined, pins, ports);
        }

        /// <summary>
        /// SQL POINT must be little mofdified 
        /// P1 and P2 are bottom and top Left and Right
        /// </summary>      
        public BELDANOR.Sql.SqlElement GetSql()
        {
            // Slot layout: X02 opacity, X03 sweep, X04 sx, X05 sy, X08 dimensions; the SqlElement
            // loader reads the same slots, and points are written as currently held, including any
            // offset added on load.
            BELDANOR.Sql.SqlElement xml = new BELDANOR.Sql.SqlElement();
            xml.Type = Type;
            xml.Name = name;
            xml.Points = PointSerializer.Serialize(points);
            xml.X02 = this.opacity.ToString(CultureInfo.InvariantCulture);
            xml.X03 = this.sweep.ToString(CultureInfo.InvariantCulture);
            xml.X04 = this.sx.ToString(CultureInfo.InvariantCulture);
            xml.X05 = this.sy.ToString(CultureInfo.InvariantCulture);
            xml.X08 = PointSerializer.SerializeSingle(dimensions);

            foreach (ICombine ic in Combiens)
            {
                BELDANOR.Sql.SqlElement sql = ic.GetSql();
                xml.SubElements.Add(sql);
            }
            return xml;
        }

        public XElement GetSqlShort()
        {
            // Only the inner size and the children are written; the string constructors take the
            // corners as parameters and leave opacity, sweep and scale at their defaults.
            XElement main = new XElement("x.sht");
            main.Add(new XAttribute("dim", PointSerializer.SerializeSingle(dimensions)));

            foreach (ICombine ic in Combiens)
            {

                XElement sql = BELDANOR.Helper.XmlDrawingSerializerHelper.GetShortXElementCombine(ic.GetSql());
                main.Add(sql);
            }
            return main;
        }

        /// <summary>
        /// Same output as GetSqlShort, except pin and port children go into two separate elements;
        /// on load these are appended after the main children, so a round trip moves pins and ports
        /// to the end of the drawing order.
        /// </summary>
        public (XElement main, XElement pins, XElement ports) GetSqlShortLoops()
        {
            XElement main = new XElement("x.sht");
            main.Add(new XAttribute("dim", PointSerializer.SerializeSingle(dimensions)));

            XElement pins = new XElement("x.lpn");
            XElement ports = new XElement("x.lpp");

            foreach (ICombine ic in Combiens)
            {
                XElement sql = BELDANOR.Helper.XmlDrawingSerializerHelper.GetShortXElementCombine(ic.GetSql());

                // The runtime type decides the target list, and continue keeps a pin or port out
                // of main.
                if (ic is Combine.cxLpPin) { pins.Add(sql); continue; }
                if (ic is Combine.cxLpPort) { ports.Add(sql); continue; }
                main.Add(sql);
            }

            return (main, pins, ports);
        }




        public System.Windows.UIElement? Visual { get; set; }

        /// <summary>
        /// Box and Canvas are created once and reused, so repeated GetVisual calls update the same
        /// visual tree instead of replacing it.
        /// </summary>
        System.Windows.Controls.Viewbox? Box { get; set; }
        System.Windows.Controls.Canvas? Canvas { get; set; }

        public void GetVisual()
        {
            // Rect normalizes the two corners, so their order does not matter: (10, 40) and (0,
            // 20) give left 0, top 20, width 10, height 20; at least two points are required.
            Rect rect = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));

            double left = rect.Left;
            double top = rect.Top;
            double width = rect.Width;
            double height = rect.Height;

            if (Box == null)
                Box = new System.Windows.Controls.Viewbox();
            Box.Opacity = opacity;

            Box.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            Box.Height = rect.Height;
            Box.Width = rect.Width;
            // Fill stretches the inner canvas unevenly to exactly the box width and height, which
            // is how dimensions map onto the drawing.
            Box.Stretch = Stretch.Fill;

            // Must come after Box exists, since UpdateVisual attaches the inner canvas to it.
            this.UpdateVisual();

            System.Windows.Controls.Canvas.SetLeft(Box, left);
            System.Windows.Controls.Canvas.SetTop(Box, top);

            Visual = Box;
        }



        /// <summary>
        /// Uses all held points rather than just the first two; Min and Max throw
        /// InvalidOperationException when the list is empty.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);

            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }

        public void UpdateVisual()
        {
            if (Canvas == null)
            {
                Canvas = new System.Windows.Controls.Canvas();
                Box.Child = Canvas;
            }

            // Clearing first lets UpdateVisual be called repeatedly without duplicating children.
            Canvas.Children.Clear();

            // Scale is applied before rotation. Because this is a LayoutTransform, the Viewbox
            // measures the transformed size: with sweep 90, a 100 by 50 canvas lays out as 50 by
            // 100 before being stretched.
            ScaleTransform scale = new ScaleTransform();
            scale.ScaleX = this.sx;
            scale.ScaleY = this.sy;

            RotateTransform rotate = new RotateTransform();
            rotate.Angle = this.sweep;

            // Apply both
            var group = new TransformGroup();
            group.Children.Add(scale);
            group.Children.Add(rotate);

            Canvas.LayoutTransform = group;

            foreach (ICombine ic in Combiens)
            {
                ic.GetVisual();
                Canvas.Children.Add(ic.Visual);
            }

            // Negative dimensions are clamped to zero, since WPF rejects a negative Width or
            // Height.
            Canvas.Height = Math.Max(dimensions.Y, 0);
            Canvas.Width = Math.Max(dimensions.X, 0);
        }

        private void SetCombines(List<SqlElement> sqlCombines, double dX, double dY)
        {
            // The table is rebuilt on each call so the lambdas capture the current dX and dY;
            // every child receives the group's designer and owning element.
            Dictionary<BELDANOR.Enums.xType, Func<BELDANOR.Sql.SqlElement, object>> creators = new Dictionary<BELDANOR.Enums.xType, Func<BELDANOR.Sql.SqlElement, object>>
            {
                { BELDANOR.Enums.xType.xLine,(sql) => new cxLine(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xLineSpecial,(sql) => new cxLineSpecial(Designer, Element, sql, dX, dY) },
                { BELDANOR.Enums.xType.xCircle,(sql) => new cxCircle(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xEllipse,(sql) => new cxEllipse(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xRectangle,(sql) => new cxRectangle(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xPie,(sql) => new cxPie(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xBezier,(sql) => new Combine.cxBezier(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xCurve,(sql) => new cxCurve(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xCloud,(sql) => new cxCloud(Designer, Element, sql, dX, dY) },
                { BELDANOR.Enums.xType.xPolyline,(sql) => new cxPolyline(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xPolygon,(sql) => new cxPolygon(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xImage,(sql) => new cxImage(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xPathReal,(sql) => new cxPathReal(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xPathFixed,(sql) => new cxPathFixed(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xTextbox,(sql) => new cxTextbox(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xLabel,(sql) => new cxLabel(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xSvg,(sql) => new cxSvg(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xEdge,(sql) => new Combine.cxEdge(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xTape,(sql) => new cxTape(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xLpBlock,(sql) => new cxLpBlock(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xLpDuct,(sql) => new cxLpDuct(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xLpRail,(sql) => new cxLpRail(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xLpCorner,(sql) => new Combine.cxLpCorner(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xLpPin,(sql) => new Combine.cxLpPin(Designer, Element, sql, dX, dY)},
                { BELDANOR.Enums.xType.xLpPort,(sql) => new Combine.cxLpPort(Designer, Element, sql, dX, dY)},

                { BELDANOR.Enums.xType.xCombine,(sql) => new cxCombine(Designer, Element, sql , dX, dY)},

            };

            foreach (BELDANOR.Sql.SqlElement sql in sqlCombines)
            {
                // Entries whose type has no creator are skipped without error; the rest keep their
                // stored order.
                if (creators.ContainsKey(sql.Type))
                {
                    var element = creators[sql.Type](sql);
                    Combiens.Add(element as ICombine);
                }

            }

        }
        private double sweep { get; set; }

        /// <summary>
        /// Returns the width and height of the points' bounding box, e.g. (0, 25) and (0, 50) give
        /// (0, 25); null or empty input gives (0, 0).
        /// </summary>
        static private Point GetDimension(List<Point> points)
        {
            if (points == null || points.Count == 0) return new Point();

            var x1 = points.Min(p => p.X);
            var x2 = points.Max(p => p.X);
            var y1 = points.Min(p => p.Y);
            var y2 = points.Max(p => p.Y);

            return new Point(x2 - x1, y2 - y1);
        }





        void InitializeFromSql(Designer designer, Point p1, Point p2, IElement element, double dX, double dY, string combined, string pins, string ports)
        {
            this.Designer = designer;
            Element = element;

            // Unlike the child offsets in the list-based constructor, dX and dY here move only the
            // corner points.
            points = new List<Point>();
            points.Add(new Point(p1.X + dX, p1.Y + dY));
            points.Add(new Point(p2.X + dX, p2.Y + dY));


            // POINT DIMENSION
            XElement comibneXml = CompressionHelper.CompressedBase64ToXElement(combined);

            // The decoded root must carry a dim attribute, otherwise Attribute returns null and
            // reading Value throws.
            dimensions = PointSerializer.DeserializeSingle(comibneXml.Attribute("dim").Value);

            List<BELDANOR.Sql.SqlElement> sqlSubsShort = new List<BELDANOR.Sql.SqlElement>();
            foreach (XElement element_ in comibneXml.Elements())
            {
                BELDANOR.Sql.SqlElement sq = BELDANOR.Helper.XmlDrawingDeserializeHelper.FromShortXElementCombine(element_);
                if (sq != null)
                    sqlSubsShort.Add(sq);
            }
            // Pins and ports are optional and are appended after the main children, each in stored
            // order.
            if (!string.IsNullOrEmpty(pins))
            {
                var pinsXml = CompressionHelper.CompressedBase64ToXElement(pins);
                foreach (XElement element_ in pinsXml.Elements())
                {
                    BELDANOR.Sql.SqlElement sq = BELDANOR.Helper.XmlDrawingDeserializeHelper.FromShortXElementCombine(element_);
                    if (sq != null)
                        sqlSubsShort.Add(sq);
                }
            }

            if (!string.IsNullOrEmpty(ports))
            {
                var portsXml = CompressionHelper.CompressedBase64ToXElement(ports);
                foreach (XElement element_ in portsXml.Elements())
                {
                    BELDANOR.Sql.SqlElement sq = BELDANOR.Helper.XmlDrawingDeserializeHelper.FromShortXElementCombine(element_);
                    if (sq != null)
                        sqlSubsShort.Add(sq);
                }
            }


            // Children are loaded without offset because they sit in the inner canvas's own
            // coordinates, which the outer box positions.
            this.SetCombines(sqlSubsShort, 0, 0);
        }

        void InitializeFromSql(Designer designer, IElement element, SqlElement sql, double dX, double dY)
        {
            this.Designer = designer;
            Element = element;

            name = sql.Name;
            // Any parse failure is swallowed and whatever was set before it is kept: if X03 fails,
            // name, opacity and shifted points stay set while sweep, scale, dimensions and
            // children keep their defaults; a failing child stops later children but keeps earlier
            // ones.
            try
            {
                opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
                points = PointSerializer.Deserialize(sql.Points);
                for (int i = 0; i < points.Count; i++)
                    points[i] = new Point(points[i].X + dX, points[i].Y + dY);

                sweep = double.Parse(sql.X03, CultureInfo.InvariantCulture);
                sx = double.Parse(sql.X04, CultureInfo.InvariantCulture);
                sy = double.Parse(sql.X05, CultureInfo.InvariantCulture);

                dimensions = PointSerializer.DeserializeSingle(sql.X08);

                this.SetCombines(sql.SubElements, 0, 0);
            }
            catch
            {

            }

        }


        void InitializeWithPoints(Designer designer, Point p1, Point p2, IElement element, List<BELDANOR.Sql.SqlElement> sqlCombines, double dX, double dY)
        {
            this.Designer = designer;
            Element = element;

            this.points = new List<Point>();
            this.points.Add(new Point(p1.X + 0, p1.Y + 0));
            this.points.Add(new Point(p2.X + 0, p2.Y + 0));
            {
                // Dimensions equal the corner spans, so the inner canvas maps 1:1 onto the box:
                // (10, 20) and (110, 70) give (100, 50).
                var minX = points.Min(p => p.X);
                var maxX = points.Max(p => p.X);
                var minY = points.Min(p => p.Y);
                var maxY = points.Max(p => p.Y);

                this.dimensions = new Point(maxX - minX, maxY - minY);
            }

            // Here the offset is passed down and shifts every child, while the corners stay where
            // they were given.
            SetCombines(sqlCombines, dX, dY);
        }

        void InitializeWithPointsAndDimension(Designer designer, Point p1, Point p2, IElement element, List<BELDANOR.Sql.SqlElement> sqlCombines, Point d)
        {
            this.Designer = designer;
            Element = element;

            this.points = new List<Point>();
            this.points.Add(new Point(p1.X + 0, p1.Y + 0));
            this.points.Add(new Point(p2.X + 0, p2.Y + 0));
            this.dimensions = d;

            SetCombines(sqlCombines, 0, 0);
        }
    }
}
