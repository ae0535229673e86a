/*
 * Shows a stored SVG picture inside a Viewbox placed on a canvas, and writes its settings back to
 * a record. The constructor reads opacity, rotation, two scale factors, the Base64 SVG text and
 * the stretch mode from slots X02 to X07, and it shifts the points by the given offsets. GetVisual
 * builds the Viewbox once through UpdateVisual. On every call it then sizes and positions the
 * Viewbox to the rectangle spanned by the first two points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BELDANOR.Drawing.Elements
{
    public class cxSvg : ICombine
    {
        ////////////////////////////////////////////////////////////////////////// COMMON
        private Designer Designer;
        private IElement Element;
        ////////////////////////////////////////////////////////////////////////// TYPE
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xSvg;
        ////////////////////////////////////////////////////////////////////////// FIELDS
        private String name { get; set; } = string.Empty;
        private Double opacity { get; set; } = 1.0f;
        private String svgstring { get; set; } = string.Empty;
        private Stretch stretch { get; set; } = Stretch.Fill;
        /// <summary>
        /// sweep is the rotation angle in degrees, and sx and sy are the horizontal and vertical
        /// scale factors applied to the SVG in UpdateVisual.
        /// </summary>
        private double sweep { get; set; } = 0;
        private double sx { get; set; } = 1;
        private double sy { get; set; } = 1;
        //
        private List<Point> points { get; set; } = new List<Point>()
        {
            new Point(0, 25),
            new Point(0, 50),
        };
        ////////////////////////////////////////////////////////////////////////// CTOR
        public cxSvg(Designer designer,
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
            sweep = Double.Parse(sql.X03, CultureInfo.InvariantCulture);
            sx = Double.Parse(sql.X04, CultureInfo.InvariantCulture);
            sy = Double.Parse(sql.X05, CultureInfo.InvariantCulture);
            // Kept as Base64 text and decoded only in UpdateVisual, so GetSql can write it back
            // unchanged.
            svgstring = sql.X06;
            stretch = BELDANOR.Helper.ImageSerializer.StretchDeserialize(sql.X07);
            //
            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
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
                X03 = sweep.ToString(CultureInfo.InvariantCulture),
                X04 = sx.ToString(CultureInfo.InvariantCulture),
                X05 = sy.ToString(CultureInfo.InvariantCulture),
                X06 = svgstring,
                X07 = BELDANOR.Helper.ImageSerializer.StretchSerialize(stretch),
            };
        }
        ////////////////////////////////////////////////////////////////////////// VISUAL
        public UIElement Visual { get; set; }
        private Viewbox Box { get; set; }
        //
        public void GetVisual()
        {
            // A Rect built from two corners orders them itself: points (100, 50) and (40, 80) give
            // Left 40, Top 50, Width 60 and Height 30, so the corners may be stored in either
            // order.
            Rect bounds = new Rect(new System.Windows.Point(points[0].X, points[0].Y),
                                   new System.Windows.Point(points[1].X, points[1].Y));
            //
            Double minX = bounds.Left;
            Double minY = bounds.Top;
            Double width = bounds.Width;
            Double height = bounds.Height;
            //
            if (Box == null)
            {
                UpdateVisual();
            }
            //
            Box.Stretch = stretch;
            Box.Opacity = opacity;
            Box.Height = bounds.Height;
            Box.Width = bounds.Width;
            Box.Margin = new Thickness(0, 0, 0, 0);
            // Canvas.SetLeft and SetTop position the box only when its parent is a Canvas.
            Canvas.SetLeft(Box, minX);
            Canvas.SetTop(Box, minY);
            Box.RenderTransform = Transform.Identity;
            //
            Visual = Box;
        }
        //
        public void UpdateVisual()
        {
            SharpVectors.Converters.SvgViewbox svg = new SharpVectors.Converters.SvgViewbox();
            if (svgstring.Length > 0)
            {
                // Convert.FromBase64String throws FormatException on text that is not valid
                // Base64; empty text skips the source and leaves the SvgViewbox with nothing
                // loaded.
                byte[] data = Convert.FromBase64String(svgstring);
                svg.StreamSource = new MemoryStream(data);
            }
            svg.IsHitTestVisible = false;
            //
            ScaleTransform scale = new ScaleTransform();
            scale.ScaleX = sx;
            scale.ScaleY = sy;
            //
            RotateTransform rotate = new RotateTransform();
            rotate.Angle = sweep;
            //
            TransformGroup group = new TransformGroup();
            group.Children.Add(scale);
            group.Children.Add(rotate);
            //
            svg.LayoutTransform = group;
            //
            svg.Margin = new Thickness(0, 0, 0, 0);
            Box = new Viewbox();
            Box.Child = svg;
            Box.IsHitTestVisible = false;
        }
    }
}
