/*
 * Draws a rectangular duct element on a designer canvas from two corner points, with a centred
 * text label that is rotated when the orientation is vertical. An instance can be built empty,
 * from two points, from an SqlElement record or from a short XML element; the last two shift every
 * stored point by the given offset. GetVisual builds a positioned WPF Grid. GetSql, GetXml and
 * GetShortXml write the state out, with flags and style kept in generic X columns or short
 * attributes. Dragging a move point writes its position back into Points and refreshes the host
 * and the designer's selection, and property setters call OnPropertyChanged, which also asks the
 * designer to refresh this element's host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using TextAlignment = System.Windows.TextAlignment;

namespace BELDANOR.Drawing.Elements
{
    [Editor("Text", typeof(BELDANOR.Propertygrid.CustomTextBoxEditor))]
    public class xLpDuct : INotifyPropertyChanged, ISelect, IGroup, IElement ,ICombinable
    {
        /// <summary>
        /// Set by InitializeWithPoints, InitializeFromSql and SetShortXml; the parameterless
        /// constructor leaves it null. GetSql and the HeightSize/WidthSize members read it without
        /// a null check, so they need one of the other constructors.
        /// </summary>
        private Designer Designer;

        /// <summary>
        /// Handed to each MovePoint when MovePoints_Add creates the handles.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Red;

        /// <summary>
        /// Only applies the defaults: no designer and two placeholder points.
        /// </summary>
        public xLpDuct()
        {
            InitializeDefaults();
        }

        public xLpDuct(Designer designer, System.Windows.Point p1, System.Windows.Point p2)
        {
            InitializeDefaults();
            // InitializeWithPoints sets every default again, then stores the designer and the two
            // given corners.
            InitializeWithPoints(designer, p1, p2);
        }

        public xLpDuct(BELDANOR.Drawing.Designer designer, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        public xLpDuct(Designer designer, XElement xElement, double offsetX, double offsetY)
        {
            InitializeDefaults();
            // SetShortXml reads no Gid, lock flag or sequence, so those keep the values from
            // InitializeDefaults.
            SetShortXml(designer, xElement, offsetX, offsetY);
        }

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        /// <summary>
        /// Rect normalises the two points, so any pair of opposite corners works; for example
        /// (10,20) and (4,30) give Left 4, Top 20, width 6 and height 10. The shape is drawn in
        /// local coordinates and the whole grid is placed on the canvas, so Points needs at least
        /// two entries.
        /// </summary>
        public void GetVisual()
        {
            var path = new System.Windows.Shapes.Path();
            var grid_big = new Grid();
            var grid_small = new Grid();
            var viewbox = new Viewbox();
            var box = new TextBlock();
			
            var boundingbox = new Rect(new System.Windows.Point(points[0].X, points[0].Y),
                    new System.Windows.Point(points[1].X, points[1].Y));

            double x = boundingbox.Left;
            double y = boundingbox.Top;
            double w = boundingbox.Width;
            double h = boundingbox.Height;
            // The rectangle starts at (0,0) because its position comes from Canvas.SetLeft/SetTop
            // on the outer grid further down.
            if ((path = ElementCreator.GetRectangle(new System.Windows.Point(0,0), new System.Windows.Point(w, h),0,0)) is not null)
            {
                path.StrokeThickness = 0.5;
                path.StrokeEndLineCap = PenLineCap.Flat;
                path.StrokeStartLineCap = PenLineCap.Flat;
                path.StrokeLineJoin = PenLineJoin.Round;
                path.Fill = Brushes.LightSlateGray; // WICHTIG: Sonst ist der Klick ins Innere nicht möglich!
                path.Stroke = Brushes.Black;
            }
            

            // Viewbox Inhalt
            box.IsHitTestVisible = false;
            // A LayoutTransform takes part in layout, so the rotated text is measured with its
            // rotated size; at 270 degrees it reads from bottom to top.
            if (orientation == LoopDuctOrientation.Vertical)
            {
                var rotate = new RotateTransform();
                rotate.Angle = 270;
                box.LayoutTransform = rotate;
            }
            box.TextAlignment = TextAlignment.Center;
            box.Text = text;
            box.FontSize = fontSize;
            box.Foreground = Brushes.Black;
            box.FontFamily = new System.Windows.Media.FontFamily("Arial");
			box.VerticalAlignment = VerticalAlignment.Center;
			box.HorizontalAlignment = HorizontalAlignment.Center;
            box.Margin = new Thickness(0, 0, 0, 0);
            box.Background = Brushes.Transparent;


            // Viewbox
			viewbox.Stretch = Stretch.None;
            // With Stretch.None the text is not scaled and keeps FontSize. The viewbox only
            // supplies a box the size of the rectangle, so the label is centred over it.
            viewbox.Height = boundingbox.Height;
            viewbox.Width = boundingbox.Width;
            viewbox.Margin = new Thickness(0, 0, 0, 0);

            grid_small.Height = viewbox.Height;
            grid_small.Width = viewbox.Width;

            grid_small.Children.Add(box);

            viewbox.Child = grid_small;

            grid_big.Children.Add(path);
            grid_big.Children.Add(viewbox);

            // Places the grid at the top-left corner of the bounding box, in canvas coordinates.
            Canvas.SetLeft(grid_big, x);
            Canvas.SetTop(grid_big, y);
            Visual = grid_big;

            VirtualizingPanel.SetIsVirtualizing(Visual, true);
        }

        /// <summary>
        /// Unlike GetVisual, this path and those from GetMouse and GetHost use the raw canvas
        /// coordinates of the first two points.
        /// </summary>
        public System.Windows.Shapes.Path GetPath()
        {
            return ElementCreator.GetRectangle(points[0], this.points[1],0,0);
        }

        public System.Windows.Shapes.Path GetMouse()
        {
			
			return ElementCreator.GetRectangle(points[0], this.points[1],0,0);
        }

        public System.Windows.Shapes.Path GetHost()
        {
			return ElementCreator.GetRectangle(points[0], this.points[1],0,0);
        }


        /// <summary>
        /// Takes the minimum and maximum over all points, not only the first two. LINQ Min and Max
        /// throw on an empty list.
        /// </summary>
        public System.Windows.Rect GetBounds()
        {
            double minX = this.points.Min(p => p.X);
            double minY = this.points.Min(p => p.Y);
            double maxX = this.points.Max(p => p.X);
            double maxY = this.points.Max(p => p.Y);
            return new System.Windows.Rect(new System.Windows.Point(minX, minY),
                                       new System.Windows.Point(maxX, maxY));
        }

        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        public XElement GetXmlShort()
        {
            return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }

        /// <summary>
        /// Uid is written empty, so the in-memory Uid is not stored and InitializeFromSql gives a
        /// new one on reload. Flags are stored as "1" or "", and FontSize uses the invariant
        /// culture, so 8.5 becomes "8.5" whatever the user's locale.
        /// </summary>
        public SqlElement GetSql()
        {
            return new SqlElement
            {

                Type = Type,
                Pid = this.Designer.Pid,
                Uid = "",
                Gid = this.Gid == Guid.Empty ? "" : this.Gid.ToString(),
                Name = this.name,
                Points = PointSerializer.Serialize(this.points),
                Sequence = this.sequence,
                X01 = this.locked ? "1" : "",
                X06 = this.resize ? "1" : "",
                X08 = LoopHelper.SerializeDuctOrientation(this.orientation),
                X09 = this.text,
                X10 = this.fontSize.ToString(CultureInfo.InvariantCulture),
            };
        }

        public void Host_Add()
        {
            // Calling this again has no effect while a host exists.
            if (this.Host is null)
                this.Host = new Host(this.Designer, this, true, HostMode.Fill);
        }

        public void Host_Remove()
        {
            if (this.Host is not null)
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

        /// <summary>
        /// Creates one handle per point, so the handle at index i always matches Points[i]. It does
        /// nothing while a list exists, and MovePoints_Remove resets it to null so the handles can
        /// be created again.
        /// </summary>
        public void MovePoints_Add()
        {
            if (this.MovePoints is null)
            {
                MovePoints = new List<MovePoint>();

                for (int i = 0; i < this.Points.Count; i++)
                {
                    var move = new MovePoint(this.Designer, this, this.Coloring, this.resize, this.Points[i], true);
                    this.MovePoints.Add(move);
                    move.MovePoint_Add();

                    move.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        public void MovePoints_Remove()
        {
            if (this.MovePoints is not null)
            {
                foreach (var point in MovePoints)
                {
                    // The handler is detached before each handle is removed, so a removed handle
                    // can no longer write into Points.
                    point.PropertyChanged -= MovePoints_Changed;
                    point.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }

        /// <summary>
        /// The handler is detached while Position is set, so this sync does not fire
        /// MovePoints_Changed and copy the values back. It assumes MovePoints and Points still have
        /// the same count.
        /// </summary>
        public void MovePoints_Update()
        {
            if (this.MovePoints is not null)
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
        /// Copies every handle position back into Points by index, changing the list in place, so
        /// no "Points" notification is raised.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                for (int i = 0; i < this.MovePoints.Count; i++)
                {
                    this.Points[i] = this.MovePoints[i].Position;
                }

                this.Host_Update();
                // These notifications also reach OnPropertyChanged, which already calls
                // Host_Single_Update and Selection_Points_Update, so the designer calls below run
                // a second time.
                OnPropertyChanged("HeightSize");
                OnPropertyChanged("WidthSize");
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }

        public void Remove()
        {

        }

        /// <summary>
        /// A new Guid is made for each instance and is not persisted.
        /// </summary>
        [Display(AutoGenerateField = false)]
        [ReadOnly(true)]
        public Guid Uid { get; set; }
        [Display(AutoGenerateField = false)]
        [ReadOnly(true)]
        public Guid Gid { get; set; }

        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }


        /// <summary>
        /// The constructors and serializers write these private backing members directly, so
        /// loading raises no PropertyChanged and causes no designer refresh.
        /// </summary>
        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private bool resize { get; set; }
        private LoopDuctOrientation orientation { get; set; }
        private string text { get; set; }
        private double fontSize { get; set; }
        private int sequence { get; set; }

        private List<System.Windows.Point> points { get; set; }

        [Category("Basic")]
        public string Name { 
            get => name; 
            set { 
                name = value; 
                OnPropertyChanged("Name"); 
            }
        }

        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get => selected; 
            set { 
                selected = value; 
                OnPropertyChanged("Selected"); 
            }
        }
        
        [Category("Basic")]
        public bool Locked { 
            get => locked; 
            set { 
                locked = value; 
                OnPropertyChanged("Locked"); 
            }
        }
        
        [Category("Basic")]
        public bool Resize {
            get => resize; 
            set { resize = value; 
                OnPropertyChanged("Resize"); 
            }
        }
        
        [Category("Style")]
        public LoopDuctOrientation Orientation {
            get => orientation; 
            set { 
                orientation = value; 
                OnPropertyChanged("Orientation"); 
            }
        }
        
        [Category("Style")]
        public string Text {
            get => text; 
            set { 
                text = value; 
                OnPropertyChanged("Text"); 
            }
        }
        
        [Category("Style")]
        public double FontSize { 
            get => fontSize; 
            set { 
                fontSize = value; 
                OnPropertyChanged("FontSize"); 
            }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence {
            get => sequence; 
            set { 
                sequence = value; 
                OnPropertyChanged("Sequence"); 
            }
        }

        [Display(AutoGenerateField = false)]
        public List<System.Windows.Point> Points
        {
            get => points; 
            set { 
                points = value;
                OnPropertyChanged("Points"); 
            }
        }

        /// <summary>
        /// Derived from the two points and the page scale rather than stored. The value is signed,
        /// so it is negative when the second point lies above the first.
        /// </summary>
        [Category("Info")]
        public double HeightSize
        {
            get => GetDimension(true);
            set => SetDimension(value, true);
        }

        [Category("Info")]
        public double WidthSize
        {
            get => GetDimension(false);
            set => SetDimension(value, false);
        }

        /// <summary>
        /// Returns the signed difference from the first point to the second, divided by the page
        /// scale. For example, points (10,20) and (40,80) at scale 2 give width 15 and height 30.
        /// </summary>
        private double GetDimension(bool isHeight)
        {
            if (Points is null || Points.Count < 2)
                return 0;

            Vector diff = System.Windows.Point.Subtract(Points[1], Points[0]);
            double scale = this.Designer.DefaultPage.Scale;

            return (isHeight ? diff.Y : diff.X) / scale;
        }

        /// <summary>
        /// Keeps the first point fixed and moves only the second along one axis. For example,
        /// height 25 at scale 2 with Points[0].Y = 20 sets Points[1].Y to 70 and leaves X as it is.
        /// The visual is not rebuilt here; only the notification goes out.
        /// </summary>
        private void SetDimension(double value, bool isHeight)
        {
            if (Points is null || Points.Count < 2)
                return;

            double scale = this.Designer.DefaultPage.Scale;
            // Wir ändern Point 2 relativ zu Point 1
            System.Windows.Point newPoint2 = new System.Windows.Point(
                isHeight ? Points[1].X : Points[0].X + (value * scale),
                isHeight ? Points[0].Y + (value * scale) : Points[1].Y
            );

            Points[1] = newPoint2;
            OnPropertyChanged(isHeight ? "HeightSize" : "WidthSize");
        }

        /// <summary>
        /// The placeholder points (0,25) and (0,50) give a rectangle of zero width until real
        /// points are set.
        /// </summary>
        private void InitializeDefaults()
        {
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xLpDuct;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.resize = false;
            this.orientation = LoopDuctOrientation.Horizontal;
            this.text = "";
            this.fontSize = 8;
            this.sequence = 0;
            this.points = new List<System.Windows.Point>();
            this.points.Add(new System.Windows.Point(0,25));
            this.points.Add(new System.Windows.Point(0,50));
        }

        /// <summary>
        /// An empty Gid maps to Guid.Empty, and any other value must be a valid Guid string. X10
        /// must parse as an invariant-culture number, or double.Parse throws.
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            this.Uid = Guid.NewGuid();
            this.Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            this.Type = xType.xLpDuct;
            this.name = sql.Name;
            this.locked = sql.X01 == "1";
            this.resize = sql.X06 == "1";
            this.orientation = LoopHelper.DeserializeDuctOrientation(sql.X08);
            this.text = sql.X09;
            this.fontSize = double.Parse(sql.X10, CultureInfo.InvariantCulture);
            this.sequence = sql.Sequence;
            this.points = PointSerializer.Deserialize(sql.Points);

            // Shifts every loaded point by the offset, so the stored coordinates stay relative
            // while the element lands where the caller needs it.
            for (int i = 0; i < this.points.Count; i++)
            {
                this.points[i] = new System.Windows.Point(
                    this.points[i].X + offsetX,
                    this.points[i].Y + offsetY
                );
            }
        }

        private void InitializeWithPoints(Designer designer, System.Windows.Point p1, System.Windows.Point p2)
        {
            this.Designer = designer;
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xLpDuct;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.resize = false;
            this.orientation = LoopDuctOrientation.Horizontal;
            this.text = "";
            this.fontSize = 8;
            this.sequence = 0;
            this.points = new List<System.Windows.Point>();
            this.points.Add(p1);
            this.points.Add(p2);
        }

        /// <summary>
        /// Leaves out lock flag, Gid and sequence, which GetSql does write. Resize is written as
        /// "1" or "0" here instead of "1" or "". Text is replaced by an empty string when null
        /// because XAttribute does not accept a null value.
        /// </summary>
        public XElement GetShortXml()
        {
            var xml = new XElement("xLpDuct");

            xml.Add(new XAttribute("nm", this.name));
            xml.Add(new XAttribute("pts", PointSerializer.Serialize(this.points)));
            xml.Add(new XAttribute("rsz", this.resize ? "1" : "0"));
            xml.Add(new XAttribute("ori", LoopHelper.SerializeDuctOrientation(this.orientation)));
            xml.Add(new XAttribute("txt", this.text ?? String.Empty));
            xml.Add(new XAttribute("fsz", this.fontSize.ToString(CultureInfo.InvariantCulture)));



            return xml;
        }

        /// <summary>
        /// Every attribute written by GetShortXml must be present, since Attribute returns null for
        /// a missing one and .Value then throws. Only "1" counts as resize, so both "0" and "" read
        /// as false.
        /// </summary>
        public void SetShortXml(Designer designer, XElement xml, double offsetX, double offsetY)
        {
            this.Designer = designer;
            this.name = xml.Attribute("nm").Value;
            this.resize = xml.Attribute("rsz").Value == "1";
            this.orientation = LoopHelper.DeserializeDuctOrientation(xml.Attribute("ori").Value);
            this.text = xml.Attribute("txt").Value;
            this.fontSize = double.Parse(xml.Attribute("fsz").Value, CultureInfo.InvariantCulture);
            this.points = PointSerializer.Deserialize(xml.Attribute("pts").Value);

            for (int i = 0; i < this.points.Count; i++)
            {
                this.points[i] = new System.Windows.Point(
                    this.points[i].X + offsetX,
                    this.points[i].Y + offsetY
                );
            }
        }


        // The PropertyChanged event is needed for property grid
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every name except "Selected" refreshes the host, so changing the selection alone does
        /// not redraw it. The size names also update the selection points, and for them
        /// Host_Single_Update runs twice.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            if (name != "Selected")
            {
                this.Designer?.Host_Single_Update(this);
            }

            if (name == "HeightSize" || name == "WidthSize")
            {
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }

    }
}
