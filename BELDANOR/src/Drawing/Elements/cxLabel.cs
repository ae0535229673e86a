/*
 * Holds a text element for the designer canvas and moves it to and from a SqlElement record. The
 * constructor reads opacity, rotation, scale, text, font settings, a link kind with its value and
 * an assist flag from slots X02 to X17, and shifts the single anchor point by an offset; GetSql
 * writes the same slots back. Each GetVisual call builds a new TextBlock inside a Label inside a
 * Canvas, taking the text either literally or from ReferenceSerializer. The canvas sits at the
 * anchor, and TextAlign_Offset shifts the label within it by alignment. In print mode an assist
 * label yields an empty Grid so it draws nothing.
 */
using BELDANOR.Enums;
using System.Collections.Generic;
using System.Globalization;
using System.Printing;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BELDANOR.Drawing.Elements
{
    public class cxLabel : ICombine
    {
        private Designer Designer;
        private IElement Element;
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xLabel;
        private string name { get; set; } = string.Empty;
        private string text { get; set; } = "Label";
        private double fontSize { get; set; } = 8;
        private FontStyle fontStyle { get; set; } = FontStyles.Normal;
        private System.Windows.FontWeight fontWeight { get; set; } = FontWeights.Normal;
        private FontStretch fontStretch { get; set; } = FontStretches.Normal;
        private Brush fontColor { get; set; } = System.Windows.Media.Brushes.Black;
        private FontFamily fontFamily { get; set; } = new System.Windows.Media.FontFamily("Arial");
        private TextAlignment fontAlign { get; set; } = TextAlignment.Left;
        private BELDANOR.Enums.DecorationCustom fontDecoration { get; set; }
        /// <summary>
        /// Empty or "Text" means the literal text is shown; any other value is passed with
        /// linkvalue to ReferenceSerializer to produce the displayed string.
        /// </summary>
        private string textlink { get; set; } = "Text";
        private string linkvalue { get; set; } = string.Empty;
        private double opacity { get; set; } = 1;
        private double sx { get; set; } = 1;
        private double sy { get; set; } = 1;
        private double sweep { get; set; } = 0.0;
        /// <summary>
        /// Marks a label that shows in the designer but is replaced by an empty Grid when the
        /// designer is in print mode.
        /// </summary>
        private bool assist { get; set; } = false;
        /// <summary>
        /// A label has a single anchor point; GetVisual reads only the first entry.
        /// </summary>
        private List<Point> points { get; set; } = new List<Point>
        {
            new Point(0, 25),
        };

        public cxLabel(Designer designer, IElement element, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer; Element = element;

            name = sql.Name;
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            sweep = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            sx = double.Parse(sql.X04, CultureInfo.InvariantCulture);
            sy = double.Parse(sql.X05, CultureInfo.InvariantCulture);
            text = sql.X06;
            fontSize = double.Parse(sql.X07, CultureInfo.InvariantCulture);
            fontStyle = BELDANOR.Helper.FontSerializer.StyleDeserialize(sql.X08);
            fontWeight = BELDANOR.Helper.FontSerializer.WeightDeserialize(sql.X09);
            fontStretch = BELDANOR.Helper.FontSerializer.StretchDeserialize(sql.X10);
            fontColor = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X11);
            // The family is rebuilt from its stored name, and GetSql stores fontFamily.ToString(),
            // which gives that name back for reloading.
            fontFamily = new System.Windows.Media.FontFamily(sql.X12);
            fontDecoration = BELDANOR.Helper.FontSerializer.DecorationDeserialize(sql.X13);
            fontAlign = BELDANOR.Helper.FontSerializer.TextAlignmentDeserialize(sql.X14);
            textlink = sql.X15;
            linkvalue = sql.X16;
            // Only the exact value "1" turns assist on, matching GetSql, which writes "1" or an
            // empty string.
            assist = (sql.X17 == "1");

            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            // Each stored point is shifted by the offset, e.g. (5, 5) with offset (20, 40) becomes
            // (25, 45), and that shifted value is what GetSql saves.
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
                X03 = sweep.ToString(CultureInfo.InvariantCulture),
                X04 = sx.ToString(CultureInfo.InvariantCulture),
                X05 = sy.ToString(CultureInfo.InvariantCulture),
                X06 = text,
                X07 = fontSize.ToString(CultureInfo.InvariantCulture),
                X08 = BELDANOR.Helper.FontSerializer.StyleSerialize(fontStyle),
                X09 = BELDANOR.Helper.FontSerializer.WeightSerialize(fontWeight),
                X10 = BELDANOR.Helper.FontSerializer.StretchSerialize(fontStretch),
                X11 = BELDANOR.Helper.BrushSerializer.Serialize(fontColor),
                X12 = fontFamily.ToString(),
                X13 = BELDANOR.Helper.FontSerializer.DecorationSerialize(fontDecoration),
                X14 = BELDANOR.Helper.FontSerializer.TextAlignmentSerialize(fontAlign),
                X15 = textlink.ToString(),
                X16 = linkvalue.ToString(),
                X17 = assist ? "1" : ""
            };
        }

        public UIElement? Visual { get; set; }
        public void GetVisual()
        {
            // An empty Grid keeps Visual non-null for the caller while printing nothing for assist
            // labels.
            if (this.Designer.Mode == DesignerMode.Print && assist)
            {
                Visual = new Grid();
            }
            else
            {
                Label label = new Label();

                Canvas canvas = new Canvas();

                TextBlock textBlock = new TextBlock();


                if (string.IsNullOrEmpty(textlink) || textlink == "Text")
                {
                    textBlock.Text = text;
                }
                else
                {
                    // The resolver receives the designer and this element together with the link
                    // kind and value, so the shown text can depend on page or element context.
                    textBlock.Text = BELDANOR.Helper.ReferenceSerializer.ReferencePageSerializer(textlink, linkvalue, this.Designer, Element);
                }
                textBlock.IsHitTestVisible = false;
                System.Windows.Media.ScaleTransform? st = new System.Windows.Media.ScaleTransform();
                st.ScaleX = sx; st.ScaleY = sy;

                System.Windows.Media.RotateTransform? rt = new System.Windows.Media.RotateTransform();
                rt.Angle = sweep;

                System.Windows.Media.TransformGroup? group = new System.Windows.Media.TransformGroup();
                group.Children.Add(st);
                group.Children.Add(rt);


                textBlock.FontSize = fontSize;
                textBlock.FontStyle = fontStyle;
                textBlock.FontWeight = fontWeight;
                textBlock.FontStretch = fontStretch;
                textBlock.Foreground = fontColor;
                textBlock.FontFamily = fontFamily;
                textBlock.TextAlignment = fontAlign;
                textBlock.TextWrapping = TextWrapping.NoWrap;
                textBlock.Margin = new Thickness(0, 0, 0, 0);
                textBlock.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(fontDecoration);
                textBlock.Background = Brushes.Transparent;
                textBlock.Opacity = opacity;
                label.Content = textBlock;
                // The offset is computed after the TextBlock becomes the label's content, because
                // it measures the label's width with the final text and font.
                Canvas.SetLeft(label, TextAlign_Offset(label, fontAlign));
                // Scale is added before rotation in the group, so the text is stretched along its
                // own axes and then turned.
                canvas.LayoutTransform = group;
                canvas.RenderTransformOrigin = new Point(0.5, 0.5);
                canvas.Margin = new Thickness(0, 0, 0, 0);
                canvas.Children.Add(label);

                // The canvas's top-left is the anchor, and the label's left offset inside it sets
                // which part of the text meets the anchor.
                Canvas.SetLeft(canvas, points[0].X);
                Canvas.SetTop(canvas, points[0].Y);

                Visual = canvas;
            }
        }
        /// <summary>
        /// Returns the label's left position relative to the anchor: Left gives minus the full
        /// width, so a 60-wide label spans anchor-60 to the anchor; Center gives -30, centering it;
        /// Right and any other alignment give 0, starting at the anchor.
        /// </summary>
        public double TextAlign_Offset(Label label, TextAlignment align)
        {
            // UpdateLayout fonksiyonu, Visual Tree'nin ölçüm (Measure) ve düzenleme (Arrange)
            // işlemlerini zorla tamamlar. Bunu Render'dan önce yapmalıyız ki doğru boyutu alalım.
            label.UpdateLayout();

            switch (align)
            {
                case TextAlignment.Left:
                    {
                        // Measuring with unlimited space yields the label's natural size, and
                        // arranging at that size fills ActualWidth, which is read right after.
                        label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                        label.Arrange(new Rect(label.DesiredSize));
                        return -label.ActualWidth;
                    }
                case TextAlignment.Center:
                    {
                        label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                        label.Arrange(new Rect(label.DesiredSize));
                        return -(label.ActualWidth / 2);
                    }
                // No measuring is needed here because the result does not depend on the width.
                case TextAlignment.Right:
                    {
                        return 0;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }
    }
}
