/*
 * Models one loop port on a drawing: a pin shape with up to seven text labels, loaded from and
 * saved back to a SqlElement row and edited through a property grid. The constructor reads the
 * row's X16–X33 columns and shifts the stored points by an offset, and GetSql writes the same
 * columns back. GetVisual must run before UpdateVisual draws anything, because it lazily builds
 * the Grid that holds the pin canvas and the label canvases. Label styling comes from a named text
 * orientation in the global resource cache, and an optional mark can recolour the labels. Loop and
 * datapoint values can be copied in or out through RefLpPort and RefDatapoint objects.
 */
using Newtonsoft.Json;
using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing.Elements.Combine
{
    /// <summary>
    /// These attributes attach the CustomDropDownLoop editor to the named properties, so the
    /// property grid edits them with a drop-down instead of a free text box.
    /// </summary>
    [Editor(nameof(LoopKey), typeof(BELDANOR.Propertygrid.CustomDropDownLoop))]
    [Editor(nameof(LoopName), typeof(BELDANOR.Propertygrid.CustomDropDownLoop))]
    [Editor(nameof(LoopCounter), typeof(BELDANOR.Propertygrid.CustomDropDownLoop))]
    [Editor(nameof(LoopMark), typeof(BELDANOR.Propertygrid.CustomDropDownLoop))]
    [Editor(nameof(LoopPortTextOrientation), typeof(BELDANOR.Propertygrid.CustomDropDownLoop))]
    public class cxLpPort : ICombine, ILoop, INotifyPropertyChanged
    {
        private Designer Designer;
        private IElement Element;

        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [Display(AutoGenerateField = false)]
        public Enums.xType Type { get; set; } = Enums.xType.xLpPort;

        /// <summary>
        /// Stroke settings for the pin path; UpdateVisual applies thickness and stroke, and
        /// LoopSetDefault resets all three.
        /// </summary>
        private double thickness { get; set; } = 1;
        private Brush stroke { get; set; } = Brushes.Black;
        private string dash { get; set; } = "0";
        private string loopKey = "";
        private string loopCounter = "";
        private string loopName = "";
        private string dataKey = "";
        private string dataLabel = "";
        private string dataInput = "";
        private string dataSignal = "";
        private string dataUnit = "";
        private string dataScale = "";
        private string dataReference = "";
        /// <summary>
        /// Cluster starts at "0" rather than empty, unlike the other loop strings.
        /// </summary>
        private string loopCluster = "0";
        private string loopMark = "";

        [Category("Style")]
        public string LoopPortTextOrientation { get; set; } = "";
        /// <summary>
        /// Pin shape passed to LoopHelper.GetPin; it is persisted through column X33 using
        /// LoopHelper's style serializer.
        /// </summary>
        private Enums.LoopPinStyle LoopLook { get; set; } = Enums.LoopPinStyle.Circle;

        /// <summary>
        /// Holds a copy of LoopKey, taken each time UpdateTextOrientation runs, and is used as the
        /// key label's text.
        /// </summary>
        private string Generated { get; set; } = "";
        private string reference = "";
        [Display(AutoGenerateField = false)]
        public string LoopPins { get; set; } = "00000000";
        [Display(AutoGenerateField = false)]
        public List<Point> points { get; set; } = new List<Point>();
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get; set; } = new List<Point>();

        /// <summary>
        /// Column mapping must match GetSql exactly (X16 pins through X33 look), or a save and
        /// reload round trip would move values between fields.
        /// </summary>
        public cxLpPort(Designer designer, IElement xml, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            this.Element = xml;
            points = PointSerializer.Deserialize(sql.Points);
            // Each stored point is shifted by the offset before use, e.g. stored (10, 20) with
            // offsets (5, -5) becomes (15, 15).
            for (int i = 0; i < points.Count; i++) points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            LoopPins = sql.X16;
            // Assigning through the properties raises PropertyChanged for each value that differs
            // from the field's initial value.
            LoopKey = sql.X17;
            LoopCounter = sql.X18;
            LoopName = sql.X19;
            DataKey = sql.X20;
            DataLabel = sql.X21;
            DataInput = sql.X22;
            DataSignal = sql.X23;
            DataUnit = sql.X24;
            DataScale = sql.X25;
            DataReference = sql.X26;
            LoopMark = sql.X27;
            LoopCluster = sql.X28;
            LoopPortTextOrientation = sql.X30;
            LoopLook = LoopHelper.DeserializeStyle(sql.X33);
        }
        /// <summary>
        /// Builds a fresh row from the current state; the points written are the offset-shifted
        /// ones held in memory, and Reference is not part of the row.
        /// </summary>
        public SqlElement GetSql()
        {
            return new SqlElement
            {
                Type = Type,
                Points = PointSerializer.Serialize(points),
                X16 = LoopPins,
                X17 = LoopKey,
                X18 = LoopCounter,
                X19 = LoopName,
                X20 = DataKey,
                X21 = DataLabel,
                X22 = DataInput,
                X23 = DataSignal,
                X24 = DataUnit,
                X25 = DataScale,
                X26 = DataReference,
                X27 = LoopMark,
                X28 = LoopCluster,
                X30 = LoopPortTextOrientation,
                X33 = LoopHelper.SerializeStyle(LoopLook)
            };
        }

        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; } = null!;
        [Display(AutoGenerateField = false)]
        private Grid? Grid { get; set; } = null;
        [Display(AutoGenerateField = false)]
        private Canvas? Canvas { get; set; } = null;
        /// <summary>
        /// Safe to call repeatedly: the Canvas and Grid are created only on the first call, and
        /// later calls only restyle the labels, redraw the pin and reposition.
        /// </summary>
        public void GetVisual()
        {
            if (Canvas == null)
            {
                Canvas = new Canvas() { RenderTransformOrigin = new Point(0.5, 0.5), Margin = new Thickness(0, 0, 0, 0), SnapsToDevicePixels = false };
            }
            if (Grid == null)
            {
                Grid = new Grid();
                // The pin canvas is added first, so the label canvases added after it render above
                // the pin within the Grid.
                Grid.Children.Add(Canvas);
                Grid.Children.Add(CanvasKey);
                CanvasKey.Children.Add(TextBlockKey);
                Grid.Children.Add(CanvasCounter);
                CanvasCounter.Children.Add(TextBlockCounter);
                Grid.Children.Add(CanvasName);
                CanvasName.Children.Add(TextBlockName);
                Grid.Children.Add(CanvasDataKey);
                CanvasDataKey.Children.Add(TextBlockDataKey);
                Grid.Children.Add(CanvasDataLabel);
                CanvasDataLabel.Children.Add(TextBlockDataLabel);
                Grid.Children.Add(CanvasDataInput);
                CanvasDataInput.Children.Add(TextBlockDataInput);
                Grid.Children.Add(CanvasReference);
                CanvasReference.Children.Add(TextBlockReference);
            }
            // Labels are styled before the pin is redrawn; both need the Canvas and Grid built
            // above.
            UpdateTextOrientation();
            UpdateVisual();
            // The Grid is anchored in the parent Canvas at the first point, so points must hold at
            // least one entry or indexing throws.
            Canvas.SetLeft(Grid, points[0].X);
            Canvas.SetTop(Grid, points[0].Y);
            Visual = Grid;
        }

        /// <summary>
        /// Does nothing until GetVisual has created the Canvas; each call replaces the canvas
        /// content with one freshly built pin path.
        /// </summary>
        public void UpdateVisual()
        {
            if (Canvas != null)
            {
                Canvas.Children.Clear();
                Path p = new Path();
                // The path from LoopHelper replaces the one just constructed; only the stroke,
                // caps, joins and transparent fill are set here.
                p = LoopHelper.GetPin(LoopLook, LoopPins);
                p.StrokeThickness = thickness;
                p.Stroke = stroke;
                p.StrokeEndLineCap = PenLineCap.Round;
                p.StrokeLineJoin = PenLineJoin.Round;
                p.StrokeStartLineCap = PenLineCap.Round;
                p.Fill = Brushes.Transparent;
                Canvas.Children.Add(p);
            }
        }

        /// <summary>
        /// Each label has its own canvas holding a single TextBlock; they exist from construction,
        /// so UpdateTextOrientation can style them before GetVisual attaches them to the Grid.
        /// </summary>
        private Canvas CanvasKey { get; set; } = new Canvas();
        private TextBlock TextBlockKey { get; set; } = new TextBlock();
        private Canvas CanvasCounter { get; set; } = new Canvas();
        private TextBlock TextBlockCounter { get; set; } = new TextBlock();
        private Canvas CanvasName { get; set; } = new Canvas();
        private TextBlock TextBlockName { get; set; } = new TextBlock();
        private Canvas CanvasDataInput { get; set; } = new Canvas();
        private TextBlock TextBlockDataInput { get; set; } = new TextBlock();
        private Canvas CanvasDataKey { get; set; } = new Canvas();
        private TextBlock TextBlockDataKey { get; set; } = new TextBlock();
        private Canvas CanvasDataLabel { get; set; } = new Canvas();
        private TextBlock TextBlockDataLabel { get; set; } = new TextBlock();
        private Canvas CanvasReference { get; set; } = new Canvas();
        private TextBlock TextBlockReference { get; set; } = new TextBlock();

        /// <summary>
        /// Returns a RefLpPort snapshot of all loop and datapoint values, using the first point as
        /// LoopLocation and a Sequence of 0; an empty points list makes indexing throw.
        /// </summary>
        public References.RefLoop GetRefLoop()
        {
            return new References.RefLpPort
            {
                LoopPins = this.LoopPins,
                LoopKey = this.LoopKey,
                LoopCounter = this.LoopCounter,
                LoopName = this.LoopName,
                DataKey = this.DataKey,
                DataLabel = this.DataLabel,
                DataInput = this.DataInput,
                DataSignal = this.DataSignal,
                DataUnit = this.DataUnit,
                DataScale = this.DataScale,
                DataReference = this.DataReference,
                LoopMark = this.LoopMark,
                LoopCluster = this.LoopCluster,
                LoopPortTextOrientation = this.LoopPortTextOrientation,
                LoopLook = this.LoopLook,
                LoopLocation = this.points[0],
                Sequence = 0
            };
        }
        /// <summary>
        /// Copies key, counter, name, the datapoint fields and the mark, but not pins, cluster,
        /// orientation or look; values are taken as they are, without the empty-string fallback
        /// that SetFullLoopLink applies.
        /// </summary>
        public void SetRefLoop(References.RefLpPort refLoop)
        {
            this.LoopKey = refLoop.LoopKey;
            this.LoopCounter = refLoop.LoopCounter;
            this.LoopName = refLoop.LoopName;

            this.DataKey = refLoop.DataKey;
            this.DataLabel = refLoop.DataLabel;
            this.DataInput = refLoop.DataInput;
            this.DataSignal = refLoop.DataSignal;
            this.DataUnit = refLoop.DataUnit;
            this.DataScale = refLoop.DataScale;
            this.DataReference = refLoop.DataReference;
            this.LoopMark = refLoop.LoopMark;
        }
        /// <summary>
        /// Restores a 1-pixel black stroke, redraws the pin, which needs GetVisual to have run
        /// first, and resets LoopUnique to 0.
        /// </summary>
        public void LoopSetDefault()
        {
            thickness = 1;
            stroke = Brushes.Black;
            dash = "0";
            UpdateVisual();
            this.LoopUnique = 0;
        }
        public void LoopSetDefinition(xLpDefinition loopDefinition)
        {

        }
        /// <summary>
        /// Clears only the datapoint fields and the mark; the loop's own key, counter and name
        /// stay.
        /// </summary>
        public void ClearLoopLink()
        {
            this.DataKey = "";
            this.DataLabel = "";
            this.DataInput = "";
            this.DataSignal = "";
            this.DataUnit = "";
            this.DataScale = "";
            this.DataReference = "";
            this.LoopMark = "";
        }
        /// <summary>
        /// Same as ClearLoopLink, but also empties key, counter and name.
        /// </summary>
        public void ClearFullLoopLink()
        {
            this.LoopKey = "";
            this.LoopCounter = "";
            this.LoopName = "";
            this.DataKey = "";
            this.DataLabel = "";
            this.DataInput = "";
            this.DataSignal = "";
            this.DataUnit = "";
            this.DataScale = "";
            this.DataReference = "";
            this.LoopMark = "";
        }
        /// <summary>
        /// A null port clears the datapoint link; otherwise each null member is stored as an empty
        /// string, so these properties never become null through this path.
        /// </summary>
        public void SetLoopLink(References.RefLpPort port)
        {
            if (port == null)
            {
                ClearLoopLink();
                return;
            }
            this.DataKey = port.DataKey ?? "";
            this.DataLabel = port.DataLabel ?? "";
            this.DataInput = port.DataInput ?? "";
            this.DataSignal = port.DataSignal ?? "";
            this.DataUnit = port.DataUnit ?? "";
            this.DataScale = port.DataScale ?? "";
            this.DataReference = port.DataReference ?? "";
            this.LoopMark = port.LoopMark ?? "";
        }
        /// <summary>
        /// With a null port only the datapoint fields and mark are cleared, as in ClearLoopLink;
        /// key, counter and name keep their values.
        /// </summary>
        public void SetFullLoopLink(References.RefLpPort port)
        {
            if (port == null)
            {
                ClearLoopLink();
                return;
            }
            this.LoopKey = port.LoopKey ?? "";
            this.LoopCounter = port.LoopCounter ?? "";
            this.LoopName = port.LoopName ?? "";

            this.DataKey = port.DataKey ?? "";
            this.DataLabel = port.DataLabel ?? "";
            this.DataInput = port.DataInput ?? "";
            this.DataSignal = port.DataSignal ?? "";
            this.DataUnit = port.DataUnit ?? "";
            this.DataScale = port.DataScale ?? "";
            this.DataReference = port.DataReference ?? "";
            this.LoopMark = port.LoopMark ?? "";
        }
        /// <summary>
        /// Maps a datapoint onto this port: its generated key and label, its type as DataInput, its
        /// uid as a string in DataReference, and its mark.
        /// </summary>
        public void InputRefDatapoint(References.RefDatapoint Input)
        {
            this.DataKey = Input.DatapointGeneratedKey ?? "";
            this.DataLabel = Input.DatapointGeneratedLabel ?? "";
            this.DataInput = Input.DatapointType ?? "";
            this.DataSignal = Input.DatapointSignal ?? "";
            this.DataUnit = Input.DatapointUnit ?? "";
            this.DataScale = Input.DatapointScale ?? "";
            this.DataReference = Input.DatapointUid.ToString() ?? "";
            this.LoopMark = Input.DatapointMark ?? "";
        }


        /// <summary>
        /// Every property below follows the same pattern: PropertyChanged is raised only when the
        /// new value differs, so reassigning an equal value never notifies the grid or bindings.
        /// </summary>
        [Category("Basic"), Description("Loop Key")]
        public string LoopKey
        {
            get => loopKey; set
            {
                if (loopKey == value) return;
                loopKey = value; OnPropertyChanged();
            }
        }
        [Category("Basic"), Description("Counter")]
        public string LoopCounter
        {
            get => loopCounter; set
            {
                if (loopCounter == value) return;
                loopCounter = value; OnPropertyChanged();
            }
        }
        [Category("Basic")]
        public string LoopName
        {
            get => loopName; set
            {
                if (loopName == value) return;
                loopName = value; OnPropertyChanged();
            }
        }

        [Category("Datapoint")]
        public string DataKey
        {
            get => dataKey; set
            {
                if (dataKey == value) return;
                dataKey = value; OnPropertyChanged();
            }
        }
        [Category("Datapoint")]
        public string DataLabel
        {
            get => dataLabel; set
            {
                if (dataLabel == value) return;
                dataLabel = value; OnPropertyChanged();
            }
        }
        [Category("Datapoint"), Description("Data Input")]
        public string DataInput
        {
            get => dataInput; set
            {
                if (dataInput == value) return;
                dataInput = value; OnPropertyChanged();
            }
        }
        [Category("Datapoint")]
        public string DataSignal
        {
            get => dataSignal; set
            {
                if (dataSignal == value) return;
                dataSignal = value; OnPropertyChanged();
            }
        }
        [Category("Datapoint")]
        public string DataUnit
        {
            get => dataUnit; set
            {
                if (dataUnit == value) return;
                dataUnit = value; OnPropertyChanged();
            }
        }
        [Category("Datapoint")]
        public string DataScale
        {
            get => dataScale; set
            {
                if (dataScale == value) return;
                dataScale = value; OnPropertyChanged();
            }
        }
        [Category("Datapoint")]
        public string DataReference
        {
            get => dataReference; set
            {
                if (dataReference == value) return;
                dataReference = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Cluster and mark are persisted (X28, X27); the mark also selects text colours and
        /// decorations in ApplyTextLayer.
        /// </summary>
        [Category("Option")]
        public string LoopCluster
        {
            get => loopCluster; set
            {
                if (loopCluster == value) return;
                loopCluster = value; OnPropertyChanged();
            }
        }
        [Category("Option")]
        public string LoopMark
        {
            get => loopMark; set
            {
                if (loopMark == value) return;
                loopMark = value; OnPropertyChanged();
            }
        }
        /// <summary>
        /// Hidden from the grid; shown by the reference label, the one layer the mark does not
        /// restyle.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get => reference; set
            {
                if (reference == value) return;
                reference = value; OnPropertyChanged();
            }
        }

        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; }
        [Display(AutoGenerateField = false)]
        public int LoopUnique { get; set; }

        /// <summary>
        /// Finds the text orientation whose name equals LoopPortTextOrientation; if none matches or
        /// it is not a TorLoopPort, nothing is restyled and the labels keep their earlier state.
        /// </summary>
        public void UpdateTextOrientation()
        {
            var m = G_CacheResources.G.xItemResourceTextOrientations.Tendencies.FirstOrDefault(x => x.Name == LoopPortTextOrientation) as References.TorLoopPort;
            if (m != null)
            {
                // Generated is refreshed from LoopKey just before the key layer uses it.
                Generated = LoopKey;
                ApplyTextLayer(
                CanvasKey, TextBlockKey,
                m.KeyVisible, this.Generated, m.KeyFontBackground, m.KeyFontColor, m.KeyFontSize,
                m.KeyFontFamily, m.KeyFontStyle, m.KeyFontStretch, m.KeyFontWeight,
                m.KeyDock, m.KeyOffsetX, m.KeyOffsetY, m.KeyRotation, m.KeyFontAlign, true, this.loopMark
                );

                ApplyTextLayer(
                CanvasCounter, TextBlockCounter,
                m.CounterVisible, this.loopCounter, m.CounterFontBackground, m.CounterFontColor, m.CounterFontSize,
                m.CounterFontFamily, m.CounterFontStyle, m.CounterFontStretch, m.CounterFontWeight,
                m.CounterDock, m.CounterOffsetX, m.CounterOffsetY, m.CounterRotation, m.CounterFontAlign, true, this.loopMark
                );

                ApplyTextLayer(
                CanvasName, TextBlockName,
                m.NameVisible, this.loopName, m.NameFontBackground, m.NameFontColor, m.NameFontSize,
                m.NameFontFamily, m.NameFontStyle, m.NameFontStretch, m.NameFontWeight,
                m.NameDock, m.NameOffsetX, m.NameOffsetY, m.NameRotation, m.NameFontAlign, true, this.loopMark
                );

                ApplyTextLayer(
                CanvasDataKey, TextBlockDataKey,
                m.DataKeyVisible, this.dataKey, m.DataKeyFontBackground, m.DataKeyFontColor, m.DataKeyFontSize,
                m.DataKeyFontFamily, m.DataKeyFontStyle, m.DataKeyFontStretch, m.DataKeyFontWeight,
                m.DataKeyDock, m.DataKeyOffsetX, m.DataKeyOffsetY, m.DataKeyRotation, m.DataKeyFontAlign, true, this.loopMark
                );

                ApplyTextLayer(
                CanvasDataLabel, TextBlockDataLabel,
                m.DataLabelVisible, this.dataLabel, m.DataLabelFontBackground, m.DataLabelFontColor, m.DataLabelFontSize,
                m.DataLabelFontFamily, m.DataLabelFontStyle, m.DataLabelFontStretch, m.DataLabelFontWeight,
                m.DataLabelDock, m.DataLabelOffsetX, m.DataLabelOffsetY, m.DataLabelRotation, m.DataLabelFontAlign, true, this.loopMark
                );

                ApplyTextLayer(
                CanvasDataInput, TextBlockDataInput,
                m.DataInputVisible, this.dataInput, m.DataInputFontBackground, m.DataInputFontColor, m.DataInputFontSize,
                m.DataInputFontFamily, m.DataInputFontStyle, m.DataInputFontStretch, m.DataInputFontWeight,
                m.DataInputDock, m.DataInputOffsetX, m.DataInputOffsetY, m.DataInputRotation, m.DataInputFontAlign, true, this.loopMark
                );

                // The reference layer passes false for applyMark, so it always uses the
                // orientation's own colours.
                ApplyTextLayer(
                CanvasReference, TextBlockReference,
                m.ReferenceVisible, this.Reference, m.ReferenceFontBackground, m.ReferenceFontColor, m.ReferenceFontSize,
                m.ReferenceFontFamily, m.ReferenceFontStyle, m.ReferenceFontStretch, m.ReferenceFontWeight,
                m.ReferenceDock, m.ReferenceOffsetX, m.ReferenceOffsetY, m.ReferenceRotation, m.ReferenceFontAlign, false, this.loopMark
                );
            }
        }

        /// <summary>
        /// Styles and places one label; when the layer is hidden or its text is blank, the canvas
        /// is collapsed and the earlier styling stays on the TextBlock.
        /// </summary>
        private void ApplyTextLayer(
            Canvas canvas, TextBlock tb, bool visible, string text,
            Brush background, Brush foreground, double fontSize,
            FontFamily fontFamily, FontStyle fontStyle, FontStretch fontStretch, FontWeight fontWeight,
            TextOrientation dock, double offsetX, double offsetY, double rotation, System.Windows.TextAlignment align, bool applyMark, string mark
            )
        {
            if (!visible || string.IsNullOrWhiteSpace(text))
            {
                canvas.Visibility = Visibility.Collapsed;
                return;
            }
            tb.Background = background;
            // Opacity and decorations are reset on each call so nothing from a previous mark or
            // style carries over.
            tb.Opacity = 1;
            tb.Foreground = foreground;
            tb.FontSize = fontSize;
            tb.FontFamily = fontFamily;
            tb.FontStyle = fontStyle;
            tb.FontStretch = fontStretch;
            tb.FontWeight = fontWeight;
            tb.Text = text ?? "";
            tb.TextWrapping = TextWrapping.NoWrap;
            tb.TextDecorations = null;
            // A mark whose name matches the given one overrides the orientation's foreground,
            // background and decorations; an unknown or empty mark name leaves them as set.
            if (applyMark)
            {
                var magicmark = G_CacheResources.G.xItemResourceMark.Marks.FirstOrDefault(x => x.Name == mark);
                if (magicmark != null)
                {
                    tb.Foreground = magicmark.Stroke;
                    tb.Background = magicmark.Fill;
                    tb.TextDecorations = TextDecorationConverter.Convert(magicmark.Decoration);
                }
            }
            // The dock value picks where the label canvas aligns inside the Grid relative to the
            // pin.
            canvas.VerticalAlignment = AdjustPositionHelper.Vertical(dock);
            canvas.HorizontalAlignment = AdjustPositionHelper.Horizontal(dock);
            var transformGroup = new TransformGroup();
            // Translation comes before rotation in the group, so the offset is rotated too: offset
            // (10, 0) with rotation 90 moves the label down rather than right.
            transformGroup.Children.Add(new TranslateTransform(offsetX, offsetY));
            transformGroup.Children.Add(new RotateTransform(rotation));
            canvas.RenderTransform = transformGroup;
            canvas.RenderTransformOrigin = new Point(0.5, 0.5);
            // Measuring with unbounded size gives the text's natural one-line width, and arranging
            // makes ActualWidth available for the alignment below.
            tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            tb.Arrange(new Rect(tb.DesiredSize));
            tb.UpdateLayout();
            // Alignment is relative to the canvas origin: for text 40 wide, Left puts it at -40 so
            // it ends at the anchor, Center at -20, and any other value at 0 so it starts there.
            switch (align)
            {
                case System.Windows.TextAlignment.Left:
                    Canvas.SetLeft(tb, -tb.ActualWidth);
                    break;
                case System.Windows.TextAlignment.Center:
                    Canvas.SetLeft(tb, -tb.ActualWidth / 2);
                    break;
                default:
                    Canvas.SetLeft(tb, 0);
                    break;
            }
            // Visibility is restored last, undoing any earlier collapse once the layer has valid
            // text.
            canvas.Visibility = Visibility.Visible;
        }


    }
}
