/*
 * Builds a small WPF drawing for printing that shows a component and its datapoints as a row of
 * 10-unit-wide columns. The first column is white and carries the component's page key. Then comes
 * one column per visible datapoint whose communication is found in the cache and isn't flagged
 * "function hidden". An optional triangle after the last column shows how many hidden datapoints
 * were left out. Get_Comb_Image draws either a variant that grows downward from y = 0 (top) or one
 * that grows upward into negative y (bottom), each in its own child canvas that replaces whatever
 * the returned canvas held. Fills, stripe colors and whether a datapoint is skipped come from the
 * shared lookup lists in G_DropCache.G, and the label texts come from if_key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Windows.Input;

using BELDANOR.Classes;

using System.Windows.Automation;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Linq.Expressions;
using System.Windows.Xps.Packaging;
using System.Printing;
using System.Windows.Documents.Serialization;
using System.Windows.Xps;


namespace BELDANOR.Classes
{
    public partial class Printing
    {

        /// <summary>
        /// Returns null when _datapoints is null, otherwise a Canvas with no size of its own whose
        /// children hold the drawing. With neither flag set the canvas is returned empty. With both
        /// set, the top drawing replaces the bottom one, because each branch clears the canvas
        /// before adding its own child. All shapes are placed relative to the canvas origin, so the
        /// caller decides where that origin sits on the page and which side of it the drawing
        /// extends to.
        /// </summary>
        public Canvas Get_Comb_Image(bool top, bool bottom, Component _component, List<Datapoint> _datapoints)
        {
            Canvas canvas = new Canvas();


            // An empty list still passes this check. It produces only the component column,
            // because there are no columns to draw and no hidden datapoints to count.
            if (_datapoints != null)
            {


                // sichtbar

                List<Datapoint> DatapointsVisible = new List<Datapoint>();
                // Visible datapoints become columns in list order, so the order of _datapoints
                // sets the left-to-right order of the columns. The empty list created on the line
                // before is replaced at once.
                DatapointsVisible = new List<Datapoint>(_datapoints.Where(x => x.Hidden == false));

                // verdeckt

                List<Datapoint> DatapointsHidden = new List<Datapoint>();
                // Hidden datapoints never get a column of their own. They only feed the "+N"
                // counter drawn after the last visible column, and only when this list is
                // non-empty.
                DatapointsHidden = new List<Datapoint>(_datapoints.Where(x => x.Hidden == true));


                // Text size for every label in both variants.
                double fontsize = 7; // 7
                // Width of every column and height of each symbol square. All x positions advance
                // in steps of this value, so column n (counting the component column as 0) starts
                // at x = 10 × n.
                double square_size = 10; // 10
                // Height of the colored band above or below the symbol square. stripe +
                // square_size, 27, is the full column height and the reference offset at which
                // every rotated label and its background start.
                double stripe = 17; // 17

                Brush fontstroke = Brushes.Black;

                // Stays transparent when the component has no matching mark style. It is also
                // reused as the fallback fill for datapoints that have no mark style of their own.
                Brush comp_mark_fill = Brushes.Transparent;

                // Empty means no text decoration. Only the exact value "strikethrough" changes how
                // labels are drawn.
                string markstyle = "";

                // Looks up the component's mark style by name. FirstOrDefault takes the first
                // entry if names repeat, and yields null when none matches, which leaves the
                // defaults above in place.
                DropMarkStyleCache markstyle_comp = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                if (markstyle_comp != null)
                {
                    fontstroke = new SolidColorBrush(markstyle_comp.Stroke);
                    comp_mark_fill = new SolidColorBrush(markstyle_comp.Fill);
                    // The comparison is exact, including case. Any other style string leaves
                    // markstyle empty, so only the colors of the matched style apply.
                    if (markstyle_comp.Style == "strikethrough")
                    {
                        markstyle = "strikethrough";
                    }
                }


                // Bottom variant: every shape is placed at negative y and grows upward from the
                // canvas origin, so the bottom edge of the row lies on y = 0.
                if (bottom == true)
                {

                    // Built separately and attached to the returned canvas only at the end, after
                    // that canvas has been emptied.
                    Canvas canvasBot = new Canvas();

                    // unten

                    // weiße linke Rechteck
                    Rectangle weißlinksunten = new Rectangle();
                    weißlinksunten.Width = square_size;
                    weißlinksunten.Height = square_size + stripe;
                    weißlinksunten.Fill = Brushes.White;
                    weißlinksunten.Stroke = Brushes.Black;
                    Canvas.SetLeft(weißlinksunten, 0);
                    // A top of -27 with a height of 27 places the white component column between y
                    // = -27 and y = 0, the same band the datapoint columns fill.
                    Canvas.SetTop(weißlinksunten, -(stripe + square_size));
                    canvasBot.Children.Add(weißlinksunten);


                    // Begin Textbox

                    RotateTransform rotate = new RotateTransform(270);
                    // One rotation instance is shared by every label of the bottom drawing.
                    // Turning by 270 degrees makes text run bottom-to-top inside its narrow
                    // column. Editing this instance changes all those labels together.
                    rotate.CenterX = square_size * 2.5;
                    rotate.CenterY = square_size * 2.5;

                    // The component label is built by if_key from the component's key values. An
                    // empty or whitespace result leaves the first column without text and without
                    // a mark background.
                    string txt_bot = if_key.Create_Component_Page_Key(_component.keyValues);
                    if (!string.IsNullOrWhiteSpace(txt_bot))
                    {
                        TextBlock tblock = new TextBlock();
                        tblock.Text = txt_bot;
                        tblock.FontSize = fontsize;
                        tblock.Foreground = Brushes.Black;
                        tblock.FontWeight = FontWeights.Bold;
                        tblock.FontFamily = new FontFamily("Arial");
                        tblock.TextAlignment = TextAlignment.Left;
                        // Measuring and arranging before the rotation is assigned makes
                        // ActualWidth the unrotated text length. Once rotated, that length becomes
                        // the label's vertical extent, and the positions below depend on it.
                        tblock.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        tblock.Arrange(new Rect(tblock.DesiredSize));
                        Canvas.SetLeft(tblock, 1);
                        // Places the rotated label just above the white column, growing upward.
                        // For example, with ActualWidth 30 the top is -27 - 30 - 1 = -58, so the
                        // text covers about y = -58 to -28.
                        Canvas.SetTop(tblock, -(stripe + square_size) - tblock.ActualWidth - 1);
                        // Assigned only after the measurement above. Had the layout transform been
                        // set first, the measured width would already be the rotated width.
                        tblock.LayoutTransform = rotate;

                        // The component label takes its strikethrough only from the component's
                        // own mark style.
                        if (markstyle == "strikethrough")
                        {
                            tblock.TextDecorations = TextDecorations.Strikethrough;
                        }


                        // Mark background for the component label. At left 1 and width 8, it
                        // leaves one unit free on each side of the 10-wide column. Both fill and
                        // stroke use the mark fill, so no black outline is drawn.
                        Rectangle hintergrundlinksunten = new Rectangle();
                        hintergrundlinksunten.Width = square_size - 2;
                        // Five units taller than the text. With ActualWidth 30 it is 35 tall, and
                        // its top of -27 - 35 - 0.5 = -62.5 makes it span -62.5 to -27.5. That
                        // covers the text with a margin and stops half a unit above the white
                        // column.
                        hintergrundlinksunten.Height = tblock.ActualWidth + 5;
                        hintergrundlinksunten.Fill = comp_mark_fill;
                        hintergrundlinksunten.Stroke = comp_mark_fill;
                        Canvas.SetLeft(hintergrundlinksunten, 1);
                        Canvas.SetTop(hintergrundlinksunten, -(stripe + square_size) - (tblock.ActualWidth + 5) - 0.5);
                        canvasBot.Children.Add(hintergrundlinksunten);


                        // Added after its background so the text renders over the band, since
                        // later children of a Canvas draw on top of earlier ones at equal z-index.
                        canvasBot.Children.Add(tblock);

                    }

                    // End Textbox


                    double orange_left2 = square_size;

                    // For Schleife
                    for (int i = 0; i < DatapointsVisible.Count; ++i)
                    {
                        // If no communication cache entry has this datapoint's communication name,
                        // the datapoint is skipped entirely. No column is drawn and the x position
                        // does not advance, so the following columns close the gap.
                        if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == DatapointsVisible[i].Communication.ToString()))
                        {
                            // When several entries share the name, First picks the earliest. Its
                            // Color fills the stripe and its Function decides whether the column
                            // is drawn.
                            DropCommunicationCache dcom_cache = G_DropCache.G.Datapoint_Communication.First(x => x.Name == DatapointsVisible[i].Communication.ToString());

                            // A communication whose Function is exactly "function hidden"
                            // suppresses the column in the same way as a missing cache entry.
                            if (dcom_cache.Function != "function hidden")
                            {


                                // The symbol shapes go into their own sub-canvas. It has no
                                // position set, so it shares the origin of canvasBot and its
                                // children use the same coordinates.
                                Canvas canvas_img = new Canvas();

                                // The LVB text chooses what is drawn in the symbol square at y =
                                // -10 to 0. The German and English LED names map to the same
                                // fills. Any unlisted value, including an empty one, falls to the
                                // plain white square at the end.
                                switch (DatapointsVisible[i].LVB.ToString())
                                {
                                    case "Digital":
                                        Rectangle weiße_linke_square = new Rectangle();
                                        weiße_linke_square.Width = square_size;
                                        weiße_linke_square.Height = square_size;
                                        weiße_linke_square.Fill = Brushes.DimGray;
                                        weiße_linke_square.Stroke = Brushes.Black;
                                        Canvas.SetLeft(weiße_linke_square, orange_left2);
                                        Canvas.SetTop(weiße_linke_square, -square_size);
                                        canvas_img.Children.Add(weiße_linke_square);
                                        break;
                                    // Analog draws a filled triangle without a visible stroke and
                                    // then an outlined, unfilled square over it. The square
                                    // supplies the black border.
                                    case "Analog":
                                        Path ovalPath = new Path();
                                        ovalPath.Fill = Brushes.DimGray;
                                        ovalPath.Stroke = Brushes.Transparent;
                                        PathGeometry ovalGeometry = new PathGeometry();
                                        PathFigure ovalFigure = new PathFigure
                                        {
                                            StartPoint = new Point(0, square_size + stripe)
                                        };
                                        // The figure points (0,27), (10,27) and (10,17), shifted
                                        // by the path's left of orange_left2 and top of -27, land
                                        // at (x,0), (x+10,0) and (x+10,-10). That fills the
                                        // lower-right half of the symbol square.
                                        ovalFigure.Segments.Add(new LineSegment(new Point(0 + square_size, square_size + stripe), true));
                                        ovalFigure.Segments.Add(new LineSegment(new Point(0 + square_size, stripe), true));
                                        ovalFigure.IsClosed = true;
                                        ovalGeometry.Figures.Add(ovalFigure);
                                        ovalPath.Data = ovalGeometry;
                                        Canvas.SetLeft(ovalPath, orange_left2);
                                        Canvas.SetTop(ovalPath, -(stripe + square_size));
                                        canvas_img.Children.Add(ovalPath);

                                        // The transparent fill lets the triangle show through
                                        // while this square draws the border around it.
                                        Rectangle weiße_linke_square2 = new Rectangle();
                                        weiße_linke_square2.Width = square_size;
                                        weiße_linke_square2.Height = square_size;
                                        weiße_linke_square2.Fill = Brushes.Transparent;
                                        weiße_linke_square2.Stroke = Brushes.Black;
                                        Canvas.SetLeft(weiße_linke_square2, orange_left2);
                                        Canvas.SetTop(weiße_linke_square2, -square_size);
                                        canvas_img.Children.Add(weiße_linke_square2);
                                        break;
                                    // "LED rot" and "LED red" draw identical red squares, and the
                                    // two green spellings below share one fill.
                                    case "LED rot":
                                        Rectangle weiße_linke_square3 = new Rectangle();
                                        weiße_linke_square3.Width = square_size;
                                        weiße_linke_square3.Height = square_size;
                                        weiße_linke_square3.Fill = Brushes.Red;
                                        weiße_linke_square3.Stroke = Brushes.Black;
                                        Canvas.SetLeft(weiße_linke_square3, orange_left2);
                                        Canvas.SetTop(weiße_linke_square3, -square_size);
                                        canvas_img.Children.Add(weiße_linke_square3);
                                        break;
                                    case "LED grün":
                                        Rectangle weiße_linke_square4 = new Rectangle();
                                        weiße_linke_square4.Width = square_size;
                                        weiße_linke_square4.Height = square_size;
                                        weiße_linke_square4.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF4EE44E");
                                        weiße_linke_square4.Stroke = Brushes.Black;
                                        Canvas.SetLeft(weiße_linke_square4, orange_left2);
                                        Canvas.SetTop(weiße_linke_square4, -square_size);
                                        canvas_img.Children.Add(weiße_linke_square4);
                                        break;
                                    case "LED red":
                                        Rectangle weiße_linke_square5 = new Rectangle();
                                        weiße_linke_square5.Width = square_size;
                                        weiße_linke_square5.Height = square_size;
                                        weiße_linke_square5.Fill = Brushes.Red;
                                        weiße_linke_square5.Stroke = Brushes.Black;
                                        Canvas.SetLeft(weiße_linke_square5, orange_left2);
                                        Canvas.SetTop(weiße_linke_square5, -square_size);
                                        canvas_img.Children.Add(weiße_linke_square5);
                                        break;
                                    case "LED green":
                                        Rectangle weiße_linke_square6 = new Rectangle();
                                        weiße_linke_square6.Width = square_size;
                                        weiße_linke_square6.Height = square_size;
                                        weiße_linke_square6.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF4EE44E");
                                        weiße_linke_square6.Stroke = Brushes.Black;
                                        Canvas.SetLeft(weiße_linke_square6, orange_left2);
                                        Canvas.SetTop(weiße_linke_square6, -square_size);
                                        canvas_img.Children.Add(weiße_linke_square6);
                                        break;
                                    case "LED orange":
                                        Rectangle weiße_linke_square7 = new Rectangle();
                                        weiße_linke_square7.Width = square_size;
                                        weiße_linke_square7.Height = square_size;
                                        weiße_linke_square7.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFA500");
                                        weiße_linke_square7.Stroke = Brushes.Black;
                                        Canvas.SetLeft(weiße_linke_square7, orange_left2);
                                        Canvas.SetTop(weiße_linke_square7, -square_size);
                                        canvas_img.Children.Add(weiße_linke_square7);
                                        break;
                                    // Fallback for every LVB text not matched above: a white
                                    // square with a black border.
                                    default:
                                        Rectangle weiße_linke_square8 = new Rectangle();
                                        weiße_linke_square8.Width = square_size;
                                        weiße_linke_square8.Height = square_size;
                                        weiße_linke_square8.Fill = Brushes.White;
                                        weiße_linke_square8.Stroke = Brushes.Black;
                                        Canvas.SetLeft(weiße_linke_square8, orange_left2);
                                        Canvas.SetTop(weiße_linke_square8, -square_size);
                                        canvas_img.Children.Add(weiße_linke_square8);
                                        break;
                                }


                                // The symbol sub-canvas is added before the stripe and the labels,
                                // so those later children draw over it where they meet at y = -10.
                                canvasBot.Children.Add(canvas_img);


                                // Streifen Farben
                                Rectangle weißlinksunten2 = new Rectangle();
                                weißlinksunten2.Width = square_size;
                                weißlinksunten2.Height = stripe;
                                weißlinksunten2.Fill = new SolidColorBrush(dcom_cache.Color);
                                weißlinksunten2.Stroke = Brushes.Black;
                                Canvas.SetLeft(weißlinksunten2, orange_left2);
                                // The colored band spans y = -27 to -10, directly above the symbol
                                // square, filled with the Color of the matched communication
                                // entry.
                                Canvas.SetTop(weißlinksunten2, -(square_size + stripe));
                                canvasBot.Children.Add(weißlinksunten2);



                                // Begin Textbox


                                string type_label = DatapointsVisible[i].Type.ToString();

                                // TLOG and SCHED are shortened to three letters, which keeps their
                                // rotated labels short because they are placed over the 17-tall
                                // stripe. Every other type is shown as its ToString text.
                                if (DatapointsVisible[i].Type.ToString() == "TLOG")
                                {
                                    type_label = "LOG";
                                }

                                if (DatapointsVisible[i].Type.ToString() == "SCHED")
                                {
                                    type_label = "SCH";
                                }

                                TextBlock tblock2 = new TextBlock();
                                tblock2.Text = type_label;
                                tblock2.FontSize = fontsize;
                                tblock2.Foreground = Brushes.Black;
                                tblock2.FontWeight = FontWeights.Normal;
                                tblock2.TextAlignment = TextAlignment.Left;
                                tblock2.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                                tblock2.Arrange(new Rect(tblock2.DesiredSize));
                                Canvas.SetLeft(tblock2, orange_left2);
                                // Bottom-aligns the rotated type label 1.5 units above the symbol
                                // square. With ActualWidth 14 its top is -10 - 14 - 1.5 = -25.5,
                                // so it spans -25.5 to -11.5 inside the stripe and is drawn over
                                // it.
                                Canvas.SetTop(tblock2, -square_size - tblock2.ActualWidth - 1.5);
                                tblock2.LayoutTransform = rotate;
                                canvasBot.Children.Add(tblock2);

                                // End Textbox


                                // Begin Textbox 2


                                KeyValues keyValues = new KeyValues();

                                // Starts from the component's key values, then overwrites the
                                // datapoint-level keys with this datapoint's fields. The text call
                                // below therefore receives the component keys together with this
                                // datapoint's values.
                                keyValues = _component.keyValues;

                                keyValues.KEY_DATAPOINT_SIGN = DatapointsVisible[i].Key;
                                keyValues.KEY_DATAPOINT_COUNTER = DatapointsVisible[i].Counter;
                                keyValues.KEY_DATAPOINT_TYPE = DatapointsVisible[i].Type;
                                keyValues.KEY_DATAPOINT_COMMUNICATION = DatapointsVisible[i].Communication;
                                keyValues.KEY_DATAPOINT_LVB = DatapointsVisible[i].LVB;
                                keyValues.KEY_DATAPOINT_SIGNAL = DatapointsVisible[i].Signal;
                                keyValues.KEY_DATAPOINT_FUNCTION = DatapointsVisible[i].Function;
                                keyValues.KEY_DATAPOINT_FUNCTION_SHORT = DatapointsVisible[i].FunctionShort;
                                keyValues.KEY_DATAPOINT_FUNCTION_LONG = DatapointsVisible[i].FunctionLong;


                                // An empty or whitespace result removes only the label and its
                                // mark background. The column itself is still drawn and x still
                                // advances.
                                string txt_bot2 = if_key.Create_Datapoint_Page_Key(keyValues);


                                if (!string.IsNullOrWhiteSpace(txt_bot2))
                                {

                                    Brush datapoint_mark_fill = Brushes.Transparent;

                                    string markstyle2 = "";



                                    // The datapoint's own mark style takes priority. If found, its
                                    // fill and strikethrough apply. If not, the component's fill
                                    // and style are inherited when the component had a mark style.
                                    // Otherwise the band stays transparent and the text
                                    // undecorated.
                                    DropMarkStyleCache markstyle_datapoint = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == DatapointsVisible[i].Mark);


                                    if (markstyle_datapoint != null)
                                    {
                                        Brush comp_mark_stroke = Brushes.Black;

                                        comp_mark_stroke = new SolidColorBrush(markstyle_datapoint.Stroke);
                                        datapoint_mark_fill = new SolidColorBrush(markstyle_datapoint.Fill);
                                        if (markstyle_datapoint.Style == "strikethrough")
                                        {
                                            markstyle2 = "strikethrough";
                                        }
                                    }
                                    else
                                    {
                                        // For example, a component marked with a strikethrough
                                        // style and a datapoint whose Mark matches nothing gives
                                        // this datapoint's label the component's fill and a
                                        // strikethrough.
                                        if (markstyle_comp != null)
                                        {
                                            datapoint_mark_fill = comp_mark_fill;
                                            markstyle2 = markstyle;
                                        }
                                    }




                                    TextBlock tblock3 = new TextBlock();
                                    tblock3.Text = txt_bot2;
                                    tblock3.FontSize = fontsize;
                                    tblock3.Foreground = Brushes.Black;
                                    tblock3.FontWeight = FontWeights.Normal;
                                    tblock3.FontFamily = new FontFamily("Arial");
                                    tblock3.TextAlignment = TextAlignment.Right;
                                    tblock3.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                                    tblock3.Arrange(new Rect(tblock3.DesiredSize));
                                    Canvas.SetLeft(tblock3, orange_left2 + 1);
                                    // Uses the same offsets as the component label, shifted one
                                    // unit right inside this datapoint's column. With ActualWidth
                                    // 40 the text top is -27 - 40 - 1 = -68.
                                    Canvas.SetTop(tblock3, -(stripe + square_size) - tblock3.ActualWidth - 1);
                                    tblock3.LayoutTransform = rotate;


                                    if (markstyle2 == "strikethrough")
                                    {
                                        tblock3.TextDecorations = TextDecorations.Strikethrough;
                                    }




                                    // Background for the datapoint label, 8 wide at orange_left2 +
                                    // 1. It spans from -(27 + ActualWidth + 5) - 0.5 down to -27.5
                                    // and uses the fill resolved above.
                                    Rectangle hintergrundlinksunten = new Rectangle();
                                    hintergrundlinksunten.Width = square_size - 2;
                                    hintergrundlinksunten.Height = tblock3.ActualWidth + 5;
                                    hintergrundlinksunten.Fill = datapoint_mark_fill;
                                    hintergrundlinksunten.Stroke = datapoint_mark_fill;
                                    Canvas.SetLeft(hintergrundlinksunten, orange_left2 + 1);
                                    Canvas.SetTop(hintergrundlinksunten, -(stripe + square_size) - (tblock3.ActualWidth + 5) - 0.5);
                                    canvasBot.Children.Add(hintergrundlinksunten);




                                    canvasBot.Children.Add(tblock3);

                                }

                                // End Textbox 2


                                orange_left2 = orange_left2 + square_size;


                            }
                        }
                    }


                    // wenn es ausgeblendete gibt, dann plus Anzeige anzeigen

                    if (DatapointsHidden.Count > 0)
                    {



                        // Counts only hidden datapoints that would otherwise have been drawn,
                        // meaning their communication exists and isn't "function hidden". The
                        // marker is drawn whenever the hidden list is non-empty, so it shows "+0"
                        // when every hidden datapoint is filtered out here.
                        int hidden = 0;
                        for (int i = 0; i < DatapointsHidden.Count; ++i)
                        {
                            if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == DatapointsHidden[i].Communication.ToString()))
                            {
                                if (G_DropCache.G.Datapoint_Communication.First(x => x.Name == DatapointsHidden[i].Communication.ToString()).Function != "function hidden")
                                {
                                    hidden++;
                                }
                            }
                        }

                        // weiße rechte Dreieck

                        PathFigure triangleFigure2 = new PathFigure
                        {
                            StartPoint = new Point(0, 0)
                        };
                        // The points (0,0), (10,0) and (0,23), with left orange_left2 and top
                        // -26.5, give (x,-26.5), (x+10,-26.5) and (x,-3.5). The result is a wedge
                        // just after the last drawn column, full width at the stripe end and
                        // narrowing toward y = 0.
                        triangleFigure2.Segments.Add(new LineSegment(new Point(0 + square_size, 0), true));
                        triangleFigure2.Segments.Add(new LineSegment(new Point(0, square_size + stripe - 4), true));
                        triangleFigure2.IsClosed = true;

                        Path trianglePath2 = new Path();
                        trianglePath2.Fill = Brushes.White;
                        trianglePath2.Stroke = Brushes.Black;

                        var triangleGeometry2 = new PathGeometry();
                        triangleGeometry2.Figures.Add(triangleFigure2);

                        trianglePath2.Data = triangleGeometry2;

                        // orange_left2 now equals 10 × (1 + number of drawn columns). With three
                        // drawn datapoints, for example, the marker starts at x = 40.
                        Canvas.SetLeft(trianglePath2, orange_left2);
                        Canvas.SetTop(trianglePath2, -(stripe + square_size) + 0.5);
                        canvasBot.Children.Add(trianglePath2);


                        TextBlock tblock2 = new TextBlock();
                        // Shows the count from the loop above, for example "+2" when two hidden
                        // datapoints pass the communication filter.
                        tblock2.Text = "+" + hidden;
                        tblock2.FontSize = fontsize;
                        tblock2.Foreground = Brushes.Black;
                        tblock2.FontFamily = new FontFamily("Arial");
                        tblock2.FontWeight = FontWeights.Normal;
                        tblock2.TextAlignment = TextAlignment.Left;
                        tblock2.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        tblock2.Arrange(new Rect(tblock2.DesiredSize));
                        Canvas.SetLeft(tblock2, orange_left2 + 1);
                        // Placed above the marker in the same way as a datapoint label, one unit
                        // in from its left edge.
                        Canvas.SetTop(tblock2, -(stripe + square_size) - tblock2.ActualWidth - 1);
                        tblock2.LayoutTransform = rotate;

                        canvasBot.Children.Add(tblock2);


                    }




                    // Empties the returned canvas before attaching this drawing. Removing from the
                    // last index down keeps the remaining indices valid during the loop.
                    for (int i = canvas.Children.Count - 1; i >= 0; i--)
                    {
                        canvas.Children.RemoveAt(i);
                    }

                    // canvasBot becomes the single child of the returned canvas, unless the top
                    // branch below replaces it.
                    canvas.Children.Add(canvasBot);

                }


                ////// TOP BEGINE
                if (top == true)
                {


                    // Top variant: mirrors the bottom one downward from y = 0. Symbol squares sit
                    // at 0 to 10, stripes at 10 to 27, and labels start below y = 27.
                    Canvas canvasTop = new Canvas();

                    //  oben

                    Rectangle weißlinksoben = new Rectangle();
                    weißlinksoben.Width = square_size;
                    weißlinksoben.Height = square_size + stripe;
                    weißlinksoben.Fill = Brushes.White;
                    weißlinksoben.Stroke = Brushes.Black;
                    Canvas.SetLeft(weißlinksoben, 0);
                    // The white component column spans y = 0 to 27 at x = 0.
                    Canvas.SetTop(weißlinksoben, 0);
                    canvasTop.Children.Add(weißlinksoben);


                    // Begin Textbox

                    RotateTransform rotate = new RotateTransform(270);
                    // A separate rotation instance, shared by all labels of the top drawing.
                    rotate.CenterX = square_size * 2.5;
                    rotate.CenterY = square_size * 2.5;

                    // The same component key text as the bottom variant, produced again by if_key.
                    // An empty or whitespace result again drops the label and its background.
                    string txt_top = if_key.Create_Component_Page_Key(_component.keyValues);
                    if (!string.IsNullOrWhiteSpace(txt_top))
                    {
                        TextBlock tblock = new TextBlock();
                        tblock.Text = txt_top;
                        tblock.FontSize = fontsize;
                        tblock.Foreground = Brushes.Black;
                        tblock.FontWeight = FontWeights.Bold;
                        tblock.FontFamily = new FontFamily("Arial");
                        tblock.TextAlignment = TextAlignment.Left;
                        tblock.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        tblock.Arrange(new Rect(tblock.DesiredSize));
                        Canvas.SetLeft(tblock, 1);
                        // Top 28 places the rotated label one unit below the white column. Unlike
                        // the bottom variant, the position doesn't depend on the text length,
                        // because the text grows away from the column.
                        Canvas.SetTop(tblock, stripe + square_size + 1);
                        tblock.LayoutTransform = rotate;
                        if (markstyle == "strikethrough")
                        {
                            tblock.TextDecorations = TextDecorations.Strikethrough;
                        }





                        Rectangle hintergrundlinksunten = new Rectangle();
                        hintergrundlinksunten.Width = square_size - 2;
                        hintergrundlinksunten.Height = tblock.ActualWidth + 5;
                        hintergrundlinksunten.Fill = comp_mark_fill;
                        hintergrundlinksunten.Stroke = comp_mark_fill;
                        Canvas.SetLeft(hintergrundlinksunten, 1);
                        // The background runs from 27.5 to 27.5 + ActualWidth + 5, for example
                        // 27.5 to 62.5 for ActualWidth 30, covering the label beneath the column.
                        Canvas.SetTop(hintergrundlinksunten, stripe + square_size + 0.5);
                        canvasTop.Children.Add(hintergrundlinksunten);



                        canvasTop.Children.Add(tblock);
                    }

                    // End Textbox



                    double orange_left = square_size;


                    // For Schleife
                    for (int i = 0; i < DatapointsVisible.Count; ++i)
                    {

                        // Same filter as the bottom loop: a missing or "function hidden"
                        // communication means no column and no x advance.
                        if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == DatapointsVisible[i].Communication.ToString()))
                        {
                            DropCommunicationCache dcom_cache = G_DropCache.G.Datapoint_Communication.First(x => x.Name == DatapointsVisible[i].Communication.ToString());

                            if (dcom_cache.Function != "function hidden")
                            {


                                Canvas canvas_img = new Canvas();




                                // Symbol squares sit at y = 0 to 10 in this variant, the end of
                                // the column nearest the origin. The LVB mapping matches the
                                // bottom variant.
                                switch (DatapointsVisible[i].LVB.ToString())
                                {
                                    case "Digital":
                                        Rectangle orange_left_square = new Rectangle();
                                        orange_left_square.Width = square_size;
                                        orange_left_square.Height = square_size;
                                        orange_left_square.Fill = Brushes.DimGray;
                                        orange_left_square.Stroke = Brushes.Black;
                                        Canvas.SetLeft(orange_left_square, orange_left);
                                        Canvas.SetTop(orange_left_square, 0);
                                        canvas_img.Children.Add(orange_left_square);
                                        break;
                                    case "Analog":
                                        Path ovalPath2 = new Path();
                                        ovalPath2.Fill = Brushes.DimGray;
                                        ovalPath2.Stroke = Brushes.Transparent;
                                        PathGeometry ovalGeometry2 = new PathGeometry();
                                        PathFigure ovalFigure2 = new PathFigure
                                        {
                                            StartPoint = new Point(0, 0)
                                        };
                                        // The points (0,0), (10,0) and (0,10), at left orange_left
                                        // and top 0, fill the upper-left half of the symbol
                                        // square, mirroring the lower-right half used in the
                                        // bottom variant.
                                        ovalFigure2.Segments.Add(new LineSegment(new Point(0 + square_size, 0), true));
                                        ovalFigure2.Segments.Add(new LineSegment(new Point(0, square_size), true));
                                        ovalFigure2.IsClosed = true;
                                        ovalGeometry2.Figures.Add(ovalFigure2);
                                        ovalPath2.Data = ovalGeometry2;
                                        Canvas.SetLeft(ovalPath2, orange_left);
                                        Canvas.SetTop(ovalPath2, 0);
                                        canvas_img.Children.Add(ovalPath2);

                                        Rectangle orange_left_square2 = new Rectangle();
                                        orange_left_square2.Width = square_size;
                                        orange_left_square2.Height = square_size;
                                        orange_left_square2.Fill = Brushes.Transparent;
                                        orange_left_square2.Stroke = Brushes.Black;
                                        Canvas.SetLeft(orange_left_square2, orange_left);
                                        Canvas.SetTop(orange_left_square2, 0);
                                        canvas_img.Children.Add(orange_left_square2);
                                        break;
                                    case "LED rot":
                                        Rectangle orange_left_square3 = new Rectangle();
                                        orange_left_square3.Width = square_size;
                                        orange_left_square3.Height = square_size;
                                        orange_left_square3.Fill = Brushes.Red;
                                        orange_left_square3.Stroke = Brushes.Black;
                                        Canvas.SetLeft(orange_left_square3, orange_left);
                                        Canvas.SetTop(orange_left_square3, 0);
                                        canvas_img.Children.Add(orange_left_square3);
                                        break;
                                    case "LED grün":
                                        Rectangle orange_left_square4 = new Rectangle();
                                        orange_left_square4.Width = square_size;
                                        orange_left_square4.Height = square_size;
                                        orange_left_square4.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF4EE44E");
                                        orange_left_square4.Stroke = Brushes.Black;
                                        Canvas.SetLeft(orange_left_square4, orange_left);
                                        Canvas.SetTop(orange_left_square4, 0);
                                        canvas_img.Children.Add(orange_left_square4);
                                        break;
                                    case "LED red":
                                        Rectangle orange_left_square5 = new Rectangle();
                                        orange_left_square5.Width = square_size;
                                        orange_left_square5.Height = square_size;
                                        orange_left_square5.Fill = Brushes.Red;
                                        orange_left_square5.Stroke = Brushes.Black;
                                        Canvas.SetLeft(orange_left_square5, orange_left);
                                        Canvas.SetTop(orange_left_square5, 0);
                                        canvas_img.Children.Add(orange_left_square5);
                                        break;
                                    case "LED green":
                                        Rectangle orange_left_square6 = new Rectangle();
                                        orange_left_square6.Width = square_size;
                                        orange_left_square6.Height = square_size;
                                        orange_left_square6.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF4EE44E");
                                        orange_left_square6.Stroke = Brushes.Black;
                                        Canvas.SetLeft(orange_left_square6, orange_left);
                                        Canvas.SetTop(orange_left_square6, 0);
                                        canvas_img.Children.Add(orange_left_square6);
                                        break;
                                    case "LED orange":
                                        Rectangle orange_left_square7 = new Rectangle();
                                        orange_left_square7.Width = square_size;
                                        orange_left_square7.Height = square_size;
                                        orange_left_square7.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFA500");
                                        orange_left_square7.Stroke = Brushes.Black;
                                        Canvas.SetLeft(orange_left_square7, orange_left);
                                        Canvas.SetTop(orange_left_square7, 0);
                                        canvas_img.Children.Add(orange_left_square7);
                                        break;
                                    default:
                                        Rectangle orange_left_square8 = new Rectangle();
                                        orange_left_square8.Width = square_size;
                                        orange_left_square8.Height = square_size;
                                        orange_left_square8.Fill = Brushes.White;
                                        orange_left_square8.Stroke = Brushes.Black;
                                        Canvas.SetLeft(orange_left_square8, orange_left);
                                        Canvas.SetTop(orange_left_square8, 0);
                                        canvas_img.Children.Add(orange_left_square8);
                                        break;
                                }





                                // Added before the stripe and labels so they draw over it where
                                // they touch.
                                canvasTop.Children.Add(canvas_img);


                                // Streifen Farben
                                Rectangle orange_left_left = new Rectangle();
                                orange_left_left.Width = square_size;
                                orange_left_left.Height = stripe;
                                orange_left_left.Fill = new SolidColorBrush(dcom_cache.Color);
                                orange_left_left.Stroke = Brushes.Black;
                                Canvas.SetLeft(orange_left_left, orange_left);
                                // The stripe runs from y = 10 to 27, below the symbol square,
                                // filled with the communication entry's Color.
                                Canvas.SetTop(orange_left_left, square_size);
                                canvasTop.Children.Add(orange_left_left);



                                // Begin Textbox 2


                                string type_label = DatapointsVisible[i].Type.ToString();

                                // Same three-letter abbreviations as the bottom variant.
                                if (DatapointsVisible[i].Type.ToString() == "TLOG")
                                {
                                    type_label = "LOG";
                                }

                                if (DatapointsVisible[i].Type.ToString() == "SCHED")
                                {
                                    type_label = "SCH";
                                }

                                TextBlock tblock2 = new TextBlock();
                                tblock2.Text = type_label;
                                tblock2.FontSize = fontsize;
                                tblock2.Foreground = Brushes.Black;
                                tblock2.FontWeight = FontWeights.Normal;
                                tblock2.TextAlignment = TextAlignment.Left;
                                tblock2.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                                tblock2.Arrange(new Rect(tblock2.DesiredSize));
                                Canvas.SetLeft(tblock2, orange_left);
                                // Bottom-aligns the type label 1.5 units above the stripe's lower
                                // edge. With ActualWidth 14, the top is 10 + 17 - 1.5 - 14 = 11.5,
                                // so the label spans 11.5 to 25.5 on the stripe.
                                Canvas.SetTop(tblock2, square_size + stripe - 1.5 - tblock2.ActualWidth);
                                tblock2.LayoutTransform = rotate;
                                canvasTop.Children.Add(tblock2);

                                // End Textbox



                                // Begin Textbox 3


                                KeyValues keyValues = new KeyValues();

                                // Same key preparation as the bottom variant: the component's key
                                // values with this datapoint's fields written over the
                                // datapoint-level keys.
                                keyValues = _component.keyValues;

                                keyValues.KEY_DATAPOINT_SIGN = DatapointsVisible[i].Key;
                                keyValues.KEY_DATAPOINT_COUNTER = DatapointsVisible[i].Counter;
                                keyValues.KEY_DATAPOINT_TYPE = DatapointsVisible[i].Type;
                                keyValues.KEY_DATAPOINT_COMMUNICATION = DatapointsVisible[i].Communication;
                                keyValues.KEY_DATAPOINT_LVB = DatapointsVisible[i].LVB;
                                keyValues.KEY_DATAPOINT_SIGNAL = DatapointsVisible[i].Signal;
                                keyValues.KEY_DATAPOINT_FUNCTION = DatapointsVisible[i].Function;
                                keyValues.KEY_DATAPOINT_FUNCTION_SHORT = DatapointsVisible[i].FunctionShort;
                                keyValues.KEY_DATAPOINT_FUNCTION_LONG = DatapointsVisible[i].FunctionLong;


                                // Datapoint label for this top column. An empty or whitespace
                                // result skips only the label and its background, not the column.
                                string txt_bot2 = if_key.Create_Datapoint_Page_Key(keyValues);


                                if (!string.IsNullOrWhiteSpace(txt_bot2))
                                {


                                    Brush datapoint_mark_fill = Brushes.Transparent;

                                    string markstyle2 = "";


                                    // Mark style resolution identical to the bottom variant: the
                                    // datapoint's style first, then the component's, otherwise
                                    // transparent with no decoration.
                                    DropMarkStyleCache markstyle_datapoint = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == DatapointsVisible[i].Mark);


                                    if (markstyle_datapoint != null)
                                    {
                                        Brush comp_mark_stroke = Brushes.Black;

                                        comp_mark_stroke = new SolidColorBrush(markstyle_datapoint.Stroke);
                                        datapoint_mark_fill = new SolidColorBrush(markstyle_datapoint.Fill);
                                        if (markstyle_datapoint.Style == "strikethrough")
                                        {
                                            markstyle2 = "strikethrough";
                                        }
                                    }
                                    else
                                    {
                                        if (markstyle_comp != null)
                                        {
                                            datapoint_mark_fill = comp_mark_fill;
                                            markstyle2 = markstyle;
                                        }
                                    }


                                    TextBlock tblock3 = new TextBlock();
                                    tblock3.Text = txt_bot2;
                                    tblock3.FontSize = fontsize;
                                    tblock3.Foreground = Brushes.Black;
                                    tblock3.FontWeight = FontWeights.Normal;
                                    tblock3.TextAlignment = TextAlignment.Right;
                                    tblock3.FontFamily = new FontFamily("Arial");
                                    tblock3.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                                    tblock3.Arrange(new Rect(tblock3.DesiredSize));
                                    Canvas.SetLeft(tblock3, orange_left + 1);
                                    // Starts at 28, one unit below the column, whatever the text
                                    // length.
                                    Canvas.SetTop(tblock3, stripe + square_size + 1);
                                    tblock3.LayoutTransform = rotate;

                                    if (markstyle2 == "strikethrough")
                                    {
                                        tblock3.TextDecorations = TextDecorations.Strikethrough;
                                    }




                                    Rectangle hintergrundlinksunten = new Rectangle();
                                    hintergrundlinksunten.Width = square_size - 2;
                                    hintergrundlinksunten.Height = tblock3.ActualWidth + 5;
                                    hintergrundlinksunten.Fill = datapoint_mark_fill;
                                    hintergrundlinksunten.Stroke = datapoint_mark_fill;
                                    Canvas.SetLeft(hintergrundlinksunten, orange_left + 1);
                                    // The background spans 27.5 to 27.5 + ActualWidth + 5 under
                                    // this column, one unit in from its left edge.
                                    Canvas.SetTop(hintergrundlinksunten, stripe + square_size + 0.5);
                                    canvasTop.Children.Add(hintergrundlinksunten);




                                    canvasTop.Children.Add(tblock3);

                                }
                                // End Textbox 3




                                orange_left = orange_left + square_size;



                            }
                        }

                    }


                    // wenn es ausgeblendete gibt, dann plus Anzeige anzeigen

                    if (DatapointsHidden.Count > 0)
                    {



                        // Same count as the bottom variant: hidden datapoints whose communication
                        // exists and isn't "function hidden".
                        int hidden = 0;
                        for (int i = 0; i < DatapointsHidden.Count; ++i)
                        {
                            if (G_DropCache.G.Datapoint_Communication.Any(x => x.Name == DatapointsHidden[i].Communication.ToString()))
                            {
                                if (G_DropCache.G.Datapoint_Communication.First(x => x.Name == DatapointsHidden[i].Communication.ToString()).Function != "function hidden")
                                {
                                    hidden++;
                                }
                            }
                        }

                        // weiße rechte Dreieck

                        PathFigure triangleFigure2 = new PathFigure
                        {
                            StartPoint = new Point(0, 4)
                        };
                        // The points (0,4), (0,27) and (10,27), at top -0.5, give (x,3.5),
                        // (x,26.5) and (x+10,26.5). This mirrors the bottom marker: full width at
                        // the stripe end near y = 27 and narrowing toward the origin.
                        triangleFigure2.Segments.Add(new LineSegment(new Point(0, square_size + stripe), true));
                        triangleFigure2.Segments.Add(new LineSegment(new Point(square_size, square_size + stripe), true));
                        triangleFigure2.IsClosed = true;

                        Path trianglePath2 = new Path();
                        trianglePath2.Fill = Brushes.White;
                        trianglePath2.Stroke = Brushes.Black;

                        var triangleGeometry2 = new PathGeometry();
                        triangleGeometry2.Figures.Add(triangleFigure2);

                        trianglePath2.Data = triangleGeometry2;

                        // orange_left has advanced once per drawn column, so the marker follows
                        // directly after the last one.
                        Canvas.SetLeft(trianglePath2, orange_left);
                        Canvas.SetTop(trianglePath2, -0.5);
                        canvasTop.Children.Add(trianglePath2);


                        TextBlock tblock2 = new TextBlock();
                        // The "+N" label hangs below the marker starting at y = 28, in line with
                        // the datapoint labels.
                        tblock2.Text = "+" + hidden;
                        tblock2.FontSize = fontsize;
                        tblock2.Foreground = Brushes.Black;
                        tblock2.FontFamily = new FontFamily("Arial");
                        tblock2.FontWeight = FontWeights.Normal;
                        tblock2.TextAlignment = TextAlignment.Left;
                        tblock2.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        tblock2.Arrange(new Rect(tblock2.DesiredSize));
                        Canvas.SetLeft(tblock2, orange_left + 1);
                        Canvas.SetTop(tblock2, stripe + square_size + 1);
                        tblock2.LayoutTransform = rotate;

                        canvasTop.Children.Add(tblock2);


                    }



                    // Clears whatever the canvas holds, including a bottom drawing added earlier
                    // in this call. When both flags are true, only the top drawing remains.
                    for (int i = canvas.Children.Count - 1; i >= 0; i--)
                    {
                        canvas.Children.RemoveAt(i);
                    }

                    canvas.Children.Add(canvasTop);
                    //// TOP END

                }



                // The returned canvas holds one child drawing, or none when neither flag was set.
                return canvas;

            }
            else
            {
                // A null list yields null rather than an empty canvas, so a caller that adds the
                // result to a page has to check for it.
                return null;
            }

        }


    }
}
