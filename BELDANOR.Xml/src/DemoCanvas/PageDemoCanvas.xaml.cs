/*
 * Turns XML typed into the page's TextBox into WPF shapes on a fresh inner canvas, and lets the
 * user pan and zoom that canvas with the mouse. Button_Click parses the text and hands each
 * top-level element, by its local name, to a Draw method. Each Draw method reads the attributes it
 * needs through TryGetCommonAttributes and the Get...Attribute helpers, then adds one shape or
 * container. Combined and component elements carry nested drawings, which DrawShort walks
 * recursively into their own canvas; a Viewbox then fits that canvas into the element's two-point
 * box. Pan and zoom share one MatrixTransform: the mouse handlers change its matrix and attach it
 * as RenderTransform to each Canvas child of the outer canvas.
 */
using BELDANOR.Xml.Helper;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using Path = System.Windows.Shapes.Path;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace BELDANOR.Xml.DemoCanvas
{
    /// <summary>
    /// Interaktionslogik für PageDemoCanvas.xaml
    /// </summary>
    public partial class PageDemoCanvas : Page
    {
        /// <summary>
        /// Drag anchor in content coordinates, mapped through the inverse of transform. It is set
        /// by a right or middle mouse press and read by Canvas_MouseMove to compute pan offsets.
        /// </summary>
        Point initialMousePosition;
        /// <summary>
        /// Single pan/zoom matrix shared by all mouse handlers. It starts as identity and is only
        /// ever built up from translations and scalings by nonzero factors, so its Inverse stays
        /// available for the null-forgiving calls below.
        /// </summary>
        private readonly MatrixTransform transform = new();
        /// <summary>
        /// Scale step per wheel notch: zooming in multiplies by 1.2 and zooming out by 1/1.2, about
        /// 0.833.
        /// </summary>
        private float zoomFactor = 1.2f;

        public PageDemoCanvas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the whole drawing from the TextBox XML on each click. The outer canvas is
        /// emptied and a new inner canvas is added, so previous shapes vanish. The new inner canvas
        /// has no RenderTransform yet: earlier pan and zoom stay stored in transform but show only
        /// once a pan or zoom handler reattaches it.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Any exception, from malformed XML or from a Draw method, ends the loop here. Shapes
            // already added for earlier elements stay on the inner canvas.
            try
            {
                Canvas.Children.Clear();
                Canvas c = new();
                Canvas.Children.Add(c);
                // XElement.Load throws XmlException on malformed text, and the catch below logs
                // it.
                System.Xml.Linq.XElement? test = XElement.Load(new StringReader(TextBox.Text));
                if (test == null) return;
                // Only direct children of the root are dispatched; the root's own name and
                // attributes are ignored.
                foreach (XElement item in test.Elements())
                {
                    switch (item.Name.LocalName)
                    {
                        // x.lin and x.lsp both map to DrawLine, so both render as a single
                        // two-point line.
                        case "x.lin":
                            DrawLine(item, c);
                            break;
                        case "x.lsp":
                            DrawLine(item, c);
                            break;
                        case "x.ply":
                            DrawPolyline(item, c);
                            break;
                        case "x.pol":
                            DrawPolygon(item, c);
                            break;
                        case "x.rec":
                            DrawRectangle(item, c);
                            break;
                        case "x.elp":
                            DrawEllipse(item, c);
                            break;
                        case "x.ptf":
                            DrawPathFixed(item, c);
                            break;
                        case "x.txb":
                            DrawTextbox(item, c);
                            break;
                        case "x.cmb":
                            DrawCombined(item, c);
                            break;
                        // x.cmb and x.cmp at this level both decompress a cmb attribute into a
                        // nested drawing; only x.cmp also adds a tooltip.
                        case "x.cmp":
                            DrawComponent(item, c);
                            break;
                        // Unknown names are logged and skipped, and drawing continues with the
                        // next element.
                        default:
                            Debug.WriteLine("Unbekanntes Element: " + item.Name.LocalName);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Fehler beim Zeichnen: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws a straight line between the first two parsed points; any further points in pts are
        /// ignored. Requires the pts, thk and str attributes, as checked by TryGetCommonAttributes.
        /// </summary>
        private void DrawLine(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element,
                                        out List<Point>? points,
                                        out double thickness,
                                        out Brush stroke))
            {
                Debug.WriteLine("x.lin übersprungen.");
                return;
            }

            // Fewer than two points cannot define a segment, so the element is logged and skipped
            // instead of failing on the index access below.
            if (points.Count < 2)
            {
                Debug.WriteLine("x.lin übersprungen: zu wenig Punkte.");
                return;
            }

            Line line = new()
            {
                X1 = points[0].X,
                Y1 = points[0].Y,
                X2 = points[1].X,
                Y2 = points[1].Y,

                StrokeThickness = thickness,
                Stroke = stroke
            };

            canvas.Children.Add(line);
            Debug.WriteLine("Added: x.lin");
        }

        /// <summary>
        /// Draws an open polyline through all parsed points in order, stroked with the thk
        /// thickness and the str brush, with no fill.
        /// </summary>
        private void DrawPolyline(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element,
                                        out List<Point>? points,
                                        out double thickness,
                                        out Brush stroke))
            {
                Debug.WriteLine("x.ply übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.ply übersprungen: zu wenig Punkte.");
                return;
            }

            Polyline polyline = new()
            {
                Points = new PointCollection(points),

                StrokeThickness = thickness,
                Stroke = stroke
            };

            canvas.Children.Add(polyline);
            Debug.WriteLine("Added: x.ply");
        }

        /// <summary>
        /// Works like DrawPolyline, but the polygon is closed and filled: it joins the last point
        /// back to the first.
        /// </summary>
        private void DrawPolygon(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element,
                                        out List<Point>? points,
                                        out double thickness,
                                        out Brush stroke))
            {
                Debug.WriteLine("x.pol übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.pol übersprungen: zu wenig Punkte.");
                return;
            }

            // A missing or blank fil attribute yields a transparent brush, so the polygon is then
            // outline only.
            Brush fill = GetBrushAttribute(element, "fil");

            Polygon polygon = new()
            {
                Points = new PointCollection(points),

                StrokeThickness = thickness,
                Stroke = stroke,
                Fill = fill
            };

            canvas.Children.Add(polygon);
            Debug.WriteLine("Added: x.pol");
        }

        /// <summary>
        /// Draws an axis-aligned rectangle from two opposite corners, with optional rounded corners
        /// taken from rx and ry.
        /// </summary>
        private void DrawRectangle(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element, out List<Point>? points, out double thickness, out Brush stroke))
            {
                Debug.WriteLine("x.rec übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.rec übersprungen: zu wenig Punkte.");
                return;
            }

            Brush fill = GetBrushAttribute(element, "fil");
            // With two arguments the overload without an optional parameter is chosen. A missing
            // or unparseable radius gives 0, which means square corners.
            double rx = GetDoubleAttribute(element, "rx");
            double ry = GetDoubleAttribute(element, "ry");

            Point p1 = points[0];
            Point p2 = points[1];

            // Corners may come in any order. For example, p1 (50,10) and p2 (20,40) give left 20,
            // top 10, width 30 and height 30, so the size is never negative.
            double left = Math.Min(p1.X, p2.X);
            double top = Math.Min(p1.Y, p2.Y);
            double width = Math.Abs(p2.X - p1.X);
            double height = Math.Abs(p2.Y - p1.Y);

            Rectangle rectangle = new()
            {
                Width = width,
                Height = height,

                RadiusX = rx,
                RadiusY = ry,

                StrokeThickness = thickness,
                Stroke = stroke,
                Fill = fill
            };

            // A Rectangle has no position of its own on a Canvas, so the Canvas attached
            // properties place it.
            Canvas.SetLeft(rectangle, left);
            Canvas.SetTop(rectangle, top);
            canvas.Children.Add(rectangle);
            Debug.WriteLine("Added: x.rec");
        }

        /// <summary>
        /// Draws an ellipse inscribed in the box spanned by the first two points, using the same
        /// corner normalisation as DrawRectangle.
        /// </summary>
        private void DrawEllipse(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element, out List<Point>? points, out double thickness, out Brush stroke))
            {
                Debug.WriteLine("x.elp übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.elp übersprungen: zu wenig Punkte.");
                return;
            }

            Brush fill = GetBrushAttribute(element, "fil");
            double rx = GetDoubleAttribute(element, "rx");
            double ry = GetDoubleAttribute(element, "ry");

            Point p1 = points[0];
            Point p2 = points[1];

            double left = Math.Min(p1.X, p2.X);
            double top = Math.Min(p1.Y, p2.Y);
            double width = Math.Abs(p2.X - p1.X);
            double height = Math.Abs(p2.Y - p1.Y);

            Ellipse ellipse = new()
            {
                Width = width,
                Height = height,

                StrokeThickness = thickness,
                Stroke = stroke,
                Fill = fill
            };

            Canvas.SetLeft(ellipse, left);
            Canvas.SetTop(ellipse, top);
            canvas.Children.Add(ellipse);
            Debug.WriteLine("Added: x.elp");
        }

        /// <summary>
        /// Draws a path from the geometry mini-language in dat. The path is scaled by sx/sy,
        /// rotated by swp degrees, and stretched to fill the box between the first two points.
        /// </summary>
        private void DrawPathFixed(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element, out List<Point>? points, out double thickness, out Brush stroke))
            {
                Debug.WriteLine("x.ptf übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.ptf übersprungen: zu wenig Punkte.");
                return;
            }

            Brush fill = GetBrushAttribute(element, "fil");

            // op is applied to the Viewbox below, while the Path's own opacity stays 1. A missing
            // sx or sy defaults to 1 (no scaling), and a missing swp to 0 degrees.
            double opacity = GetDoubleAttribute(element, "op", 1);
            double scaleX = GetDoubleAttribute(element, "sx", 1);
            double scaleY = GetDoubleAttribute(element, "sy", 1);
            double swipe = GetDoubleAttribute(element, "swp", 0);

            string? pathData = GetStringAttribute(element, "dat");

            // Without dat there is nothing to draw, so the element is skipped.
            if (string.IsNullOrWhiteSpace(pathData))
            {
                Debug.WriteLine("x.ptf übersprungen: keine Path-Daten.");
                return;
            }

            Geometry geometry;

            // Geometry.Parse throws on malformed path markup. Catching it here skips only this
            // element instead of aborting the whole drawing in Button_Click.
            try
            {
                geometry = Geometry.Parse(pathData);
            }
            catch
            {
                Debug.WriteLine("x.ptf übersprungen: ungültige Geometry-Daten.");
                return;
            }

            // Stretch.Fill makes the path stretch its geometry to the size the Viewbox gives it,
            // ignoring the geometry's original position and extent. Hit testing is off, so the
            // path takes no mouse input.
            Path path = new()
            {
                Data = geometry,

                Stroke = stroke,
                Fill = fill,

                Opacity = 1,
                StrokeThickness = thickness,
                Stretch = Stretch.Fill,
                StrokeLineJoin = PenLineJoin.Round,
                IsHitTestVisible = false
            };

            Point p1 = points[0];
            Point p2 = points[1];

            // The Rect constructor from two points normalises the corners itself, so Left/Top are
            // the minima and Width/Height are non-negative, as in DrawRectangle.
            Rect bounds = new(p1, p2);

            ScaleTransform scaleTransform = new()
            {
                ScaleX = scaleX,
                ScaleY = scaleY
            };

            RotateTransform rotateTransform = new()
            {
                Angle = swipe
            };

            // Scale is applied before rotation. As a LayoutTransform it takes part in layout, so
            // the Viewbox fits the transformed bounding box, not the raw geometry, into the target
            // box.
            TransformGroup transformGroup = new();

            transformGroup.Children.Add(scaleTransform);
            transformGroup.Children.Add(rotateTransform);

            path.LayoutTransform = transformGroup;

            // With Stretch.Fill the Viewbox distorts its content to exactly bounds.Width by
            // bounds.Height. If the two points share an x or y coordinate, that size is 0 and
            // nothing shows.
            Viewbox viewbox = new()
            {
                Child = path,

                Stretch = Stretch.Fill,

                Width = bounds.Width,
                Height = bounds.Height,

                Opacity = opacity,
                IsHitTestVisible = false,
                RenderTransformOrigin = new Point(0.5, 0.5),
                Margin = new Thickness(0)
            };

            Canvas.SetLeft(viewbox, bounds.Left);
            Canvas.SetTop(viewbox, bounds.Top);

            canvas.Children.Add(viewbox);
            Debug.WriteLine("Added: x.ptf");
        }

        /// <summary>
        /// Draws a text box: an optional rounded background rectangle with a TextBlock layered on
        /// it in one Grid, sized to the box between the first two points. txt gives the text, tln
        /// its type, fsz the size (default 8) and fcl the colour. ffm gives the font family
        /// (default Arial), fha/fva the alignment codes and opt the opacity; sx/sy/swp transform
        /// only the text.
        /// </summary>
        private void DrawTextbox(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element, out List<Point>? points, out double thickness, out Brush stroke))
            {
                Debug.WriteLine("x.txb übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.txb übersprungen: zu wenig Punkte.");
                return;
            }

            Brush fill = GetBrushAttribute(element, "fil");

            double opacity = GetDoubleAttribute(element, "opt", 1);

            double rx = GetDoubleAttribute(element, "rx");
            double ry = GetDoubleAttribute(element, "ry");

            string dash = GetStringAttribute(element, "dsh") ?? "0";
            double swipe = GetDoubleAttribute(element, "swp", 0);

            double scaleX = GetDoubleAttribute(element, "sx", 1);
            double scaleY = GetDoubleAttribute(element, "sy", 1);

            string textContent = GetStringAttribute(element, "txt") ?? "";
            string textType = GetStringAttribute(element, "tln") ?? "Text";

            string variableValue = GetStringAttribute(element, "lkv") ?? "";

            double fontSize = GetDoubleAttribute(element, "fsz", 8);

            // A missing fcl gives a transparent brush, so the text is then not visible.
            Brush fontColor = GetBrushAttribute(element, "fcl");
            // A blank or missing ffm falls back to Arial, because GetStringAttribute returns null
            // for whitespace.
            FontFamily fontFamily = new(GetStringAttribute(element, "ffm") ?? "Arial");

            HorizontalAlignment horizontalAlignment = GetHorizontalAlignmentAttribute(element, "fha");
            VerticalAlignment verticalAlignment = GetVerticalAlignmentAttribute(element, "fva");

            Point p1 = points[0];
            Point p2 = points[1];

            double left = Math.Min(p1.X, p2.X);
            double top = Math.Min(p1.Y, p2.Y);
            double width = Math.Abs(p2.X - p1.X);
            double height = Math.Abs(p2.Y - p1.Y);

            // The Grid carries the size, opacity and position. Its children share one cell, and
            // the rectangle is added first so the text draws on top.
            Grid grid = new()
            {
                Width = width,
                Height = height,

                Opacity = opacity,
                IsHitTestVisible = false
            };

            // The background rectangle is created only when it would show something: a positive
            // border thickness, or a fill whose colour string differs from "#00FFFFFF". That
            // string is how the transparent brush from GetBrushAttribute prints. For example, thk
            // 0 with no fil gives no rectangle.
            if (thickness > 0 || fill.ToString() != "#00FFFFFF")
            {
                Rectangle rectangle = new()
                {
                    Width = width,
                    Height = height,

                    RadiusX = rx,
                    RadiusY = ry,

                    Stroke = stroke,
                    Fill = fill,

                    StrokeThickness = thickness,
                    StrokeLineJoin = PenLineJoin.Round,
                    Opacity = 1
                };

                grid.Children.Add(rectangle);
            }

            TextBlock textBlock = new();

            // Only tln equal to "Text" (also the default when tln is missing) shows txt; any other
            // type shows the placeholder "---".
            if (textType == "Text")
            {
                textBlock.Text = textContent;
            }
            else
            {
                textBlock.Text = "---";
            }

            // Empty or whitespace text adds no TextBlock, which leaves just the optional
            // rectangle.
            if (!string.IsNullOrWhiteSpace(textBlock.Text))
            {
                // A vertically stretched TextBlock would fill the full height and draw its text at
                // the top. Code 3 (Stretch) is therefore shown as Center.
                if (verticalAlignment == VerticalAlignment.Stretch)
                {
                    verticalAlignment = VerticalAlignment.Center;
                }

                // TextAlignment is set to match the block's own alignment, so wrapped lines line
                // up the same way. The default branch maps anything else to Center, although the
                // helper returns only Left, Center or Right.
                switch (horizontalAlignment)
                {
                    case HorizontalAlignment.Left:
                        textBlock.TextAlignment = TextAlignment.Left;
                        break;

                    case HorizontalAlignment.Right:
                        textBlock.TextAlignment = TextAlignment.Right;
                        break;

                    case HorizontalAlignment.Center:
                    default:
                        textBlock.TextAlignment = TextAlignment.Center;
                        break;
                }

                textBlock.FontSize = fontSize;
                textBlock.Foreground = fontColor;
                textBlock.FontFamily = fontFamily;

                textBlock.VerticalAlignment = verticalAlignment;
                textBlock.HorizontalAlignment = horizontalAlignment;

                // Insets the text by the border thickness so it does not overlap the stroke; for
                // example, thk 2 leaves 2 units on every side.
                textBlock.Margin = new Thickness(thickness);
                textBlock.Background = Brushes.Transparent;
                textBlock.IsHitTestVisible = false;

                // As a LayoutTransform, the scale and rotation change the TextBlock's measured
                // size inside the grid, while the grid and its background rectangle stay
                // unrotated.
                ScaleTransform scaleTransform = new()
                {
                    ScaleX = scaleX,
                    ScaleY = scaleY
                };

                RotateTransform rotateTransform = new()
                {
                    Angle = swipe
                };

                TransformGroup transformGroup = new();

                transformGroup.Children.Add(scaleTransform);
                transformGroup.Children.Add(rotateTransform);

                textBlock.LayoutTransform = transformGroup;

                grid.Children.Add(textBlock);
            }

            Canvas.SetLeft(grid, left);
            Canvas.SetTop(grid, top);

            canvas.Children.Add(grid);
            Debug.WriteLine("Added: x.txb");
        }

        /// <summary>
        /// Draws a component whose cmb attribute holds a compressed Base64 drawing.
        /// CompressionHelper turns it back into XML, and DrawShort renders that onto a private
        /// canvas; a Viewbox then fits the canvas into the box between the first two points. Only
        /// pts is required: stroke and thickness are not read.
        /// </summary>
        private void DrawComponent(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element, out List<Point>? points))
            {
                Debug.WriteLine("x.cmp übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.cmp übersprungen: zu wenig Punkte.");
                return;
            }

            double scaleX = GetDoubleAttribute(element, "sx", 1);
            double scaleY = GetDoubleAttribute(element, "sy", 1);
            double swipe = GetDoubleAttribute(element, "swp", 0);

            Viewbox viewbox = new();

            Point p1 = points[0];
            Point p2 = points[1];

            Rect bounds = new(p1, p2);

            double left = bounds.Left;
            double top = bounds.Top;

            // The Viewbox keeps its default Stretch, Uniform, so the nested drawing keeps its
            // aspect ratio inside this box, unlike DrawPathFixed's Fill.
            viewbox.Width = bounds.Width;
            viewbox.Height = bounds.Height;

            Canvas.SetLeft(viewbox, left);
            Canvas.SetTop(viewbox, top);

            // The grid has the same size as the target box, so with sx, sy and swp at their
            // defaults the Viewbox scales it by 1. Nested shapes are positioned by their own
            // coordinates inside the inner canvas.
            Grid containerGrid = new()
            {
                Width = bounds.Width,
                Height = bounds.Height
            };

            Canvas containerCanvas = new();

            // A missing cmb attribute throws at the null-forgiving access. The exception reaches
            // Button_Click's catch, which ends drawing of all remaining elements.
            XElement child = CompressionHelper.CompressedBase64ToXElement(element.Attribute("cmb")!.Value);

            DrawShort(child, containerCanvas);

            containerGrid.Children.Add(containerCanvas);

            // Scale before rotation, as a LayoutTransform on the grid, so the Viewbox fits the
            // transformed bounds into the box.
            TransformGroup transformGroup = new();

            transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY));
            transformGroup.Children.Add(new RotateTransform(swipe));

            containerGrid.LayoutTransform = transformGroup;

            viewbox.Child = containerGrid;

            // Optional metadata child named cmp. The Viewbox gets a two-line tooltip, key over
            // label, only when both g.ky and g.lb are non-empty.
            XElement? comppropertyChild = element.Elements().FirstOrDefault(e => e.Name.LocalName == "cmp");
            if (comppropertyChild is not null)
            {
                string? key = (string?)comppropertyChild.Attribute("g.ky");
                string? label = (string?)comppropertyChild.Attribute("g.lb");

                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(label))
                {
                    viewbox.ToolTip = $"{key}\n{label}";
                }
            }

            canvas.Children.Add(viewbox);
            Debug.WriteLine("Added: x.cmp");
        }

        /// <summary>
        /// Same pipeline as DrawComponent for a top-level x.cmb: decompress the cmb attribute,
        /// render it through DrawShort, and fit it into the box between the first two points. No
        /// tooltip is attached.
        /// </summary>
        private void DrawCombined(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element, out List<Point>? points))
            {
                Debug.WriteLine("x.cmb übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.cmb übersprungen: zu wenig Punkte.");
                return;
            }

            double scaleX = GetDoubleAttribute(element, "sx", 1);
            double scaleY = GetDoubleAttribute(element, "sy", 1);
            double swipe = GetDoubleAttribute(element, "swp", 0);

            Viewbox viewbox = new();

            Point p1 = points[0];
            Point p2 = points[1];

            Rect bounds = new(p1, p2);

            double left = bounds.Left;
            double top = bounds.Top;

            viewbox.Width = bounds.Width;
            viewbox.Height = bounds.Height;

            Canvas.SetLeft(viewbox, left);
            Canvas.SetTop(viewbox, top);

            Grid containerGrid = new()
            {
                Width = bounds.Width,
                Height = bounds.Height
            };

            Canvas containerCanvas = new();

            XElement child = CompressionHelper.CompressedBase64ToXElement(element.Attribute("cmb")!.Value);

            DrawShort(child, containerCanvas);

            containerGrid.Children.Add(containerCanvas);

            TransformGroup transformGroup = new();

            transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY));
            transformGroup.Children.Add(new RotateTransform(swipe));

            containerGrid.LayoutTransform = transformGroup;

            viewbox.Child = containerGrid;

            canvas.Children.Add(viewbox);
            Debug.WriteLine("Added: x.cmb");
        }

        /// <summary>
        /// Variant for an x.cmb found inside a nested drawing. The element's own children are
        /// rendered directly, without decompressing any attribute, so the XML nesting recurses
        /// through DrawShort once per level. Its log messages use the same x.cmb text as
        /// DrawCombined.
        /// </summary>
        private void DrawChildCombined(XElement element, Canvas canvas)
        {
            if (!TryGetCommonAttributes(element, out List<Point>? points))
            {
                Debug.WriteLine("x.cmb übersprungen.");
                return;
            }

            if (points.Count < 2)
            {
                Debug.WriteLine("x.cmb übersprungen: zu wenig Punkte.");
                return;
            }

            double scaleX = GetDoubleAttribute(element, "sx", 1);
            double scaleY = GetDoubleAttribute(element, "sy", 1);
            double swipe = GetDoubleAttribute(element, "swp", 0);

            Viewbox viewbox = new();

            Point p1 = points[0];
            Point p2 = points[1];

            Rect bounds = new(p1, p2);

            double left = bounds.Left;
            double top = bounds.Top;

            viewbox.Width = bounds.Width;
            viewbox.Height = bounds.Height;

            Canvas.SetLeft(viewbox, left);
            Canvas.SetTop(viewbox, top);

            Grid containerGrid = new()
            {
                Width = bounds.Width,
                Height = bounds.Height
            };

            Canvas containerCanvas = new();

            // Passing the element itself makes DrawShort read its dim attribute and walk its
            // children. Each nested x.cmb level adds another Viewbox, grid and canvas.
            DrawShort(element, containerCanvas);

            containerGrid.Children.Add(containerCanvas);

            TransformGroup transformGroup = new();

            transformGroup.Children.Add(new ScaleTransform(scaleX, scaleY));
            transformGroup.Children.Add(new RotateTransform(swipe));

            containerGrid.LayoutTransform = transformGroup;

            viewbox.Child = containerGrid;

            canvas.Children.Add(viewbox);
            Debug.WriteLine("Added: x.cmb");
        }

        /// <summary>
        /// Renders the children of a nested drawing onto the given canvas. It requires a dim
        /// attribute: without one, the null-forgiving access throws, and the exception reaches
        /// Button_Click's catch.
        /// </summary>
        private void DrawShort(XElement element, Canvas canvas)
        {
            Point dim = PointSerializer.DeserializeSingle(element.Attribute("dim")!.Value);

            // Writes the whole element's XML, nested children included, to the debug output.
            System.Diagnostics.Debug.WriteLine(element);

            // Nested dispatch accepts fewer names than Button_Click. There is no x.lsp and no
            // x.cmp, so those are logged as unknown children, and x.cmb goes to DrawChildCombined
            // instead of DrawCombined.
            foreach (XElement item in element.Elements())
            {
                switch (item.Name.LocalName)
                {
                    case "x.lin":
                        DrawLine(item, canvas);
                        break;

                    case "x.ply":
                        DrawPolyline(item, canvas);
                        break;

                    case "x.pol":
                        DrawPolygon(item, canvas);
                        break;

                    case "x.rec":
                        DrawRectangle(item, canvas);
                        break;

                    case "x.elp":
                        DrawEllipse(item, canvas);
                        break;

                    case "x.cmb":
                        DrawChildCombined(item, canvas);
                        break;

                    case "x.ptf":
                        DrawPathFixed(item, canvas);
                        break;
                    case "x.txb":
                        DrawTextbox(item, canvas);
                        break;
                    default:
                        Debug.WriteLine("Unbekanntes Child: " + item.Name.LocalName);
                        break;
                }
            }
        }

        /// <summary>
        /// Points-only variant for container elements that have no stroke. It returns true only
        /// when pts exists and PointSerializer yields a list. On true, points is non-null but may
        /// hold any count, so callers still check for two points.
        /// </summary>
        private bool TryGetCommonAttributes(XElement element,
                                    out List<Point>? points)
        {
            points = null;

            XAttribute? ptsAttr = element.Attribute("pts");

            if (ptsAttr is null)
            {
                Debug.WriteLine($"{element.Name.LocalName} übersprungen: Attribut fehlt.");
                return false;
            }

            points = PointSerializer.Deserialize(ptsAttr.Value);

            if (points is null)
            {
                Debug.WriteLine($"{element.Name.LocalName} übersprungen: Punkte ungültig.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Full variant for stroked shapes: pts, thk and str must all be present, or it returns
        /// false with nothing parsed. On failure the outs are null, 0 and a null brush; callers
        /// never touch them because they return at once.
        /// </summary>
        private bool TryGetCommonAttributes(XElement element,
                                            out List<Point>? points,
                                            out double thickness,
                                            out Brush stroke)
        {
            points = null;
            thickness = 0;
            stroke = null!;

            XAttribute? ptsAttr = element.Attribute("pts");
            XAttribute? thkAttr = element.Attribute("thk");
            XAttribute? strAttr = element.Attribute("str");

            if (ptsAttr is null || thkAttr is null || strAttr is null)
            {
                Debug.WriteLine($"{element.Name.LocalName} übersprungen: Attribut fehlt.");
                return false;
            }

            points = PointSerializer.Deserialize(ptsAttr.Value);

            if (points is null)
            {
                Debug.WriteLine($"{element.Name.LocalName} übersprungen: Punkte ungültig.");
                return false;
            }

            // thk is parsed with the invariant culture and NumberStyles.Float. "1.5" or "2e-1"
            // work, while "1,5" fails and drops the element.
            if (!double.TryParse(thkAttr.Value,
                                 NumberStyles.Float,
                                 CultureInfo.InvariantCulture,
                                 out thickness))
            {
                Debug.WriteLine($"{element.Name.LocalName} übersprungen: thk ungültig.");
                return false;
            }

            // str goes straight to BrushSerializer with no check of its own.
            stroke = BrushSerializer.Deserialize(strAttr.Value);

            return true;
        }

        /// <summary>
        /// A missing or whitespace attribute yields Brushes.Transparent, which makes fill and font
        /// colour optional; any other value goes to BrushSerializer.
        /// </summary>
        private Brush GetBrushAttribute(XElement element, string attributeName)
        {
            XAttribute? attr = element.Attribute(attributeName);

            if (attr is null || string.IsNullOrWhiteSpace(attr.Value))
                return Brushes.Transparent;

            return BrushSerializer.Deserialize(attr.Value);
        }

        /// <summary>
        /// A missing or unparseable value gives 0. Parsing uses the invariant culture, so "0.5" is
        /// one half while "0,5" gives 0.
        /// </summary>
        private double GetDoubleAttribute(XElement element, string attributeName)
        {
            XAttribute? attr = element.Attribute(attributeName);

            if (attr is null)
                return 0;

            return double.TryParse(attr.Value,
                                   NumberStyles.Float,
                                   CultureInfo.InvariantCulture,
                                   out double value)
                   ? value
                   : 0;
        }

        /// <summary>
        /// Same parsing, with a caller-chosen fallback for missing or unparseable values. For
        /// example, ("sx", 1) returns 1 when sx is absent or reads "abc".
        /// </summary>
        private double GetDoubleAttribute(XElement element, string name, double defaultValue = 0)
        {
            XAttribute? attr = element.Attribute(name);

            if (attr is null)
                return defaultValue;

            return double.TryParse(attr.Value,
                                   NumberStyles.Float,
                                   CultureInfo.InvariantCulture,
                                   out double value)
                   ? value
                   : defaultValue;
        }

        /// <summary>
        /// Blank values count as missing, so an attribute of only spaces gives the default just as
        /// no attribute does. Otherwise the raw text is returned untrimmed.
        /// </summary>
        private string? GetStringAttribute(XElement element, string attributeName, string? defaultValue = null)
        {
            XAttribute? attr = element.Attribute(attributeName);

            if (attr is null)
                return defaultValue;

            string value = attr.Value;

            if (string.IsNullOrWhiteSpace(value))
                return defaultValue;

            return value;
        }

        /// <summary>
        /// Maps codes "0", "1" and "2" to Left, Center and Right. A missing attribute, or any other
        /// text such as "center" or " 1", gives Left; the cast to string? yields null for a missing
        /// attribute.
        /// </summary>
        private HorizontalAlignment GetHorizontalAlignmentAttribute(XElement element, string name)
        {
            string val = (string?)element.Attribute(name) ?? "0";

            return val switch
            {
                "0" => HorizontalAlignment.Left,
                "1" => HorizontalAlignment.Center,
                "2" => HorizontalAlignment.Right,
                _ => HorizontalAlignment.Left
            };
        }

        /// <summary>
        /// Maps codes "0" to "3" to Top, Center, Bottom and Stretch; a missing or unknown code
        /// gives Top.
        /// </summary>
        private VerticalAlignment GetVerticalAlignmentAttribute(XElement element, string name)
        {
            string val = (string?)element.Attribute(name) ?? "0";

            return val switch
            {
                "0" => VerticalAlignment.Top,
                "1" => VerticalAlignment.Center,
                "2" => VerticalAlignment.Bottom,
                "3" => VerticalAlignment.Stretch,
                _ => VerticalAlignment.Top
            };
        }

        /// <summary>
        /// Records the drag anchor for panning. The position is taken relative to the page and
        /// mapped through the inverse of transform into content coordinates, so Canvas_MouseMove
        /// compares in the same space. A right-button press, or any press while the middle button
        /// is down, sets it.
        /// </summary>
        private void Canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Point pos = new();

            pos = transform.Inverse!.Transform(e.GetPosition(this));

            if (e.ChangedButton == MouseButton.Right || e.MiddleButton == MouseButtonState.Pressed)
            {
                initialMousePosition = pos;
            }
        }

        /// <summary>
        /// With Shift held, the wheel pans horizontally; otherwise it zooms about the cursor.
        /// </summary>
        private void Canvas_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);

            if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                Point zoomCenter = new();

                zoomCenter = transform.Inverse!.Transform(e.GetPosition(this));
                // The translation is prepended to the matrix, so it moves in content units and
                // grows on screen with the zoom. For example, delta 120 shifts by 30 content
                // units, which is 60 pixels at zoom 2.
                TranslateTransform translateTransform = new(e.Delta * 0.25, 0);
                transform.Matrix = translateTransform.Value * this.transform.Matrix;

                // Changing Matrix on an attached MatrixTransform already updates rendering. The
                // loop attaches the shared transform to the inner canvas, which Button_Click
                // replaces on every draw.
                foreach (System.Windows.Controls.Canvas item in Canvas.Children.OfType<System.Windows.Controls.Canvas>())
                {
                    item.RenderTransform = transform;
                }
            }
            else
            {
                // Do Zoom
                ZoomPanCanvas_Zoom(e.GetPosition(this), e.Delta);
            }
           
        }

        /// <summary>
        /// Pans while the right or middle button is held.
        /// </summary>
        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);

            Point pos = new();

            pos = transform.Inverse!.Transform(e.GetPosition(this));

            if (e.RightButton == MouseButtonState.Pressed || e.MiddleButton == MouseButtonState.Pressed)
            {
                // offset is the gap, in content units, between the point now under the cursor and
                // the anchor. Prepending it as a translation maps the anchor exactly onto the
                // cursor again: anchor·T·M = (anchor+offset)·M = pos·M, which is the cursor. The
                // grabbed content therefore stays under the cursor, and the anchor never needs
                // updating.
                Vector offset = Point.Subtract(pos, initialMousePosition);
                TranslateTransform translateTransform = new(offset.X, offset.Y);
                transform.Matrix = translateTransform.Value * this.transform.Matrix;

                foreach (System.Windows.Controls.Canvas item in Canvas.Children.OfType<System.Windows.Controls.Canvas>())
                {
                    item.RenderTransform = transform;
                }
            }

        }

        /// <summary>
        /// Canvas zoom
        /// </summary>
        /// <param name="point">The zoom point.</param>
        /// <param name="delta">Mouse wheel delta</param>
        private void ZoomPanCanvas_Zoom(Point point, double delta)
        {
            float num = zoomFactor;
            // M11 is the current scale, because this matrix only ever holds uniform scalings and
            // translations, with no rotation or shear.
            double zoom = transform.Matrix.M11;
            double maxZoom = 80.0;
            double minZoom = 0.02;
            // The limits are checked before scaling, so one step may overshoot them. At scale 70 a
            // zoom-in gives 84, after which further zoom-in is refused; the minimum can likewise
            // be undercut once.
            if ((delta > 0 && zoom > maxZoom) || (delta < 0 && zoom < minZoom))
                return;

            if (delta < 0)
            {
                // A negative delta zooms out by the reciprocal, so one notch in and one notch out
                // return to the previous scale, up to float rounding.
                num = 1f / num;
            }

            Matrix matrix = transform.Matrix;
            // ScaleAt appends a scaling about the given point after the existing transform. That
            // point, here the cursor position relative to the page, stays fixed in the transform's
            // output coordinates while everything else moves towards or away from it.
            matrix.ScaleAt(num, num, point.X, point.Y);
            transform.Matrix = matrix;

            // Only Canvas children get the transform, matching the pan handlers.
            foreach (UIElement item in Canvas.Children.OfType<UIElement>())
            {
                if (item is System.Windows.Controls.Canvas)
                    item.RenderTransform = transform;
            }


        }
    }
}
