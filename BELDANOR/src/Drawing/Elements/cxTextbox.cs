/*
 * Represents a text box element on the drawing canvas. It is rebuilt from a stored SqlElement row,
 * written back into one, and drawn as a WPF Grid. The constructor parses each numbered X column
 * into a style field and shifts the stored corner points by an offset. GetSql writes the same
 * fields back to the same columns in the invariant culture, so values survive a round trip.
 * GetVisual builds an optional bordered rectangle and a text block from these fields and stores
 * them in Visual, which stays unset until GetVisual has run.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;

namespace BELDANOR.Drawing.Elements
{
    public class cxTextbox : ICombine
    {
        /// <summary>
        /// Designer and Element are used only when a text link is resolved through
        /// ReferenceSerializer in GetVisual.
        /// </summary>
        private Designer Designer;
        private IElement Element;
        public xType Type { get; set; } = xType.xTextbox;
        /// <summary>
        /// The constructor replaces every default below, so these values apply only before it
        /// finishes.
        /// </summary>
        private string name { get; set; } = string.Empty;
        private double opacity { get; set; } = 1d;
        private string text { get; set; } = "Text";
        private double fontSize { get; set; } = 8d;
        private FontStyle fontStyle { get; set; } = FontStyles.Normal;
        private FontWeight fontWeight { get; set; } = FontWeights.Normal;
        private FontStretch fontStretch { get; set; } = FontStretches.Normal;
        private Brush fontColor { get; set; } = Brushes.Black;
        private FontFamily fontFamily { get; set; } = new FontFamily("Arial");
        private TextWrapping fontWrapping { get; set; } = TextWrapping.NoWrap;
        private double thickness { get; set; } = 1d;
        private Brush stroke { get; set; } = Brushes.Black;
        private Brush fill { get; set; } = Brushes.Transparent;
        /// <summary>
        /// The value "0" means a solid border; GetVisual passes any other value to
        /// DashSerializer.Get as a dash pattern.
        /// </summary>
        private string dash { get; set; } = "0";
        private PenLineCap cap { get; set; } = PenLineCap.Round;
        /// <summary>
        /// An empty value or "Text" means the box shows its literal text; any other value makes
        /// GetVisual resolve the shown text from textlink and linkvalue.
        /// </summary>
        private string textlink { get; set; } = "Text";
        private string linkvalue { get; set; } = string.Empty;
        private double sx { get; set; } = 1d;
        private double sy { get; set; } = 1d;
        /// <summary>
        /// These are two opposite corners of the box. GetVisual reads only the first two entries,
        /// so a list with fewer than two points throws there.
        /// </summary>
        private List<Point> points { get; set; } = [new Point(0,25), new Point(0,50)];
        public cxTextbox(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Element = element;
            name = sql.Name;
            // Parsing with the invariant culture matches the writing in GetSql, so "1.5" reads the
            // same under any user locale; a null or malformed column throws and aborts
            // construction.
            opacity = double.Parse(sql.X02,CultureInfo.InvariantCulture);
            thickness = double.Parse(sql.X03,CultureInfo.InvariantCulture);
            rx = double.Parse(sql.X04, CultureInfo.InvariantCulture);
            ry = double.Parse(sql.X05, CultureInfo.InvariantCulture);
            stroke = BrushSerializer.Deserialize(sql.X06);
            fill = BrushSerializer.Deserialize(sql.X07);
            dash = sql.X08;
            cap = PenSettingsSerializer.DeserializePenLineCap(sql.X09);
            sweep = double.Parse(sql.X10, CultureInfo.InvariantCulture);
            sx = double.Parse(sql.X11,CultureInfo.InvariantCulture);
            sy = double.Parse(sql.X12, CultureInfo.InvariantCulture);
            text= sql.X13;
            fontSize = double.Parse(sql.X14, CultureInfo.InvariantCulture);
            fontStyle = FontSerializer.StyleDeserialize(sql.X15);
            fontWeight = FontSerializer.WeightDeserialize(sql.X16);
            fontStretch = FontSerializer.StretchDeserialize(sql.X17);
            fontColor = BrushSerializer.Deserialize(sql.X18);
            fontFamily = new FontFamily(sql.X19);
            fontHorizontal = FontSerializer.HorizontalAlignmentDeserialize(sql.X20);
            fontVertical = FontSerializer.VerticalAlignmentDeserialize(sql.X21);
            fontDecoration = FontSerializer.DecorationDeserialize(sql.X22);
            fontWrapping = FontSerializer.TextWrappingDeserialize(sql.X23);
            textlink = sql.X24;
            linkvalue = sql.X25;
            points = PointSerializer.Deserialize(sql.Points);
            // Every stored point is moved by the caller's offset. For example, (0,25) with offsetX
            // 10 and offsetY 5 becomes (10,30). GetSql saves the moved points, so the offset
            // becomes part of the saved data.
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }
        public SqlElement GetSql()
        {
            SqlElement sql = new();
            sql.Type = Type; sql.Name = name;
            sql.Points = PointSerializer.Serialize(points);
            sql.X02 = opacity.ToString(CultureInfo.InvariantCulture); sql.X03 = thickness.ToString(CultureInfo.InvariantCulture);
            sql.X04 = rx.ToString(CultureInfo.InvariantCulture); sql.X05 = ry.ToString(CultureInfo.InvariantCulture);
            sql.X06 = BrushSerializer.Serialize(stroke); sql.X07 = BrushSerializer.Serialize(fill);
            sql.X08 = dash.ToString(); sql.X09 = PenSettingsSerializer.SerializePenLineCap(cap);
            sql.X10 = sweep.ToString(CultureInfo.InvariantCulture); sql.X11 = sx.ToString(CultureInfo.InvariantCulture);
            sql.X12 = sy.ToString(CultureInfo.InvariantCulture); sql.X13 = text;
            sql.X14 = fontSize.ToString(CultureInfo.InvariantCulture); sql.X15 = FontSerializer.StyleSerialize(fontStyle);
            sql.X16 = FontSerializer.WeightSerialize(fontWeight); sql.X17 = FontSerializer.StretchSerialize(fontStretch);
            sql.X18 = BrushSerializer.Serialize(fontColor); sql.X19 = fontFamily.ToString(); 
            sql.X20 = FontSerializer.HorizontalAlignmentSerialize(fontHorizontal); sql.X21 = FontSerializer.VerticalAlignmentSerialize(fontVertical);
            sql.X22 = FontSerializer.DecorationSerialize(fontDecoration); sql.X23 = FontSerializer.TextWrappingSerialize(fontWrapping);
            // A linked text box saves an empty X13 because GetVisual overwrites text with the
            // resolved link value, so only the link fields (X24, X25) are needed to rebuild it.
            // Plain text boxes, whose textlink is empty or "Text", keep their literal text.
            if (!string.IsNullOrEmpty(textlink) && textlink != "Text")
            {
                sql.X13 = "";
            }
            sql.X24 = textlink.ToString(); sql.X25 = linkvalue.ToString();
            return sql;
        }
        public UIElement Visual { get; set; }
        public void GetVisual()
        {
            Grid Visual = new Grid();
            TextBlock block = new TextBlock();
            // The Rect built from two points is normalised. Corners (0,50) and (0,25) give Left 0,
            // Top 25, Width 0, Height 25, so the order of the corners does not matter.
            Rect bound = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));
            double Left = bound.Left, Top = bound.Top, Width = bound.Width, Height = bound.Height;

            // The rectangle is left out only when there is no border and the fill prints as
            // "#00FFFFFF", the string form of Brushes.Transparent. Any other fill, including other
            // transparent colours, still gets a rectangle.
            if(thickness > 0 || fill.ToString() != "#00FFFFFF")
            {
                Rectangle rectangle = new Rectangle()
                {
                    Width = Math.Abs(Width),
                    Height = Math.Abs(Height),
                    Stroke = stroke,
                    Fill = fill,
                    StrokeThickness = thickness,
                    StrokeEndLineCap = cap,
                    StrokeDashCap = cap,
                    StrokeStartLineCap = cap,
                    StrokeLineJoin = PenLineJoin.Round,
                    Opacity = opacity,
                    RadiusX = rx,
                    RadiusY = ry,
                    StrokeDashArray = dash != "0" ? DashSerializer.Get(dash) : null,
                };
                Visual.Children.Add(rectangle);
            }
            if (string.IsNullOrEmpty(textlink) || textlink == "Text")
            {
                block.Text = text;
            }
            else
            {
                // The resolved link value is written back into text so the field matches what is
                // shown; GetSql still saves an empty X13 for linked boxes.
                block.Text = ReferenceSerializer.ReferencePageSerializer(textlink, linkvalue, this.Designer, this.Element); 
                text = block.Text;
            }
            // Empty text adds no TextBlock, so the Grid may hold only the rectangle or nothing at
            // all.
            if (block.Text.Length > 0)
            {
                block.IsHitTestVisible = false;
                // The scale is applied first and the rotation by sweep degrees second. Because
                // this is a LayoutTransform, the Grid lays the block out by its transformed size.
                ScaleTransform scale = new ScaleTransform();
                scale.ScaleX = sx;
                scale.ScaleY = sy;
                RotateTransform rotate = new RotateTransform();
                rotate.Angle = sweep;
                TransformGroup group = new TransformGroup();
                group.Children.Add(scale);
                group.Children.Add(rotate);
                block.LayoutTransform = group;


                // Stretch is turned into Center and stored back in the field, so a later GetSql
                // saves Center rather than Stretch.
                if (fontVertical == VerticalAlignment.Stretch) fontVertical = VerticalAlignment.Center;

                // Any other value, such as Stretch, centres the lines. block.HorizontalAlignment
                // below keeps the original value, so a stretched block spans the full width with
                // its text centred.
                switch (fontHorizontal)
                {
                    case HorizontalAlignment.Right:
                        block.TextAlignment = TextAlignment.Right;
                        break;
                    case HorizontalAlignment.Left:
                        block.TextAlignment = TextAlignment.Left;
                        break;
                    case HorizontalAlignment.Center:
                        block.TextAlignment = TextAlignment.Center;
                        break;
                    default:
                        block.TextAlignment = TextAlignment.Center;
                        break;
                }

                block.FontSize = fontSize;
                block.FontStyle = fontStyle;
                block.FontWeight = fontWeight;
                block.FontStretch = fontStretch;
                block.Foreground = fontColor;
                block.FontFamily = fontFamily;
                block.VerticalAlignment = fontVertical;
                block.HorizontalAlignment = fontHorizontal;
                block.TextWrapping = fontWrapping;
                // A margin equal to the border thickness keeps the text inside the stroke of the
                // rectangle.
                block.Margin = new Thickness(thickness);
                block.TextDecorations = TextDecorationConverter.Convert(fontDecoration);
                block.Background = Brushes.Transparent;

                Visual.Children.Add(block);
            }

            // The Grid takes the normalised bound size, which matches the rectangle's Math.Abs
            // size because a Rect never has a negative width or height.
            Visual.Height = bound.Height; 
            Visual.Width = bound.Width;
            // These attached Canvas properties place the Grid only when its parent is a Canvas.
            Canvas.SetLeft(Visual, Left);
            Canvas.SetTop(Visual, Top);
            // Each call builds a new Grid and replaces the previous Visual, so the caller must
            // swap the old element out of its container.
            this.Visual = Visual;
        }
        /// <summary>
        /// These fields are declared after the methods but are set by the constructor like the
        /// others; until then they hold the type defaults.
        /// </summary>
        private HorizontalAlignment fontHorizontal { get; set; }
        private VerticalAlignment fontVertical { get; set; }
        private DecorationCustom fontDecoration { get; set; }
        private double rx { get; set; }
        private double ry { get; set; }
        private double sweep { get; set; }
    }
}
