/*
 * Models one annotation on a drawing canvas: a rectangle with a text block inside and an optional
 * arrow made of polyline segments that leads out from the box. Four points drive everything.
 * Points 0 and 1 are opposite corners of the box, and points 2 and 3 are the arrow's bend and tip.
 * GetVisual builds the WPF visual tree from the private style fields, and GetSql and
 * InitializeFromSql map the same fields to and from generic SqlElement columns. Every public
 * property setter raises PropertyChanged and then asks the Designer to refresh this element's
 * host. Drag handles write their positions back into the points list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Each Editor attribute pairs a public property name with the custom property-grid editor used
    /// for it, so Text, TextLink, the three brushes and FontFamily get dedicated pickers instead of
    /// the grid's defaults.
    /// </summary>
    [Editor("Text", typeof(CustomTextBoxEditor))]
    [Editor("TextLink", typeof(CustomTextLinkEditor))]
    [Editor("FontColor", typeof(CustomColorPicker))]
    [Editor("Fill", typeof(CustomColorPicker))]
    [Editor("Stroke", typeof(CustomColorPicker))]
    [Editor("FontFamily", typeof(CustomFontFamilyEditor))]
    public class xAnnotation : INotifyPropertyChanged, ISelect, IGroup, IElement
    {
        /// <summary>
        /// Owning designer, assigned only by the two parameterised constructors. It supplies Pid
        /// for serialization and the component references for linked text, and it receives update
        /// calls. After the parameterless constructor it stays null, so the null-conditional calls
        /// on it are skipped.
        /// </summary>
        private Designer Designer;

        /// <summary>
        /// Brush handed to every MovePoint created in MovePoints_Add, so the drag handles share
        /// this colour. It is hidden from the property grid.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public System.Windows.Media.Brush Coloring { get; set; } = System.Windows.Media.Brushes.Red;



        /// <summary>
        /// Leaves an element with default style and four placeholder points but no Designer. Any
        /// path that dereferences Designer directly (GetSql, GetTextLinkComponent) needs one of the
        /// other constructors.
        /// </summary>
        public xAnnotation()
        {
            // Set defaults and initialize collections
            InitializeDefaults();
        }

        /// <summary>
        /// Creates an annotation from a dragged rectangle. InitializeDefaults runs first and
        /// InitializeWithPoints then overwrites every field and the points with values derived from
        /// p1 and p2.
        /// </summary>
        public xAnnotation(Designer designer, System.Windows.Point p1, System.Windows.Point p2)
        {
            // Set defaults and initialize collections
            InitializeDefaults();
            InitializeWithPoints(designer, p1, p2);
        }

        /// <summary>
        /// Rebuilds an annotation from a stored row. The offset is added to every stored point, so
        /// the same row can be placed at a shifted position.
        /// </summary>
        public xAnnotation(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            // Set defaults and initialize collections
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        /// <summary>
        /// Selection host created by Host_Add and discarded by Host_Remove. While it is null,
        /// Host_Update does nothing.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        /// <summary>
        /// Root of the rendered tree. GetVisual replaces it with a new Canvas on each call.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public System.Windows.UIElement Visual { get; set; }

        /// <summary>
        /// Drag handles, one per entry in Points and in the same order. They are null while handles
        /// are not shown.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        /// <summary>
        /// Builds a fresh Canvas each call. It holds a Grid placed at the box's top-left,
        /// containing the rectangle path and a Viewbox that wraps the text, plus the arrow path
        /// when four points exist. The arrow is added straight to the canvas in absolute
        /// coordinates, while the box content is drawn in local coordinates and positioned through
        /// Canvas.Left and Canvas.Top.
        /// </summary>
        public void GetVisual()
        {
            System.Windows.Controls.Canvas canvas = new System.Windows.Controls.Canvas();
            System.Windows.Shapes.Path rec = new System.Windows.Shapes.Path();
            System.Windows.Controls.Grid grd1 = new System.Windows.Controls.Grid();
            System.Windows.Controls.Grid grd2 = new System.Windows.Controls.Grid();
            System.Windows.Controls.Viewbox vbx = new System.Windows.Controls.Viewbox();
            System.Windows.Controls.TextBlock txtBlock = new System.Windows.Controls.TextBlock();

            // Only points 0 and 1 define the box. The Rect constructor normalises them, so the
            // corners may be given in any order. For example, (100,80) and (20,30) give Left 20,
            // Top 30, Width 80, Height 50.
            System.Windows.Rect bounds = new System.Windows.Rect(new System.Windows.Point(this.points[0].X, this.points[0].Y), new System.Windows.Point(this.points[1].X, this.points[1].Y));


            double txL = bounds.Left;
            double txT = bounds.Top;

            double cW = bounds.Width;
            double cH = bounds.Height;

            // The rectangle is built from the local origin to (width, height) because its parent
            // grid is shifted to the box's Left and Top further down.
            rec = ElementCreator.GetRectangle(
                new System.Windows.Point(0, 0),
                new System.Windows.Point(cW, cH), this.rx, this.ry);

            if (rec is not null)
            {
                rec.Stroke = this.stroke;
                rec.Fill = this.fill;
                rec.StrokeThickness = this.thickness;
                rec.StrokeEndLineCap = this.cap;
                rec.StrokeDashCap = this.cap;
                rec.StrokeStartLineCap = this.cap;
                rec.StrokeLineJoin = System.Windows.Media.PenLineJoin.Round;
                rec.Opacity = this.opacity;
                // A dash value of "0" leaves StrokeDashArray unset, which draws a solid line. Any
                // other string is passed to DashSerializer.Get.
                if (this.dash != "0") { rec.StrokeDashArray = DashSerializer.Get(this.dash); }
            }

            // TextLink chooses where the shown text comes from. "Text" uses the literal text,
            // "Component" builds it from the linked component's data, and any other value is
            // passed with LinkValue and the Designer to
            // ReferenceSerializer.ReferencePageSerializer.
            if (this.textlink == "Text")
            {
                txtBlock.Text = this.text;
            }
            else if (this.textlink == "Component")
            {
                txtBlock.Text = GetTextLinkComponent(this.linkvalue);
            }
            else
            {
                txtBlock.Text = ReferenceSerializer.ReferencePageSerializer(this.textlink, this.linkvalue, this.Designer, null);
            }

            // Hit testing is disabled on the text so mouse input falls through to the shapes
            // underneath it.
            txtBlock.IsHitTestVisible = false;

            // ScaleX and ScaleY stretch the text, and Sweep rotates it in degrees. The
            // TransformGroup applies its children in order, so the scale is applied before the
            // rotation.
            System.Windows.Media.ScaleTransform trSC = new System.Windows.Media.ScaleTransform();
            trSC.ScaleX = this.sx;
            trSC.ScaleY = this.sy;

            System.Windows.Media.RotateTransform trSW = new System.Windows.Media.RotateTransform();
            trSW.Angle = this.sweep;

            System.Windows.Media.TransformGroup trGroup = new System.Windows.Media.TransformGroup();
            trGroup.Children.Add(trSC);
            trGroup.Children.Add(trSW);

            // Because this is a LayoutTransform rather than a RenderTransform, the grid lays out
            // the scaled and rotated bounds of the text.
            txtBlock.LayoutTransform = trGroup;

            // A Stretch vertical alignment is rewritten to Center on the element itself. The field
            // keeps the new value, so later GetSql calls store Center.
            if (this.fontVertical == System.Windows.VerticalAlignment.Stretch)
            {
                this.fontVertical = System.Windows.VerticalAlignment.Center;
            }

            // Maps the horizontal alignment to the alignment of lines inside the TextBlock.
            // Stretch and any other value fall to the default branch and centre the lines.
            switch (this.fontHorizontal)
            {
                case System.Windows.HorizontalAlignment.Center:
                    txtBlock.TextAlignment = System.Windows.TextAlignment.Center;
                    break;
                case System.Windows.HorizontalAlignment.Left:
                    txtBlock.TextAlignment = System.Windows.TextAlignment.Left;
                    break;
                case System.Windows.HorizontalAlignment.Right:
                    txtBlock.TextAlignment = System.Windows.TextAlignment.Right;
                    break;
                default:
                    txtBlock.TextAlignment = System.Windows.TextAlignment.Center;
                    break;
            }

            txtBlock.FontSize = this.fontSize;
            txtBlock.FontStyle = this.fontStyle;
            txtBlock.FontWeight = this.fontWeight;
            txtBlock.FontStretch = this.fontStretch;
            txtBlock.Foreground = this.fontColor;
            txtBlock.FontFamily = this.fontFamily;
            txtBlock.VerticalAlignment = this.fontVertical;
            txtBlock.HorizontalAlignment = this.fontHorizontal;
            txtBlock.TextWrapping = this.fontWrapping;
            txtBlock.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            // Only the second Margin assignment takes effect. It insets the text by the stroke
            // thickness on all four sides, so a thickness of 2 leaves a 2-unit gap to the border.
            txtBlock.Margin = new System.Windows.Thickness(this.thickness);

            txtBlock.TextDecorations = TextDecorationConverter.Convert(this.fontDecoration);
            txtBlock.Background = System.Windows.Media.Brushes.Transparent;

            // With Stretch None the Viewbox does not scale its child. Its size is fixed to the
            // box, so it only clips and positions the text grid.
            vbx.Stretch = System.Windows.Media.Stretch.None;
            vbx.Opacity = this.opacity;
            vbx.Height = bounds.Height;
            vbx.Width = bounds.Width;
            vbx.Margin = new System.Windows.Thickness(0, 0, 0, 0);

            // The inner grid gets the same size as the box so the text's vertical and horizontal
            // alignment are measured against the full rectangle.
            grd2.Height = vbx.Height;
            grd2.Width = vbx.Width;
            grd2.Children.Add(txtBlock);

            vbx.Child = grd2;

            // Children of a Grid are drawn in insertion order, so the rectangle is added before
            // the Viewbox and the text paints over the fill.
            grd1.Children.Add(rec);
            grd1.Children.Add(vbx);

            // Only this grid is offset to the box position. The arrow below uses the raw point
            // coordinates.
            System.Windows.Controls.Canvas.SetLeft(grd1, txL);
            System.Windows.Controls.Canvas.SetTop(grd1, txT);

            canvas.Children.Add(grd1);

            // The arrow is drawn only when exactly four points exist. Its first segment starts at
            // the box centre, or at the middle of the box side returned by GetClosestSideCenter,
            // and then runs through point 2 to point 3.
            if (points.Count == 4)
            {
                System.Windows.Point extra = GetClosestSideCenter(points[0], points[1], points[2]);
                System.Windows.Point start = points[2];
                System.Windows.Point end = points[3];

                System.Windows.Shapes.Path arrow = new System.Windows.Shapes.Path();
                arrow = ElementCreator.GetPolyLineArrow(extra, start, end);
                arrow.Stroke = this.stroke;
                // The arrow's fill uses the stroke brush, so any closed head produced by
                // GetPolyLineArrow takes the line colour rather than the box fill.
                arrow.Fill = this.stroke;
                arrow.StrokeThickness = this.thickness;
                arrow.StrokeEndLineCap = this.cap;
                arrow.StrokeDashCap = this.cap;
                arrow.StrokeStartLineCap = this.cap;
                arrow.StrokeLineJoin = System.Windows.Media.PenLineJoin.Round;
                arrow.Opacity = this.opacity;

                if (this.dash != "0") { arrow.StrokeDashArray = DashSerializer.Get(this.dash); }

                canvas.Children.Add(arrow);
            }


            // The new canvas replaces the previous Visual. Whoever displays the element has to
            // pick up this reference again after each call.
            this.Visual = canvas;

            // Sets the VirtualizingPanel.IsVirtualizing attached property on the new canvas.
            System.Windows.Controls.VirtualizingPanel.SetIsVirtualizing(this.Visual, true);
        }

        /// <summary>
        /// Chooses the arrow's start point from the rectangle given by two corners and a test
        /// point. A point inside or on the border returns the rectangle's centre. A point outside
        /// one side returns that side's midpoint. A point outside a corner region returns the
        /// midpoint of the side it lies further beyond. Example for the box (0,0)-(100,50): the
        /// test point (-20,10) gives (0,25), and (-10,-30) gives (50,0), because -30 is beyond the
        /// top by more than -10 is beyond the left.
        /// </summary>
        private static System.Windows.Point GetClosestSideCenter(System.Windows.Point gridPoint1, System.Windows.Point gridPoint2, System.Windows.Point testPoint)
        {
            double minX = Math.Min(gridPoint1.X, gridPoint2.X);
            double minY = Math.Min(gridPoint1.Y, gridPoint2.Y);
            double maxX = Math.Max(gridPoint1.X, gridPoint2.X);
            double maxY = Math.Max(gridPoint1.Y, gridPoint2.Y);

            System.Windows.Point topCenter = new System.Windows.Point((minX + maxX) / 2, minY);
            System.Windows.Point bottomCenter = new System.Windows.Point((minX + maxX) / 2, maxY);
            System.Windows.Point leftCenter = new System.Windows.Point(minX, (minY + maxY) / 2);
            System.Windows.Point rightCenter = new System.Windows.Point(maxX, (minY + maxY) / 2);

            // Each distance is positive while the test point lies on the inner side of that edge
            // and negative once it is past it. The later branches compare these signed values.
            double distanceToTop = testPoint.Y - minY;
            double distanceToBottom = maxY - testPoint.Y;
            double distanceToLeft = testPoint.X - minX;
            double distanceToRight = maxX - testPoint.X;

            System.Windows.Point center = new System.Windows.Point((minX + maxX) / 2, (minY + maxY) / 2);


            // All four distances being zero or more means the point is inside or on the border.
            // The arrow then starts from the centre of the box.
            if (distanceToTop >= 0 && distanceToBottom >= 0 && distanceToLeft >= 0 && distanceToRight >= 0)
            {
                return center;
            }
            else if (distanceToTop < 0 && distanceToLeft < 0)
            {
                // Both distances are negative here, so the smaller value marks the side the point
                // is further beyond. A tie picks the left side.
                if (distanceToTop < distanceToLeft)
                    return topCenter;
                else
                    return leftCenter;
            }
            else if (distanceToTop < 0 && distanceToRight < 0)
            {
                if (distanceToTop < distanceToRight)
                    return topCenter;
                else
                    return rightCenter;
            }
            else if (distanceToBottom < 0 && distanceToLeft < 0)
            {
                if (distanceToBottom < distanceToLeft)
                    return bottomCenter;
                else
                    return leftCenter;
            }
            else if (distanceToBottom < 0 && distanceToRight < 0)
            {
                if (distanceToBottom < distanceToRight)
                    return bottomCenter;
                else
                    return rightCenter;
            }
            else if (distanceToTop < 0)
            {
                return topCenter;
            }
            else if (distanceToBottom < 0)
            {
                return bottomCenter;
            }
            else if (distanceToLeft < 0)
            {
                return leftCenter;
            }
            else
            {
                return rightCenter;
            }
        }

        /// <summary>
        /// Builds multi-line text for the component whose ComponentUid text equals linkValue. The
        /// key comes first, then the label, then one line per datapoint key, wire, interface,
        /// article and additional article, each part only when its flag is set. Example: with key
        /// "K1" and label "Pump" and both flags on, the result is "K1\nPump". With only the label
        /// flag on, it is "Pump". If no component matches, a fixed message is returned instead.
        /// </summary>
        private string GetTextLinkComponent(string linkValue)
        {
            string out_put = "";

            // The comparison is done on the GUID's string form. Any checks that a match exists and
            // FirstOrDefault then fetches it, so the list is scanned twice with the same
            // predicate.
            if (this.Designer.ComponentProjectReference.Any(w => w.ComponentUid.ToString() == linkValue))
            {
                RefComponent refComponent = this.Designer.ComponentProjectReference.FirstOrDefault(w => w.ComponentUid.ToString() == linkValue);

                // All flags off yields an empty string even when the component is found.
                if (componentKey)
                {
                    out_put = refComponent.ComponentGeneratedKey;
                }
                if (componentLabel)
                {
                    // A newline is added only if something came before, so the label never starts
                    // with a blank line. The list sections always prepend "\n", so with key and
                    // label off the text begins with an empty line.
                    if (out_put.Length > 0)
                    {
                        out_put += "\n" + refComponent.ComponentGeneratedLabel;
                    }
                    else { out_put += refComponent.ComponentGeneratedLabel; }
                }
                // Each list section is also skipped when its list is empty, so a flag set for an
                // empty list adds nothing.
                if (componentDatapoint && refComponent.ComponentDatapoints.Count > 0)
                {
                    for (int i = 0; i < refComponent.ComponentDatapoints.Count; i++)
                    {
                        out_put += "\n" + refComponent.ComponentDatapoints[i].DatapointGeneratedKey;
                    }
                }
                if (componentWire && refComponent.ComponentWires.Count > 0)
                {
                    for (int i = 0; i < refComponent.ComponentWires.Count; i++)

                    {
                        // A wire line joins its generated key, type and gauge with single spaces.
                        out_put += "\n" + refComponent.ComponentWires[i].WireGeneratedKey + " " + refComponent.ComponentWires[i].WireType + " " + refComponent.ComponentWires[i].WireGauge;
                    }
                }
                if (componentInterface && refComponent.ComponentInterfaces.Count > 0)
                {
                    for (int i = 0; i < refComponent.ComponentInterfaces.Count; i++)
                    {
                        // The interface key and counter are joined with no separator between them.
                        out_put += "\n" + refComponent.ComponentInterfaces[i].InterfaceKey + refComponent.ComponentInterfaces[i].InterfaceCounter;
                    }
                }
                if (componentArticle && refComponent.ComponentArticles.Count > 0)
                {
                    for (int i = 0; i < refComponent.ComponentArticles.Count; i++)
                    {
                        out_put += "\n" + refComponent.ComponentArticles[i].ArticleName;
                    }
                }
                if (componentAdditionalArticle && refComponent.ComponentAdditionalArticles.Count > 0)
                {
                    for (int i = 0; i < refComponent.ComponentAdditionalArticles.Count; i++)
                    {
                        out_put += "\n" + refComponent.ComponentAdditionalArticles[i].ArticleName;
                    }
                }
            }
            else
            {
                // This message is shown in place of component data when linkValue matches no
                // reference, including when linkValue is empty.
                out_put = "Reference not found!";
            }

            return out_put;
        }

        /// <summary>
        /// Returns the combined annotation outline built from all four points. GetMouse and GetHost
        /// return the same shape, so hit testing and the host outline match what is drawn. All
        /// three index points 0 to 3 and need at least four points.
        /// </summary>
        public System.Windows.Shapes.Path GetPath()
        {
            return ElementCreator.GetAnnotation(
            this.points[0],
            this.points[1],
            this.points[2],
            this.points[3]
            );
        }

        /// <summary>
        /// Same shape as GetPath, used for the mouse-facing outline.
        /// </summary>
        public System.Windows.Shapes.Path GetMouse()
        {
            return ElementCreator.GetAnnotation(
            this.points[0],
            this.points[1],
            this.points[2],
            this.points[3]
            );
        }

        /// <summary>
        /// Same shape as GetPath, used for the host outline.
        /// </summary>
        public System.Windows.Shapes.Path GetHost()
        {
            return ElementCreator.GetAnnotation(
            this.points[0],
            this.points[1],
            this.points[2],
            this.points[3]
            );
        }

        /// <summary>
        /// Unlike GetVisual, which uses only the box corners, this covers every point, so the arrow
        /// is included. Example: (10,10), (60,40), (90,70) and (120,100) give X 10, Y 10, Width
        /// 110, Height 90. Min and Max throw on an empty list.
        /// </summary>
        public System.Windows.Rect GetBounds()
        {
            double minX = this.points.Min(p => p.X);
            double minY = this.points.Min(p => p.Y);
            double maxX = this.points.Max(p => p.X);
            double maxY = this.points.Max(p => p.Y);

            return new System.Windows.Rect(new System.Windows.Point(minX, minY), new System.Windows.Point(maxX, maxY));
        }

        /// <summary>
        /// Full XML form, derived from the same SqlElement that GetSql produces, so both
        /// persistence paths share one field mapping.
        /// </summary>
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        /// <summary>
        /// Short XML form, produced by XmlDrawingSerializerHelper from the same SqlElement.
        /// </summary>
        public XElement GetXmlShort()
        {
            return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }

        /// <summary>
        /// Flattens the element into generic columns. Numbers are written with the invariant
        /// culture, so 0.5 is always stored as "0.5" whatever the user's locale. Booleans become
        /// "1" or an empty string, and an empty Gid becomes an empty string. X01 to X25 and X30 to
        /// X36 mirror the reads in InitializeFromSql, so a column change must be made in both
        /// places. X26 to X29 are not set. Uid is written empty, and loading assigns a new Uid
        /// anyway. Pid is read from Designer.
        /// </summary>
        public SqlElement GetSql()
        {
            SqlElement element = new SqlElement
            {
                Type = this.Type,
                Pid = this.Designer.Pid,
                Uid = "",
                Gid = this.Gid == Guid.Empty ? "" : this.Gid.ToString(),
                Name = this.name,
                Points = PointSerializer.Serialize(this.points),
                Sequence = this.sequence,
                X01 = this.locked ? "1" : "",
                X02 = this.opacity.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X03 = this.thickness.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X04 = this.rx.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X05 = this.ry.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X06 = BrushSerializer.Serialize(this.stroke),
                X07 = BrushSerializer.Serialize(this.fill),
                X08 = this.dash.ToString(),
                X09 = PenSettingsSerializer.SerializePenLineCap(this.cap),
                X10 = this.sweep.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X11 = this.sx.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X12 = this.sy.ToString(System.Globalization.CultureInfo.InvariantCulture),

                X13 = this.text,
                X14 = this.fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X15 = FontSerializer.StyleSerialize(this.fontStyle),
                X16 = FontSerializer.WeightSerialize(this.fontWeight),
                X17 = FontSerializer.StretchSerialize(this.fontStretch),
                X18 = BrushSerializer.Serialize(this.fontColor),
                X19 = this.fontFamily.ToString(),
                X20 = FontSerializer.HorizontalAlignmentSerialize(this.fontHorizontal),
                X21 = FontSerializer.VerticalAlignmentSerialize(this.fontVertical),
                X22 = FontSerializer.DecorationSerialize(this.fontDecoration),
                X23 = FontSerializer.TextWrappingSerialize(this.fontWrapping),
                X24 = this.textlink.ToString(),
                X25 = this.linkvalue.ToString(),

                X30 = this.componentKey ? "1" : "",
                X31 = this.componentLabel ? "1" : "",
                X32 = this.componentDatapoint ? "1" : "",
                X33 = this.componentWire ? "1" : "",
                X34 = this.componentInterface ? "1" : "",
                X35 = this.componentArticle ? "1" : "",
                X36 = this.componentAdditionalArticle ? "1" : "",
            };

            return element;
        }

        /// <summary>
        /// Creates the host only once. Repeated calls while a host exists leave it unchanged. The
        /// host is built in Fill mode for this element.
        /// </summary>
        public void Host_Add()
        {
            if (this.Host == null)
            {
                this.Host = new Host(Designer, this, true, Enums.HostMode.Fill);
            }
        }

        /// <summary>
        /// Calls Remove on the host before dropping the reference. Clearing it also turns later
        /// Host_Update calls into no-ops.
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

        /// <summary>
        /// A single click on the host performs no action for annotations.
        /// </summary>
        public void Host_SingleClick()
        {
        }

        /// <summary>
        /// Opens a modal text editor seeded with the current text and the alignments. After the
        /// dialog closes, the result is written back through the Text property, so PropertyChanged
        /// and a designer refresh fire even when the text is unchanged.
        /// </summary>
        public void Host_DoubleClick()
        {
            ShareWindow shares = new ShareWindow
            {
                Share1 = this.Text
            };

            // ShareWindow is passed by ref, and the edited value is read from Share1 after
            // ShowDialog returns.
            TextEdit window = new TextEdit(ref shares, this.fontHorizontal, this.fontVertical);
            window.ShowDialog();
            this.Text = shares.Share1;
        }

        /// <summary>
        /// Creates one handle per point only when none exist, so calling it twice does not
        /// duplicate handles. Handle i always corresponds to Points[i], which MovePoints_Changed
        /// and MovePoints_Update depend on.
        /// </summary>
        public void MovePoints_Add()
        {
            if (this.MovePoints is null)
            {
                this.MovePoints = new List<MovePoint>();

                for (int i = 0; i < this.Points.Count; i++)
                {
                    // Every handle uses the Coloring brush and starts at the current point
                    // position.
                    MovePoint point = new MovePoint(this.Designer, this, Coloring, true, this.Points[i], true);
                    this.MovePoints.Add(point);
                    point.MovePoint_Add();
                    // The subscription is attached only after MovePoint_Add, so setting up the
                    // handle does not trigger a write-back.
                    point.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Unsubscribes each handle before calling MovePoint_Remove, so removing it cannot start a
        /// write-back, and then clears the list so MovePoints_Add can recreate the handles.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (this.MovePoints is not null)
            {
                foreach (MovePoint point in this.MovePoints)
                {
                    point.PropertyChanged -= MovePoints_Changed;
                    point.MovePoint_Remove();
                }

                this.MovePoints = null;
            }
        }

        /// <summary>
        /// Pushes the current points out to the existing handles after the points change elsewhere.
        /// It assumes the handle count still equals the point count.
        /// </summary>
        public void MovePoints_Update()
        {
            if (this.MovePoints is not null)
            {
                for (int i = 0; i < this.MovePoints.Count; i++)
                {
                    // The handler is detached while the position is set. Otherwise each assignment
                    // would fire MovePoints_Changed, copy every handle back into Points and
                    // trigger a host and designer update for every handle.
                    this.MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    this.MovePoints[i].Position = this.Points[i];
                    this.MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Runs when a handle is dragged. It reacts only to Position changes and then copies every
        /// handle's position back into the matching point by index.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            // now make sure to only listen to points changed:
            if (e.PropertyName == "Position")
            {
                // Update all element points
                for (int i = 0; i < this.MovePoints.Count; i++)
                {
                    // Points is updated in place, which raises no "Points" notification. The
                    // explicit calls below do the refreshing.
                    this.Points[i] = this.MovePoints[i].Position;
                }

                // The host refresh, the "Size" notification, the single-element designer update
                // and the selection-point update run in this order after all points are copied.
                Host_Update();
                OnPropertyChanged("Size");
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }

        /// <summary>
        /// Removing an annotation performs no work in this element.
        /// </summary>
        public void Remove()
        {
                       
        }

        /// <summary>
        /// Runtime identity. It is regenerated in every constructor and is not read back from
        /// storage, so a reloaded element gets a new Uid.
        /// </summary>
        [Display(AutoGenerateField = false)]
        [ReadOnly(true)]
        public Guid Uid { get; set; }
        /// <summary>
        /// Group id. Guid.Empty means the element is not grouped and is stored as an empty string.
        /// </summary>
        [Display(AutoGenerateField = false)]
        [ReadOnly(true)]
        public Guid Gid { get; set; }
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        /// <summary>
        /// Private auto-properties hold the state. The public wrappers below read and write them
        /// and raise notifications, while the constructors and serializers set them directly
        /// without notifying.
        /// </summary>
        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private double opacity { get; set; }

        private string text { get; set; }
        private double fontSize { get; set; }
        private System.Windows.FontStyle fontStyle { get; set; }
        private System.Windows.FontWeight fontWeight { get; set; }
        private System.Windows.FontStretch fontStretch { get; set; }
        private System.Windows.Media.Brush fontColor { get; set; }
        private System.Windows.Media.FontFamily fontFamily { get; set; }
        private System.Windows.HorizontalAlignment fontHorizontal { get; set; }
        private System.Windows.VerticalAlignment fontVertical { get; set; }
        private BELDANOR.Enums.DecorationCustom fontDecoration { get; set; }
        private System.Windows.TextWrapping fontWrapping { get; set; }

        private double thickness { get; set; }
        private double rx { get; set; }
        private double ry { get; set; }
        private System.Windows.Media.Brush stroke { get; set; }
        private System.Windows.Media.Brush fill { get; set; }
        /// <summary>
        /// Dash pattern as a string. "0" means solid, and any other value is handed to
        /// DashSerializer.Get.
        /// </summary>
        private string dash { get; set; }
        private System.Windows.Media.PenLineCap cap { get; set; }

        /// <summary>
        /// Selects the text source used by GetVisual, with LinkValue as its argument. For
        /// "Component", LinkValue is compared with the component's ComponentUid string.
        /// </summary>
        private string textlink { get; set; }
        private string linkvalue { get; set; }



        private double sweep { get; set; }
        private double sx { get; set; }
        private double sy { get; set; }

        private int sequence { get; set; }

        /// <summary>
        /// Box corner 0, box corner 1, arrow bend and arrow tip, in canvas coordinates.
        /// </summary>
        private List<System.Windows.Point> points { get; set; }

        /// <summary>
        /// These flags choose which parts of a linked component appear in the text and are stored
        /// as X30 to X36.
        /// </summary>
        private bool componentKey { get; set; }
        private bool componentLabel { get; set; }
        private bool componentDatapoint { get; set; }
        private bool componentWire { get; set; }
        private bool componentInterface { get; set; }
        private bool componentArticle { get; set; }
        private bool componentAdditionalArticle { get; set; }

        /// <summary>
        /// Every setter from here on stores the value, raises PropertyChanged and, except for
        /// Selected, causes OnPropertyChanged to ask the Designer for a refresh of this element.
        /// </summary>
        [Category("Basic")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// Selected is the one property whose change does not trigger a designer host update.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; OnPropertyChanged("Selected"); }
        }
        [Category("Basic")]
        public bool Locked
        {
            get { return this.locked; }
            set { this.locked = value; OnPropertyChanged("Locked"); }
        }

        [Category("Text")]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; OnPropertyChanged("Text"); }
        }
        /// <summary>
        /// Changing TextLink or LinkValue takes effect on screen only when GetVisual runs again.
        /// </summary>
        [Category("Text")]
        public string TextLink        
        {
            get { return this.textlink; }
            set { this.textlink = value; OnPropertyChanged("TextLink"); }
        }
        [Category("Text")]
        public string LinkValue
        {
            get { return this.linkvalue; }
            set { this.linkvalue = value; OnPropertyChanged("LinkValue"); }
        }

        [Category("Font")]
        public double FontSize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; OnPropertyChanged("FontSize"); }
        }
        [Category("Font")]
        public System.Windows.FontStyle FontStyle
        {
            get { return this.fontStyle; }
            set { this.fontStyle = value; OnPropertyChanged("FontStyle"); }
        }
        [Category("Font")]
        public System.Windows.FontWeight FontWeight
        {
            get { return this.fontWeight; }
            set { this.fontWeight = value; OnPropertyChanged("FontWeight"); }
        }
        [Category("Font")]
        public System.Windows.FontStretch FontStretch
        {
            get { return this.fontStretch; }
            set { this.fontStretch = value; OnPropertyChanged("FontStretch"); }
        }
        [Category("Font")]
        public System.Windows.Media.Brush FontColor
        {
            get { return this.fontColor; }
            set { this.fontColor = value; OnPropertyChanged("FontColor"); }
        }
        [Category("Font")]
        public System.Windows.Media.FontFamily FontFamily
        {
            get { return this.fontFamily; }
            set { this.fontFamily = value; OnPropertyChanged("FontFamily"); }
        }
        [Category("Font")]
        public System.Windows.HorizontalAlignment FontHorizontal
        {
            get { return this.fontHorizontal; }
            set { this.fontHorizontal = value; OnPropertyChanged("FontHorizontal"); }
        }
        [Category("Font")]
        public System.Windows.VerticalAlignment FontVertical
        {
            get { return this.fontVertical; }
            set { this.fontVertical = value; OnPropertyChanged("FontVertical"); }
        }
        [Category("Font")]
        public BELDANOR.Enums.DecorationCustom FontDecoration
        {
            get { return this.fontDecoration; }
            set { this.fontDecoration = value; OnPropertyChanged("FontDecoration"); }
        }
        [Category("Font")]
        public System.Windows.TextWrapping FontWrapping
        {
            get { return this.fontWrapping; }
            set { this.fontWrapping = value; OnPropertyChanged("FontWrapping"); }
        }

        [Category("Style")]
        public double Opacity
        {
            get { return this.opacity; }
            set { this.opacity = value; OnPropertyChanged("Opacity"); }
        }
        [Category("Style")]
        public double Thickness
        {
            get { return this.thickness; }
            set { this.thickness = value; OnPropertyChanged("Thickness"); }
        }
        [Category("Style")]
        public double RadiusX
        {
            get { return this.rx; }
            set { this.rx = value; OnPropertyChanged("RadiusX"); }
        }
        [Category("Style")]
        public double RadiusY
        {
            get { return this.ry; }
            set { this.ry = value; OnPropertyChanged("RadiusY"); }
        }
        [Category("Style")]
        public System.Windows.Media.Brush Stroke
        {
            get { return this.stroke; }
            set { this.stroke = value; OnPropertyChanged("Stroke"); }
        }
        [Category("Style")]
        public System.Windows.Media.Brush Fill
        {
            get { return this.fill; }
            set { this.fill = value; OnPropertyChanged("Fill"); }
        }
        [Category("Style")]
        public string Dash
        {
            get { return this.dash; }
            set { this.dash = value; OnPropertyChanged("Dash"); }
        }
        [Category("Style")]
        public System.Windows.Media.PenLineCap Cap
        {
            get { return this.cap; }
            set { this.cap = value; OnPropertyChanged("Cap"); }
        }

        [Category("Style")]
        public double Sweep
        {
            get { return this.sweep; }
            set { this.sweep = value; OnPropertyChanged("Sweep"); }
        }
        [Category("Style")]
        public double ScaleX
        {
            get { return this.sx; }
            set { this.sx = value; OnPropertyChanged("sx"); }
        }
        [Category("Style")]
        public double ScaleY
        {
            get { return this.sy; }
            set { this.sy = value; OnPropertyChanged("sy"); }
        }

        [Category("Annotation")]
        public bool ComponentKey
        {
            get { return this.componentKey; }
            set { this.componentKey = value; OnPropertyChanged("ComponentKey"); }
        }
        [Category("Annotation")]
        public bool ComponentLabel
        {
            get { return this.componentLabel; }
            set { this.componentLabel = value; OnPropertyChanged("ComponentLabel"); }
        }
        [Category("Annotation")]
        public bool ComponentDatapoint
        {
            get { return this.componentDatapoint; }
            set { this.componentDatapoint = value; OnPropertyChanged("ComponentDatapoint"); }
        }
        [Category("Annotation")]
        public bool ComponentWire
        {
            get { return this.componentWire; }
            set { this.componentWire = value; OnPropertyChanged("ComponentWire"); }
        }
        [Category("Annotation")]
        public bool ComponentInterface
        {
            get { return this.componentInterface; }
            set { this.componentInterface = value; OnPropertyChanged("ComponentInterface"); }
        }
        [Category("Annotation")]
        public bool ComponentArticle
        {
            get { return this.componentArticle; }
            set { this.componentArticle = value; OnPropertyChanged("ComponentArticle"); }
        }
        [Category("Annotation")]
        public bool ComponentAdditionalArticle
        {
            get { return this.componentAdditionalArticle; }
            set { this.componentAdditionalArticle = value; OnPropertyChanged("ComponentAdditionalArticle"); }
        }

        [Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return this.sequence; }
            set { this.sequence = value; OnPropertyChanged("Sequence"); }
        }
        /// <summary>
        /// The setter replaces the whole list and notifies. Edits made inside the list, such as
        /// those in MovePoints_Changed, do not raise a notification.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<System.Windows.Point> Points
        {
            get { return this.points; }
            set
            {
                this.points = value;
                OnPropertyChanged("Points");
            }
        }


        /// <summary>
        /// Sets every backing field to its default. The four placeholder points have X 0, so the
        /// default box has zero width until real points are assigned.
        /// </summary>
        private void InitializeDefaults()
        {
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xAnnotation;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.text = "Text";
            this.fontSize = 8;
            this.fontStyle = System.Windows.FontStyles.Normal;
            this.fontWeight = System.Windows.FontWeights.Normal;
            this.fontStretch = System.Windows.FontStretches.Normal;
            this.fontColor = System.Windows.Media.Brushes.Black;
            this.fontFamily = new System.Windows.Media.FontFamily("Arial");
            this.fontHorizontal = System.Windows.HorizontalAlignment.Left;
            this.fontVertical = System.Windows.VerticalAlignment.Top;
            this.fontDecoration = BELDANOR.Enums.DecorationCustom.None;
            this.textlink = "Text";
            this.linkvalue = "";
            this.fontWrapping = System.Windows.TextWrapping.NoWrap;
            this.opacity = 1.0;
            this.thickness = 1.0;
            this.rx = 0;
            this.ry = 0;
            this.stroke = System.Windows.Media.Brushes.Red;
            this.fill = System.Windows.Media.Brushes.Yellow;
            this.dash = "0";
            this.cap = System.Windows.Media.PenLineCap.Round;
            this.sx = 1;
            this.sy = 1;
            this.sweep = 0;
            this.sequence = 0;
            this.points = new List<System.Windows.Point>();
            this.points.Add(new System.Windows.Point(0, 25));
            this.points.Add(new System.Windows.Point(0, 50));
            this.points.Add(new System.Windows.Point(0, 50));
            this.points.Add(new System.Windows.Point(0, 50));
            this.componentKey = false;
            this.componentLabel = false;
            this.componentDatapoint = false;
            this.componentWire = false;
            this.componentInterface = false;
            this.componentArticle = false;
            this.componentAdditionalArticle = false;
        }

        /// <summary>
        /// Reverses GetSql column by column. double.Parse with the invariant culture throws on an
        /// empty or malformed number, so every numeric column must hold a value. Booleans are true
        /// only for the exact string "1".
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            this.Uid = Guid.NewGuid();
            // An empty Gid string maps back to Guid.Empty, and any other value must be a valid
            // GUID string.
            this.Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            this.Type = xType.xAnnotation;
            this.name = sql.Name;
            this.locked = sql.X01 == "1";
            this.opacity = double.Parse(sql.X02, System.Globalization.CultureInfo.InvariantCulture);
            this.thickness = double.Parse(sql.X03, System.Globalization.CultureInfo.InvariantCulture);
            this.rx = double.Parse(sql.X04, System.Globalization.CultureInfo.InvariantCulture);
            this.ry = double.Parse(sql.X05, System.Globalization.CultureInfo.InvariantCulture);
            this.stroke = BrushSerializer.Deserialize(sql.X06);
            this.fill = BrushSerializer.Deserialize(sql.X07);
            this.dash = sql.X08;
            this.cap = PenSettingsSerializer.DeserializePenLineCap(sql.X09);
            this.sequence = sql.Sequence;
            // Every point, including the arrow points, is shifted by the same offset. For example,
            // (10,20) with an offset of (5,-5) becomes (15,15).
            this.points = PointSerializer.Deserialize(sql.Points);

            for (int i = 0; i < this.points.Count; i++)
            {
                this.points[i] = new System.Windows.Point(this.points[i].X + offsetX, this.points[i].Y + offsetY);
            }

            this.sweep = double.Parse(sql.X10, System.Globalization.CultureInfo.InvariantCulture);
            this.sx = double.Parse(sql.X11, System.Globalization.CultureInfo.InvariantCulture);
            this.sy = double.Parse(sql.X12, System.Globalization.CultureInfo.InvariantCulture);

            this.text = sql.X13;
            this.fontSize = double.Parse(sql.X14, System.Globalization.CultureInfo.InvariantCulture);
            this.fontStyle = FontSerializer.StyleDeserialize(sql.X15);
            this.fontWeight = FontSerializer.WeightDeserialize(sql.X16);
            this.fontStretch = FontSerializer.StretchDeserialize(sql.X17);
            this.fontColor = BrushSerializer.Deserialize(sql.X18);
            // The font family is rebuilt from the stored name, which GetSql wrote with
            // FontFamily.ToString.
            this.fontFamily = new System.Windows.Media.FontFamily(sql.X19);
            this.fontHorizontal = FontSerializer.HorizontalAlignmentDeserialize(sql.X20);
            this.fontVertical = FontSerializer.VerticalAlignmentDeserialize(sql.X21);
            this.fontDecoration = FontSerializer.DecorationDeserialize(sql.X22);
            this.fontWrapping = FontSerializer.TextWrappingDeserialize(sql.X23);
            this.textlink = sql.X24;
            this.linkvalue = sql.X25;

            this.componentKey = sql.X30 == "1";
            this.componentLabel = sql.X31 == "1";
            this.componentDatapoint = sql.X32 == "1";
            this.componentWire = sql.X33 == "1";
            this.componentInterface = sql.X34 == "1";
            this.componentArticle = sql.X35 == "1";
            this.componentAdditionalArticle = sql.X36 == "1";
        }

        /// <summary>
        /// Assigns the same values as InitializeDefaults, then uses the dragged corners as the box.
        /// The arrow bend and tip are placed 30 and 60 units diagonally past p2. Example: p1
        /// (100,100) and p2 (200,150) give the bend (230,180) and the tip (260,210).
        /// </summary>
        private void InitializeWithPoints(Designer designer, System.Windows.Point p1, System.Windows.Point p2)
        {
            this.Designer = designer;
            this.Uid = Guid.NewGuid();
            this.Gid = Guid.Empty;
            this.Type = xType.xAnnotation;
            this.name = "";
            this.selected = false;
            this.locked = false;
            this.text = "Text";
            this.fontSize = 8;
            this.fontStyle = System.Windows.FontStyles.Normal;
            this.fontWeight = System.Windows.FontWeights.Normal;
            this.fontStretch = System.Windows.FontStretches.Normal;
            this.fontColor = System.Windows.Media.Brushes.Black;
            this.fontFamily = new System.Windows.Media.FontFamily("Arial");
            this.fontHorizontal = System.Windows.HorizontalAlignment.Left;
            this.fontVertical = System.Windows.VerticalAlignment.Top;
            this.fontDecoration = BELDANOR.Enums.DecorationCustom.None;
            this.textlink = "Text";
            this.linkvalue = "";
            this.fontWrapping = System.Windows.TextWrapping.NoWrap;
            this.opacity = 1.0;
            this.thickness = 1.0;
            this.rx = 0;
            this.ry = 0;
            this.stroke = System.Windows.Media.Brushes.Red;
            this.fill = System.Windows.Media.Brushes.Yellow;
            this.dash = "0";
            this.cap = System.Windows.Media.PenLineCap.Round;
            this.sx = 1;
            this.sy = 1;
            this.sweep = 0;
            this.sequence = 0;
            // A new list is created, so the four default placeholder points are discarded rather
            // than edited.
            this.points = new List<System.Windows.Point>();
            this.points.Add(p1);
            this.points.Add(p2);
            this.points.Add(new System.Windows.Point(p2.X + 30, p2.Y + 30));
            this.points.Add(new System.Windows.Point(p2.X + 60, p2.Y + 60));
            this.componentKey = false;
            this.componentLabel = false;
            this.componentDatapoint = false;
            this.componentWire = false;
            this.componentInterface = false;
            this.componentArticle = false;
            this.componentAdditionalArticle = false;
        }

        /// <summary>
        /// Raised by every public setter and by MovePoints_Changed under the name "Size".
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Notifies listeners first, then asks the Designer to refresh this element's host.
        /// Selected is excluded so changing the selection does not trigger a redraw. With no
        /// Designer, only the event is raised.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            if (name != "Selected") this.Designer?.Host_Single_Update(this);
        }

        // End of file
    }

}
