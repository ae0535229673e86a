/*
 * Represents one data pin in a drawing. It holds the pin's text fields and geometry, loads them
 * from a SqlElement row or a compact XML element, writes them back in the same two forms, and
 * builds a WPF visual for the designer. Both loading constructors store the owning Designer and
 * IElement, shift every stored point by the given offset and parse the cluster number with a
 * fallback of 0. GetVisual builds a Grid once, with the outline canvas beneath seven label
 * canvases, and anchors it at the first point. On later calls it restyles the labels from a named
 * text orientation and an optional mark, both found in the shared G_CacheResources cache. The SQL
 * and XML save and load paths list the same fields, so a new field must be added to all four to
 * survive a round trip.
 */
using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements.Combine
{
    /// <summary>
    /// A pin element that can be stored as a SqlElement or as a short xPin XML element and drawn as
    /// a layered Grid. The attribute ties the class to a custom drop-down editor keyed by the
    /// PinMark name, so the property grid offers a choice for that value instead of free text.
    /// </summary>
    [Editor("PinMark", typeof(Propertygrid.CustomDropDownEditor))]
    public class cxDataPin : ICombine
    {
        /// <summary>
        /// Owning designer, set by both loading constructors. GetSql reads its Pid, so an instance
        /// made with the parameterless constructor must have this set some other way before it is
        /// saved.
        /// </summary>
        Designer Designer;
        /// <summary>
        /// Owning element, set by both loading constructors. GetSql writes its Uid as the row's
        /// Cid, so saving needs it to be non-null.
        /// </summary>
        IElement Element;
        #region xFrame Common
        /// <summary>
        /// Parsed from the stored Cid when loading from SQL, where an empty string gives
        /// Guid.Empty. GetSql does not write this value back and uses Element.Uid instead.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid Cid { get; set; } = Guid.Empty;
        /// <summary>
        /// Fixed pin type. SetShortXml sets it again because the short XML form carries no type
        /// attribute.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; } = xType.xDataPin;
        #endregion

        /// <summary>
        /// The root element the designer displays. GetVisual assigns the Grid here once it is built
        /// and positioned.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        /// <summary>
        /// Root container built once by GetVisual. Its children share one cell and overlap, and
        /// they paint in the order they were added, so the outline canvas lies under every label
        /// canvas.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Grid Grid { get; set; }
        /// <summary>
        /// Holds only the pin outline path. UpdateVisual clears and refills it, and does nothing
        /// while this is still null.
        /// </summary>
        [Display(AutoGenerateField = false)]
        private Canvas Canvas { get; set; }

        /// <summary>
        /// Builds the visual tree on the first call and reuses it afterwards. Text styling runs
        /// only when the Grid already exists, so the first call leaves the text blocks unstyled
        /// until GetVisual is called again. Each call then redraws the outline and anchors the Grid
        /// at points[0], so points must hold at least one point or the index throws.
        /// </summary>
        public void GetVisual()
        {
            // Null-guarded so the outline canvas, and whatever UpdateVisual has drawn into it,
            // survives repeated calls.
            if (Canvas == null)
            {
                Canvas = new Canvas
                {
                    RenderTransformOrigin = new Point(0.5, 0.5),
                    Margin = new Thickness(0, 0, 0, 0),
                    SnapsToDevicePixels = false,
                };
            }
            // Each text block and canvas is added to a parent only here. A WPF element can have
            // just one visual parent, so adding them again on a later call would throw.
            if (Grid == null)
            {
                Grid = new Grid();
                Grid.Children.Add(Canvas);
                Grid.Children.Add(CanvasKey);
                CanvasKey.Children.Add(TextBlockKey);
                Grid.Children.Add(CanvasCounter);
                CanvasCounter.Children.Add(TextBlockCounter);
                Grid.Children.Add(CanvasNote);
                CanvasNote.Children.Add(TextBlockNote);
                Grid.Children.Add(CanvasDataKey);
                CanvasDataKey.Children.Add(TextBlockDataKey);
                Grid.Children.Add(CanvasDataLabel);
                CanvasDataLabel.Children.Add(TextBlockDataLabel);
                Grid.Children.Add(CanvasDataInput);
                CanvasDataInput.Children.Add(TextBlockDataInput);
                Grid.Children.Add(CanvasReference);
                CanvasReference.Children.Add(TextBlockReference);
            }
            else UpdateTextOrientation();
            // Redraws the outline before positioning, so style changes from LoopSetDefault or
            // LoopSetDefinition show up at the same time.
            UpdateVisual();
            // The attached Canvas.Left and Canvas.Top values only take effect if the designer
            // hosts this Grid inside a Canvas. They place the Grid's top-left corner at the first
            // stored point. For points[0] = (120, 45), the Grid goes to left 120 and top 45.
            Canvas.SetLeft(Grid, points[0].X);
            Canvas.SetTop(Grid, points[0].Y);
            Visual = Grid;
        }
        /// <summary>
        /// Replaces the outline with a fresh path built from PinLook and Pins, styled with the
        /// current thickness and stroke. Clearing first keeps exactly one path in the canvas.
        /// </summary>
        public void UpdateVisual()
        {
            if (Canvas != null)
            {
                // Without this clear, every redraw would stack another path on top of the old
                // ones.
                Canvas.Children.Clear();
                Path path = new Path();
                // The helper's path replaces the one created on the line above, so only the
                // styling below is applied to it.
                path = LoopHelper.GetPin(PinLook, Pins);
                path.StrokeThickness = thickness;
                path.Stroke = stroke;
                path.StrokeEndLineCap = PenLineCap.Round;
                path.StrokeLineJoin = PenLineJoin.Round;
                path.StrokeStartLineCap = PenLineCap.Round;
                // A transparent fill rather than a null fill makes the inside of the shape
                // hit-testable while keeping it invisible.
                path.Fill = Brushes.Transparent;
                Canvas.Children.Add(path);
            }
        }

        /// <summary>
        /// Returns the axis-aligned box that spans every stored point. For points (10, 5) and (30,
        /// 20), it gives a Rect at (10, 5) with size 20 × 15. A single point gives a zero-size
        /// Rect, and an empty list throws, because Min and Max on an empty sequence raise
        /// InvalidOperationException.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);
            return new Rect(new System.Windows.Point(minX, minY), new System.Windows.Point(maxX, maxY));
        }

        /// <summary>
        /// The long XML form is whatever SqlElement produces from the same row GetSql builds, so
        /// the two always carry the same values.
        /// </summary>
        public XElement GetXml()
        {
            SqlElement sql = GetSql();
            return sql.GetXElement();
        }
        /// <summary>
        /// Packs the pin into a SqlElement row. Each numbered column holds one fixed field, and
        /// InitializeFromSql reads the same columns back, so any mapping change has to be made in
        /// both places. The cluster is written with the invariant culture, and style and join go
        /// through LoopHelper so they can be parsed back.
        /// </summary>
        public SqlElement GetSql()
        {
            return new SqlElement
            {
                Type = this.Type,
                Pid = this.Designer.Pid,
                Cid = Element.Uid.ToString(),
                Points = PointSerializer.Serialize(this.points),
                X16 = Pins,
                X17 = PinKey,
                X18 = PinCounter,
                X19 = PinNote,
                X22 = DataKey,
                X23 = DataLabel,
                X24 = DataInput,
                X25 = PinMark,
                X28 = PinCluster.ToString(CultureInfo.InvariantCulture),
                X30 = PinTextOrientation,
                X33 = LoopHelper.SerializeStyle(PinLook),
                X34 = LoopHelper.SerializeJoin(PinJoin),
            };
        }
        /// <summary>
        /// Builds the reference record other code uses for this pin. It copies the text fields and
        /// the cluster and uses points[0] as the location, so it also needs at least one point.
        /// </summary>
        public References.RefLoop GetRefLoop()
        {
            return new References.RefDataPin
            {
                PinKey = PinKey,
                PinCounter = PinCounter,
                PinNote = PinNote,
                PinDataInput = DataInput,
                PinDataKey = DataKey,
                PinDataLabel = DataLabel,
                PinMark = PinMark,
                PinCluster = PinCluster,
                Location = points[0],
            };
        }
        /// <summary>
        /// Resets the outline to a 1-unit black stroke with dash "0" and redraws it. Unique is
        /// cleared after the redraw. Before GetVisual has run, the redraw does nothing and only the
        /// stored values change.
        /// </summary>
        public void LoopSetDefault()
        {
            thickness = 1;
            this.stroke = Brushes.Black;
            dash = "0";
            this.UpdateVisual();
            Unique = 0;
        }
        /// <summary>
        /// Copies thickness, stroke and dash from a shared definition and redraws. The values live
        /// only in memory, since neither GetSql nor GetShortXml saves them.
        /// </summary>
        public void LoopSetDefinition(xDefinition loopDefinition)
        {
            this.thickness = loopDefinition.Thickness;
            this.stroke = loopDefinition.Stroke;
            this.dash = loopDefinition.Dash;
            this.UpdateVisual();
        }

        #region Specialized
        /// <summary>
        /// Outline style, read by UpdateVisual when it builds the path. These three are private and
        /// are not persisted, so each load starts from the defaults until LoopSetDefault or
        /// LoopSetDefinition runs.
        /// </summary>
        private double thickness { get; set; } = 1;
        private Brush stroke { get; set; } = Brushes.Black;
        private string dash { get; set; } = "0";

        /// <summary>
        /// Text shown in the key label and saved under X17 and "pky". A null value loaded from
        /// storage would pass through unchanged, because the loaders do not replace it with "".
        /// </summary>
        [Category("Loop")]
        public string PinKey { get; set; } = "";
        [Category("Loop")]
        public string PinCounter { get; set; } = "";
        [Category("Loop")]
        public string PinNote { get; set; } = "";
        /// <summary>
        /// Data key text. Its label always keeps the orientation's colours, because
        /// UpdateTextOrientation applies no mark to it.
        /// </summary>
        [Category("Loop")]
        public string DataKey { get; set; } = "";
        [Category("Loop")]
        public string DataLabel { get; set; } = "";
        [Category("Loop")]
        public string DataInput { get; set; } = "";

        /// <summary>
        /// Name used to look up a mark in the cache. When a mark matches, its stroke, fill and
        /// decoration override the colours of most labels. An unknown or empty name leaves the
        /// orientation's colours in place.
        /// </summary>
        [Category("Loop")]
        public string PinMark { get; set; } = "";

        /// <summary>
        /// Shown in upper case by the reference label. It is neither saved nor loaded here, so it
        /// must be set from outside after each load.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Reference { get; set; } = "";

        /// <summary>
        /// Cluster number, saved as invariant-culture text. Both loaders fall back to 0 when the
        /// stored text is not an integer. For example, "12" loads as 12 and "" loads as 0.
        /// </summary>
        [Category("Loop")]
        public int PinCluster { get; set; } = 0;
        /// <summary>
        /// Name of a text orientation in the cache. UpdateTextOrientation finds it by exact string
        /// match, and an unknown name hides the labels.
        /// </summary>
        private string PinTextOrientation { get; set; } = "";
        /// <summary>
        /// Outline shape passed to LoopHelper.GetPin. It defaults to a circle, and it is saved
        /// through LoopHelper.SerializeStyle.
        /// </summary>
        private LoopPinStyle PinLook { get; set; } = LoopPinStyle.Circle;
        /// <summary>
        /// Join setting. It is only saved and loaded here and has no effect on drawing in this
        /// class.
        /// </summary>
        private LoopJoin PinJoin { get; set; } = LoopJoin.InternalExternal;
        /// <summary>
        /// Pin code passed to LoopHelper.GetPin together with PinLook. It is saved as-is under X16
        /// and "pin", and its default is eight zero characters.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Pins { get; set; } = "00000000";

        /// <summary>
        /// Stored geometry, already shifted by the load offset. The first point anchors the visual
        /// and becomes the reference location, and the full list is what gets serialized and
        /// bounded.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<System.Windows.Point> points { get; set; } = new List<System.Windows.Point>();
        /// <summary>
        /// A separate list from the lowercase points. Nothing in this class reads or writes it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<System.Windows.Point> Points { get; set; } = new List<System.Windows.Point>();
        [Display(AutoGenerateField = false)]
        public System.Windows.Point Location { get; set; }
        /// <summary>
        /// Reset to 0 by LoopSetDefault; it is not saved.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public int Unique { get; set; } = 0;
        /// <summary>
        /// Holds the key text last written to the key label.
        /// </summary>
        private string Generated { get; set; } = "";

        /// <summary>
        /// Each label has its own canvas and text block, created with the instance. The canvas
        /// carries dock alignment and transforms, and the text block carries font, colours and the
        /// horizontal shift that implements alignment.
        /// </summary>
        private Canvas CanvasKey { get; set; } = new Canvas();
        private TextBlock TextBlockKey { get; set; } = new TextBlock();
        private Canvas CanvasCounter { get; set; } = new Canvas();
        private TextBlock TextBlockCounter { get; set; } = new TextBlock();
        private Canvas CanvasNote { get; set; } = new Canvas();
        private TextBlock TextBlockNote { get; set; } = new TextBlock();
        private Canvas CanvasDataInput { get; set; } = new Canvas();
        private TextBlock TextBlockDataInput { get; set; } = new TextBlock();
        private Canvas CanvasDataKey { get; set; } = new Canvas();
        private TextBlock TextBlockDataKey { get; set; } = new TextBlock();
        private Canvas CanvasDataLabel { get; set; } = new Canvas();
        private TextBlock TextBlockDataLabel { get; set; } = new TextBlock();
        private Canvas CanvasReference { get; set; } = new Canvas();
        private TextBlock TextBlockReference { get; set; } = new TextBlock();
        #endregion
        /// <summary>
        /// Leaves Designer, Element and points unset, so GetVisual, GetSql and GetRefLoop need
        /// those filled in before they run.
        /// </summary>
        public cxDataPin()
        {
        }
        /// <summary>
        /// Loads from a stored SqlElement row, shifting every point by the given offset.
        /// </summary>
        public cxDataPin(Designer designer, IElement xml, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeFromSql(designer, xml, sql, offsetX, offsetY);
        }
        /// <summary>
        /// Loads from a short xPin element, shifting every point by the given offset.
        /// </summary>
        public cxDataPin(Designer designer, IElement element, XElement xml, double offsetX, double offsetY)
        {
            SetShortXml(designer, element, xml, offsetX, offsetY);
        }

        /// <summary>
        /// Restores all persisted fields from a row, in the same column mapping GetSql writes. The
        /// offset is added after deserialization, so (10, 20) with offsetX 5 and offsetY -3 becomes
        /// (15, 17). A non-empty Cid that is not a valid Guid makes the Guid constructor throw
        /// FormatException.
        /// </summary>
        private void InitializeFromSql(Designer designer, IElement xml, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Element = xml;
            
            // Only the exact empty string maps to Guid.Empty. Any other text must parse as a Guid.
            Cid = sql.Cid == "" ? Guid.Empty : new Guid(sql.Cid);
            points = PointSerializer.Deserialize(sql.Points);
            for (int i = 0; i < points.Count; i++) points[i] = new System.Windows.Point(points[i].X + offsetX, points[i].Y + offsetY);
            Pins = sql.X16;
            PinKey = sql.X17;
            PinCounter = sql.X18;
            PinNote = sql.X19;
            DataKey = sql.X22;
            DataLabel = sql.X23;
            DataInput = sql.X24;
            PinMark = sql.X25;

            // Falls back to 0 instead of throwing on empty or non-numeric text.
            PinCluster = int.TryParse(sql.X28, out int v) ? v : 0;
            PinTextOrientation = sql.X30;
            PinLook = LoopHelper.DeserializeStyle(sql.X33);
            PinJoin = LoopHelper.DeserializeJoin(sql.X34);
        }

        /// <summary>
        /// Writes the compact xPin form with short attribute names. Type, Cid and the outline style
        /// are not included, and SetShortXml expects exactly these attribute names.
        /// </summary>
        public XElement GetShortXml()
        {
            XElement xground = new XElement("xPin");
            xground.Add(new XAttribute("pts", PointSerializer.Serialize(this.points)));

            xground.Add(new XAttribute("pin", Pins));
            xground.Add(new XAttribute("pky", PinKey));
            xground.Add(new XAttribute("pct", PinCounter));
            xground.Add(new XAttribute("pnt", PinNote));
            xground.Add(new XAttribute("dky", DataKey));
            xground.Add(new XAttribute("dlb", DataLabel));
            xground.Add(new XAttribute("din", DataInput));
            xground.Add(new XAttribute("pmk", PinMark));

            // Invariant culture keeps the number free of culture-specific formatting, so it reads
            // back the same on any machine.
            xground.Add(new XAttribute("pcl", PinCluster.ToString(CultureInfo.InvariantCulture)));
            xground.Add(new XAttribute("pto", PinTextOrientation));
            xground.Add(new XAttribute("plk", LoopHelper.SerializeStyle(PinLook)));
            xground.Add(new XAttribute("pjn", LoopHelper.SerializeJoin(PinJoin)));

            return xground;
        }

        /// <summary>
        /// Mirror of GetShortXml. Every attribute it writes must be present, because Attribute
        /// returns null for a missing name and reading .Value on null throws. The offset is applied
        /// last, which gives the same result as applying it right after deserialization.
        /// </summary>
        public void SetShortXml(Designer designer, IElement element, XElement xml, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Element = element;
            
            this.Type = xType.xDataPin;
            this.points = PointSerializer.Deserialize(xml.Attribute("pts").Value);
            Pins = xml.Attribute("pin").Value;
            PinKey = xml.Attribute("pky").Value;
            PinCounter = xml.Attribute("pct").Value;
            PinNote = xml.Attribute("pnt").Value;
            DataKey = xml.Attribute("dky").Value;
            DataLabel = xml.Attribute("dlb").Value;
            DataInput = xml.Attribute("din").Value;
            PinMark = xml.Attribute("pmk").Value;

            // Same rule as the SQL path: a cluster value that is not an integer becomes 0.
            PinCluster = int.TryParse(xml.Attribute("pcl").Value, out int cl) ? cl : 0;
            PinTextOrientation = xml.Attribute("pto").Value;
            PinLook = LoopHelper.DeserializeStyle(xml.Attribute("plk").Value);
            PinJoin = LoopHelper.DeserializeJoin(xml.Attribute("pjn").Value);
            
            // Moves every point into the caller's coordinate space, for example when an element is
            // placed at an offset from where it was saved.
            for (int i = 0; i < this.points.Count; i++) this.points[i] = new System.Windows.Point(this.points[i].X + offsetX, this.points[i].Y + offsetY);
        }

        /// <summary>
        /// Restyles and places the seven labels from the text orientation named by
        /// PinTextOrientation. If no orientation matches, or the match is not a TorDataPin, the
        /// else branch below hides the listed canvases. Each visible label follows the same steps:
        /// apply the font, measure and arrange to get ActualWidth, apply mark colours where used,
        /// dock the canvas, set the transforms, and shift the text block for alignment.
        /// </summary>
        private void UpdateTextOrientation()
        {
            // Get parameters for orientation
            References.TorDataPin tor = G_CacheResources.G.xItemResourceTextOrientations.Orientations.FirstOrDefault(x => x.Name == PinTextOrientation) as References.TorDataPin;
            // The "as" cast makes tor null both when the name is missing and when the found
            // orientation is another kind, so both cases take the else branch.
            if (tor != null)
            {
                // Looked up once and shared by the labels that apply it. A null result keeps the
                // orientation's own colours.
                var markReference = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == this.PinMark);
                // KEY
                Generated = PinKey;
                // Every property is set on each call, including Opacity and TextDecorations, so
                // styling from an earlier orientation or mark cannot carry over.
                if (tor.KeyVisible)
                {
                    TextBlockKey.Background = tor.KeyFontBackground;
                    TextBlockKey.Opacity = 1.0;
                    TextBlockKey.Foreground = tor.KeyFontColor;
                    TextBlockKey.FontSize = tor.KeyFontSize;
                    TextBlockKey.FontFamily = tor.KeyFontFamily;
                    TextBlockKey.FontStyle = tor.KeyFontStyle;
                    TextBlockKey.FontStretch = tor.KeyFontStretch;
                    TextBlockKey.FontWeight = tor.KeyFontWeight;
                    TextBlockKey.Text = Generated;
                    TextBlockKey.TextWrapping = TextWrapping.NoWrap;
                    TextBlockKey.TextDecorations = null;
                    // Measuring with unlimited space and arranging at the desired size fills
                    // ActualWidth right away. The alignment switch below needs that width before
                    // the normal layout pass has run.
                    TextBlockKey.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockKey.Arrange(new Rect(TextBlockKey.DesiredSize));
                    // The mark is applied after measuring and replaces the orientation's
                    // foreground and background. The decoration is reset to null just above, so it
                    // stays only when a mark supplies it.
                    if (markReference != null)
                    {
                        TextBlockKey.Foreground = markReference.Stroke;
                        TextBlockKey.Background = markReference.Fill;
                        TextBlockKey.TextDecorations = Helper.TextDecorationConverter.Convert(markReference.Decoration);
                    }
                    // The dock value picks where the canvas sits inside the Grid cell, and the
                    // text is then positioned relative to that spot.
                    CanvasKey.VerticalAlignment = AdjustPositionHelper.Vertical(tor.KeyDock);
                    CanvasKey.HorizontalAlignment = AdjustPositionHelper.Horizontal(tor.KeyDock);
                    // The transform group applies its children in order: translate first, then
                    // rotate about the canvas centre set by RenderTransformOrigin. Because of that
                    // order, the offset is turned along with the text instead of staying on the
                    // screen axes.
                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = tor.KeyOffsetX;
                    translateTransform.Y = tor.KeyOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = tor.KeyRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translateTransform);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasKey.RenderTransform = transformGroup;
                    CanvasKey.RenderTransformOrigin = new Point(0.5, 0.5);
                    // Alignment is done by shifting the text block relative to the canvas origin.
                    // For a text 40 units wide, Left places it at -40 so it ends at the anchor,
                    // Center at -20 so it straddles the anchor, and Right or any other value at 0
                    // so it starts there.
                    switch (tor.KeyFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockKey, -TextBlockKey.ActualWidth);
                            break;
                        case TextAlignment.Right:
                            Canvas.SetLeft(TextBlockKey, 0);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockKey, -TextBlockKey.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockKey, 0);
                            break;
                    }
                    // Hidden rather than Collapsed keeps the canvas in layout when a label is
                    // turned off.
                    TextBlockKey.UpdateLayout();
                    CanvasKey.Visibility = Visibility.Visible;
                }
                else CanvasKey.Visibility = Visibility.Hidden;

                // COUNTER
                if (tor.CounterVisible)
                {
                    // Counter label, built the same way as the key, with PinCounter as text and
                    // the counter's own dock, offset, rotation and alignment.
                    TextBlockCounter.Background = tor.CounterFontBackground;
                    TextBlockCounter.Opacity = 1.0;
                    TextBlockCounter.Foreground = tor.CounterFontColor;
                    TextBlockCounter.FontSize = tor.CounterFontSize;
                    TextBlockCounter.FontFamily = tor.CounterFontFamily;
                    TextBlockCounter.FontStyle = tor.CounterFontStyle;
                    TextBlockCounter.FontStretch = tor.CounterFontStretch;
                    TextBlockCounter.FontWeight = tor.CounterFontWeight;
                    TextBlockCounter.Text = PinCounter;
                    TextBlockCounter.TextWrapping = TextWrapping.NoWrap;
                    TextBlockCounter.TextDecorations = null;
                    // The width measured here drives the counter's alignment shift below.
                    TextBlockCounter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockCounter.Arrange(new Rect(TextBlockCounter.DesiredSize));
                    if (markReference != null)
                    {
                        TextBlockCounter.Foreground = markReference.Stroke;
                        TextBlockCounter.Background = markReference.Fill;
                        TextBlockCounter.TextDecorations = Helper.TextDecorationConverter.Convert(markReference.Decoration);
                    }
                    CanvasCounter.VerticalAlignment = Helper.AdjustPositionHelper.Vertical(tor.CounterDock);
                    CanvasCounter.HorizontalAlignment = Helper.AdjustPositionHelper.Horizontal(tor.CounterDock);
                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = tor.CounterOffsetX;
                    translateTransform.Y = tor.CounterOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = tor.CounterRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translateTransform);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasCounter.RenderTransform = transformGroup;
                    CanvasCounter.RenderTransformOrigin = new Point(0.5, 0.5);
                    switch (tor.CounterFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockCounter, -TextBlockCounter.ActualWidth);
                            break;
                        case TextAlignment.Right:
                            Canvas.SetLeft(TextBlockCounter, 0);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockCounter, -TextBlockCounter.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockCounter, 0);
                            break;
                    }
                    TextBlockCounter.UpdateLayout();
                    CanvasCounter.Visibility = Visibility.Visible;
                }
                else CanvasCounter.Visibility = Visibility.Hidden;

                // NOTE
                if (tor.NoteVisible)
                {
                    // Note label, same steps as the key, showing PinNote with mark colours applied
                    // when a mark matches.
                    TextBlockNote.Background = tor.NoteFontBackground;
                    TextBlockNote.Opacity = 1.0;
                    TextBlockNote.Foreground = tor.NoteFontColor;
                    TextBlockNote.FontSize = tor.NoteFontSize;
                    TextBlockNote.FontFamily = tor.NoteFontFamily;
                    TextBlockNote.FontStyle = tor.NoteFontStyle;
                    TextBlockNote.FontStretch = tor.NoteFontStretch;
                    TextBlockNote.FontWeight = tor.NoteFontWeight;
                    TextBlockNote.Text = PinNote;
                    TextBlockNote.TextWrapping = TextWrapping.NoWrap;
                    TextBlockNote.TextDecorations =null;
                    // The width measured here drives the note's alignment shift below.
                    TextBlockNote.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockNote.Arrange(new Rect(TextBlockNote.DesiredSize));
                    if (markReference != null)
                    {
                        TextBlockNote.Foreground = markReference.Stroke;
                        TextBlockNote.Background = markReference.Fill;
                        TextBlockNote.TextDecorations = Helper.TextDecorationConverter.Convert(markReference.Decoration);
                    }
                    CanvasNote.VerticalAlignment = Helper.AdjustPositionHelper.Vertical(tor.NoteDock);
                    CanvasNote.HorizontalAlignment = Helper.AdjustPositionHelper.Horizontal(tor.NoteDock);
                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = tor.NoteOffsetX;
                    translateTransform.Y = tor.NoteOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = tor.NoteRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translateTransform);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasNote.RenderTransform = transformGroup;
                    CanvasNote.RenderTransformOrigin = new Point(0.5, 0.5);
                    switch (tor.NoteFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockNote, -TextBlockNote.ActualWidth);
                            break;
                        case TextAlignment.Right:
                            Canvas.SetLeft(TextBlockNote, 0);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockNote, -TextBlockNote.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockNote, 0);
                            break;
                    }
                    TextBlockNote.UpdateLayout();
                    CanvasNote.Visibility = Visibility.Visible;
                }
                else CanvasNote.Visibility = Visibility.Hidden;

                // DataKey
                if (tor.DataKeyVisible)
                {
                    // Data key label. Unlike the key, counter, note, data label and data input, it
                    // never takes mark colours or decoration and always keeps the orientation's
                    // own styling.
                    TextBlockDataKey.Background = tor.DataKeyFontBackground;
                    TextBlockDataKey.Opacity = 1.0;
                    TextBlockDataKey.Foreground = tor.DataKeyFontColor;
                    TextBlockDataKey.FontSize = tor.DataKeyFontSize;
                    TextBlockDataKey.FontFamily = tor.DataKeyFontFamily;
                    TextBlockDataKey.FontStyle = tor.DataKeyFontStyle;
                    TextBlockDataKey.FontStretch = tor.DataKeyFontStretch;
                    TextBlockDataKey.FontWeight = tor.DataKeyFontWeight;
                    TextBlockDataKey.Text = DataKey;
                    TextBlockDataKey.TextWrapping = TextWrapping.NoWrap;
                    TextBlockDataKey.TextDecorations= null;
                    // The width measured here drives the data key's alignment shift below.
                    TextBlockDataKey.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockDataKey.Arrange(new Rect(TextBlockDataKey.DesiredSize));
                    CanvasDataKey.VerticalAlignment = Helper.AdjustPositionHelper.Vertical(tor.DataKeyDock);
                    CanvasDataKey.HorizontalAlignment = Helper.AdjustPositionHelper.Horizontal(tor.DataKeyDock);
                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = tor.DataKeyOffsetX;
                    translateTransform.Y = tor.DataKeyOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = tor.DataKeyRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translateTransform);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasDataKey.RenderTransform = transformGroup;
                    CanvasDataKey.RenderTransformOrigin = new Point(0.5, 0.5);
                    switch (tor.DataKeyFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockDataKey, -TextBlockDataKey.ActualWidth);
                            break;
                        case TextAlignment.Right:
                            Canvas.SetLeft(TextBlockDataKey, 0);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockDataKey, -TextBlockDataKey.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockDataKey, 0);
                            break;
                    }
                    TextBlockDataKey.UpdateLayout();
                    CanvasDataKey.Visibility = Visibility.Visible;
                }
                else CanvasDataKey.Visibility = Visibility.Hidden;

                // DataLabel
                if (tor.DataLabelVisible)
                {
                    // Data label, same steps as the key, showing DataLabel with mark colours
                    // applied when a mark matches.
                    TextBlockDataLabel.Background = tor.DataLabelFontBackground;
                    TextBlockDataLabel.Opacity = 1.0;
                    TextBlockDataLabel.Foreground = tor.DataLabelFontColor;
                    TextBlockDataLabel.FontSize = tor.DataLabelFontSize;
                    TextBlockDataLabel.FontFamily = tor.DataLabelFontFamily;
                    TextBlockDataLabel.FontStyle = tor.DataLabelFontStyle;
                    TextBlockDataLabel.FontStretch = tor.DataLabelFontStretch;
                    TextBlockDataLabel.FontWeight = tor.DataLabelFontWeight;
                    TextBlockDataLabel.Text = DataLabel;
                    TextBlockDataLabel.TextWrapping = TextWrapping.NoWrap;
                    TextBlockDataLabel.TextDecorations = null;
                    // The width measured here drives the data label's alignment shift below.
                    TextBlockDataLabel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockDataLabel.Arrange(new Rect(TextBlockDataLabel.DesiredSize));
                    if (markReference != null)
                    {
                        TextBlockDataLabel.Foreground = markReference.Stroke;
                        TextBlockDataLabel.Background = markReference.Fill;
                        TextBlockDataLabel.TextDecorations = Helper.TextDecorationConverter.Convert(markReference.Decoration);
                    }
                    CanvasDataLabel.VerticalAlignment = Helper.AdjustPositionHelper.Vertical(tor.DataLabelDock);
                    CanvasDataLabel.HorizontalAlignment = Helper.AdjustPositionHelper.Horizontal(tor.DataLabelDock);
                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = tor.DataLabelOffsetX;
                    translateTransform.Y = tor.DataLabelOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = tor.DataLabelRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translateTransform);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasDataLabel.RenderTransform = transformGroup;
                    CanvasDataLabel.RenderTransformOrigin = new Point(0.5, 0.5);
                    switch (tor.DataLabelFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockDataLabel, -TextBlockDataLabel.ActualWidth);
                            break;
                        case TextAlignment.Right:
                            Canvas.SetLeft(TextBlockDataLabel, 0);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockDataLabel, -TextBlockDataLabel.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockDataLabel, 0);
                            break;
                    }
                    TextBlockDataLabel.UpdateLayout();
                    CanvasDataLabel.Visibility = Visibility.Visible;

                }
                else CanvasDataLabel.Visibility = Visibility.Hidden;

                // DataInput
                if (tor.DataInputVisible)
                {
                    // Data input label, same steps as the key, showing DataInput with mark colours
                    // applied when a mark matches.
                    TextBlockDataInput.Background = tor.DataInputFontBackground;
                    TextBlockDataInput.Opacity = 1.0;
                    TextBlockDataInput.Foreground = tor.DataInputFontColor;
                    TextBlockDataInput.FontSize = tor.DataInputFontSize;
                    TextBlockDataInput.FontFamily = tor.DataInputFontFamily;
                    TextBlockDataInput.FontStyle = tor.DataInputFontStyle;
                    TextBlockDataInput.FontStretch = tor.DataInputFontStretch;
                    TextBlockDataInput.FontWeight = tor.DataInputFontWeight;
                    TextBlockDataInput.Text = DataInput;
                    TextBlockDataInput.TextWrapping = TextWrapping.NoWrap;
                    TextBlockDataInput.TextDecorations = null;
                    // The width measured here drives the data input's alignment shift below.
                    TextBlockDataInput.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockDataInput.Arrange(new Rect(TextBlockDataInput.DesiredSize));
                    if (markReference != null)
                    {
                        TextBlockDataInput.Foreground = markReference.Stroke;
                        TextBlockDataInput.Background = markReference.Fill;
                        TextBlockDataInput.TextDecorations = Helper.TextDecorationConverter.Convert(markReference.Decoration);
                    }
                    CanvasDataInput.VerticalAlignment = Helper.AdjustPositionHelper.Vertical(tor.DataInputDock);
                    CanvasDataInput.HorizontalAlignment = Helper.AdjustPositionHelper.Horizontal(tor.DataInputDock);
                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = tor.DataInputOffsetX;
                    translateTransform.Y = tor.DataInputOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = tor.DataInputRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translateTransform);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasDataInput.RenderTransform = transformGroup;
                    CanvasDataInput.RenderTransformOrigin = new Point(0.5, 0.5);
                    switch (tor.DataInputFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockDataInput, -TextBlockDataInput.ActualWidth);
                            break;
                        case TextAlignment.Right:
                            Canvas.SetLeft(TextBlockDataInput, 0);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockDataInput, -TextBlockDataInput.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockDataInput, 0);
                            break;
                    }
                    TextBlockDataInput.UpdateLayout();
                    CanvasDataInput.Visibility = Visibility.Visible;
                }
                else CanvasDataInput.Visibility = Visibility.Hidden;

                // Reference
                if (tor.ReferenceVisible)
                {
                    // Reference label. Its text is the Reference property in upper case, it never
                    // takes mark colours, and it does not reset TextDecorations. An empty
                    // Reference gives a zero-width block, so every alignment case places it at 0.
                    TextBlockReference.Background = tor.ReferenceFontBackground;
                    TextBlockReference.Opacity = 1.0;
                    TextBlockReference.Foreground = tor.ReferenceFontColor;
                    TextBlockReference.FontSize = tor.ReferenceFontSize;
                    TextBlockReference.FontFamily = tor.ReferenceFontFamily;
                    TextBlockReference.FontStyle = tor.ReferenceFontStyle;
                    TextBlockReference.FontStretch = tor.ReferenceFontStretch;
                    TextBlockReference.FontWeight = tor.ReferenceFontWeight;
                    // ToUpper uses the current culture's casing rules, so the same text can
                    // upper-case differently on different machines.
                    TextBlockReference.Text = Reference.ToUpper();
                    TextBlockReference.TextWrapping =TextWrapping.NoWrap;
                    // The width measured here drives the reference label's alignment shift below.
                    TextBlockReference.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockReference.Arrange(new Rect(TextBlockReference.DesiredSize));
                    CanvasReference.VerticalAlignment = Helper.AdjustPositionHelper.Vertical(tor.ReferenceDock);
                    CanvasReference.HorizontalAlignment = Helper.AdjustPositionHelper.Horizontal(tor.ReferenceDock);
                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = tor.ReferenceOffsetX;
                    translateTransform.Y = tor.ReferenceOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = tor.ReferenceRotation;
                    TransformGroup transformGroup = new TransformGroup();
                    transformGroup.Children.Add(translateTransform);
                    transformGroup.Children.Add(rotateTransform);
                    CanvasReference.RenderTransform = transformGroup;
                    CanvasReference.RenderTransformOrigin = new Point(0.5, 0.5);
                    switch (tor.ReferenceFontAlign)
                    {
                        case TextAlignment.Left:
                            Canvas.SetLeft(TextBlockReference, -TextBlockReference.ActualWidth);
                            break;
                        case TextAlignment.Right:
                            Canvas.SetLeft(TextBlockReference, 0);
                            break;
                        case TextAlignment.Center:
                            Canvas.SetLeft(TextBlockReference, -TextBlockReference.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockReference, 0);
                            break;
                    }
                    TextBlockReference.UpdateLayout();
                    CanvasReference.Visibility = Visibility.Visible;
                }
                else CanvasReference.Visibility = Visibility.Hidden;
            }
            else
            {
                // No usable orientation was found, so the listed canvases are hidden together
                // instead of keeping stale styling from an earlier orientation.
                CanvasKey.Visibility = Visibility.Hidden;
                CanvasCounter.Visibility = Visibility.Hidden;
                CanvasDataKey.Visibility = Visibility.Hidden;
                CanvasDataLabel.Visibility = Visibility.Hidden;
                CanvasDataInput.Visibility = Visibility.Hidden;
                CanvasReference.Visibility = Visibility.Hidden;
            }
        }
    }
}
