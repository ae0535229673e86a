/*
 * Draws an info callout beside a component on a designer page. A dashed gray Bezier leader runs
 * from an anchor point (Points[0]) to the average of the component's points, and a horizontal row
 * of bordered text blocks lists the component's wires, datapoints, ports, articles, additional
 * articles and interfaces, as switched on by the page's Info flags. GetVisual builds the grid,
 * canvas, panel and path once, adds the grid to Designer.CanvasInfoDock, and on every call
 * repositions the leader and panel. The anchor can be dragged through MovePoints, whose Position
 * changes are copied back into Points and redraw the callout. Property setters raise
 * PropertyChanged and, except for Selected, also refresh the host and rebuild the panel text.
 * Designer and Component are set only by the four-argument constructor, and the drawing methods
 * dereference Designer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.ComponentModel;
using BELDANOR.Enums;
using BELDANOR.Drawing.Elements;
using BELDANOR.Helper;
using System.ComponentModel.DataAnnotations;
using BELDANOR.Cache;
using BELDANOR.Sql;
using BELDANOR.References;
using System.Windows.Automation.Text;
using System.Windows.Documents;

//================================================
namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// One callout per component. It implements the designer's element interfaces, but its XML and
    /// SQL forms are null, and its only geometry is the anchor list.
    /// </summary>
    public class xComponentInfo : INotifyPropertyChanged, ISelect, IGroup, IElement
    {
        //================================================
        // Private Fields
        //================================================
        private Designer Designer;
        /// <summary>
        /// The component being annotated. Its Points give the leader's end and its lists give the
        /// panel rows. It is null after the parameterless constructor; then ComponentCenter returns
        /// (0,0) and OnPropertyChanged skips UpdateText.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private xComponent Component;

        /// <summary>
        /// The root element placed on Designer.CanvasInfoDock. Whether the dock contains it is how
        /// GetVisual decides to build and how Remove decides to detach, so it must stay the same
        /// instance for the object's lifetime.
        /// </summary>
        private Grid grid = new Grid();
        /// <summary>
        /// Absolute-positioning layer for the panel. UpdatePanel sets Canvas.Left and Canvas.Top on
        /// the panel in the same coordinates as the anchor.
        /// </summary>
        private Canvas canvas = new Canvas();
        /// <summary>
        /// Holds one Border per section, side by side. UpdateText refills it on each call.
        /// </summary>
        private StackPanel panel = new StackPanel();
        /// <summary>
        /// The dashed leader drawn over the canvas in the same grid cell. Its geometry wraps
        /// pathFigure.
        /// </summary>
        private Path path = new Path();
        /// <summary>
        /// The single figure of the leader geometry. It is reused across updates, so UpdatePath
        /// only moves points and never rebuilds the geometry.
        /// </summary>
        private PathFigure pathFigure = new PathFigure();
        /// <summary>
        /// Despite the name, this is a cubic Bezier segment. InitializePath adds it to pathFigure,
        /// and both InitializePath and UpdatePath rewrite its three points.
        /// </summary>
        private BezierSegment polyLine = new BezierSegment();


        //================================================
        // Public Properties
        //================================================
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; } = xUpdateType.now;
        /// <summary>
        /// Brush handed to every MovePoint created in MovePoints_Add. Nothing else in this class
        /// reads it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Orange;


        //================================================
        // Constructors
        //================================================
        public xComponentInfo()
        {
            // Leaves Designer and Component null, so GetVisual, the Update methods and Remove need
            // a Designer assigned by the other constructor.
            InitializeDefaults();
        }
        //================================================
        public xComponentInfo(Designer designer, xComponent component, Point p1, InfoOrientation orientation1)
        {
            // Sets the default Uid, Type and single (0,0) point, which InitializeWithValues then
            // overwrites along with the designer, component, anchor and orientation.
            InitializeDefaults();
            // Writes the backing fields directly, so construction raises no PropertyChanged and
            // triggers no host update or text rebuild.
            InitializeWithValues(designer, component, p1, orientation1);
        }

        //================================================
        // Properties
        //================================================
        private string name { get; set; }
        /// <summary>
        /// The backing fields below are written directly by the initializers and by UpdateRotate,
        /// which bypasses the notification and redraw done by the public setters.
        /// </summary>
        private bool selected { get; set; }
        private bool locked { get; set; }
        private double opacity { get; set; }
        private InfoOrientation orientation { get; set; }
        private int sequence { get; set; }
        /// <summary>
        /// Anchor list. Drawing and the hit shapes read only index 0, while GetBounds and the move
        /// points use every entry. The defaults always hold at least one point.
        /// </summary>
        private List<Point> points { get; set; }

        [Display(AutoGenerateField = false)]
        public string Name
        {
            get { return name; }
            // Like every setter here except Selected, this also runs Host_Single_Update and a full
            // UpdateText through OnPropertyChanged.
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }
        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            // Selected is the one property whose change skips the host update and the text rebuild
            // in OnPropertyChanged.
            set { selected = value; OnPropertyChanged(nameof(Selected)); }
        }
        [Display(AutoGenerateField = false)]
        public bool Locked
        {
            get { return locked; }
            set { locked = value; OnPropertyChanged(nameof(Locked)); }
        }
        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }
        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }
        [Category("Orientation")]
        public InfoOrientation Orientation
        {
            get { return orientation; }
            // Changing it rebuilds the text, and Hidden empties the panel there. The panel only
            // moves to the new side on the next UpdatePanel.
            set { orientation = value; OnPropertyChanged(nameof(Orientation)); }
        }
        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; OnPropertyChanged(nameof(Sequence)); }
        }
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return points; }
            // Replaces the list reference. Existing MovePoints are not rebuilt and keep mapping by
            // index onto the new list.
            set { points = value; OnPropertyChanged(nameof(Points)); }
        }

        //================================================
        public void GetVisual()
        {
            // The grid being absent from the dock means first display or display after Remove, so
            // the tree is assembled only then.
            if (!Designer.CanvasInfoDock.Children.Contains(grid))
            {
                // Segments is cleared because InitializePath appends the Bezier. Without the
                // clear, rebuilding after Remove would stack a second copy of the segment.
                this.pathFigure.Segments.Clear();
                this.InitializePath();

                // Centers any render transform on the panel. MinHeight and MinWidth of 1 keep the
                // panel from measuring to zero when every section is collapsed.
                this.panel.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                this.panel.MinHeight = 1;
                this.panel.MinWidth = 1;
                // Sections sit left to right, so each enabled section adds a column and the
                // panel's height is that of its tallest section.
                this.panel.Orientation = System.Windows.Controls.Orientation.Horizontal;

                // Both Clear calls make the assembly repeatable after Remove without adding
                // duplicate children.
                canvas.Children.Clear();
                canvas.Children.Add(this.panel);

                grid.Children.Clear();
                // Canvas and path share the grid's single cell, so the leader's coordinates and
                // the panel's Canvas.Left and Canvas.Top use the same origin.
                grid.Children.Add(this.canvas);
                grid.Children.Add(this.path);

                // Text is built before the grid enters the dock, so the panel has its content when
                // UpdatePanel measures it below.
                UpdateText();
                Designer.CanvasInfoDock.Children.Add(grid);
            }

            // Runs on every call, including right after setup, so the leader and panel follow the
            // current anchor, the component and any move offsets.
            UpdatePath();
            UpdatePanel();

            // The replacement happens after UpdatePath and UpdatePanel have read the previous
            // Visual's transform.
            this.Visual = new Grid();
        }
        //================================================
        public void InitializePath()
        {
            System.Windows.Point info_center = this.ComponentCenter();
            System.Windows.Point info_point = this.Points[0];
            TranslateTransform informationT = ElementTransform.GetTransform(this.Visual);
            // The anchor is shifted by the Visual's translate offset only while Designer.Move is
            // true. At other times the stored point is used as is.
            if (informationT != null)
            {
                if (Designer.Move)
                {
                    double translateX = informationT.X;
                    double translateY = informationT.Y;
                    info_point = new System.Windows.Point(info_point.X + translateX, info_point.Y + translateY);
                }
            }
            // The component end is shifted by the component visual's translate offset, under the
            // same Designer.Move condition, so both ends track a drag in progress.
            TranslateTransform componentT = ElementTransform.GetTransform(this.Component.Visual);
            if (componentT != null)
            {
                if (Designer.Move)
                {
                    double translateX = componentT.X; 
                    double translateY = componentT.Y;
                    info_center = new System.Windows.Point(info_center.X + translateX, info_center.Y + translateY);
                }
            }

            // Point1 equals the start point, and Point2 shares the anchor's X and the center's Y.
            // The curve therefore leaves the anchor vertically and meets the center horizontally.
            // Example: anchor (100,40) and center (160,90) give control (100,90), a start tangent
            // of (0,50) and an end tangent of (60,0).
            this.polyLine.Point1 = info_point;
            this.polyLine.Point2 = new System.Windows.Point(info_point.X, info_center.Y);
            this.polyLine.Point3 = info_center;
            this.polyLine.IsStroked = true;

            this.pathFigure.StartPoint = info_point;
            this.pathFigure.IsClosed = false;
            // This appends to Segments, so each call adds another entry unless the caller clears
            // Segments first, as GetVisual does.
            this.pathFigure.Segments.Add(this.polyLine);

            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(this.pathFigure);

            // Hit testing is off, so clicks on the leader reach the elements beneath it.
            this.path.IsHitTestVisible = false;
            this.path.Data = geometry;
            // A thin gray stroke. With a dash array of {2}, WPF scales dash and gap by the
            // thickness, giving dashes and gaps of 1.4 units each.
            this.path.StrokeThickness = 0.7;
            this.path.Stroke = Brushes.Gray;
            this.path.StrokeStartLineCap = PenLineCap.Flat;
            this.path.StrokeEndLineCap = PenLineCap.Flat;
            this.path.StrokeDashCap = PenLineCap.Flat;
            this.path.StrokeDashArray = new DoubleCollection { 2 };
        }

        /// <summary>
        /// Same end-point computation as InitializePath, but it only moves the existing Bezier's
        /// points and the figure start. It assumes InitializePath has already added polyLine to
        /// pathFigure.
        /// </summary>
        public void UpdatePath()
        {
            System.Windows.Point info_center = this.ComponentCenter();
            System.Windows.Point info_point = this.Points[0];
            TranslateTransform informationT = ElementTransform.GetTransform(this.Visual);
            if (informationT != null)
            {
                if (Designer.Move)
                {
                    double translateX = informationT.X; 
                    double translateY = informationT.Y; 
                    info_point = new System.Windows.Point(info_point.X + translateX, info_point.Y + translateY);
                }
            }
            TranslateTransform componentT = ElementTransform.GetTransform(this.Component.Visual);
            if (componentT != null)
            {
                if (Designer.Move)
                {
                    double translateX = componentT.X;
                    double translateY = componentT.Y;
                    info_center = new System.Windows.Point(info_center.X + translateX, info_center.Y + translateY);
                }
            }

            // The control points follow the same rule as in InitializePath, so after a move the
            // curve keeps its vertical-then-horizontal shape.
            this.polyLine.Point1 = info_point;
            this.polyLine.Point2 = new System.Windows.Point(info_point.X, info_center.Y);
            this.polyLine.Point3 = info_center;

            this.pathFigure.StartPoint = info_point;
        }

        /// <summary>
        /// Places the panel at the anchor, on the side given by the orientation. Auto chooses the
        /// side from where the anchor lies relative to the component center, using the same move
        /// offsets as the leader.
        /// </summary>
        public void UpdatePanel()
        {
            // Works on a local copy, so Auto's choice is not stored and is recomputed on every
            // call.
            InfoOrientation dir = this.orientation;

            System.Windows.Point info_center = this.ComponentCenter();
            System.Windows.Point info_point = this.Points[0];
            TranslateTransform informationT = ElementTransform.GetTransform(this.Visual);
            if (informationT != null)
            {
                if (Designer.Move)
                {
                    double translateX = informationT.X; 
                    double translateY = informationT.Y; 
                    info_point = new System.Windows.Point(info_point.X + translateX, info_point.Y + translateY);
                }
            }
            TranslateTransform componentT = ElementTransform.GetTransform(this.Component.Visual);
            if (componentT != null)
            {
                if (Designer.Move)
                {
                    double translateX = componentT.X;
                    double translateY = componentT.Y;
                    info_center = new System.Windows.Point(info_center.X + translateX, info_center.Y + translateY);
                }
            }

            // Auto puts the panel on the side of the anchor away from the center. direction_x
            // means the anchor is left of the center; direction_y means it is below, since WPF's Y
            // axis grows downward.
            if (this.orientation == InfoOrientation.Auto)
            {
                try
                {
                    bool direction_x = false;
                    bool direction_y = false;

                    // Ties count as right and top. An anchor at X equal to center X is not left,
                    // and at Y equal to center Y is not below, so an anchor right on the center
                    // gives TopRight.
                    if (info_point.X < info_center.X)
                    {
                        direction_x = true;
                    }
                    if (info_point.Y > info_center.Y)
                    {
                        direction_y = true;
                    }

                    // The four conditions are mutually exclusive and cover every case, so exactly
                    // one assignment runs. Example: anchor (100,140) and center (160,90) give left
                    // and below, which is BottomLeft.
                    if (direction_x & direction_y)
                    {
                        dir = InfoOrientation.BottomLeft;
                    }
                    if (!direction_x & !direction_y)
                    {
                        dir = InfoOrientation.TopRight;
                    }
                    if (!direction_x & direction_y)
                    {
                        dir = InfoOrientation.BottomRight;
                    }
                    if (direction_x & !direction_y)
                    {
                        dir = InfoOrientation.TopLeft;
                    }
                }
                catch 
                {
                    // If anything in the comparison block throws, the panel falls back to
                    // TopRight.
                    dir = InfoOrientation.TopRight;
                }
            }

            // Measuring with unbounded space and arranging at the desired size makes ActualWidth
            // and ActualHeight the panel's natural size. The offsets below need that size before
            // the next layout pass.
            this.panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            this.panel.Arrange(new System.Windows.Rect(this.panel.DesiredSize));

            // Reset to the canvas origin first, so any value not matched below, such as Hidden,
            // leaves the panel at (0,0).
            Canvas.SetLeft(this.panel, 0);
            Canvas.SetTop(this.panel, 0);

            // TopRight puts the panel's left edge at anchor X and its bottom edge at anchor Y.
            // Example: a panel 80 wide and 30 high with the anchor at (100,40) gets left 100 and
            // top 10.
            if (dir == InfoOrientation.TopRight)
            {
                Canvas.SetLeft(this.panel, info_point.X);
                Canvas.SetTop(this.panel, info_point.Y - this.panel.ActualHeight);
            }
            if (dir == InfoOrientation.BottomRight)
            {
                Canvas.SetLeft(this.panel, info_point.X);
                Canvas.SetTop(this.panel, info_point.Y);
            }
            // The Left variants subtract ActualWidth so the panel's right edge sits on the anchor.
            // Example: with width 80 and anchor X 100, left becomes 20.
            if (dir == InfoOrientation.TopLeft)
            {
                Canvas.SetLeft(this.panel, info_point.X - this.panel.ActualWidth);
                Canvas.SetTop(this.panel, info_point.Y - this.panel.ActualHeight);
            }
            if (dir == InfoOrientation.BottomLeft)
            {
                Canvas.SetLeft(this.panel, info_point.X - this.panel.ActualWidth);
                Canvas.SetTop(this.panel, info_point.Y);
            }
        }
        //================================================
        public void UpdateText()
        {
            this.panel.Children.Clear();

            // && binds tighter than ||, so this reads as "every Info flag off, or orientation
            // Hidden". In either case the panel stays empty and the leader is hidden.
            if (!this.Designer.DefaultPage.InfoDatapoints && 
                !this.Designer.DefaultPage.InfoWires && 
                !this.Designer.DefaultPage.InfoInterfaces && 
                !this.Designer.DefaultPage.InfoArticles && 
                !this.Designer.DefaultPage.InfoAdditionalArticles && 
                !this.Designer.DefaultPage.InfoPorts || this.orientation == InfoOrientation.Hidden)
            {
                this.path.Visibility = Visibility.Hidden;
                return;
            }

            // The leader is shown only if at least one enabled section has rows. The ports section
            // counts its own ports or, failing those, datapoints, to match the fallback listing
            // below.
            bool hasInfo = false;
            if (this.Designer.DefaultPage.InfoDatapoints && this.Component.ComponentDatapoints.Count > 0)
            {
                hasInfo = true;
            }
            if (this.Designer.DefaultPage.InfoWires && this.Component.ComponentWires.Count > 0)
            {
                hasInfo = true;
            }
            if (this.Designer.DefaultPage.InfoInterfaces && this.Component.ComponentInterfaces.Count > 0)
            {
                hasInfo = true;
            }
            if (this.Designer.DefaultPage.InfoArticles && this.Component.ComponentArticles.Count > 0)
            {
                hasInfo = true;
            }
            if (this.Designer.DefaultPage.InfoAdditionalArticles && this.Component.ComponentAdditionalArticles.Count > 0)
            {
                hasInfo = true;
            }
            if (this.Designer.DefaultPage.InfoPorts)
            {
                if (this.Component.ComponentPorts.Count > 0 || this.Component.ComponentDatapoints.Count > 0)
                {
                    hasInfo = true;
                }
            }
            if (hasInfo)
            {
                this.path.Visibility = Visibility.Visible;
            }
            else
            {
                this.path.Visibility = Visibility.Hidden;
            }

            // The component's own mark, looked up by name. It styles any row whose own mark name
            // finds no match, and it is null if the name finds no match either.
            MarkReference ComponentMark = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == this.Component.ComponentMark);

            Border BorderDatapoints = new Border();
            Border BorderPorts = new Border();
            Border BorderArticles = new Border();
            Border BorderArticlesAdditional = new Border();
            Border BorderWires = new Border();
            Border BorderInterfaces = new Border();

            TextBlock TextBlockWire = new TextBlock();
            TextBlock TextBlockDatapoints = new TextBlock();
            TextBlock TextBlockPorts = new TextBlock();
            TextBlock TextBlockArticles = new TextBlock();
            TextBlock TextBlockArticlesAdditional = new TextBlock();
            TextBlock TextBlockInterfaces = new TextBlock();

            // All six blocks take font size and family from the shared cache parameters, so
            // changing those values takes effect on the next UpdateText.
            TextBlockWire.FontSize = G_CacheResources.G.xItemResourceParameter.PageInfoSize;
            TextBlockDatapoints.FontSize = G_CacheResources.G.xItemResourceParameter.PageInfoSize;
            TextBlockPorts.FontSize = G_CacheResources.G.xItemResourceParameter.PageInfoSize;
            TextBlockArticles.FontSize = G_CacheResources.G.xItemResourceParameter.PageInfoSize;
            TextBlockArticlesAdditional.FontSize = G_CacheResources.G.xItemResourceParameter.PageInfoSize;
            TextBlockInterfaces.FontSize = G_CacheResources.G.xItemResourceParameter.PageInfoSize;
            
            // Every section starts collapsed and is made visible only when enabled with entries.
            // Collapsed borders take no space in the StackPanel even though all six are added.
            BorderDatapoints.Visibility = Visibility.Collapsed;
            BorderPorts.Visibility = Visibility.Collapsed;
            BorderArticles.Visibility = Visibility.Collapsed;
            BorderArticlesAdditional.Visibility = Visibility.Collapsed;
            BorderWires.Visibility = Visibility.Collapsed;
            BorderInterfaces.Visibility = Visibility.Collapsed;

            // Seeded with the page and the component. Each wire row clones it and adds that wire
            // before generating the wire's key text.
            RefKeyIndex KeyIndex = new RefKeyIndex();
            KeyIndex.InputPage(this.Designer.PageReference);
            KeyIndex.InputComponent(this.Component);


            // The -1 left margin slides each border over its neighbour's right edge, so adjacent
            // 1-pixel borders merge into one line. The same margin is used for every section.
            BorderWires.Margin = new Thickness(-1,0,0,0);
            BorderWires.BorderThickness = new Thickness(1);
            BorderWires.BorderBrush = Brushes.Black;
            BorderWires.Background = Brushes.Transparent;
            BorderWires.IsHitTestVisible = false;

            // The same text margin, colours and no-wrap setting are used in every section, so each
            // row stays on one line and widens the block instead of wrapping.
            TextBlockWire.Margin = new Thickness(2, 1, 1, 0);
            TextBlockWire.Background = Brushes.Transparent;
            TextBlockWire.Foreground = Brushes.Black;
            TextBlockWire.FontFamily = G_CacheResources.G.xItemResourceParameter.PageFontFamily;
            TextBlockWire.Text = "";
            TextBlockWire.TextWrapping = TextWrapping.NoWrap;

            BorderDatapoints.Margin = new Thickness(-1,0,0,0);
            BorderDatapoints.BorderThickness = new Thickness(1);
            BorderDatapoints.BorderBrush = Brushes.Black;
            BorderDatapoints.Background = Brushes.Transparent;
            BorderDatapoints.IsHitTestVisible = false;

            TextBlockDatapoints.Margin = new Thickness(2, 1, 1, 0);
            TextBlockDatapoints.Background = Brushes.Transparent;
            TextBlockDatapoints.Foreground = Brushes.Black;
            TextBlockDatapoints.FontFamily = G_CacheResources.G.xItemResourceParameter.PageFontFamily;
            TextBlockDatapoints.Text = "";
            TextBlockDatapoints.TextWrapping = TextWrapping.NoWrap;

            BorderPorts.Margin = new Thickness(-1, 0, 0, 0);
            BorderPorts.BorderThickness = new Thickness(1);
            BorderPorts.BorderBrush = Brushes.Black;
            BorderPorts.Background = Brushes.Transparent;
            BorderPorts.IsHitTestVisible = false;

            TextBlockPorts.Margin = new Thickness(2, 1, 1, 0);
            TextBlockPorts.Background = Brushes.Transparent;
            TextBlockPorts.Foreground = Brushes.Black;
            TextBlockPorts.FontFamily = G_CacheResources.G.xItemResourceParameter.PageFontFamily;
            TextBlockPorts.Text = "";
            TextBlockPorts.TextWrapping = TextWrapping.NoWrap;

            BorderArticles.Margin = new Thickness(-1, 0, 0, 0);
            BorderArticles.BorderThickness = new Thickness(1);
            BorderArticles.BorderBrush = Brushes.Black;
            BorderArticles.Background = Brushes.Transparent;
            BorderArticles.IsHitTestVisible = false;

            TextBlockArticles.Margin = new Thickness(2, 1, 1, 0);
            TextBlockArticles.Background = Brushes.Transparent;
            TextBlockArticles.Foreground = Brushes.Black;
            TextBlockArticles.FontFamily = G_CacheResources.G.xItemResourceParameter.PageFontFamily;
            TextBlockArticles.Text = "";
            TextBlockArticles.TextWrapping = TextWrapping.NoWrap;

            BorderArticlesAdditional.Margin = new Thickness(-1, 0, 0, 0);
            BorderArticlesAdditional.BorderThickness = new Thickness(1);
            BorderArticlesAdditional.BorderBrush = Brushes.Black;
            BorderArticlesAdditional.Background = Brushes.Transparent;
            BorderArticlesAdditional.IsHitTestVisible = false;

            TextBlockArticlesAdditional.Margin = new Thickness(2, 1, 1, 0);
            TextBlockArticlesAdditional.Background = Brushes.Transparent;
            TextBlockArticlesAdditional.Foreground = Brushes.Black;
            TextBlockArticlesAdditional.FontFamily = G_CacheResources.G.xItemResourceParameter.PageFontFamily;
            TextBlockArticlesAdditional.Text = "";
            TextBlockArticlesAdditional.TextWrapping = TextWrapping.NoWrap;

            BorderInterfaces.Margin = new Thickness(-1, 0, 0, 0);
            BorderInterfaces.BorderThickness = new Thickness(1);
            BorderInterfaces.BorderBrush = Brushes.Black;
            BorderInterfaces.Background = Brushes.Transparent;
            BorderInterfaces.IsHitTestVisible = false;

            TextBlockInterfaces.Margin = new Thickness(2, 1, 1, 0);
            TextBlockInterfaces.Background = Brushes.Transparent;
            TextBlockInterfaces.Foreground = Brushes.Black;
            TextBlockInterfaces.FontFamily = G_CacheResources.G.xItemResourceParameter.PageFontFamily;
            TextBlockInterfaces.Text = "";
            TextBlockInterfaces.TextWrapping = TextWrapping.NoWrap;

            // Only a family whose string form is exactly "Bahnschrift" gets condensed stretch.
            // Every other family keeps its normal width.
            if (G_CacheResources.G.xItemResourceParameter.PageFontFamily.ToString() == "Bahnschrift")
            {
                TextBlockWire.FontStretch = FontStretches.Condensed;
                TextBlockDatapoints.FontStretch = FontStretches.Condensed;
                TextBlockPorts.FontStretch = FontStretches.Condensed;
                TextBlockArticles.FontStretch = FontStretches.Condensed;
                TextBlockArticlesAdditional.FontStretch = FontStretches.Condensed;
                TextBlockInterfaces.FontStretch = FontStretches.Condensed;
            }



            // Wire rows read "key | type gauge", where the key comes from KeyGenerator for the
            // page, component and wire.
            if (this.Designer.DefaultPage.InfoWires && this.Component.ComponentWires.Count > 0)
            {
                BorderWires.Visibility = Visibility.Visible;
                for (int i = 0; i < this.Component.ComponentWires.Count; i++)
                {
                    RefKeyIndex wire_KeyI = new RefKeyIndex();
                    wire_KeyI = KeyIndex.Clone();
                    wire_KeyI.InputWire(this.Component.ComponentWires[i]);
                    string TextW = KeyGenerator.Get("WireKey", wire_KeyI);
                    Run run = new Run();
                    run.Foreground = Brushes.Black;
                    run.Background = Brushes.Transparent;

                    // Styling order is the wire's own mark, then the component's mark, otherwise
                    // black on transparent. Articles, datapoints and interfaces follow the same
                    // order with their own mark fields.
                    MarkReference eqm = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == this.Component.ComponentWires[i].WireMark);
                    if (eqm != null)
                    {
                        run.Foreground = eqm.Stroke;
                        run.Background = eqm.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(eqm.Decoration);
                    }
                    else if (ComponentMark != null)
                    {
                        run.Foreground = ComponentMark.Stroke;
                        run.Background = ComponentMark.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(ComponentMark.Decoration);
                    }

                    // Only the last row omits "\n", so the block ends without a blank line.
                    // Example: with three wires, runs 0 and 1 end in a newline and run 2 does not.
                    if (this.Component.ComponentWires.Count - 1 == i)
                    {
                        run.Text = TextW + " | " + 
                                   this.Component.ComponentWires[i].WireType + " " + 
                                   this.Component.ComponentWires[i].WireGauge;
                        TextBlockWire.Inlines.Add(run);
                    }
                    else
                    {
                        run.Text = TextW + " | " + 
                                   this.Component.ComponentWires[i].WireType + " " +
                                   this.Component.ComponentWires[i].WireGauge + "\n";
                        TextBlockWire.Inlines.Add(run);
                    }
                }
            }
            // The border is added even when collapsed, which keeps the children in fixed section
            // order whatever is enabled.
            TextBlockWire.UpdateLayout();
            BorderWires.Child = TextBlockWire;
            this.panel.Children.Add(BorderWires);


            // Datapoint rows read "key+counter | type protocol | function", with the key and
            // counter joined without a separator.
            if (this.Designer.DefaultPage.InfoDatapoints && this.Component.ComponentDatapoints.Count > 0)
            {
                BorderDatapoints.Visibility = Visibility.Visible;
                for (int i = 0; i < this.Component.ComponentDatapoints.Count; i++)
                {
                    Run run = new Run();
                    run.Foreground = Brushes.Black;
                    run.Background = Brushes.Transparent;

                    MarkReference dtm = G_CacheResources.G.xItemResourceMark.Marks
                                .FirstOrDefault(x => x.Name == this.Component.ComponentDatapoints[i].DatapointMark);
                    if (dtm != null)
                    {
                        run.Foreground = dtm.Stroke;
                        run.Background = dtm.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(dtm.Decoration);
                    }
                    else if (ComponentMark != null)
                    {
                        run.Foreground = ComponentMark.Stroke;
                        run.Background = ComponentMark.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(ComponentMark.Decoration);
                    }

                    if (this.Component.ComponentDatapoints.Count - 1 == i)
                    {
                        run.Text = this.Component.ComponentDatapoints[i].DatapointKey + this.Component.ComponentDatapoints[i].DatapointCounter + " | " +
                                   this.Component.ComponentDatapoints[i].DatapointType + " " +
                                   this.Component.ComponentDatapoints[i].DatapointProtocol + " | " +
                                   this.Component.ComponentDatapoints[i].DatapointFunctionS;
                        TextBlockDatapoints.Inlines.Add(run);
                    }
                    else
                    {
                        run.Text = this.Component.ComponentDatapoints[i].DatapointKey + this.Component.ComponentDatapoints[i].DatapointCounter + " | " +
                                   this.Component.ComponentDatapoints[i].DatapointType + " " +
                                   this.Component.ComponentDatapoints[i].DatapointProtocol + " | " +
                                   this.Component.ComponentDatapoints[i].DatapointFunctionS + "\n";
                        TextBlockDatapoints.Inlines.Add(run);
                    }
                }
            }
            TextBlockDatapoints.UpdateLayout();
            BorderDatapoints.Child = TextBlockDatapoints;
            this.panel.Children.Add(BorderDatapoints);


            // Two modes: with ports, one row per port; with no ports but with datapoints, one row
            // per datapoint showing the port it is referenced from. Port rows take no mark styling
            // and stay black on transparent.
            if (this.Designer.DefaultPage.InfoPorts)
            {
                if (this.Component.ComponentPorts.Count > 0)
                {
                    BorderPorts.Visibility = Visibility.Visible;
                    for (int i = 0; i < this.Component.ComponentPorts.Count; i++)
                    {
                        Run run = new Run();
                        run.Foreground = Brushes.Black;
                        run.Background = Brushes.Transparent;

                        // This searches the datapoints of every component in ComponentAspReference
                        // and takes the first whose uid string is contained in PortUids. Without a
                        // match, only the port name is shown.
                        RefDatapoint? refdatapoint = this.Designer.ComponentAspReference.SelectMany(component => component.ComponentDatapoints)
                                             .FirstOrDefault(datapoint => this.Component.ComponentPorts[i].PortUids.Contains(datapoint.DatapointUid.ToString()));

                        // Without a matching datapoint the row is the bare port name. With one,
                        // that datapoint's generated key is appended after a space.
                        string port = this.Component.ComponentPorts[i].PortName;
                        if (refdatapoint != null)
                        {
                            port = this.Component.ComponentPorts[i].PortName + " " + refdatapoint.DatapointGeneratedKey;
                        }

                        if (this.Component.ComponentPorts.Count - 1 == i)
                        {
                            run.Text = port;
                            TextBlockPorts.Inlines.Add(run);
                        }
                        else
                        {
                            run.Text = port + "\n";
                            TextBlockPorts.Inlines.Add(run);
                        }
                    }
                }
                else if (this.Component.ComponentDatapoints.Count > 0)
                {
                    BorderPorts.Visibility = Visibility.Visible;
                    for (int i = 0; i < this.Component.ComponentDatapoints.Count; i++)
                    {
                        Run run = new Run();
                        run.Foreground = Brushes.Black;
                        run.Background = Brushes.Transparent;

                        // Searches the ports of every component in ComponentAspReference and takes
                        // the first whose PortUids contains this datapoint's uid string.
                        RefPort? refport = this.Designer.ComponentAspReference.SelectMany(component => component.ComponentPorts)
                                             .FirstOrDefault(port => port.PortUids
                                             .Contains(this.Component.ComponentDatapoints[i].DatapointUid.ToString()));

                        // With no match the row is empty but still written, keeping one line per
                        // datapoint in the same order as the datapoints block.
                        string port = "";
                        if (refport != null)
                        {
                            port = refport.Component.ComponentGeneratedKey + " " + refport.PortName;
                        }

                        if (this.Component.ComponentDatapoints.Count - 1 == i)
                        {
                            run.Text = port;
                            TextBlockPorts.Inlines.Add(run);
                        }
                        else
                        {
                            run.Text = port + "\n";
                            TextBlockPorts.Inlines.Add(run);
                        }
                    }
                }
            }
            TextBlockPorts.UpdateLayout();
            BorderPorts.Child = TextBlockPorts;
            this.panel.Children.Add(BorderPorts);


            // Article rows read "quantity x | name | manufacturer", prefixed by "*| " when
            // ArticleOnSite is set. Example: quantity 2 on site gives "*| 2x | name |
            // manufacturer".
            if (this.Designer.DefaultPage.InfoArticles && this.Component.ComponentArticles.Count > 0)
            {
                BorderArticles.Visibility = Visibility.Visible;
                for (int i = 0; i < this.Component.ComponentArticles.Count; i++)
                {
                    Run run = new Run();
                    run.Foreground = Brushes.Black;
                    run.Background = Brushes.Transparent;

                    MarkReference atm = G_CacheResources.G.xItemResourceMark.Marks
                            .FirstOrDefault(x => x.Name == this.Component.ComponentArticles[i].ArticleMark);
                    if (atm != null)
                    {
                        run.Foreground = atm.Stroke;
                        run.Background = atm.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(atm.Decoration);
                    }
                    else if (ComponentMark != null)
                    {
                        run.Foreground = ComponentMark.Stroke;
                        run.Background = ComponentMark.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(ComponentMark.Decoration);
                    }

                    if (this.Component.ComponentArticles.Count-1 == i)
                    {
                        if (this.Component.ComponentArticles[i].ArticleOnSite)
                        {
                            run.Text = "*| " + this.Component.ComponentArticles[i].ArticleQuantity.ToString() + "x | " +
                                                this.Component.ComponentArticles[i].ArticleName + " | " +
                                                this.Component.ComponentArticles[i].ArticleManufacturerS;
                            TextBlockArticles.Inlines.Add(run);
                        }
                        else
                        {
                            run.Text = this.Component.ComponentArticles[i].ArticleQuantity.ToString() + "x | " +
                                                this.Component.ComponentArticles[i].ArticleName + " | " +
                                                this.Component.ComponentArticles[i].ArticleManufacturerS;
                            TextBlockArticles.Inlines.Add(run);
                        }
                    }
                    else
                    {
                        if (this.Component.ComponentArticles[i].ArticleOnSite)
                        {
                            run.Text = "*| " + this.Component.ComponentArticles[i].ArticleQuantity.ToString() + "x | " +
                                                this.Component.ComponentArticles[i].ArticleName + " | " +
                                                this.Component.ComponentArticles[i].ArticleManufacturerS + "\n";
                            TextBlockArticles.Inlines.Add(run);
                        }
                        else
                        {
                            run.Text = this.Component.ComponentArticles[i].ArticleQuantity.ToString() + "x | " +
                                                this.Component.ComponentArticles[i].ArticleName + " | " +
                                                this.Component.ComponentArticles[i].ArticleManufacturerS + "\n";
                            TextBlockArticles.Inlines.Add(run);
                        }
                    }
                }
            }
            TextBlockArticles.UpdateLayout();
            BorderArticles.Child = TextBlockArticles;
            this.panel.Children.Add(BorderArticles);


            // Same row format and "*| " on-site prefix as the articles section, applied to the
            // additional articles list.
            if (this.Designer.DefaultPage.InfoAdditionalArticles && this.Component.ComponentAdditionalArticles.Count > 0)
            {
                BorderArticlesAdditional.Visibility = Visibility.Visible;
                for (int i = 0; i < this.Component.ComponentAdditionalArticles.Count; i++)
                {
                    Run run = new Run();
                    run.Foreground = Brushes.Black;
                    run.Background = Brushes.Transparent;

                    MarkReference aatm = G_CacheResources.G.xItemResourceMark.Marks
                        .FirstOrDefault(x => x.Name == this.Component.ComponentAdditionalArticles[i].ArticleMark);
                    if (aatm != null)
                    {
                        run.Foreground = aatm.Stroke;
                        run.Background = aatm.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(aatm.Decoration);
                    }
                    else if (ComponentMark != null)
                    {
                        run.Foreground = ComponentMark.Stroke;
                        run.Background = ComponentMark.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(ComponentMark.Decoration);
                    }

                    if (this.Component.ComponentAdditionalArticles.Count - 1 == i)
                    {
                        if (this.Component.ComponentAdditionalArticles[i].ArticleOnSite)
                        {
                            run.Text = "*| " + this.Component.ComponentAdditionalArticles[i].ArticleQuantity.ToString() + "x | " +
                                                this.Component.ComponentAdditionalArticles[i].ArticleName + " | " +
                                                this.Component.ComponentAdditionalArticles[i].ArticleManufacturerS;
                            TextBlockArticlesAdditional.Inlines.Add(run);
                        }
                        else
                        {
                            run.Text = this.Component.ComponentAdditionalArticles[i].ArticleQuantity.ToString() + "x | " +
                                                this.Component.ComponentAdditionalArticles[i].ArticleName + " | " +
                                                this.Component.ComponentAdditionalArticles[i].ArticleManufacturerS;
                            TextBlockArticlesAdditional.Inlines.Add(run);
                        }
                    }
                    else
                    {
                        if (this.Component.ComponentAdditionalArticles[i].ArticleOnSite)
                        {
                            run.Text = "*| " + this.Component.ComponentAdditionalArticles[i].ArticleQuantity.ToString() + "x | " +
                                                this.Component.ComponentAdditionalArticles[i].ArticleName + " | " +
                                                this.Component.ComponentAdditionalArticles[i].ArticleManufacturerS + "\n";
                            TextBlockArticlesAdditional.Inlines.Add(run);
                        }
                        else
                        {
                            run.Text = this.Component.ComponentAdditionalArticles[i].ArticleQuantity.ToString() + "x | " +
                                                this.Component.ComponentAdditionalArticles[i].ArticleName + " | " +
                                                this.Component.ComponentAdditionalArticles[i].ArticleManufacturerS + "\n";
                            TextBlockArticlesAdditional.Inlines.Add(run);
                        }
                    }
                }
            }
            TextBlockArticlesAdditional.UpdateLayout();
            BorderArticlesAdditional.Child = TextBlockArticlesAdditional;
            this.panel.Children.Add(BorderArticlesAdditional);


            // Interface rows read "type | key+counter | ip".
            if (this.Designer.DefaultPage.InfoInterfaces && this.Component.ComponentInterfaces.Count > 0)
            {
                BorderInterfaces.Visibility = Visibility.Visible;
                for (int i = 0; i < this.Component.ComponentInterfaces.Count; i++)
                {
                    Run run = new Run();
                    run.Foreground = Brushes.Black;
                    run.Background = Brushes.Transparent;

                    MarkReference itm = G_CacheResources.G.xItemResourceMark.Marks
                                .FirstOrDefault(x => x.Name == this.Component.ComponentInterfaces[i].InterfaceMark);
                    if (itm != null)
                    {
                        run.Foreground = itm.Stroke;
                        run.Background = itm.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(itm.Decoration);
                    }
                    else if (ComponentMark != null)
                    {
                        run.Foreground = ComponentMark.Stroke;
                        run.Background = ComponentMark.Fill;
                        run.TextDecorations = TextDecorationConverter.Convert(ComponentMark.Decoration);
                    }

                    if (this.Component.ComponentInterfaces.Count - 1 == i)
                    {
                        run.Text = this.Component.ComponentInterfaces[i].InterfaceType + " | " + this.Component.ComponentInterfaces[i].InterfaceKey + this.Component.ComponentInterfaces[i].InterfaceCounter + " | " + this.Component.ComponentInterfaces[i].InterfaceIp;
                        TextBlockInterfaces.Inlines.Add(run);
                    }
                    else
                    {
                        run.Text = this.Component.ComponentInterfaces[i].InterfaceType + " | " + this.Component.ComponentInterfaces[i].InterfaceKey + this.Component.ComponentInterfaces[i].InterfaceCounter + " | " + this.Component.ComponentInterfaces[i].InterfaceIp + "\n";
                        TextBlockInterfaces.Inlines.Add(run);
                    }
                }
            }
            TextBlockInterfaces.UpdateLayout();
            BorderInterfaces.Child = TextBlockInterfaces;
            this.panel.Children.Add(BorderInterfaces);
        }
        //================================================
        public void UpdateRotate()
        {
            switch (this.orientation)
            {
                case InfoOrientation.TopRight:
                    this.orientation = InfoOrientation.BottomRight;
                    break;
                case InfoOrientation.BottomRight:
                    this.orientation = InfoOrientation.BottomLeft;
                    break;
                case InfoOrientation.BottomLeft:
                    this.orientation = InfoOrientation.TopLeft;
                    break;
                case InfoOrientation.TopLeft:
                    this.orientation = InfoOrientation.TopRight;
                    break;
                // Auto, Hidden and any other value jump to TopRight, so rotating once takes the
                // panel out of automatic placement.
                default:
                    this.orientation = InfoOrientation.TopRight;
                break;
            }
        }
        //================================================
        public Path GetPath()
        {
            Path path = new Path();
            EllipseGeometry ellipse = new EllipseGeometry(this.points[0], 3, 3);
            path.Data = ellipse;
            return path;
        }

        public Path GetMouse()
        {
            Path path = new Path();
            EllipseGeometry ellipse = new EllipseGeometry(this.points[0], 3, 3);
            path.Data = ellipse;
            return path;
        }

        public Path GetHost()
        {
            Path path = new Path();
            EllipseGeometry ellipse = new EllipseGeometry(this.points[0], 3, 3);
            path.Data = ellipse;
            return path;
        }

        /// <summary>
        /// Bounding box of all anchor points. With the usual single point it is a zero-size rect at
        /// the anchor. An empty list would make Min throw.
        /// </summary>
        public Rect GetBounds()
        {
            double x1 = this.points.Min(p => p.X);
            double y1 = this.points.Min(p => p.Y);
            double x2 = this.points.Max(p => p.X);
            double y2 = this.points.Max(p => p.Y);

            return new Rect(new Point(x1, y1), new Point(x2, y2));
        }

        /// <summary>
        /// Both XML forms return null for this element.
        /// </summary>
        public XElement GetXml()
        {
            return null;
        }

        public XElement GetXmlShort()
        {
            return null;
        }

        /// <summary>
        /// Returns null, so there is no SQL element for this info.
        /// </summary>
        public SqlElement GetSql()
        {
            return null;
        }
        //================================================
        public double TextAlign_Offset(Label label, TextAlignment align)
        {
            label.UpdateLayout();
            switch (align)
            {
                case TextAlignment.Left:
                    label.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                    label.Arrange(new System.Windows.Rect(label.DesiredSize));
                    return -label.ActualWidth;
                case TextAlignment.Center:
                    label.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                    label.Arrange(new System.Windows.Rect(label.DesiredSize));
                    return -(label.ActualWidth / 2);
            }
            return 0;
        }
        /// <summary>
        /// Leader end point: the plain average of the component's vertices, not an area centroid.
        /// Example: corners (0,0), (100,0), (100,50) and (0,50) give (50,25). With no component it
        /// returns (0,0).
        /// </summary>
        public Point ComponentCenter()
        {
            if (this.Component != null)
            {
                List<Point> points = new List<Point>();
                points = this.Component.Points;

                // A component without points throws ArgumentException here, and that propagates
                // out of every path and panel method that calls this.
                if (points == null || points.Count == 0)
                {
                    throw new ArgumentException("The points list cannot be null or empty.");
                }

                double sumX = 0, sumY = 0;
                foreach (Point point in points)
                {
                    sumX += point.X;
                    sumY += point.Y;
                }

                double centerX = sumX / points.Count;
                double centerY = sumY / points.Count;

                return new Point(centerX, centerY);
            }
            return new Point(0, 0);
        }
        //================================================
        public void Host_Add()
        {
            if (this.Host == null)
            {
                this.Host = new Host(this.Designer, this, true, HostMode.Fill);
            }
        }
        /// <summary>
        /// Removes and forgets the host so a later Host_Add can create a new one.
        /// </summary>
        public void Host_Remove()
        {
            if (this.Host != null)
            {
                this.Host.Remove();
                this.Host = null;
            }
        }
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
        //================================================
        public void MovePoints_Add()
        {
            if (this.MovePoints == null)
            {
                this.MovePoints = new List<MovePoint>();
                for (int i = 0; i < this.Points.Count; i++)
                {
                    MovePoint movePoint = new MovePoint(this.Designer, this, this.Coloring, true, this.Points[i], false);
                    this.MovePoints.Add(movePoint);
                    movePoint.MovePoint_Add();
                    movePoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Unsubscribes before removing each handle, so a removed handle can no longer write into
        /// Points. Setting the list to null re-enables MovePoints_Add.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (this.MovePoints != null)
            {
                foreach (var movePoint in this.MovePoints)
                {
                    movePoint.PropertyChanged -= MovePoints_Changed;
                    movePoint.MovePoint_Remove();
                }
                this.MovePoints = null;
            }
        }

        /// <summary>
        /// Pushes Points into the handles with the handler detached, so this sync does not loop
        /// back through MovePoints_Changed and its redraw. It assumes Points has at least as many
        /// entries as MovePoints.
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
        /// Reacts only to Position changes. It copies every handle back into Points by index, not
        /// only the sender, then redraws.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MovePoint.Position))
            {
                for (int i = 0; i < this.MovePoints.Count; i++)
                {
                    // Writes into the list directly, so there is no Points property notification
                    // for the move itself.
                    this.Points[i] = this.MovePoints[i].Position;
                }

                this.Host_Update();
                // "Size" goes through OnPropertyChanged, which also rebuilds the text. Running it
                // before UpdatePanel means the panel is measured with fresh content when it is
                // repositioned.
                this.OnPropertyChanged("Size");

                this.UpdatePath();
                this.UpdatePanel();

                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }
        //================================================
        public void Remove()
        {
            if (this.Designer.CanvasInfoDock.Children.Contains(grid))
            {
                this.Designer.CanvasInfoDock.Children.Remove(grid);
            }
        }

        //================================================
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        //================================================
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every property change except Selected also updates the host and, when Component is set,
        /// rebuilds the whole panel through UpdateText. Toggling selection deliberately skips both.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The event is raised before the host update and text rebuild, and it still fires when
            // Designer is null.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            if (name != nameof(Selected))
            {
                this.Designer?.Host_Single_Update(this);
                if (this.Component != null) this.UpdateText();
            }
        }
        //================================================
        // Initialization Methods
        //================================================
        private void InitializeDefaults()
        {
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xComponentInfo;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.orientation = InfoOrientation.Auto;
            this.sequence = 0;
            this.points = new List<Point> { new Point(0, 0) };
        }

        /// <summary>
        /// Writes backing fields rather than properties, avoiding OnPropertyChanged's host update
        /// and text rebuild before the object is fully set up. The anchor list is recreated with
        /// just p1.
        /// </summary>
        private void InitializeWithValues(Designer designer, xComponent component, System.Windows.Point p1, InfoOrientation orientation1)
        {
            this.Designer = designer;
            this.Component = component;
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xComponentInfo;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.orientation = orientation1;
            this.sequence = 0;
            this.points = new List<Point> { p1 };
        }
    }
}
