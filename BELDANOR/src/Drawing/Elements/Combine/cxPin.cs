/*
 * Represents one pin of a loop drawing: it loads its points and pin texts from an SqlElement or a
 * compact XML element, adds the given offsets to every point, and writes them back through GetSql,
 * GetXml or GetShortXml. GetVisual builds a Grid placed at the first point; the Grid holds a
 * Canvas with the pin path from LoopHelper.GetPin and four label canvases for key, counter,
 * voltage and note. UpdateTextOrientation styles and places those labels from a cached
 * text-orientation entry and an optional mark, and picks the key text according to PinJoin.
 * Designer, Element and points are set by the two loading methods the constructors call, and
 * GetSql, GetRefLoop, GetBounds and the label code depend on them.
 */
using BELDANOR.Helper;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Sql;
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Propertygrid;
using BELDANOR.Cache;
using System.ComponentModel;

namespace BELDANOR.Drawing.Elements.Combine
{
    [Editor("Mark", typeof(CustomDropDownEditor))]
    public class cxPin : ICombine
    {
        /// <summary>
        /// Owning designer: GetSql and GetRefLoop read its Pid and UpdateTextOrientation reads its
        /// PageReference, so it must be set before those run.
        /// </summary>
        private Designer Designer = null;
        /// <summary>
        /// Parent element; GetSql writes its Uid as the row's Cid, not this pin's own Cid property.
        /// </summary>
        private IElement Element = null;
        /// <summary>
        /// Cluster number, stored as invariant-culture text in X28 and in the pcl attribute; text
        /// that does not parse on load becomes 0.
        /// </summary>
        [Category("Loop")] public int PinCluster { get; set; } = 0;
        /// <summary>
        /// Filled only by InitializeFromSql, where empty text gives Guid.Empty; the XML path leaves
        /// it at its default.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] public System.Guid Cid { get; set; } = System.Guid.Empty;
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] public xType Type { get; set; } = xType.xPin;
        /// <summary>
        /// thickness and stroke feed the pin path in UpdateVisual; LoopSetDefault and
        /// LoopSetDefinition change them and redraw.
        /// </summary>
        private double thickness { get; set; } = 1;
        private Brush stroke { get; set; } = Brushes.Black;
        /// <summary>
        /// Set together with thickness and stroke by LoopSetDefault and LoopSetDefinition.
        /// </summary>
        private string dash { get; set; } = "0";
        /// <summary>
        /// Entered key text; the key label shows it only when PinJoin is External or Component,
        /// otherwise it shows a generated key.
        /// </summary>
        [Category("Loop")] public string PinKey { get; set; } = "";
        [Category("Loop")] public string PinCounter { get; set; } = "";
        [Category("Loop")] public string PinVoltage { get; set; } = "";
        [Category("Loop")] public string PinNote { get; set; } = "";
        [Category("Loop")] public string PinMark { get; set; } = "";
        /// <summary>
        /// Name of the text-orientation entry looked up in UpdateTextOrientation; a name with no
        /// match hides all four labels.
        /// </summary>
        private string PinTextOrientation { get; set; } = "";
        /// <summary>
        /// Shape passed with Pins to LoopHelper.GetPin to build the pin path.
        /// </summary>
        private LoopPinStyle PinLook { get; set; } = LoopPinStyle.Circle;
        /// <summary>
        /// Decides how UpdateTextOrientation computes the key label text.
        /// </summary>
        private LoopJoin PinJoin { get; set; } = LoopJoin.InternalExternal;
        /// <summary>
        /// Key text last computed by UpdateTextOrientation.
        /// </summary>
        private string Generated { get; set; } = "";
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] public System.Windows.Point Location { get; set; }
        /// <summary>
        /// Passed unchanged to LoopHelper.GetPin and stored in X16 and the pin attribute.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] public string Pins { get; set; } = "00000000";
        /// <summary>
        /// Pin coordinates with the load offsets already added; element 0 anchors the visual and
        /// GetRefLoop, so the list must not be empty there.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] public List<Point> points { get; set; } = new List<Point>();
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] public List<Point> Points { get; set; } = new List<Point>();
        /// <summary>
        /// Reset to 0 by LoopSetDefault; LoopSetDefinition leaves it unchanged.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] public int Unique { get; set; } = 0;
        /// <summary>
        /// Each label has its own Canvas holding one TextBlock: the canvas carries the dock
        /// alignment and the transform, and the TextBlock carries the font and its horizontal
        /// shift. They exist from construction but join the Grid only in GetVisual.
        /// </summary>
        private Canvas CanvasKey { get; set; } = new Canvas();
        private TextBlock TextBlockKey { get; set; } = new TextBlock();
        private Canvas CanvasCounter { get; set; } = new Canvas();
        private TextBlock TextBlockCounter { get; set; } = new TextBlock();
        private Canvas CanvasVoltage { get; set; } = new Canvas();
        private TextBlock TextBlockVoltage { get; set; } = new TextBlock();
        private Canvas CanvasNote { get; set; } = new Canvas();
        private TextBlock TextBlockNote { get; set; } = new TextBlock();

        /// <summary>
        /// Loads from a database row and adds offsetX and offsetY to every point.
        /// </summary>
        public cxPin(Designer designer, IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeFromSql(designer, element, sql, offsetX, offsetY);
        }

        /// <summary>
        /// Loads from the compact XML written by GetShortXml and adds the same point offsets.
        /// </summary>
        public cxPin(Designer designer, IElement element, XElement xml, double offsetX, double offsetY)
        {
            SetShortXml(designer, element, xml, offsetX, offsetY);
        }

        #region Visual:
        /// <summary>
        /// Grid handed out after GetVisual; null until then.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] public UIElement Visual { get; set; } = null;
        /// <summary>
        /// Grid and Canvas are built lazily in GetVisual and reused on later calls, so children are
        /// added to the Grid only once.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] private Grid Grid { get; set; } = null;
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)] private Canvas Canvas { get; set; } = null;

        /// <summary>
        /// Builds or refreshes the visual. The first call creates the path Canvas and the Grid with
        /// the path canvas first and the four label canvases after it; later calls reuse them. It
        /// then redraws the path, restyles the labels and places the Grid at points[0], which
        /// throws on an empty point list.
        /// </summary>
        public void GetVisual()
        {
            if(Canvas == null)
            {
                Canvas = new Canvas();
                Canvas.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                Canvas.Margin = new Thickness(0, 0, 0, 0);
                Canvas.SnapsToDevicePixels = false;
            }

            if (Grid == null)
            {
                Grid = new Grid();
                Grid.Children.Add(Canvas);

                // Children added later are drawn over earlier ones, so the labels appear on top of
                // the pin path.
                Grid.Children.Add(CanvasKey);
                CanvasKey.Children.Add(TextBlockKey);

                Grid.Children.Add(CanvasCounter);
                CanvasCounter.Children.Add(TextBlockCounter);

                Grid.Children.Add(CanvasVoltage);
                CanvasVoltage.Children.Add(TextBlockVoltage);

                Grid.Children.Add(CanvasNote);
                CanvasNote.Children.Add(TextBlockNote);
            }

            // UpdateVisual needs the Canvas created above; without it the call does nothing.
            UpdateVisual();
            UpdateTextOrientation();
            Canvas.SetLeft(Grid, points[0].X);
            Canvas.SetTop(Grid, points[0].Y);
            // Clears any render transform so the Grid sits exactly at the first point.
            Grid.RenderTransform = Transform.Identity;
            Visual = Grid;
        }

        /// <summary>
        /// Replaces the pin path with a fresh one from LoopHelper.GetPin, using the current style,
        /// thickness and stroke. Before GetVisual has created the Canvas this does nothing, so
        /// style changes made earlier appear on the first GetVisual.
        /// </summary>
        public void UpdateVisual()
        {
            if (Canvas != null)
            {
                // Clearing first keeps exactly one path in the canvas however often this runs.
                Canvas.Children.Clear();
                Path path = new Path();
                path = LoopHelper.GetPin(PinLook, Pins);
                path.StrokeThickness = thickness;
                path.Stroke = stroke;
                path.StrokeEndLineCap = PenLineCap.Round;
                path.StrokeLineJoin = PenLineJoin.Round;
                path.StrokeStartLineCap = PenLineCap.Round;
                // A transparent rather than null fill keeps the inside of the shape hit-testable
                // in WPF.
                path.Fill = Brushes.Transparent;
                Canvas.Children.Add(path);
            }
        }

        /// <summary>
        /// Axis-aligned box around all points. For example, (10,20) and (30,5) give left 10, top 5,
        /// right 30 and bottom 20, so the Rect is at (10,5) with size 20 by 15. Min and Max throw
        /// on an empty list.
        /// </summary>
        public Rect GetBounds()
        {
            double left = points.Min(p => p.X);
            double top = points.Min(p => p.Y);
            double right = points.Max(p => p.X);
            double bottom = points.Max(p => p.Y);
            return new Rect(new Point(left, top), new Point(right, bottom));
        }

        #endregion

        #region XML:

        /// <summary>
        /// Full XML form built from GetSql's row; unlike GetShortXml it also carries Type, Pid and
        /// Cid.
        /// </summary>
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        #endregion

        #region SQL:
        /// <summary>
        /// Maps the pin into a database row whose X fields match those InitializeFromSql reads
        /// back. Points are written with the load offsets already added, so loading with offsets
        /// and then saving keeps the shifted positions.
        /// </summary>
        public SqlElement GetSql()
        {
            SqlElement sql = new SqlElement();
            sql.Type = Type;
            sql.Pid = Designer.Pid;
            sql.Cid = Element.Uid.ToString();
            sql.Points = PointSerializer.Serialize(points);
            sql.X16 = Pins;
            sql.X17 = PinKey;
            sql.X18 = PinCounter;
            sql.X19 = PinVoltage;
            sql.X20 = PinNote;
            sql.X25 = PinMark;
            // Invariant culture keeps the number free of culture-specific formatting.
            sql.X28 = PinCluster.ToString(CultureInfo.InvariantCulture);
            sql.X30 = PinTextOrientation;
            sql.X33 = LoopHelper.SerializeStyle(PinLook);
            sql.X34 = LoopHelper.SerializeJoin(PinJoin);
            return sql;
        }

        #endregion

        /// <summary>
        /// Snapshot of the pin texts, cluster and first point; needs Designer and a non-empty point
        /// list.
        /// </summary>
        public RefLoop GetRefLoop()
        {
            RefPin refPin = new RefPin();
            refPin.Pid = Designer.Pid;
            refPin.PinKey = PinKey;
            refPin.PinCounter = PinCounter;
            refPin.PinVoltage = PinVoltage;
            refPin.PinNote = PinNote;
            refPin.PinMark = PinMark;
            refPin.PinCluster = PinCluster;
            refPin.Location = points[0];
            return refPin;
        }

        /// <summary>
        /// Returns the pin to a black stroke, thickness 1 and dash "0", redraws it and clears
        /// Unique.
        /// </summary>
        public void LoopSetDefault()
        {
            thickness = 1;
            stroke = Brushes.Black;
            dash = "0";
            UpdateVisual();
            Unique = 0;
        }

        /// <summary>
        /// Takes thickness, stroke and dash from a loop definition and redraws; Unique is not
        /// touched.
        /// </summary>
        public void LoopSetDefinition(xDefinition loopDefinition)
        {
            thickness = loopDefinition.Thickness;
            stroke = loopDefinition.Stroke;
            dash = loopDefinition.Dash;
            UpdateVisual();
        }

        /// <summary>
        /// Reads the row written by GetSql; Type is not read and keeps its default.
        /// </summary>
        private void InitializeFromSql(Designer designer,IElement element, SqlElement sql, double offsetX, double offsetY)
        {
            Designer = designer;
            Element = element;
            // Empty text means no Cid; any other value must parse as a Guid, or the Guid
            // constructor throws.
            Cid = sql.Cid == "" ? Guid.Empty : new Guid(sql.Cid);
            points = PointSerializer.Deserialize(sql.Points);
            // Shifts every stored point by the offsets; for example, (5,5) with offsets 100 and 0
            // becomes (105,5).
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new System.Windows.Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
            Pins = sql.X16;
            PinKey = sql.X17;
            PinCounter = sql.X18;
            PinVoltage = sql.X19;
            PinNote = sql.X20;
            PinMark = sql.X25;
            // Text that is not an integer, such as an empty string, gives cluster 0.
            PinCluster = int.TryParse(sql.X28, out int c) ? c : 0;
            PinTextOrientation = sql.X30;
            PinLook = LoopHelper.DeserializeStyle(sql.X33);
            PinJoin = LoopHelper.DeserializeJoin(sql.X34);
        }

        #region XML:
        /// <summary>
        /// Compact XML with short attribute names, read back by SetShortXml. Null strings are
        /// written as empty, so every attribute is always present; Type, Pid and Cid are left out.
        /// </summary>
        public XElement GetShortXml()
        {
            XElement loop = new XElement("xPin");
            loop.Add(new XAttribute("pts", PointSerializer.Serialize(points)));
            loop.Add(new XAttribute("pin", Pins ?? string.Empty));
            loop.Add(new XAttribute("pky", PinKey ?? string.Empty));
            loop.Add(new XAttribute("pct", PinCounter ?? string.Empty));
            loop.Add(new XAttribute("pvl", PinVoltage ?? string.Empty));
            loop.Add(new XAttribute("pnt", PinNote ?? string.Empty));
            loop.Add(new XAttribute("pmk", PinMark ?? string.Empty));
            loop.Add(new XAttribute("pcl", PinCluster.ToString(CultureInfo.InvariantCulture)));
            loop.Add(new XAttribute("pto", PinTextOrientation ?? string.Empty));
            loop.Add(new XAttribute("plk", LoopHelper.SerializeStyle(PinLook)));
            loop.Add(new XAttribute("pjn", LoopHelper.SerializeJoin(PinJoin)));
            return loop;
        }

        /// <summary>
        /// Reads every attribute written by GetShortXml; for a missing one, Attribute returns null
        /// and the Value access throws. Offsets are added after all texts are read, as in the SQL
        /// path.
        /// </summary>
        public void SetShortXml(Designer designer, IElement element, XElement xml, double offsetX, double offsetY)
        {
            Designer = designer;
            Element = element;
            Type = xType.xPin;
            points = PointSerializer.Deserialize(xml.Attribute("pts").Value);
            Pins = xml.Attribute("pin").Value;
            PinKey = xml.Attribute("pky").Value;
            PinCounter = xml.Attribute("pct").Value;
            PinVoltage = xml.Attribute("pvl").Value;
            PinNote = xml.Attribute("pnt").Value;
            PinMark = xml.Attribute("pmk").Value;
            PinCluster = int.TryParse(xml.Attribute("pcl").Value, out int c) ? c : 0;
            PinTextOrientation = xml.Attribute("pto").Value;
            PinLook = LoopHelper.DeserializeStyle(xml.Attribute("plk").Value);
            PinJoin = LoopHelper.DeserializeJoin(xml.Attribute("pjn").Value);
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new System.Windows.Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }

        #endregion

        /// <summary>
        /// Finds the text-orientation entry named by PinTextOrientation. When one exists, it
        /// computes the key text and styles, shows or hides each label; without a match all four
        /// labels are hidden. Each TextBlock's Canvas.Left is written from its measured width, so
        /// the measure and arrange steps must come first.
        /// </summary>
        private void UpdateTextOrientation()
        {
            // The entry must be a TorPin; an entry of any other type counts as no match.
            if (G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == PinTextOrientation) is TorPin textOrientation)
            {
                // Mark named by PinMark; null when none matches, and then the labels keep the
                // style's colours.
                MarkReference refernceMark = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == PinMark);
                // Key generation context built from the page and this pin.
                RefKeyIndex refKeyIndex = new RefKeyIndex();
                refKeyIndex.InputPage(Designer.PageReference);
                refKeyIndex.InputPin(this);
                // Reset so that a PinJoin value not handled below leaves the key label empty.
                Generated = "";
                // Internal and InternalExternal generate the key from a named template; External
                // and Component show PinKey as entered.
                if (PinJoin == LoopJoin.Internal)
                {
                    Generated = KeyGenerator.Get("PinInternalKey", refKeyIndex);
                }
                else if (PinJoin == LoopJoin.InternalExternal)
                {
                    Generated = KeyGenerator.Get("PinInternalExternalKey", refKeyIndex);
                }
                else if (PinJoin == LoopJoin.External)
                {
                    Generated = PinKey;
                }
                else if (PinJoin == LoopJoin.Component)
                {
                    Generated = PinKey;
                }

                if (textOrientation.KeyVisible)
                {
                    TextBlockKey.Background = textOrientation.KeyFontBackground;
                    TextBlockKey.Opacity = 1;
                    TextBlockKey.Foreground = textOrientation.KeyFontColor;
                    TextBlockKey.FontSize = textOrientation.KeyFontSize;
                    TextBlockKey.FontFamily = textOrientation.KeyFontFamily;
                    TextBlockKey.FontStyle = textOrientation.KeyFontStyle;
                    TextBlockKey.FontStretch = textOrientation.KeyFontStretch;
                    TextBlockKey.FontWeight = textOrientation.KeyFontWeight;
                    TextBlockKey.Text = Generated;
                    TextBlockKey.TextWrapping = TextWrapping.NoWrap;
                    TextBlockKey.TextDecorations = null;
                    // Measuring with unbounded size and arranging at the desired size gives
                    // ActualWidth the natural one-line width before any layout pass, which the
                    // alignment switch below needs.
                    TextBlockKey.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockKey.Arrange(new Rect(TextBlockKey.DesiredSize));
                    // Mark colours and decoration override the style values set above.
                    if (refernceMark != null)
                    {
                        TextBlockKey.Foreground = refernceMark.Stroke;
                        TextBlockKey.Background = refernceMark.Fill;
                        TextBlockKey.TextDecorations = TextDecorationConverter.Convert(refernceMark.Decoration);
                    }
                    // The dock value picks where the label canvas sits inside the Grid.
                    CanvasKey.VerticalAlignment = AdjustPositionHelper.Vertical(textOrientation.KeyDock);
                    CanvasKey.HorizontalAlignment = AdjustPositionHelper.Horizontal(textOrientation.KeyDock);

                    // The translate comes before the rotate in the group, so the rotation also
                    // turns the offset about the origin set below.
                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = textOrientation.KeyOffsetX;
                    translateTransform.Y = textOrientation.KeyOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = textOrientation.KeyRotation;
                    var tr = new TransformGroup();
                    tr.Children.Add(translateTransform);
                    tr.Children.Add(rotateTransform);
                    CanvasKey.RenderTransform = tr;
                    CanvasKey.RenderTransformOrigin = new Point(0.5, 0.5);

                    // Shifts the text relative to the canvas origin. With ActualWidth 40, Left
                    // gives -40 so the text ends at the origin, Center gives -20, and any other
                    // alignment gives 0 so the text starts there.
                    switch (textOrientation.KeyFontAlign)
                    {
                        case System.Windows.TextAlignment.Left:
                            Canvas.SetLeft(TextBlockKey, -TextBlockKey.ActualWidth);
                            break;
                        case System.Windows.TextAlignment.Center:
                            Canvas.SetLeft(TextBlockKey, -TextBlockKey.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockKey, 0);
                            break;
                    }
                    TextBlockKey.UpdateLayout();
                    CanvasKey.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the canvas in the Grid but draws nothing.
                    CanvasKey.Visibility = Visibility.Hidden;
                }

                // Counter label, built the same way as the key label but showing PinCounter.
                if (textOrientation.CounterVisible)
                {
                    TextBlockCounter.Background = textOrientation.CounterFontBackground;
                    TextBlockCounter.Opacity = 1;
                    TextBlockCounter.Foreground = textOrientation.CounterFontColor;
                    TextBlockCounter.FontSize = textOrientation.CounterFontSize;
                    TextBlockCounter.FontFamily = textOrientation.CounterFontFamily;
                    TextBlockCounter.FontStyle = textOrientation.CounterFontStyle;
                    TextBlockCounter.FontStretch = textOrientation.CounterFontStretch;
                    TextBlockCounter.FontWeight = textOrientation.CounterFontWeight;
                    TextBlockCounter.Text = PinCounter;
                    TextBlockCounter.TextWrapping = TextWrapping.NoWrap;
                    TextBlockCounter.TextDecorations = null;
                    TextBlockCounter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockCounter.Arrange(new Rect(TextBlockCounter.DesiredSize));
                    if (refernceMark != null)
                    {
                        TextBlockCounter.Foreground = refernceMark.Stroke;
                        TextBlockCounter.Background = refernceMark.Fill;
                        TextBlockCounter.TextDecorations = TextDecorationConverter.Convert(refernceMark.Decoration);
                    }
                    CanvasCounter.VerticalAlignment = AdjustPositionHelper.Vertical(textOrientation.CounterDock);
                    CanvasCounter.HorizontalAlignment = AdjustPositionHelper.Horizontal(textOrientation.CounterDock);

                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = textOrientation.CounterOffsetX;
                    translateTransform.Y = textOrientation.CounterOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = textOrientation.CounterRotation;
                    var tr = new TransformGroup();
                    tr.Children.Add(translateTransform);
                    tr.Children.Add(rotateTransform);
                    CanvasCounter.RenderTransform = tr;
                    CanvasCounter.RenderTransformOrigin = new Point(0.5, 0.5);

                    switch (textOrientation.CounterFontAlign)
                    {
                        case System.Windows.TextAlignment.Left:
                            Canvas.SetLeft(TextBlockCounter, -TextBlockCounter.ActualWidth);
                            break;
                        case System.Windows.TextAlignment.Center:
                            Canvas.SetLeft(TextBlockCounter, -TextBlockCounter.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockCounter, 0);
                            break;
                    }
                    TextBlockCounter.UpdateLayout();
                    CanvasCounter.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasCounter.Visibility = Visibility.Hidden;
                }

                // Voltage label shows PinVoltage with the style's colours only; no mark override
                // is applied to it.
                if (textOrientation.VoltageVisible)
                {
                    TextBlockVoltage.Background = textOrientation.VoltageFontBackground;
                    TextBlockVoltage.Opacity = 1;
                    TextBlockVoltage.Foreground = textOrientation.VoltageFontColor;
                    TextBlockVoltage.FontSize = textOrientation.VoltageFontSize;
                    TextBlockVoltage.FontFamily = textOrientation.VoltageFontFamily;
                    TextBlockVoltage.FontStyle = textOrientation.VoltageFontStyle;
                    TextBlockVoltage.FontStretch = textOrientation.VoltageFontStretch;
                    TextBlockVoltage.FontWeight = textOrientation.VoltageFontWeight;
                    TextBlockVoltage.Text = PinVoltage;
                    TextBlockVoltage.TextWrapping = TextWrapping.NoWrap;
                    TextBlockVoltage.TextDecorations = null;
                    TextBlockVoltage.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockVoltage.Arrange(new Rect(TextBlockVoltage.DesiredSize));
                    CanvasVoltage.VerticalAlignment = AdjustPositionHelper.Vertical(textOrientation.VoltageDock);
                    CanvasVoltage.HorizontalAlignment = AdjustPositionHelper.Horizontal(textOrientation.VoltageDock);

                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = textOrientation.VoltageOffsetX;
                    translateTransform.Y = textOrientation.VoltageOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = textOrientation.VoltageRotation;
                    var tr = new TransformGroup();
                    tr.Children.Add(translateTransform);
                    tr.Children.Add(rotateTransform);
                    CanvasVoltage.RenderTransform = tr;
                    CanvasVoltage.RenderTransformOrigin = new Point(0.5, 0.5);

                    switch (textOrientation.VoltageFontAlign)
                    {
                        case System.Windows.TextAlignment.Left:
                            Canvas.SetLeft(TextBlockVoltage, -TextBlockVoltage.ActualWidth);
                            break;
                        case System.Windows.TextAlignment.Center:
                            Canvas.SetLeft(TextBlockVoltage, -TextBlockVoltage.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockVoltage, 0);
                            break;
                    }
                    TextBlockVoltage.UpdateLayout();
                    CanvasVoltage.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasVoltage.Visibility = Visibility.Hidden;
                }

                // Note label, built the same way as the key label but showing PinNote.
                if (textOrientation.NoteVisible)
                {
                    TextBlockNote.Background = textOrientation.NoteFontBackground;
                    TextBlockNote.Opacity = 1;
                    TextBlockNote.Foreground = textOrientation.NoteFontColor;
                    TextBlockNote.FontSize = textOrientation.NoteFontSize;
                    TextBlockNote.FontFamily = textOrientation.NoteFontFamily;
                    TextBlockNote.FontStyle = textOrientation.NoteFontStyle;
                    TextBlockNote.FontStretch = textOrientation.NoteFontStretch;
                    TextBlockNote.FontWeight = textOrientation.NoteFontWeight;
                    TextBlockNote.Text = PinNote;
                    TextBlockNote.TextWrapping = TextWrapping.NoWrap;
                    TextBlockNote.TextDecorations = null;
                    TextBlockNote.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    TextBlockNote.Arrange(new Rect(TextBlockNote.DesiredSize));
                    if (refernceMark != null)
                    {
                        TextBlockNote.Foreground = refernceMark.Stroke;
                        TextBlockNote.Background = refernceMark.Fill;
                        TextBlockNote.TextDecorations = TextDecorationConverter.Convert(refernceMark.Decoration);
                    }
                    CanvasNote.VerticalAlignment = AdjustPositionHelper.Vertical(textOrientation.NoteDock);
                    CanvasNote.HorizontalAlignment = AdjustPositionHelper.Horizontal(textOrientation.NoteDock);

                    TranslateTransform translateTransform = new TranslateTransform();
                    translateTransform.X = textOrientation.NoteOffsetX;
                    translateTransform.Y = textOrientation.NoteOffsetY;
                    RotateTransform rotateTransform = new RotateTransform();
                    rotateTransform.Angle = textOrientation.NoteRotation;
                    var tr = new TransformGroup();
                    tr.Children.Add(translateTransform);
                    tr.Children.Add(rotateTransform);
                    CanvasNote.RenderTransform = tr;
                    CanvasNote.RenderTransformOrigin = new Point(0.5, 0.5);

                    switch (textOrientation.NoteFontAlign)
                    {
                        case System.Windows.TextAlignment.Left:
                            Canvas.SetLeft(TextBlockNote, -TextBlockNote.ActualWidth);
                            break;
                        case System.Windows.TextAlignment.Center:
                            Canvas.SetLeft(TextBlockNote, -TextBlockNote.ActualWidth / 2);
                            break;
                        default:
                            Canvas.SetLeft(TextBlockNote, 0);
                            break;
                    }
                    TextBlockNote.UpdateLayout();
                    CanvasNote.Visibility = Visibility.Visible;
                }
                else
                {
                    CanvasNote.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // No matching entry, for example an empty PinTextOrientation, hides every label.
                CanvasKey.Visibility = Visibility.Hidden;
                CanvasCounter.Visibility = Visibility.Hidden;
                CanvasVoltage.Visibility = Visibility.Hidden;
                CanvasNote.Visibility = Visibility.Hidden;
            }
        }
    }
}
