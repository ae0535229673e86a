/*
 * Draws a dock label for one component on the designer's CanvasInfoDock: a dashed gray connector
 * from the component's centre to a single dock point, and a rotated strip showing the component
 * key and one coloured column per visible datapoint. GetVisual builds the WPF tree once (grid
 * holding canvas and path, canvas holding panel) and then UpdatePath and UpdatePanel place the
 * connector and the strip. UpdateImage rebuilds the strip contents into imageTop and imageBottom,
 * and UpdatePanel shows whichever one fits the side of the component the dock point lies on.
 * Property setters route through OnPropertyChanged, which refreshes the host and rebuilds the
 * strips. Dragging a move point writes back into Points and redraws line and panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Element tied to one Designer and one xComponent. Both are set only by the four-argument
    /// constructor, and the drawing methods read them directly.
    /// </summary>
    public class xComponentDock : INotifyPropertyChanged, ISelect, IGroup, IElement
    {
        /// <summary>
        /// Supplies CanvasInfoDock (where grid is added), the Move flag, the DefaultPage.Dock
        /// switch and the PageReference used for key generation. Stays null after the parameterless
        /// constructor.
        /// </summary>
        private Designer Designer;

        /// <summary>
        /// Source of the connector's start (centre and bounds of its Points), of the transform read
        /// while moving, of the mark name and of the datapoints drawn in the strips.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private xComponent Component;

        /// <summary>
        /// Root of the drawn tree. Whether CanvasInfoDock contains it is the test GetVisual and
        /// Remove use to decide if the dock is currently on screen.
        /// </summary>
        Grid grid = new Grid();
        /// <summary>
        /// Container that lets panel be placed with Canvas.SetLeft/SetTop inside grid.
        /// </summary>
        Canvas canvas = new Canvas();
        /// <summary>
        /// Anchored at the dock point by UpdatePanel, which clears it and then adds exactly one of
        /// imageTop or imageBottom.
        /// </summary>
        Canvas panel = new Canvas();
        /// <summary>
        /// Dashed connector line. Its Data wraps pathFigure, so UpdatePath only has to rewrite the
        /// figure's start point and segments.
        /// </summary>
        Path path = new Path();
        /// <summary>
        /// Shared figure edited in place by InitializePath and UpdatePath, which keeps the geometry
        /// already assigned to path.Data current.
        /// </summary>
        PathFigure pathFigure = new PathFigure();
        /// <summary>
        /// Receives gridBottom from UpdateImage, whose content is laid out from y = 0 downward, and
        /// is shown when the dock point is above the component centre.
        /// </summary>
        Canvas imageTop = new Canvas();
        /// <summary>
        /// Receives gridTop from UpdateImage, whose content sits at negative y, and is shown when
        /// the dock point is level with or below the component centre.
        /// </summary>
        Canvas imageBottom = new Canvas();

        /// <summary>
        /// AutoGenerateField = false keeps a property out of automatically generated editors.
        /// Orientation is the only public property of this class left without it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public BELDANOR.Enums.xUpdateType UpdateType { get; set; } = BELDANOR.Enums.xUpdateType.now;


        /// <summary>
        /// Brush passed to every MovePoint created in MovePoints_Add.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Violet;

        /// <summary>
        /// Leaves Designer and Component null. GetVisual and the update methods need both;
        /// UpdateImage skips them only when orientation is Hidden.
        /// </summary>
        public xComponentDock()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Defaults run first and are then overwritten. Uid is generated twice, and the final
        /// orientation and single dock point come from the arguments.
        /// </summary>
        public xComponentDock(Designer designer, xComponent component, Point p1, BELDANOR.Enums.DockOrientation orientation1)
        {
            InitializeDefaults();
            InitializeWithValues(designer, component, p1, orientation1);
        }


        /// <summary>
        /// Created by Host_Add and cleared by Host_Remove.
        /// </summary>
        [Display(AutoGenerateField = false)] public Host Host { get; set; }
        /// <summary>
        /// Read for its TranslateTransform while Designer.Move is true. GetVisual sets it to a new
        /// Grid that is not the grid placed on CanvasInfoDock.
        /// </summary>
        [Display(AutoGenerateField = false)] public UIElement Visual { get; set; }
        /// <summary>
        /// Null while no handles are shown. Otherwise holds one handle per entry of Points, matched
        /// by index.
        /// </summary>
        [Display(AutoGenerateField = false)] public List<MovePoint> MovePoints { get; set; }

        /// <summary>
        /// Builds the tree only when grid is not on CanvasInfoDock: on the first call, or after
        /// Remove. Every call then refreshes the connector and the panel position. Order matters:
        /// InitializePath assigns path.Data before path joins the tree, and UpdateImage fills both
        /// images before UpdatePanel picks one.
        /// </summary>
        public void GetVisual()
        {
            if (!Designer.CanvasInfoDock.Children.Contains(grid))
            {
                InitializePath();
                // Centres the panel's render transform origin. MinWidth and MinHeight keep it from
                // collapsing to zero size.
                panel.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                panel.MinHeight = 1;
                panel.MinWidth = 1;
                canvas.Children.Add(panel);
                // canvas is added before path, so the connector draws over the strip where they
                // overlap.
                grid.Children.Add(canvas);
                grid.Children.Add(path);
                // Fills imageTop and imageBottom before the tree is shown, so the first
                // UpdatePanel has content to choose from.
                UpdateImage();
                Designer.CanvasInfoDock.Children.Add(grid);
            }
            UpdatePath();
            UpdatePanel();
            // This Grid is separate from grid. Its TranslateTransform is what InitializePath,
            // UpdatePath and UpdatePanel read while moving.
            Visual = new Grid();
        }

        /// <summary>
        /// Same geometry as UpdatePath plus the one-time set-up of path. It puts pathFigure into a
        /// new PathGeometry and styles the line, so later calls only need to edit the figure.
        /// </summary>
        public void InitializePath()
        {
            Point componentCenter = ComponentCenter();
            Rect componentBounds = ComponentBounds();
            
            // Only the first dock point is used, so Points must hold at least one entry.
            Point point = Points[0];
            TranslateTransform transform1 = Helper.ElementTransform.GetTransform(Visual);
            // While Designer.Move is true, the X/Y of Visual's TranslateTransform are added to the
            // stored point. The line then follows the translation currently applied, not only the
            // stored coordinates. Example: point (100,50) with X=20, Y=-5 gives (120,45).
            if (transform1 != null && Designer.Move == true)
                { double deltaX = transform1.X; double deltaY = transform1.Y; point = new System.Windows.Point(point.X + deltaX, point.Y + deltaY);}

            TranslateTransform transform2 = Helper.ElementTransform.GetTransform(Component.Visual);
            // The component's translation shifts the centre and the bounds by the same amount.
            // Width and height stay unchanged.
            if (transform2 != null && Designer.Move == true)
               { double deltaX = transform2.X;double deltaY = transform2.Y; componentCenter = new System.Windows.Point(componentCenter.X + deltaX, componentCenter.Y + deltaY); componentBounds = new Rect(componentBounds.X + deltaX, componentBounds.Y + deltaY, componentBounds.Width, componentBounds.Height); }

            List<Point> points = new List<Point>();
            // The path finder returns the connector's vertices from the centre to the dock point,
            // routed around the component bounds according to orientation.
            points = BELDANOR.Helper.CombPathFinder.GetConnectionLine(componentCenter, point, componentBounds, orientation);

            // An empty result leaves the figure exactly as it was before this call.
            if (points.Count > 0)
            {
                pathFigure.StartPoint = points.First();
                pathFigure.Segments.Clear();
                // The first vertex becomes StartPoint and is removed so it is not drawn twice. For
                // vertices A, B, C the figure starts at A with one polyline A→B→C.
                points.Remove(points[0]);
                pathFigure.Segments.Add(new PolyLineSegment(points, true));
            }  

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pathFigure);

            // Clicks pass through the connector to whatever lies beneath it.
            path.IsHitTestVisible = false;

            path.Data = pathGeometry;
            path.StrokeThickness = 0.7 ;
            path.Stroke = Brushes.Gray;
            path.StrokeStartLineCap = PenLineCap.Flat;
            path.StrokeEndLineCap = PenLineCap.Flat;
            path.StrokeDashCap = PenLineCap.Flat;
            // Dash array {2}: each dash and gap is 2 × StrokeThickness, which with 0.7 is 1.4
            // units.
            path.StrokeDashArray = new DoubleCollection() { 2 }; 

        }

        /// <summary>
        /// Recomputes the connector when the dock point, the component or a drag changes. It edits
        /// pathFigure in place, so the result only shows once InitializePath has placed that figure
        /// in path.Data.
        /// </summary>
        public void UpdatePath()
        {
            Point componentCenter = ComponentCenter();
            Rect componentBounds = ComponentBounds();

            // Same offset rules as InitializePath: the stored point and the component geometry are
            // shifted by their visuals' translations only while Designer.Move is true.
            Point point = Points[0];
            TranslateTransform transform1 = Helper.ElementTransform.GetTransform(Visual);
            if (transform1 != null && Designer.Move == true)
                { double deltaX = transform1.X; double deltaY = transform1.Y; point = new System.Windows.Point(point.X + deltaX, point.Y + deltaY); }

            TranslateTransform transform2 = Helper.ElementTransform.GetTransform(Component.Visual);
            if (transform2 != null && Designer.Move == true)
                { double deltaX = transform2.X; double deltaY = transform2.Y; componentCenter = new System.Windows.Point(componentCenter.X + deltaX, componentCenter.Y + deltaY); componentBounds = new Rect(componentBounds.X + deltaX, componentBounds.Y + deltaY, componentBounds.Width, componentBounds.Height); }

            List<Point> points = new List<Point>();
            points = BELDANOR.Helper.CombPathFinder.GetConnectionLine(componentCenter, point, componentBounds, orientation);

            // With an empty vertex list the old line stays. Otherwise the figure is rebuilt from
            // scratch, since Segments is cleared first.
            if (points.Count > 0)
            {
                pathFigure.StartPoint = points.First();
                pathFigure.Segments.Clear();
                points.Remove(points[0]);
                pathFigure.Segments.Add(new PolyLineSegment(points, true));
            }
        }

        /// <summary>
        /// Anchors panel's origin at the dock point and chooses the strip image by comparing the
        /// point's y with the component centre. Only the centre matters here, so bounds are not
        /// computed.
        /// </summary>
        public void UpdatePanel()
        {
            Point componentCenter = ComponentCenter();
            Point point = Points[0];
            TranslateTransform transform1 = Helper.ElementTransform.GetTransform(Visual);
            if (transform1 != null && Designer.Move == true)
                { double deltaX = transform1.X; double deltaY = transform1.Y; point = new System.Windows.Point(point.X + deltaX, point.Y + deltaY);  }

            TranslateTransform transform2 = Helper.ElementTransform.GetTransform(Component.Visual);
            if (transform2 != null && Designer.Move == true)
               { double deltaX = transform2.X;double deltaY = transform2.Y; componentCenter = new System.Windows.Point(componentCenter.X + deltaX, componentCenter.Y + deltaY); }

            // Clearing first detaches the previously chosen image, so the same imageTop or
            // imageBottom instance can be added again on every call.
            panel.Children.Clear();

            if (imageTop != null && imageBottom != null)
            {
                // Screen y grows downward, so a negative value means the dock point is above the
                // centre. Example: point.Y 40 and centre.Y 100 give -60, which picks imageTop.
                // Equal y (0) goes to imageBottom.
                double deltaY = point.Y - componentCenter.Y;
                if (deltaY < 0)
                {
                    // imageTop's top-left sits on the anchor, and its content extends downward
                    // from there.
                    Canvas.SetTop(imageTop, 0);
                    Canvas.SetLeft(imageTop, -0.5);
                    panel.Children.Add(imageTop);
                }
                else
                {
                    // Forces a layout pass so ActualHeight reflects the current content before it
                    // is used as an offset.
                    imageBottom.UpdateLayout();
                    imageBottom.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                    imageBottom.Arrange(new Rect(imageBottom.DesiredSize));

                    // Shifting up by ActualHeight puts the image's bottom edge on the anchor.
                    Canvas.SetTop(imageBottom, -imageBottom.ActualHeight);
                    Canvas.SetLeft(imageBottom, -0.5);
                    panel.Children.Add(imageBottom);
                }
            }

            // Measures and arranges panel so its size is current after the child swap.
            panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            panel.Arrange(new Rect(panel.DesiredSize));

            Canvas.SetLeft(panel, 0);
            Canvas.SetTop(panel, 0);

            // Final placement: the panel's origin sits on the dock point, including any move
            // offset, inside canvas.
            Canvas.SetLeft(panel, point.X);
            Canvas.SetTop(panel, point.Y);
        }

        /// <summary>
        /// Rebuilds both strips from scratch on every call. gridTop is drawn upward from y = 0 and
        /// stored in imageBottom; gridBottom is its downward mirror, stored in imageTop. Each strip
        /// has a header column for the component key, then one column per visible datapoint whose
        /// protocol is found and not function_hidden, plus a "+n" marker if any hidden datapoints
        /// exist.
        /// </summary>
        public void UpdateImage()
        {

            // Hidden orientation, or the page-level Dock switch turned off, hides the connector
            // and both images. It returns before rebuilding, so the old strip children remain for
            // when they are shown again. Designer is read only when orientation is not Hidden.
            if (orientation == BELDANOR.Enums.DockOrientation.Hidden || Designer.DefaultPage.Dock == false)
            {
                path.Visibility = System.Windows.Visibility.Hidden;
                imageBottom.Visibility = System.Windows.Visibility.Hidden;
                imageTop.Visibility = System.Windows.Visibility.Hidden;
                return; 
            }
            else
            {
                path.Visibility = System.Windows.Visibility.Visible;
                imageBottom.Visibility = System.Windows.Visibility.Visible;
                imageTop.Visibility = System.Windows.Visibility.Visible;
            }
               


            // The component's mark is looked up by name. If none is found, a default is used:
            // black text, transparent background, no decoration. That default is also the fallback
            // for datapoints without a mark.
            BELDANOR.References.MarkReference mark = BELDANOR.Cache.G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == Component.ComponentMark);
            if (mark == null) { mark = new BELDANOR.References.MarkReference(); mark.Stroke = Brushes.Black; mark.Fill = Brushes.Transparent; mark.Decoration = BELDANOR.Enums.DecorationCustom.None; }
            // The key index carries the page and the component. Each datapoint column later works
            // on a clone with the datapoint added.
            BELDANOR.References.RefKeyIndex refkeyindex = new BELDANOR.References.RefKeyIndex();
            refkeyindex.InputPage(Designer.PageReference);
            refkeyindex.InputComponent(Component);
            string componentkey = BELDANOR.Helper.KeyGenerator.Get("ComponentKeyDock", refkeyindex);

            // Font size and family come from the global parameter resource, shared by every dock.
            double fontsize = BELDANOR.Cache.G_CacheResources.G.xItemResourceParameter.PageDockSize;
            string schriftart = BELDANOR.Cache.G_CacheResources.G.xItemResourceParameter.PageFontFamily.ToString();

            // x is both the side of each colour square and the column width; y is the height of
            // the protocol strip. Example: PageDockSize 8 gives x = 11 and y = 18, so each column
            // is 11 wide and 29 tall.
            double x = fontsize + 3;
            double y = fontsize + 10;

            List<BELDANOR.References.RefDatapoint> DatapointsVisible = new List<BELDANOR.References.RefDatapoint>();
            // Datapoints are split by their DatapointHidden flag. Visible ones get columns; hidden
            // ones only feed the "+n" count.
            DatapointsVisible = new List<BELDANOR.References.RefDatapoint>(Component.ComponentDatapoints.Where(x => x.DatapointHidden == false));
            List<BELDANOR.References.RefDatapoint> DatapointsHidden = new List<BELDANOR.References.RefDatapoint>();
            DatapointsHidden = new List<BELDANOR.References.RefDatapoint>(Component.ComponentDatapoints.Where(x => x.DatapointHidden == true));

            Canvas gridTop = new Canvas();

            // Header column at left 0. It spans from -(x+y) up to 0, which is -29 to 0 with x = 11
            // and y = 18.
            Rectangle backgroundTop = new Rectangle();
            backgroundTop.Width = x;
            backgroundTop.Height = x + y;
            backgroundTop.Fill = Brushes.White;
            backgroundTop.Stroke = Brushes.Black;
            Canvas.SetLeft(backgroundTop, 0);
            Canvas.SetTop(backgroundTop, -(y + x));
            gridTop.Children.Add(backgroundTop);

            // A 270° rotation makes text read bottom to top. It is applied as a LayoutTransform,
            // so layout accounts for the rotated size.
            var rotateTransform = new RotateTransform(270d);
            rotateTransform.CenterX = 25d;
            rotateTransform.CenterY = 25d;

            // A blank component key draws no name and no name background.
            if (!string.IsNullOrWhiteSpace(componentkey))
            {
                TextBlock componentName = new TextBlock();
                componentName.Text = componentkey;
                componentName.FontSize = fontsize;
                componentName.Foreground = mark.Stroke;
                componentName.FontWeight = FontWeights.Bold;
                componentName.FontFamily = new FontFamily(schriftart);
                componentName.TextAlignment = System.Windows.TextAlignment.Left;
                // Measured before the rotation is set, so ActualWidth is the text length, which
                // becomes the vertical extent once rotated.
                componentName.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                componentName.Arrange(new System.Windows.Rect(componentName.DesiredSize));
                Canvas.SetLeft(componentName, 1);
                // The text sits above the header. Its top is the header top minus the text length
                // minus 1; for length 40 with x = 11 and y = 18 that is -29 - 40 - 1 = -70.
                Canvas.SetTop(componentName, -(y + x) - componentName.ActualWidth - 1);
                componentName.LayoutTransform = rotateTransform;
                componentName.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(mark.Decoration);


                Rectangle componentBackground1 = new Rectangle();
                componentBackground1.Width = x - 2;
                componentBackground1.Height = componentName.ActualWidth + 5;
                componentBackground1.Fill = mark.Fill;
                componentBackground1.Stroke = mark.Fill;
                Canvas.SetLeft(componentBackground1, 1);
                // The background is 5 taller than the text. With length 40 its top is -29 - 45 -
                // 0.5 = -74.5 and its bottom -29.5, just above the header, covering the text at
                // -70 to -30.
                Canvas.SetTop(componentBackground1, -(y + x) - (componentName.ActualWidth + 5) - 0.5);
                // The background is added before the text, so the text draws on top of it.
                gridTop.Children.Add(componentBackground1);

                gridTop.Children.Add(componentName);

            }

            // Datapoint columns start at x because column 0 is the header. With x = 11 they sit at
            // 11, 22, 33 and so on.
            double actualx = x;

            for (int i = 0; i < DatapointsVisible.Count; i++)
            {
                // The protocol name is matched case-insensitively against the communication
                // resources, and the first match wins.
                BELDANOR.References.DpcomReference dpcon = BELDANOR.Cache.G_CacheResources.G.xItemResourceDpcom.Dpcoms.FirstOrDefault(x => x.Name.ToLower() == DatapointsVisible[i].DatapointProtocol.ToLower().ToString());

                // An unknown protocol, or one of type function_hidden, draws nothing and does not
                // advance actualx, so the next datapoint takes this slot.
                if (dpcon != null && dpcon.Type != BELDANOR.Enums.DatapointCommunicationType.function_hidden)
                {
                    Canvas gridColor = new Canvas();

                    // The colour square nearest the anchor (from -x to 0) is chosen by the text of
                    // DatapointLvb. Any unlisted value gets a white square.
                    switch (DatapointsVisible[i].DatapointLvb.ToString())
                    {
                        case ("Digital"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = Brushes.DimGray;
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -x);
                                gridColor.Children.Add(background);
                                break;
                            }
                        // The triangle's vertices (0,x+y), (x,x+y), (x,y), offset by top -(x+y),
                        // land at (0,0), (x,0), (x,-x) relative to the column. That fills the
                        // lower-right half of the square, and a transparent framed square is drawn
                        // over it.
                        case ("Analog"):
                            {
                                Path background = new Path();
                                background.Fill = Brushes.DimGray;
                                background.Stroke = Brushes.Transparent;
                                PathGeometry pathGeometry = new PathGeometry();
                                PathFigure pathFigure = new PathFigure() { StartPoint = new System.Windows.Point(0, x+y) };
                                pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(0 + x, x + y), true));
                                pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(0 + x, y), true));
                                pathFigure.IsClosed = true;
                                pathGeometry.Figures.Add(pathFigure);
                                background.Data = pathGeometry;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -y - x);
                                gridColor.Children.Add(background);

                                Rectangle backgroundRed2 = new Rectangle();
                                backgroundRed2.Width = x;
                                backgroundRed2.Height = x;
                                backgroundRed2.Fill = Brushes.Transparent;
                                backgroundRed2.Stroke = Brushes.Black;
                                Canvas.SetLeft(backgroundRed2, actualx);
                                Canvas.SetTop(backgroundRed2, -x);
                                gridColor.Children.Add(backgroundRed2);
                                break;
                            }
                        // German and English LED names map to the same fills: red, green
                        // (#FF4EE44E), blue (#FF00D0F5) and orange (#FFFFA500).
                        case ("LED rot"):
                            {
                                Rectangle backgroundRed = new Rectangle();
                                backgroundRed.Width = x;
                                backgroundRed.Height = x;
                                backgroundRed.Fill = Brushes.Red;
                                backgroundRed.Stroke = Brushes.Black;
                                Canvas.SetLeft(backgroundRed, actualx);
                                Canvas.SetTop(backgroundRed, -x);
                                gridColor.Children.Add(backgroundRed);
                                break;
                            }
                        case ("LED grün"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF4EE44E");
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -x);
                                gridColor.Children.Add(background);
                                break;
                            }
                        case ("LED blau"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00D0F5");
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -x);
                                gridColor.Children.Add(background);
                                break;
                            }
                        case ("LED red"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = Brushes.Red;
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -x);
                                gridColor.Children.Add(background);
                                break;
                            }
                        case ("LED green"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF4EE44E");
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -x);
                                gridColor.Children.Add(background);
                                break;
                            }
                        case ("LED orange"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFA500");
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -x);
                                gridColor.Children.Add(background);
                                break;
                            }
                        case ("LED blue"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00D0F5");
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -x);
                                gridColor.Children.Add(background);
                                break;
                            }
                        default:
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = Brushes.White;
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualx);
                                Canvas.SetTop(background, -x);
                                gridColor.Children.Add(background);
                                break;
                            }
                    }

                    gridTop.Children.Add(gridColor);

                    // Protocol strip above the square, from -(x+y) to -x, filled with the brush of
                    // the matched communication entry.
                    Rectangle backgroundBottom = new Rectangle();
                    backgroundBottom.Width = x;
                    backgroundBottom.Height = y;
                    backgroundBottom.Fill = dpcon.Fill;
                    backgroundBottom.Stroke = Brushes.Black;
                    Canvas.SetLeft(backgroundBottom, actualx);
                    Canvas.SetTop(backgroundBottom, -(x + y));
                    gridTop.Children.Add(backgroundBottom);

                    string type = DatapointsVisible[i].DatapointType;
                    // Two long type names are shortened to three letters. Every other type is
                    // shown unchanged.
                    if (DatapointsVisible[i].DatapointType == "TLOG") { type = "LOG"; }
                    if (DatapointsVisible[i].DatapointType == "SCHED") { type = "SCH"; }
                    TextBlock datapointType = new TextBlock();
                    datapointType.Text = type;
                    datapointType.FontSize = fontsize;
                    // The type label uses a fixed font family, unlike the names, which use the
                    // page font.
                    datapointType.FontFamily = new FontFamily("Bahnschrift");
                    datapointType.Foreground = Brushes.Black;
                    datapointType.FontWeight = FontWeights.Normal;
                    datapointType.TextAlignment = System.Windows.TextAlignment.Left;
                    datapointType.LayoutTransform = rotateTransform;
                    // Height x and width y are set before rotation. After turning 270° the box is
                    // x wide and y tall, which matches the protocol strip.
                    datapointType.Height = x;
                    datapointType.Width = y;
                    Canvas.SetLeft(datapointType, actualx + 1); Canvas.SetTop(datapointType, -(x + y) - 1);
                    gridTop.Children.Add(datapointType);

                    BELDANOR.References.RefKeyIndex refkeyindex2 = new BELDANOR.References.RefKeyIndex();
                    // Cloning keeps refkeyindex holding only page and component, so each datapoint
                    // key adds just its own datapoint.
                    refkeyindex2 = refkeyindex.Clone();
                    refkeyindex2.InputDatapoint(DatapointsVisible[i]);
                    string datapkey = BELDANOR.Helper.KeyGenerator.Get("DatapointKeyDock", refkeyindex2);
                    if (!string.IsNullOrWhiteSpace(datapkey))
                    {
                        TextBlock datapointName = new TextBlock();
                        datapointName.Text = datapkey;
                        datapointName.FontSize = fontsize;
                        datapointName.Foreground = Brushes.Black;
                        datapointName.FontWeight = FontWeights.Normal;
                        datapointName.TextAlignment = System.Windows.TextAlignment.Center;
                        datapointName.FontFamily = new FontFamily(schriftart);

                        Rectangle datapointBackground = new Rectangle();

                        BELDANOR.References.MarkReference mark1 = BELDANOR.Cache.G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == DatapointsVisible[i].DatapointMark);
                        // The datapoint's own mark sets text colour, decoration and background.
                        // Without one, the component's mark (possibly the default) is used.
                        if (mark1 != null) { datapointName.Foreground = mark1.Stroke; datapointName.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(mark1.Decoration); datapointBackground.Fill = mark1.Fill; datapointBackground.Stroke = mark1.Fill; }
                        else { datapointName.Foreground = mark.Stroke; datapointName.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(mark.Decoration); datapointBackground.Fill = mark.Fill; datapointBackground.Stroke = mark.Fill;}
                        datapointName.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        datapointName.Arrange(new System.Windows.Rect(datapointName.DesiredSize));
                        // Laid out like the component name, but one unit inside the current
                        // column, above the column's top at -(x+y).
                        Canvas.SetLeft(datapointName, actualx + 1);
                        Canvas.SetTop(datapointName, -(y + x) - datapointName.ActualWidth - 1);
                        datapointName.LayoutTransform = rotateTransform;

                        datapointBackground.Width = x - 2;
                        datapointBackground.Height = datapointName.ActualWidth + 5;
                        Canvas.SetLeft(datapointBackground, actualx + 1);
                        Canvas.SetTop(datapointBackground, -(y + x) - (datapointName.ActualWidth + 5) - 0.5);

                        gridTop.Children.Add(datapointBackground);
                        gridTop.Children.Add(datapointName);

                    }

                    // Advances only for drawn columns, so skipped datapoints leave no gaps.
                    actualx = actualx + x;
                }
            }

            // The count includes only hidden datapoints whose protocol resolves and is not
            // function_hidden. The marker is drawn whenever the hidden list is non-empty, so it
            // can read "+0".
            if (DatapointsHidden.Count > 0)
            {
                int count = 0;
                for (int i = 0; i < DatapointsHidden.Count; i++) { BELDANOR.References.DpcomReference DC1 = BELDANOR.Cache.G_CacheResources.G.xItemResourceDpcom.Dpcoms.FirstOrDefault(x => x.Name.ToLower() == DatapointsHidden[i].DatapointProtocol.ToLower().ToString());
                    if (DC1 != null && DC1.Type != BELDANOR.Enums.DatapointCommunicationType.function_hidden) { count += 1; } }

                PathFigure pathFigure = new PathFigure() { StartPoint = new System.Windows.Point(0, 0) };
                pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(0 + x, 0), true));
                pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(0, x + y - 4), true));
                pathFigure.IsClosed = true;
                Path path = new Path();
                path.Fill = Brushes.White;
                path.Stroke = Brushes.Black;
                PathGeometry pathGeometry = new PathGeometry();
                pathGeometry.Figures.Add(pathFigure);
                path.Data = pathGeometry;
                // Triangle along the column's top and left edges. With x = 11 and y = 18, its
                // vertices sit at y = -28.5 on the top edge and reach down to y = -3.5 on the
                // left.
                Canvas.SetLeft(path, actualx); Canvas.SetTop(path, -(y + x) + 0.5);
                gridTop.Children.Add(path);

                TextBlock moreData = new TextBlock();
                moreData.Text = "+" + count.ToString();
                moreData.FontSize = fontsize;
                moreData.FontFamily = new FontFamily(schriftart);
                moreData.Foreground = Brushes.Black;
                moreData.FontWeight = FontWeights.Normal;
                moreData.TextAlignment = System.Windows.TextAlignment.Left;
                moreData.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                moreData.Arrange(new System.Windows.Rect(moreData.DesiredSize));
                Canvas.SetLeft(moreData, actualx + 1);
                // The "+n" text is placed above the strip top, using the same rule as the names.
                Canvas.SetTop(moreData, -(y + x) - moreData.ActualWidth - 1);
                moreData.LayoutTransform = rotateTransform;
                gridTop.Children.Add(moreData);
            }


            // Removing children from last to first and then adding gridTop replaces the previous
            // drawing, so imageBottom holds exactly one child afterwards.
            for (int i = imageBottom.Children.Count - 1; i >= 0; i--)
            {
                imageBottom.Children.RemoveAt(i);
            }
            imageBottom.Children.Add(gridTop);


            // Mirror of gridTop, measured downward: square at 0..x, protocol strip at x..x+y,
            // names below x+y.
            Canvas gridBottom = new Canvas();

            // Header column from 0 to x+y at left 0.
            Rectangle background2 = new Rectangle();
            background2.Width = x;
            background2.Height = x + y;
            background2.Fill = Brushes.White;
            background2.Stroke = Brushes.Black;
            Canvas.SetLeft(background2, 0);
            Canvas.SetTop(background2, 0);
            gridBottom.Children.Add(background2);


            // A separate transform instance with the same 270° rotation, used for the downward
            // strip.
            var rotateTransform2 = new RotateTransform(270d);
            rotateTransform2.CenterX = 25d;
            rotateTransform2.CenterY = 25d;

            if (!string.IsNullOrWhiteSpace(componentkey))
            {
                TextBlock componentName1 = new TextBlock();
                componentName1.Text = componentkey;
                componentName1.FontSize = fontsize;
                componentName1.Foreground = mark.Stroke;
                componentName1.FontWeight = FontWeights.Bold;
                componentName1.FontFamily = new FontFamily(schriftart);
                componentName1.TextAlignment = System.Windows.TextAlignment.Left;
                componentName1.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                componentName1.Arrange(new System.Windows.Rect(componentName1.DesiredSize));
                Canvas.SetLeft(componentName1, 1);
                // The name starts one unit below the header's bottom edge at x+y.
                Canvas.SetTop(componentName1, y + x + 1);
                componentName1.LayoutTransform = rotateTransform2;
                componentName1.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(mark.Decoration);

                Rectangle componentBackground = new Rectangle();
                componentBackground.Width = x - 2;
                componentBackground.Height = componentName1.ActualWidth + 5;
                componentBackground.Fill = mark.Fill;
                componentBackground.Stroke = mark.Fill;
                Canvas.SetLeft(componentBackground, 1);
                // The background starts 0.5 below the header and is 5 taller than the text, so it
                // covers the text at y+x+1.
                Canvas.SetTop(componentBackground, y + x + 0.5);
                gridBottom.Children.Add(componentBackground);
                gridBottom.Children.Add(componentName1);
            }

            // Columns again start at x, to the right of the header.
            double actualxBottom = x;

            for (int i = 0; i < DatapointsVisible.Count; i++)
            {
                BELDANOR.References.DpcomReference dpconBottom = BELDANOR.Cache.G_CacheResources.G.xItemResourceDpcom.Dpcoms.FirstOrDefault(x => x.Name.ToLower() == DatapointsVisible[i].DatapointProtocol.ToLower().ToString());

                if (dpconBottom != null && dpconBottom.Type != BELDANOR.Enums.DatapointCommunicationType.function_hidden)
                {
                    Canvas gridColorBottom = new Canvas();

                    switch (DatapointsVisible[i].DatapointLvb.ToString())
                    {
                        case ("Digital"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = Brushes.DimGray;
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualxBottom);
                                Canvas.SetTop(background, 0);
                                gridColorBottom.Children.Add(background);
                                break;
                            }
                        // The triangle (0,0), (x,0), (0,x) at top 0 fills the upper-left half of
                        // the square, mirroring the upward strip's lower-right half.
                        case ("Analog"):
                            {
                                Path background = new Path();
                                background.Fill = Brushes.DimGray;
                                background.Stroke = Brushes.Transparent;
                                PathGeometry pathGeometry = new PathGeometry();
                                PathFigure pathFigure = new PathFigure() { StartPoint = new System.Windows.Point(0, 0) };
                                pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(0 + x, 0), true));
                                pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(0, x), true));
                                pathFigure.IsClosed = true;
                                pathGeometry.Figures.Add(pathFigure);
                                background.Data = pathGeometry;
                                Canvas.SetLeft(background, actualxBottom);
                                Canvas.SetTop(background, 0);
                                gridColorBottom.Children.Add(background);

                                Rectangle frame = new Rectangle();
                                frame.Width = x;
                                frame.Height = x;
                                frame.Fill = Brushes.Transparent;
                                frame.Stroke = Brushes.Black;
                                Canvas.SetLeft(frame, actualxBottom);
                                Canvas.SetTop(frame, 0);
                                gridColorBottom.Children.Add(frame);
                                break;
                            }
                        // Paired case labels give the same colours as the separate cases of the
                        // upward strip.
                        case ("LED rot"):
                        case ("LED red"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = Brushes.Red;
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualxBottom);
                                Canvas.SetTop(background, 0);
                                gridColorBottom.Children.Add(background);
                                break;
                            }
                        case ("LED grün"):
                        case ("LED green"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF4EE44E");
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualxBottom);
                                Canvas.SetTop(background, 0);
                                gridColorBottom.Children.Add(background);
                                break;
                            }
                        case ("LED blau"):
                        case ("LED blue"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00D0F5");
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualxBottom);
                                Canvas.SetTop(background, 0);
                                gridColorBottom.Children.Add(background);
                                break;
                            }
                        case ("LED orange"):
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFA500");
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualxBottom);
                                Canvas.SetTop(background, 0);
                                gridColorBottom.Children.Add(background);
                                break;
                            }
                        default:
                            {
                                Rectangle background = new Rectangle();
                                background.Width = x;
                                background.Height = x;
                                background.Fill = Brushes.White;
                                background.Stroke = Brushes.Black;
                                Canvas.SetLeft(background, actualxBottom);
                                Canvas.SetTop(background, 0);
                                gridColorBottom.Children.Add(background);
                                break;
                            }
                    }

                    gridBottom.Children.Add(gridColorBottom);

                    // Protocol strip below the square, from x to x+y.
                    Rectangle protocolBackground = new Rectangle();
                    protocolBackground.Width = x;
                    protocolBackground.Height = y;
                    protocolBackground.Fill = dpconBottom.Fill;
                    protocolBackground.Stroke = Brushes.Black;
                    Canvas.SetLeft(protocolBackground, actualxBottom);
                    Canvas.SetTop(protocolBackground, x);
                    gridBottom.Children.Add(protocolBackground);

                    string typeBottom = DatapointsVisible[i].DatapointType;
                    if (DatapointsVisible[i].DatapointType == "TLOG") { typeBottom = "LOG"; }
                    if (DatapointsVisible[i].DatapointType == "SCHED") { typeBottom = "SCH"; }
                    TextBlock datapointTypeBottom = new TextBlock();
                    datapointTypeBottom.Text = typeBottom;
                    datapointTypeBottom.FontSize = fontsize;
                    datapointTypeBottom.FontFamily = new FontFamily("Bahnschrift");
                    datapointTypeBottom.Foreground = Brushes.Black;
                    datapointTypeBottom.FontWeight = FontWeights.Normal;
                    datapointTypeBottom.TextAlignment = System.Windows.TextAlignment.Left;
                    datapointTypeBottom.LayoutTransform = rotateTransform2;
                    datapointTypeBottom.Height = x;
                    datapointTypeBottom.Width = y;
                    // The type label starts one unit above the strip's top, mirroring the -1
                    // offset used upward.
                    Canvas.SetLeft(datapointTypeBottom, actualxBottom + 1); Canvas.SetTop(datapointTypeBottom, x - 1);
                    gridBottom.Children.Add(datapointTypeBottom);

                    BELDANOR.References.RefKeyIndex refkeyindex3 = new BELDANOR.References.RefKeyIndex();
                    refkeyindex3 = refkeyindex.Clone();
                    refkeyindex3.InputDatapoint(DatapointsVisible[i]);
                    // Same key rule as the upward strip: a clone of the component index plus this
                    // datapoint.
                    string datapkeyBottom = BELDANOR.Helper.KeyGenerator.Get("DatapointKeyDock", refkeyindex3);
                    if (!string.IsNullOrWhiteSpace(datapkeyBottom))
                    {
                        TextBlock datapointNameBottom = new TextBlock();
                        datapointNameBottom.Text = datapkeyBottom;
                        datapointNameBottom.FontSize = fontsize;
                        datapointNameBottom.Foreground = Brushes.Black;
                        datapointNameBottom.FontWeight = FontWeights.Normal;
                        datapointNameBottom.TextAlignment = System.Windows.TextAlignment.Center;
                        datapointNameBottom.FontFamily = new FontFamily(schriftart);

                        Rectangle datapointBackgroundBottom = new Rectangle();

                        BELDANOR.References.MarkReference mark2 = BELDANOR.Cache.G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == DatapointsVisible[i].DatapointMark);
                        if (mark2 != null) { datapointNameBottom.Foreground = mark2.Stroke; datapointNameBottom.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(mark2.Decoration); datapointBackgroundBottom.Fill = mark2.Fill; datapointBackgroundBottom.Stroke = mark2.Fill; }
                        else { datapointNameBottom.Foreground = mark.Stroke; datapointNameBottom.TextDecorations = BELDANOR.Helper.TextDecorationConverter.Convert(mark.Decoration); datapointBackgroundBottom.Fill = mark.Fill; datapointBackgroundBottom.Stroke = mark.Fill; }
                        datapointNameBottom.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        datapointNameBottom.Arrange(new System.Windows.Rect(datapointNameBottom.DesiredSize));
                        Canvas.SetLeft(datapointNameBottom, actualxBottom + 1);
                        Canvas.SetTop(datapointNameBottom, y + x + 1);
                        datapointNameBottom.LayoutTransform = rotateTransform2;

                        datapointBackgroundBottom.Width = x - 2;
                        datapointBackgroundBottom.Height = datapointNameBottom.ActualWidth + 5;
                        Canvas.SetLeft(datapointBackgroundBottom, actualxBottom + 1);
                        Canvas.SetTop(datapointBackgroundBottom, y + x + 0.5);

                        gridBottom.Children.Add(datapointBackgroundBottom);
                        gridBottom.Children.Add(datapointNameBottom);
                    }

                    // Advances only for drawn columns, so this strip's columns line up with the
                    // upward strip's.
                    actualxBottom = actualxBottom + x;
                }
            }

            if (DatapointsHidden.Count > 0)
            {
                int count = 0;
                // The same resolvable, non-function_hidden count as in the upward strip.
                for (int i = 0; i < DatapointsHidden.Count; i++) { BELDANOR.References.DpcomReference DC2 = BELDANOR.Cache.G_CacheResources.G.xItemResourceDpcom.Dpcoms.FirstOrDefault(x => x.Name.ToLower() == DatapointsHidden[i].DatapointProtocol.ToLower().ToString());
                    if (DC2 != null && DC2.Type != BELDANOR.Enums.DatapointCommunicationType.function_hidden) { count += 1; } }

                PathFigure pathFigure = new PathFigure() { StartPoint = new System.Windows.Point(0, 4) };
                pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(0, x + y), true));
                pathFigure.Segments.Add(new LineSegment(new System.Windows.Point(x, x + y), true));
                pathFigure.IsClosed = true;
                Path path = new Path();
                path.Fill = Brushes.White;
                path.Stroke = Brushes.Black;
                PathGeometry pathGeometry = new PathGeometry();
                pathGeometry.Figures.Add(pathFigure);
                path.Data = pathGeometry;
                // Triangle along the left and bottom edges. Its vertices run from y = 3.5 down to
                // x+y-0.5 once the -0.5 top offset is applied.
                Canvas.SetLeft(path, actualxBottom); Canvas.SetTop(path, -0.5);
                gridBottom.Children.Add(path);

                TextBlock moreData = new TextBlock();
                moreData.Text = "+" + count.ToString();
                moreData.FontSize = fontsize;
                moreData.Foreground = Brushes.Black;
                moreData.FontFamily = new FontFamily(schriftart);
                moreData.FontWeight = FontWeights.Normal;
                moreData.TextAlignment = System.Windows.TextAlignment.Left;
                moreData.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                moreData.Arrange(new System.Windows.Rect(moreData.DesiredSize));
                Canvas.SetLeft(moreData, actualxBottom + 1);
                Canvas.SetTop(moreData, y + x + 1);
                moreData.LayoutTransform = rotateTransform2;
                gridBottom.Children.Add(moreData);
            }

            // Replaces imageTop's old content with the new gridBottom.
            for (int i = imageTop.Children.Count - 1; i >= 0; i--)
            {
                imageTop.Children.RemoveAt(i);
            }
            imageTop.Children.Add(gridBottom);

        }

        /// <summary>
        /// Cycles Right → Bottom → Left → Top → Right; any other value, Hidden included, becomes
        /// Right. It writes the backing field, so no PropertyChanged, host refresh or UpdateImage
        /// follows. Callers redraw themselves.
        /// </summary>
        public void UpdateRotate()
        {
            switch (orientation)
            {
                case BELDANOR.Enums.DockOrientation.Right:
                    {
                        orientation = BELDANOR.Enums.DockOrientation.Bottom;
                        break;
                    }
                case BELDANOR.Enums.DockOrientation.Bottom:
                    {
                        orientation = BELDANOR.Enums.DockOrientation.Left;
                        break;
                    }
                case BELDANOR.Enums.DockOrientation.Left:
                    {
                        orientation = BELDANOR.Enums.DockOrientation.Top;
                        break;
                    }
                case BELDANOR.Enums.DockOrientation.Top:
                    {
                        orientation = BELDANOR.Enums.DockOrientation.Right;
                        break;
                    }
                default:
                    {
                        orientation = BELDANOR.Enums.DockOrientation.Right;
                        break;
                    }
            }
        }

        /// <summary>
        /// A circle of radius 3 around the first dock point. A new Path is built on each call, and
        /// no stroke or fill is set here.
        /// </summary>
        public Path GetPath()
        {
            Path path = new Path();
            EllipseGeometry ellipseGeometry = new EllipseGeometry(points[0], 3, 3);
            path.Data = ellipseGeometry;
            return path;
        }

        /// <summary>
        /// Same radius-3 circle at the first dock point as GetPath.
        /// </summary>
        public Path GetMouse()
        {
            Path path = new Path();
            EllipseGeometry ellipseGeometry = new EllipseGeometry(points[0], 3, 3);
            path.Data = ellipseGeometry;
            return path;
        }

        /// <summary>
        /// Same radius-3 circle at the first dock point as GetPath and GetMouse.
        /// </summary>
        public Path GetHost()
        {
            Path path = new Path();
            EllipseGeometry ellipseGeometry = new EllipseGeometry(points[0], 3, 3);
            path.Data = ellipseGeometry;
            return path;
        }

        /// <summary>
        /// Box around all Points. With the usual single point it has zero width and height at that
        /// point. An empty Points makes Enumerable.Min throw InvalidOperationException.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);

            return new Rect(new System.Windows.Point(minX, minY), new System.Windows.Point(maxX, maxY));
        }

        public XElement GetXml()
        {
            return null;
        }

        public XElement GetXmlShort()
        {
            return null;
        }

        public BELDANOR.Sql.SqlElement GetSql()
        {
            return null;
        }

        /// <summary>
        /// Arithmetic mean of the component's vertices, not the centre of its bounding box. A
        /// square (0,0), (10,0), (10,10), (0,10) gives (5,5); the triangle (0,0), (10,0), (0,10)
        /// gives (3.33,3.33).
        /// </summary>
        public System.Windows.Point ComponentCenter()
        {
            if (Component != null)
            {
                List<System.Windows.Point> points = new List<System.Windows.Point>();
                points = Component.Points;

                // Null or empty component points throw instead of dividing by zero.
                if (points == null || points.Count == 0)
                {
                    throw new ArgumentException("The points list cannot be null or empty.");
                }

                double sumX = 0;
                double sumY = 0;

                foreach (System.Windows.Point point in points)
                {
                    sumX += point.X;
                    sumY += point.Y;
                }

                double centerX = sumX / points.Count;
                double centerY = sumY / points.Count;

                return new System.Windows.Point(centerX, centerY);
            }
            else { return new Point(0, 0); }
        }

        /// <summary>
        /// Axis-aligned box around the component's vertices. For (2,3), (8,1), (5,9) the result is
        /// Rect(2,1,6,8).
        /// </summary>
        private Rect ComponentBounds()
        {
            if (Component != null)
            {
                List<System.Windows.Point> points = new List<System.Windows.Point>();
                points = Component.Points;

                if (points == null || points.Count == 0)
                {
                    throw new ArgumentException("The points list cannot be null or empty.");
                }

                double minX = double.MaxValue;
                double maxX = double.MinValue;
                double minY = double.MaxValue;
                double maxY = double.MinValue;

                foreach (System.Windows.Point point in points)
                {
                    if (point.X < minX) minX = point.X;
                    if (point.X > maxX) maxX = point.X;
                    if (point.Y < minY) minY = point.Y;
                    if (point.Y > maxY) maxY = point.Y;
                }

                double width = maxX - minX;
                double height = maxY - minY;

                return new Rect(minX, minY, width, height);
            }
            else { return new Rect(0, 0, 10, 10); }
        }

        /// <summary>
        /// Creates the host once, in Fill mode. Repeated calls keep the existing host.
        /// </summary>
        public void Host_Add()
        {
            if (this.Host == null)
            {
                this.Host = new Host(this.Designer, this, true, BELDANOR.Enums.HostMode.Fill);
            }
        }

        /// <summary>
        /// Calls Remove before dropping the reference, and the null lets a later Host_Add create a
        /// new host.
        /// </summary>
        public void Host_Remove()
        {
            if (this.Host != null)
            {
                this.Host.Remove();
                this.Host = null;
            }
        }

        /// <summary>
        /// Does nothing while no host exists.
        /// </summary>
        public void Host_Update()
        {
            this.Host?.Update();
        }

        public void Host_SingleClick()
        {

        }

        public void Host_DoubleClick()
        {
            
        }

        /// <summary>
        /// Does nothing if handles already exist. Otherwise it creates one handle per dock point,
        /// in order, so MovePoints[i] belongs to Points[i].
        /// </summary>
        public void MovePoints_Add()
        {
            if (this.MovePoints == null)
            {
                this.MovePoints = new List<MovePoint>();
                for (int i = 0; i < this.Points.Count; i++)
                {
                    MovePoint movepoint = new MovePoint(Designer, this, Coloring, true, Points[i], false);
                    MovePoints.Add(movepoint);
                    movepoint.MovePoint_Add();
                    movepoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Unsubscribing stops MovePoints_Changed from running for removed handles. The null lets
        /// MovePoints_Add build a fresh set.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (this.MovePoints != null)
            {
                foreach (MovePoint movepoint in this.MovePoints)
                {
                    movepoint.PropertyChanged -= MovePoints_Changed;
                    movepoint.MovePoint_Remove();
                }
                this.MovePoints = null;
            }
        }

        /// <summary>
        /// Each handle is unsubscribed while its Position is set from Points, so the push does not
        /// fire MovePoints_Changed and write back or redraw. It expects Points to have at least as
        /// many entries as MovePoints.
        /// </summary>
        public void MovePoints_Update()
        {
            if (this.MovePoints != null)
            {
                for (int i = 0; i < this.MovePoints.Count; i++)
                {
                    this.MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    this.MovePoints[i].Position = this.Points[i];
                    this.MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Reacts only to Position changes. Every handle's position is copied back by index, then
        /// host, strips, connector, panel and the designer's selection are refreshed.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    // Writing through the list indexer bypasses the Points setter, so no "Points"
                    // notification is raised.
                    this.Points[i] = this.MovePoints[i].Position;
                }
                this.Host_Update();
                // Through OnPropertyChanged this also calls Designer.Host_Single_Update and
                // rebuilds both strips.
                this.OnPropertyChanged("Size");
                // The connector and panel are redrawn after the points are stored, so both use the
                // new dock position.
                this.UpdatePath();
                this.UpdatePanel();
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }



        /// <summary>
        /// Takes only grid off the canvas. Host and MovePoints are left as they are.
        /// </summary>
        public void Remove()
        {
            if (Designer.CanvasInfoDock.Children.Contains(grid))
            {
                Designer.CanvasInfoDock.Children.Remove(grid);
            }
        }


        /// <summary>
        /// ReadOnly(true) marks the identifier as not editable in property editors.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [Display(AutoGenerateField = false)] public Guid Uid { get; set; }

        [System.ComponentModel.ReadOnly(true)]
        [Display(AutoGenerateField = false)] public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)] public BELDANOR.Enums.xType Type { get; set; }

        /// <summary>
        /// Private backing members. Assigning them directly, as the initializers and UpdateRotate
        /// do, skips OnPropertyChanged and its redraw.
        /// </summary>
        private string name { get; set; }

        private bool selected { get; set; }

        private bool locked { get; set; }

        private double opacity { get; set; }

        private BELDANOR.Enums.DockOrientation orientation { get; set; }

        private int sequence { get; set; }

        private List<System.Windows.Point> points { get; set; }

        /// <summary>
        /// Each assignment notifies even when the value is unchanged, and each notification other
        /// than Selected rebuilds both strips.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// The only notification OnPropertyChanged passes on without a host refresh or strip
        /// rebuild.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set { selected = value; OnPropertyChanged("Selected"); }
        }

        [Display(AutoGenerateField = false)]
        public bool Locked
        {
            get { return locked; }
            set { locked = value; OnPropertyChanged("Locked"); }
        }

        /// <summary>
        /// Setting it rebuilds the strips through OnPropertyChanged. The connector, which also
        /// depends on orientation, changes only on the next UpdatePath.
        /// </summary>
        [Category("Orientation")]
        public BELDANOR.Enums.DockOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; OnPropertyChanged("Orientation"); }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; OnPropertyChanged("Sequence"); }
        }

        /// <summary>
        /// Replacing the list notifies. Changing its elements in place, as MovePoints_Changed does,
        /// does not.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<System.Windows.Point> Points
        {
            get { return points; }
            set { points = value; OnPropertyChanged("Points"); }
        }

        /// <summary>
        /// Fields are set instead of properties, so no notification runs during construction. A
        /// notification there would call UpdateImage while Designer is still null.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = Enums.xType.xComponentDock;

            name = "";
            selected = false;
            locked = false;
            orientation = BELDANOR.Enums.DockOrientation.Right;
            sequence = 0;

            points = new List<System.Windows.Point>();
            // One point at the origin keeps points[0] and Points[0] valid for the drawing and
            // hit-test methods.
            points.Add(new System.Windows.Point(0, 0));

        }

        /// <summary>
        /// Stores the collaborators first, then sets the same defaults with the given orientation
        /// and the point p1 as the only dock point.
        /// </summary>
        private void InitializeWithValues(Designer designer, xComponent component, System.Windows.Point p1, BELDANOR.Enums.DockOrientation orientation1)
        {
            this.Designer = designer;
            this.Component = component;
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = Enums.xType.xComponentDock;

            name = "";
            selected = false;
            locked = false;
            orientation = orientation1;
            sequence = 0;

            points = new List<System.Windows.Point>();
            points.Add(p1);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Listeners are notified first. Then, for every name except "Selected", the designer
        /// refreshes this element's host and both strips are rebuilt.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            {
                if (name != "Selected")
                {
                    this.Designer?.Host_Single_Update(this);
                    this.UpdateImage();
                }
            }
        }


    }
}
