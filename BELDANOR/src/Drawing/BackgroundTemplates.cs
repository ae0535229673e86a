/*
 * Builds WPF background layers for a drawing surface: dot-grid factories, one per grid spacing,
 * plus a translucent gray overlay. Each dot-grid method makes a new fixed-size Grid holding a
 * stretched, non-hit-testable Border. That Border's background is a tiled VisualBrush whose visual
 * is a small Grid containing one 2×2 black ellipse at its top-left corner. The dot-grid methods
 * differ only in the brush Viewport, which sets both the tile spacing and the offset that places
 * the dots. No objects are cached or shared between calls, so every returned element is new and
 * can be given a parent once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Markup;

namespace BELDANOR.Drawing
{
    public static class BackgroundTemplates
    {
        /// <summary>
        /// Returns a width × heigth Grid covered by dots every 0.25 units. The brush maps its 20×20
        /// Viewbox onto a 0.25×0.25 Viewport, a scale of 0.0125, so the 2×2 dot is drawn 0.025
        /// wide. With the Border's -0.15 margin, the first tile starts at -0.15 + 0.135 = -0.015.
        /// The dot therefore spans about -0.015 to 0.01, close to centered on each multiple of
        /// 0.25.
        /// </summary>
        public static Grid Get0_25(double width, double heigth)
        {
            Border s = new Border();
            // With hit testing off, pointer input over the dots reaches whatever lies beneath this
            // layer instead of stopping at the Border.
            s.IsHitTestVisible = false;
            // The negative top and left margin moves the Border, and with it the origin of its
            // brush's absolute Viewport, 0.15 units up and left inside the container. Each
            // method's Viewport offset adds to this shift, and the dot positions worked out in the
            // method comments depend on it. Changing the margin moves every dot grid away from the
            // positions it lands on now.
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            // The brush paints tiled copies of part of a visual. Both rectangles are in absolute
            // units: the Viewbox in the visual's own coordinates, the Viewport in those of the
            // Border being painted.
            VisualBrush backgroundBrush = new VisualBrush();
            // Tiling repeats the Viewport across the Border's whole area in both directions;
            // without it only a single dot would be drawn.
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            // Only the top-left 20×20 square of the visual is sampled, so each tile holds the one
            // dot plus empty space. The dot's side is 2 of those 20 units, so it always takes a
            // tenth of the tile's side, whatever size the Viewport scales the tile to.
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            // The 0.135 offset plus the -0.15 margin gives the -0.015 tile origin; tiling repeats
            // the dot at that phase across the Border.
            backgroundBrush.Viewport = new Rect(0.135, 0.135, 0.250, 0.250);
            // The visual the brush renders. It is 50×50, larger than the Viewbox, so everything
            // outside its first 20×20 units never appears in the tiles.
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            // The ellipse's 2×2 box at the visual's top-left is the only content inside the
            // Viewbox, so it is what repeats in every tile.
            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            // An Ellipse draws its stroke inside its Width and Height, so the 1-thick stroke and
            // the fill together give a solid black dot of exactly 2×2.
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            // Outer container sized by the caller. The Border stretches across it, so the dots
            // fill this area, shifted by the margin. It has no background of its own, so its empty
            // area is not hit-testable either.
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            // The Border is the only child, so its tiled background alone makes up the look of the
            // returned Grid.
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Same construction with 0.5-unit spacing. The scale is 0.5 / 20 = 0.025, so the dot is
        /// 0.05 wide. Horizontally the tile starts at -0.15 + 0.125 = -0.025, centering the dot on
        /// x = 0. Vertically it starts at -0.15 + 0.12 = -0.03, so the dot spans -0.03 to 0.02.
        /// </summary>
        public static Grid Get0_5(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(0.125, 0.120, 0.500, 0.500);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Dots every 1 unit. The scale is 1 / 20 = 0.05, giving a 0.1-wide dot. The tile origin at
        /// -0.15 + 0.1 = -0.05 places the dot from -0.05 to 0.05, centered on each whole-unit
        /// point.
        /// </summary>
        public static Grid Get1(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(0.1, 0.1, 1, 1);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Dots every 1.25 units. The scale is 1.25 / 20 = 0.0625, so the dot is 0.125 wide. The
        /// origin at -0.15 + 0.09 = -0.06 puts the dot from -0.06 to 0.065, a hair right of and
        /// below center on each multiple of 1.25.
        /// </summary>
        public static Grid Get1_25(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(0.09, 0.09, 1.25, 1.25);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Dots every 2 units. The scale is 0.1, so the dot is 0.2 wide. The origin at -0.15 + 0.05
        /// = -0.1 centers the dot on each multiple of 2.
        /// </summary>
        public static Grid Get2(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(0.05, 0.05, 2, 2);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Dots every 2.5 units. The scale is 0.125, so the dot is 0.25 wide. The origin at -0.15 +
        /// 0.025 = -0.125 centers the dot on each multiple of 2.5.
        /// </summary>
        public static Grid Get2_5(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(0.025, 0.025, 2.5, 2.5);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Dots every 4 units. The scale is 0.2, so the dot is 0.4 wide. Centering it needs a tile
        /// origin of -0.2, beyond the -0.15 margin shift, so from this spacing on the Viewport
        /// offset is negative. Here -0.15 - 0.05 = -0.2, and the dot spans -0.2 to 0.2.
        /// </summary>
        public static Grid Get4(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(-0.05, -0.05, 4, 4);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Dots every 5 units. The scale is 0.25, so the dot is 0.5 wide. The origin at -0.15 - 0.1
        /// = -0.25 makes the dot span -0.25 to 0.25, centered on each multiple of 5.
        /// </summary>
        public static Grid Get5(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(-0.1, -0.1, 5, 5);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Dots every 8 units. The scale is 0.4, so the dot is 0.8 wide. The origin at -0.15 - 0.25
        /// = -0.4 makes the dot span -0.4 to 0.4, centered on each multiple of 8.
        /// </summary>
        public static Grid Get8(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(-0.25, -0.25, 8, 8);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Dots every 10 units. The scale is 0.5, so the dot is 1 unit wide. The origin at -0.15 -
        /// 0.35 = -0.5 makes the dot span -0.5 to 0.5, centered on each multiple of 10.
        /// </summary>
        public static Grid Get10(double width, double heigth)
        {
            Border s = new Border();
            s.IsHitTestVisible = false;
            s.Margin = new Thickness(-0.15, -0.15, 0, 0);
            s.HorizontalAlignment = HorizontalAlignment.Stretch;
            s.VerticalAlignment = VerticalAlignment.Stretch;

            s.IsHitTestVisible = false;
            s.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            s.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            VisualBrush backgroundBrush = new VisualBrush();
            backgroundBrush.TileMode = TileMode.Tile;
            backgroundBrush.ViewboxUnits = BrushMappingMode.Absolute;
            backgroundBrush.ViewportUnits = BrushMappingMode.Absolute;
            backgroundBrush.Viewbox = new Rect(0, 0, 20, 20);
            backgroundBrush.Viewport = new Rect(-0.35, -0.35, 10, 10);
            Grid background = new Grid();
            background.Width = 50;
            background.Height = 50;

            Ellipse dot = new Ellipse();
            dot.Width = 2;
            dot.Height = 2;
            dot.StrokeThickness = 1;
            dot.Stroke = Brushes.Black;
            dot.Fill = Brushes.Black;
            dot.HorizontalAlignment = HorizontalAlignment.Left;
            dot.VerticalAlignment = VerticalAlignment.Top;
            background.Children.Add(dot);

            backgroundBrush.Visual = background;
            s.Background = backgroundBrush;
            Grid drawingcanvas = new Grid();
            drawingcanvas.Width = width;
            drawingcanvas.Height = heigth;
            drawingcanvas.Children.Add(s);
            return drawingcanvas;
        }

        /// <summary>
        /// Returns a width × heigth Grid filled with gray at half opacity. Placed above other
        /// content, it lets that content show through dimmed. Unlike the dot layers it has a
        /// background of its own, so without the hit-test setting below it would catch pointer
        /// input over its whole area.
        /// </summary>
        public static Grid GetOverlay(double width, double heigth)
        {
            Grid overlay = new Grid();
            overlay.Width = width;
            overlay.Height = heigth;
            overlay.Background = Brushes.Gray;
            // Opacity applies to the Grid as a whole, so the gray, and anything later added as a
            // child, is drawn at half strength.
            overlay.Opacity = 0.5;
            overlay.Margin = new Thickness(0, 0, 0, 0);
            overlay.HorizontalAlignment = HorizontalAlignment.Stretch;
            overlay.VerticalAlignment = VerticalAlignment.Stretch;
            // Turning hit testing off lets clicks and pointer movement pass through the gray to
            // the elements under it.
            overlay.IsHitTestVisible = false;
            return overlay;
        }
    }
}
