/*
 * Draws the contact list of a loop device as a panel of pin symbols and reference labels on the
 * designer's info-dock canvas, and lets the designer move, select and host it like other elements.
 * GetVisual adds a grid, which holds a canvas, which holds a stack panel, to the dock once;
 * UpdateText fills the panel from the device's contacts, and UpdatePanel places it at the first
 * point. Dragging a move point copies positions back into Points, then refreshes the host,
 * repositions the panel and notifies the designer. Every notification except "Selected" also asks
 * the designer to refresh this element's host and, when a device is set, rebuilds the contact
 * rows.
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
using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.References;
using BELDANOR.Sql;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Represents a contact dock for a loop device, including rendering and geometry management.
    /// </summary>
    /// <remarks>The xLpContactDock class provides visual and programmatic support for a contact dock within a
    /// circuit loop device. It manages drawing, geometry, and property updates, and exposes several properties to
    /// enable customization of update behavior and coloring. All properties supporting data binding automatically
    /// notify listeners upon change.</remarks>
    public class xLpContactDock : INotifyPropertyChanged, ISelect, IElement
    {
        #region ● ● ● ● ● ● ● ● ● ● ● ● Field, Constructor

        /// <summary>
        /// Owner of the info-dock canvas and of host and selection updates; stays null after the
        /// parameterless constructor, and GetVisual and Remove use it without a null check.
        /// </summary>
        private Designer           Designer;
        [Display(AutoGenerateField = false)]
        private xLpDevice          Device;
        /// <summary>
        /// Root visual; Remove and the containment check in GetVisual both test for this exact
        /// instance in the dock's children.
        /// </summary>
        private Grid               grid     = new Grid();
        /// <summary>
        /// Lets the panel be placed at absolute coordinates with Canvas.SetLeft and Canvas.SetTop.
        /// </summary>
        private Canvas             canvas   = new Canvas();
        /// <summary>
        /// Holds one child stack per contact and is cleared and refilled on every UpdateText call.
        /// </summary>
        private StackPanel         panel    = new StackPanel();

        #endregion

        #region ● ● ● ● ● ● ● ● ● ● ● ● Specific Property

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; } = xUpdateType.now;
        /// <summary>
        /// Brush handed to each move point created by MovePoints_Add.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Fuchsia;

        #endregion

        #region ● ● ● ● ● ● ● ● ● ● ● ● Constructor

        /// <summary>
        /// Leaves Designer and Device null, so GetVisual, Remove and UpdateText need an instance
        /// built with the second constructor.
        /// </summary>
        public xLpContactDock()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Runs the defaults first, then overwrites the same fields; the new Uid replaces the one
        /// from the defaults, and p1 becomes the single entry in Points.
        /// </summary>
        public xLpContactDock(Designer designer, xLpDevice device, Point p1)
        {
            InitializeDefaults();
            InitializeWithValues(designer, device, p1);
        }

        #endregion

        #region ● ● ● ● ● ● ● ● ● ● ● ● Specific Visual

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        /// <summary>
        /// Creates and adds the visual.
        /// </summary>
        public void GetVisual()
        {
            // The tree is built and added only while the grid is not yet in the dock, so repeated
            // calls only refresh text placement instead of adding the grid twice.
            if (Designer.CanvasInfoDock.Children.Contains(grid) == false) 
            {
                InitializePath();

                panel.RenderTransformOrigin = new Point(0.5, 0.5);
                panel.MinHeight = 1;
                panel.MinWidth = 1;

                canvas.Children.Add(panel);
                grid.Children.Add(canvas);

                // Builds the contact rows before the grid goes onto the dock, so the first layout
                // already includes them.
                UpdateText();

                Designer.CanvasInfoDock.Children.Add(grid);
            }
    
            UpdatePath();
            UpdatePanel();

            Visual = new Grid();
        }

        public void InitializePath()
        {
            Point p1 = Points[0];

            TranslateTransform transform = Helper.ElementTransform.GetTransform(Visual);

            if (transform != null && Designer.Move == true)
            {
                double tX = transform.X;
                double tY = transform.Y;
                p1 = new Point(p1.X + tX, p1.Y + tY);
            }
        }

        public void UpdatePath()
        {
            Point p1 = Points[0];

            TranslateTransform transform = Helper.ElementTransform.GetTransform(Visual);

            if (transform != null && Designer.Move == true)
            {
                double tX = transform.X;
                double tY = transform.Y;
                p1 = new Point(p1.X + tX, p1.Y + tY);
            }
        }

        public void UpdatePanel()
        {
            Point p1 = Points[0];

            TranslateTransform transform = Helper.ElementTransform.GetTransform(Visual);

            if (transform != null && Designer.Move == true)
            {
                double tX = transform.X;
                double tY = transform.Y;
                p1 = new Point(p1.X + tX, p1.Y + tY);
            }

            // Measuring with infinite space gives the panel its natural size from the contact
            // rows, and arranging at that desired size lays out the children before placement.
            panel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            panel.Arrange(new Rect(panel.DesiredSize));

            Canvas.SetLeft(panel, 0);
            Canvas.SetTop(panel, 0);
            // The panel's top-left corner goes to the first point, shifted by the visual's
            // translate offset while the designer is moving; for example Points[0] = (100, 50)
            // with a translation of (20, -10) places it at (120, 40).
            Canvas.SetLeft(panel, p1.X);
            Canvas.SetTop(panel, p1.Y);
        }

        public void UpdateText()
        {
            // Every call starts from an empty panel, so rebuilt rows never pile up; if the
            // orientation is neither Vertical nor Horizontal, the panel stays empty and keeps its
            // previous visibility.
            panel.Children.Clear();

            // With no contacts the panel is hidden rather than left as an empty box.
            if (Device.LoopContacts.Count() == 0)
            {
                panel.Visibility = Visibility.Hidden;
                return;
            }

            // Vertical mode stacks one row per contact: a pin symbol 10 units wide, then its
            // reference label 25 units to the right.
            if (Device.LoopContactOrientation == LoopContactOrientation.Vertical)
            {
                panel.Orientation = Orientation.Vertical;
                panel.Visibility = Visibility.Visible;

                foreach (xLpDeviceContact contact in Device.LoopContacts)
                {
                    StackPanel stack = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal,
                        Margin = new Thickness(0, 1.5, 0, 0)
                    };
                    //config pins
                    Canvas canvasConfig = new Canvas();
                    // The pin drawing depends on the contact's loop type and pin count; the canvas
                    // created just above is replaced by this result.
                    canvasConfig = LoopHelper.GetContactVertical(contact.LoopType, contact.LoopPinsCounter);
                    canvasConfig.VerticalAlignment = VerticalAlignment.Top;
                    canvasConfig.Width = 10;
                    stack.Children.Add(canvasConfig);

                    //config text
                    TorLoopDefault torLoopDefault = G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                    .FirstOrDefault(x => x.Name == Device.LoopDefaultTextOrientation) as TorLoopDefault;

                    // The style is looked up by the device's default text-orientation name, and
                    // the "as" cast yields null on a missing name or another resource type; then
                    // the row shows only the pin symbol.
                    if (torLoopDefault != null)
                    {
                        TextBlock textBlock = new TextBlock();
                        textBlock.Background = torLoopDefault.ReferenceFontBackground;
                        // The left margin clears the 10-unit pin canvas, and the small negative
                        // top margin lines the text up with the top of the pin drawing.
                        textBlock.Margin = new Thickness(25, -3, 0, 0);
                        textBlock.Foreground = torLoopDefault.ReferenceFontColor;
                        textBlock.FontSize = 10;
                        textBlock.FontFamily = torLoopDefault.ReferenceFontFamily;
                        textBlock.FontStyle = torLoopDefault.ReferenceFontStyle;
                        textBlock.FontStretch = torLoopDefault.ReferenceFontStretch;
                        textBlock.FontWeight = torLoopDefault.ReferenceFontWeight;
                        textBlock.Text = contact.LoopReference;
                        textBlock.TextWrapping = TextWrapping.NoWrap;
                        textBlock.TextDecorations = null;
                        textBlock.VerticalAlignment = VerticalAlignment.Top; // Posizionamento in alto

                        // Aggiungere il TextBlock allo stack
                        stack.Children.Add(textBlock);
                    }

                    panel.Children.Add(stack);
                }

            }
            else if (Device.LoopContactOrientation == LoopContactOrientation.Horizontal)
            {
                // Horizontal mode places one column per contact side by side: the pin symbol 10
                // units high on top, then the label below it.
                panel.Orientation = Orientation.Horizontal;
                panel.Visibility = Visibility.Visible;

                foreach (xLpDeviceContact contact in Device.LoopContacts)
                {
                    StackPanel stack = new StackPanel()
                    {
                        Orientation = Orientation.Vertical,
                        Margin = new Thickness(0, 1.5, 0, 0)
                    };
                    //config pins
                    Canvas canvasConfig = new Canvas();
                    canvasConfig = LoopHelper.GetContactHorizontal(contact.LoopType, contact.LoopPinsCounter);
                    canvasConfig.VerticalAlignment = VerticalAlignment.Top;
                    canvasConfig.Height = 10;
                    stack.Children.Add(canvasConfig);

                    //config text
                    TorLoopDefault torLoopDefault = G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                    .FirstOrDefault(x => x.Name == Device.LoopDefaultTextOrientation) as TorLoopDefault;

                    if (torLoopDefault != null)
                    {
                        TextBlock textBlock = new TextBlock();
                        textBlock.Background = torLoopDefault.ReferenceFontBackground;
                        // The top margin moves the label below the pin canvas, and the right
                        // margin keeps neighbouring columns apart.
                        textBlock.Margin = new Thickness(0, 25, 4, 0);
                        textBlock.Foreground = torLoopDefault.ReferenceFontColor;
                        textBlock.FontSize = 10;
                        textBlock.FontFamily = torLoopDefault.ReferenceFontFamily;
                        textBlock.FontStyle = torLoopDefault.ReferenceFontStyle;
                        textBlock.FontStretch = torLoopDefault.ReferenceFontStretch;
                        textBlock.FontWeight = torLoopDefault.ReferenceFontWeight;
                        textBlock.Text = contact.LoopReference;
                        textBlock.TextWrapping = TextWrapping.NoWrap;
                        textBlock.TextDecorations = null;
                        textBlock.VerticalAlignment = VerticalAlignment.Bottom;
                        // A LayoutTransform, unlike a RenderTransform, is applied before layout,
                        // so the column's measured size already fits the label turned by 90
                        // degrees.
                        textBlock.LayoutTransform = new RotateTransform(90);
                        // Aggiungere il TextBlock allo stack
                        stack.Children.Add(textBlock);
                    }

                    panel.Children.Add(stack);
                }
            }
        }

        public Path GetPath()
        {
            Path path = new Path();
            // A circle of radius 3 around the first point; GetMouse and GetHost return the same
            // shape.
            EllipseGeometry line = new EllipseGeometry(points[0], 3, 3);
            path.Data = line;
            return path;
        }

        public Path GetMouse()
        {
            Path path = new Path();
            EllipseGeometry line = new EllipseGeometry(points[0], 3, 3);
            path.Data = line;
            return path;
        }

        public Path GetHost()
        {
            Path path = new Path();
            EllipseGeometry line = new EllipseGeometry(points[0], 3, 3);
            path.Data = line;
            return path;
        }

        public Rect GetBounds()
        {
            // Min and Max throw InvalidOperationException on an empty list, and with the single
            // default point the result is a zero-size Rect at that point.
            double Xmin = points.Min(p => p.X);
            double Ymin = points.Min(p => p.Y);
            double Xmax = points.Max(p => p.X);
            double Ymax = points.Max(p => p.Y);

            return new Rect(new Point(Xmin, Ymin), new Point(Xmax, Ymax));
        }

        public XElement GetXml()
        {
            return null;
        }

        public XElement GetXmlShort()
        {
            return null;
        }

        public SqlElement GetSql()
        {
            return null;
        }

        /// <summary>
        /// Averages the device's points; for example (0, 0), (10, 0) and (10, 20) give (6.67,
        /// 6.67).
        /// </summary>
        public Point MotorCenter()
        {
            if (Device != null)
            {
                List<Point> pointList = new List<Point>();

                pointList = Device.Points;

                // A device with no points throws instead of dividing by zero, while a missing
                // device returns the origin below.
                if (pointList == null || pointList.Count == 0)
                {
                    throw new ArgumentException("The points list cannot be null or empty.");
                }

                double sumX = 0;
                double sumY = 0;

                foreach (var point in pointList)
                {
                    sumX += point.X;
                    sumY += point.Y;
                }

                double meanX = sumX / pointList.Count;
                double meanY = sumY / pointList.Count;
                return new Point(meanX, meanY);
            }

            return new Point(0, 0);
        }

        #endregion

        #region ● ● ● ● ● ● ● ● ● ● ● ● Common Methods

        /// <summary>
        /// Adds the host.
        /// </summary>
        public void Host_Add()
        {
            // Creates the host only once, so repeated calls keep the existing one.
            if (Host == null)
            {
                Host = new Host(Designer, this, true, HostMode.Fill);
            }
        }

        /// <summary>
        /// Removes the host.
        /// </summary>
        public void Host_Remove()
        {
            if (Host != null)
            {
                // The host removes its own visuals before the reference is dropped, and a later
                // Host_Add then makes a new one.
                Host.Remove();
                Host = null;
            }
        }

        /// <summary>
        /// Updates the host.
        /// </summary>
        public void Host_Update()
        {
            Host?.Update();
        }

        public void Host_SingleClick()
        {
            
        }

        public void Host_DoubleClick()
        {
            
        }

        /// <summary>
        /// Adds the move points.
        /// </summary>
        public void MovePoints_Add()
        {
            // One move point is made per entry in Points, and their list indices are what
            // MovePoints_Changed and MovePoints_Update use to match them back; calling this again
            // while they exist does nothing.
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    MovePoint movePoint = new MovePoint(Designer, this, Coloring, true, Points[i], false);
                    MovePoints.Add(movePoint);
                    movePoint.MovePoint_Add();
                    // Subscribes after the move point is added, so only later position changes
                    // reach MovePoints_Changed.
                    movePoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Removes the move points.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (MovePoint movePoint in MovePoints)
                {
                    // Unsubscribes before removal so a removed move point can no longer write into
                    // Points.
                    movePoint.PropertyChanged -= MovePoints_Changed;
                    movePoint.MovePoint_Remove();
                }

                MovePoints = null;
            }
        }

        /// <summary>
        /// Updates the move points.
        /// </summary>
        public void MovePoints_Update()
        {
            if (MovePoints != null)
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    // The handler is detached while Position is written, so pushing Points into
                    // the move points does not call MovePoints_Changed and copy the same values
                    // back with a full refresh.
                    MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    // Assumes Points has at least as many entries as MovePoints.
                    MovePoints[i].Position = Points[i];
                    MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }

        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    // Writing through the list indexer does not go through the Points setter, so
                    // no "Points" notification is raised here.
                    Points[i] = MovePoints[i].Position;
                }

                Host_Update();

                // Goes through OnPropertyChanged, so besides listeners it also refreshes the
                // designer's host for this element and rebuilds the contact rows.
                OnPropertyChanged("Size");

                UpdatePath();
                // Repositions the panel at the new first point without rebuilding its rows a
                // second time.
                UpdatePanel();
                
                Designer?.Host_Single_Update(this);
                Designer?.Selection_Points_Update();
            }
        }

        /// <summary> 
        /// Removes this instance of this element from the panel.
        /// </summary>
        public void Remove()
        {
            // Only the grid is taken off the dock; the host and move points are removed through
            // their own methods.
            if (Designer.CanvasInfoDock.Children.Contains(grid))
            {
                Designer.CanvasInfoDock.Children.Remove(grid);
            }
        }

        #endregion

        #region ● ● ● ● ● ● ● ● ● ● ● ● Common Property

        /// <summary>
        /// A new Guid per instance, set when the object is constructed; the setter is public for
        /// outside code.
        /// </summary>
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        /// <summary>
        /// Private backing properties that the init methods write directly, so setting up defaults
        /// raises no change notifications and so causes no host refresh or text rebuild.
        /// </summary>
        private String name { get; set; }
        private Boolean selected { get; set; }
        private Boolean locked { get; set; }
        private Double opacity { get; set; }
        private Int32 sequence { get; set; }
        private List<Point> points { get; set; }

        [Display(AutoGenerateField = false)]
        public String Name
        {
            get { return name; }
            // Notifies even when the value is unchanged, and each notification other than
            // "Selected" triggers the host refresh and text rebuild.
            set { name = value; OnPropertyChanged("Name"); }
        }
        [Display(AutoGenerateField = false)]
        public Boolean Selected
        {
            get { return selected; }
            set { selected = value; OnPropertyChanged("Selected"); }
        }
        [Display(AutoGenerateField = false)]
        public Boolean Locked
        {
            get { return locked; }
            set { locked = value; OnPropertyChanged("Locked"); }
        }
        [Display(AutoGenerateField = false)]
        public Int32 Sequence
        {
            get { return sequence; }
            set { sequence = value; OnPropertyChanged("Sequence"); }
        }
        [Display(AutoGenerateField = false)]
        public List<Point> Points
        {
            get { return points; }
            // Replaces the whole list; existing move points keep their count, so call
            // MovePoints_Remove and MovePoints_Add afterwards when the number of points changes.
            set { points = value; OnPropertyChanged("Points"); }
        }

        #endregion

        #region ● ● ● ● ● ● ● ● ● ● ● ● PropertyChanged

        /// <summary>
        /// After the parameterless constructor, Designer and Device are null. MotorCenter then
        /// returns the origin. Any notification other than "Selected" rebuilds the text from
        /// Device when Device is set.
        /// </summary>
        private void InitializeDefaults()
        {
            // Exactly one point at the origin is added, so Points[0] and GetBounds work before any
            // position is set.
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xLpContactDock;
            name = "";
            selected = false;
            locked = false;
            sequence = 0;
            points = new List<Point>();
            points.Add(new Point(0, 0));
        }

        private void InitializeWithValues(Designer designer, xLpDevice device, Point p1)
        {
            // Designer and Device are assigned here and nowhere else in the class, so later code
            // sees them only through this constructor path.
            Designer = designer;
            Device = device;
            Uid = Guid.NewGuid();
            Gid = Guid.Empty;
            Type = xType.xLpContactDock;
            name = "";
            selected = false;
            locked = false;
            sequence = 0;
            points = new List<Point>();
            points.Add(p1);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            // Listeners are informed before the host refresh and text rebuild below run.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            // A change to "Selected" only notifies listeners. Every other change also refreshes
            // the designer's host for this element and, when a device is set, rebuilds the contact rows.
            if (name != "Selected")
            {
                Designer?.Host_Single_Update(this);
                if (Device != null)
                {
                    UpdateText();
                }
            }
        }

        #endregion
    }
}
