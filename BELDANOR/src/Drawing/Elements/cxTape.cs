/*
 * Draws a tape mark on a shared Canvas, made of a stroked Path and a text label, and writes its
 * settings back to a record. The constructor reads the stroke settings from slots X02 to X04, the
 * flag, text and font settings from X12 to X19, and the orientation from X30. It then shifts all
 * points by the given offsets. GetVisual creates the Canvas and its two children once and calls
 * UpdateVisual on every call, so new field values show on the next GetVisual. The Path geometry
 * comes from the point list, while the label is anchored at the third point.
 */
using BELDANOR.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements
{
    public class cxTape : ICombine
    {
        ////////////////////////////////////////////////////////////////////////// COMMON
        private Designer Designer;
        private IElement Element;
        ////////////////////////////////////////////////////////////////////////// TYPE
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xTape;
        ////////////////////////////////////////////////////////////////////////// FIELDS
        private String name { get; set; } = string.Empty;
        private Double opacity { get; set; } = 1.0f;
        private Double thickness { get; set; } = 1.0;
        private Brush stroke { get; set; } = Brushes.Black;
        /// <summary>
        /// Stored as "1" for true and an empty string for false; any other slot text loads as
        /// false.
        /// </summary>
        private Boolean automatic { get; set; } = true;
        private String text { get; set; } = "Text";
        private Double fontSize { get; set; } = 8.0F;
        private FontStyle fontStyle { get; set; } = FontStyles.Normal;
        private FontWeight fontWeight { get; set; } = FontWeights.Normal;
        private FontStretch fontStretch { get; set; } = FontStretches.Normal;
        private Brush fontColor { get; set; } = Brushes.Black;
        private FontFamily fontFamily { get; set; } = new FontFamily("Arial");
        private Enums.TapeOrientation orientation { get; set; }
        //
        private List<Point> points { get; set; } = new List<Point>()
        {
            new Point(0, 25),
            new Point(0, 50),
            new Point(0, 50),
        };
        ////////////////////////////////////////////////////////////////////////// CTOR
        public cxTape(Designer designer,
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
            stroke = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X04);
            //
            automatic = sql.X12 == "1";
            text = sql.X13;
            fontSize = Double.Parse(sql.X14, CultureInfo.InvariantCulture);
            fontStyle = BELDANOR.Helper.FontSerializer.StyleDeserialize(sql.X15);
            fontWeight = BELDANOR.Helper.FontSerializer.WeightDeserialize(sql.X16);
            fontStretch = BELDANOR.Helper.FontSerializer.StretchDeserialize(sql.X17);
            fontColor = BELDANOR.Helper.BrushSerializer.Deserialize(sql.X18);
            // The family name is taken from X19 as given; GetSql writes it back with
            // FontFamily.ToString, which returns that same name.
            fontFamily = new FontFamily(sql.X19);
            //
            orientation = BELDANOR.Helper.TapeSerializer.DeserializeOrientation(sql.X30);
            //
            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            for (int i = 0; i < points.Count; i++)
            {
                // Example: with offsets 10 and 10, a label point stored at (5, 0) becomes (15,
                // 10), and GetSql then saves (15, 10).
                points[i] = new Point(points[i].X + offsetX,
                                      points[i].Y + offsetY);
            }
        }
        //
        public BELDANOR.Sql.SqlElement GetSql()
        {
            // Slots X02 to X04, X12 to X19 and X30 must match the constructor.
            return new BELDANOR.Sql.SqlElement()
            {
                Type = Type,
                Name = name,
                //
                Points = BELDANOR.Helper.PointSerializer.Serialize(points),
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = thickness.ToString(CultureInfo.InvariantCulture),
                X04 = BELDANOR.Helper.BrushSerializer.Serialize(stroke),
                X12 = automatic ? "1" : "",
                X13 = text,
                X14 = fontSize.ToString(CultureInfo.InvariantCulture),
                X15 = BELDANOR.Helper.FontSerializer.StyleSerialize(fontStyle),
                X16 = BELDANOR.Helper.FontSerializer.WeightSerialize(fontWeight),
                X17 = BELDANOR.Helper.FontSerializer.StretchSerialize(fontStretch),
                X18 = BELDANOR.Helper.BrushSerializer.Serialize(fontColor),
                X19 = fontFamily.ToString(),
                X30 = BELDANOR.Helper.TapeSerializer.SerializeOrientation(orientation)
            };
        }
        ////////////////////////////////////////////////////////////////////////// VISUAL
        public UIElement Visual { get; set; }
        /// <summary>
        /// Created together on the first GetVisual and reused after that.
        /// </summary>
        private Canvas Grid { get; set; }
        private TextBlock Block { get; set; }
        private System.Windows.Shapes.Path Path { get; set; }
        //
        public void GetVisual()
        {
            if (Grid == null)
            {
                Grid = new Canvas();
                Block = new TextBlock();
                Path = new System.Windows.Shapes.Path();

                // Block is added before Path, so the Path is drawn on top of the label where they
                // overlap.
                Grid.Children.Add(Block);
                Grid.Children.Add(Path);
            }
            //
            UpdateVisual();
            Grid.RenderTransform = Transform.Identity;
            //
            Visual = Grid;
        }
        //
        public void UpdateVisual()
        {
            // Path and Block stay null until the first GetVisual, so calling UpdateVisual earlier
            // changes nothing.
            if (Path != null)
            {
                Path!.Stroke = stroke;
                Path!.Fill = Brushes.Transparent;
                Path!.Opacity = opacity;
                Path!.StrokeThickness = thickness;
                // The tape stroke always uses triangle caps and a transparent fill, whatever the
                // record holds.
                Path!.StrokeEndLineCap = PenLineCap.Triangle;
                Path!.StrokeDashCap = PenLineCap.Triangle;
                Path!.StrokeStartLineCap = PenLineCap.Triangle;
                Path!.StrokeLineJoin = PenLineJoin.Round;
                if (orientation == TapeOrientation.xVertical)
                {
                    // Only the Data geometry of the helper's Path is kept. The stroke settings
                    // above are set on this class's own Path, so the helper's other property
                    // values are not carried over.
                    Path!.Data = BELDANOR.Helper.ElementCreator.GetTapeVertical(points).Data;
                }
                else
                {
                    Path!.Data = BELDANOR.Helper.ElementCreator.GetTapeHorizontal(points).Data;
                }
            }
            //
            if (Block != null)
            {
                Block.Text = text;
                //
                RotateTransform rotate = new RotateTransform();
                rotate.Angle = 0;
                // Vertical tapes turn the label by 90 degrees; every other orientation leaves it
                // at 0.
                if (orientation == TapeOrientation.xVertical)
                {
                    rotate.Angle = 90;
                }
                //
                TransformGroup group = new TransformGroup();
                group.Children.Add(rotate);
                Block.FontSize = fontSize;
                Block.FontStyle = fontStyle;
                Block.FontWeight = fontWeight;
                Block.FontStretch = fontStretch;
                Block.Foreground = fontColor;
                Block.FontFamily = fontFamily;
                Block.TextWrapping = TextWrapping.NoWrap;
                Block.Margin = new Thickness(0, 0, 0, 0);
                Block.Background = Brushes.Transparent;
                Block.Opacity = opacity;
                // Because this is a LayoutTransform, the rotation changes the label's layout box.
                // When vertical, a label 40 wide and 10 tall becomes 10 wide and 40 tall, and the
                // Canvas places that rotated box.
                Block.LayoutTransform = group;
                Block.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                // Needs at least three points: points[2] is the top-left of the label's box, and a
                // shorter list throws ArgumentOutOfRangeException.
                Canvas.SetLeft(Block, points[2].X);
                Canvas.SetTop(Block, points[2].Y);
            }
        }
    }
}
