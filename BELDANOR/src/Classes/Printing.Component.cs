/*
 * Renders one schematic component onto a target canvas for printing, using an XML element that
 * describes its drawing, labels, info panels and comb lines. AddComponent first fills the
 * component's keyValues from the page-level KEY_ fields and from the component's own properties,
 * and builds its key text. It then draws the symbol from the element's "Combined" children,
 * through AddCombined, inside a scaled, rotated and stretched Viewbox. The element's "Point"
 * children give that box's corner, size and a center point, and every later placement is measured
 * from them. Label grids from "PositionValues", list panels from "Info" and routed lines from
 * "Comb" follow, each tinted by the mark style whose name matches the item's Mark.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Enums;
using static BELDANOR.Schema.Functions.CombPathFinder;

namespace BELDANOR.Classes
{
    public partial class Printing
    {
        /// <summary>
        /// Draws everything onto CanvasToAdd and returns nothing; the five lists are only read.
        /// Every attribute read with .Value must exist on its element, because Attribute returns
        /// null for a missing name and the .Value access then throws. The element also needs at
        /// least two Point children. The key text must be built before the label grids, because the
        /// first label of each grid shows key_created_component.
        /// </summary>
        public void AddComponent(XElement _element, Component _component, List<BELDANOR.Classes.Datapoint> _datapoints, List<BELDANOR.Classes.Wire> _wires, List<BELDANOR.Classes.Interface> _interfaces, List<BELDANOR.Classes.Article> _harticles, List<BELDANOR.Classes.Article> _zarticles, Canvas CanvasToAdd)
        {
            // Page-wide key parts are copied onto the component first, so the key builders below
            // see the page's context together with the component's own values set next.
            _component.keyValues.KEY_ASP_NAME = KEY_ASP_NAME;
            _component.keyValues.KEY_ASP_DESCRIPTION = KEY_ASP_DESCRIPTION;
            _component.keyValues.KEY_PROPERTY = KEY_PROPERTY;
            _component.keyValues.KEY_BUILDING = KEY_BUILDING;
            _component.keyValues.KEY_ASP = KEY_ASP;
            _component.keyValues.KEY_CPU = KEY_CPU;
            _component.keyValues.KEY_INSTALLATION = KEY_INSTALLATION;
            _component.keyValues.KEY_ASSEMBLY = KEY_ASSEMBLY;
            _component.keyValues.KEY_SYSTEM_NAME = KEY_SYSTEM_NAME;
            _component.keyValues.KEY_SYSTEM_DESCRIPTION = KEY_SYSTEM_DESCRIPTION;
            _component.keyValues.KEY_SYSTEM = KEY_SYSTEM;
            _component.keyValues.KEY_TYP = KEY_TYP;

            // These parts come from the component itself. Their order does not matter, but all of
            // them must be set before an IF_KEY builder reads keyValues.
            _component.keyValues.KEY_COMPONENT_SIGN = _component.Key;
            _component.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
            _component.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
            _component.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
            _component.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
            _component.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
            _component.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
            _component.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
            _component.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;

            _component.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
            _component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
            _component.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;

            // On room pages, a page level or room of "%" is taken from the component, and
            // any other value is replaced by the page's level or room. Other pages always use the
            // component's own values.
            if (PAGE_TYPE == "SchemaRoom")
            {
                _component.keyValues.KEY_COMPONENT_LEVEL = KEY_LEVEL == "%" ? _component.Level : KEY_LEVEL;
                _component.keyValues.KEY_COMPONENT_ROOM = KEY_ROOM == "%" ? _component.Room : KEY_ROOM;
            }
            else
            {
                _component.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                _component.keyValues.KEY_COMPONENT_ROOM = _component.Room;
            }


            // The key text has three outcomes. It is empty whenever the component's Key is "%".
            // Otherwise one of two IF_KEY builders is used, chosen by whether the page's
            // KEY_SYSTEM is "%". For example, with KEY_SYSTEM "%" and a Key other than "%",
            // Create_Component_Symbol_Precent_Key produces the text.
            if (KEY_SYSTEM == "%")
            {
                IF_KEY IF = new IF_KEY();

                // This is the same "%" test as in the else branch, so the empty key wins whatever
                // the system value is.
                if (_component.Key == "%")
                {
                    _component.key_created_component = "";
                }
                else
                {
                    _component.key_created_component = IF.Create_Component_Symbol_Precent_Key(_component.keyValues);
                }
            }
            else
            {
                if (_component.Key == "%")
                {
                    _component.key_created_component = "";
                }
                else
                {
                    // A fresh IF_KEY instance is made for each call, used here only for this one
                    // key.
                    IF_KEY IF = new IF_KEY();
                    _component.key_created_component = IF.Create_Component_Symbol_Key(_component.keyValues);
                }
            }


            // The inner canvas takes the element's design size. AddCombined draws into it in the
            // element's own coordinates, and the Viewbox later stretches it to the box computed
            // from the Point children.
            Canvas c = new Canvas();
            // InvariantCulture makes a value such as "12.5" parse the same under any thread
            // culture.
            c.Height = double.Parse(_element.Attribute("Height").Value, CultureInfo.InvariantCulture);
            c.Width = double.Parse(_element.Attribute("Width").Value, CultureInfo.InvariantCulture);

            // Each "Combined" child is drawn in document order, so later ones appear above earlier
            // ones inside the canvas.
            foreach (var item in _element.Elements("Combined"))
            {
                AddCombined(item, _component, c);
            }

            // Scale is added before rotation in the group, so the canvas is resized or mirrored
            // first and then turned. Because this is a LayoutTransform, it changes the presenter's
            // measured size, so a 90 degree turn swaps the width and height that the Viewbox sees.
            ContentPresenter cp = new ContentPresenter();
            ScaleTransform s = new ScaleTransform();
            s.ScaleY = double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
            s.ScaleX = double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
            RotateTransform rotation = new RotateTransform();
            rotation.Angle = double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture);

            TransformGroup tg = new TransformGroup();
            tg.Children.Add(s);
            tg.Children.Add(rotation);

            cp.LayoutTransform = tg;
            // This origin affects only render transforms; the layout transform above does not use
            // it.
            cp.RenderTransformOrigin = new Point(0.5, 0.5);
            cp.VerticalAlignment = VerticalAlignment.Stretch;
            cp.HorizontalAlignment = HorizontalAlignment.Stretch;
            cp.Content = c;

            // Stretch.Fill distorts the presenter to fill exactly the width and height set below.
            // The symbol therefore covers the box from the Point children even when its aspect
            // ratio differs.
            Viewbox v = new Viewbox();
            v.Stretch = Stretch.Fill;
            v.VerticalAlignment = VerticalAlignment.Stretch;
            v.HorizontalAlignment = HorizontalAlignment.Stretch;
            v.Child = cp;
            // Opacity is set on the whole Viewbox, so every line of the symbol fades by the same
            // amount.
            v.Opacity = double.Parse(_element.Attribute("Opacity").Value, CultureInfo.InvariantCulture);

            // Each Point child holds "x;y". The split must yield at least two parts, and these two
            // values are parsed with the thread's current culture.
            List<Point> l = new List<Point>();
            foreach (var item in _element.Elements("Point"))
            {
                string[] points = item.Value.Split(';');

                l.Add(new Point(double.Parse(points[0]), double.Parse(points[1])));

            }

            // Both minimums start at double.MaxValue, so the first real coordinate replaces them;
            // at the end they are the box's top-left corner.
            double minX = double.MaxValue;
            double minY = double.MaxValue;

            double sumX = 0;
            double sumY = 0;

            Point centerPoint = new Point();

            foreach (var item in l)
            {
                double x = item.X;
                double y = item.Y;

                // A NaN coordinate resets the minimum to 0, and later points can only lower it
                // from there. One NaN point therefore pins that corner at or below 0. Example:
                // points (NaN;5) then (10;20) give minX 0 and minY 5.
                if (!double.IsNaN(x))
                {
                    minX = Math.Min(x, minX);
                }
                else
                {
                    minX = 0;
                }

                if (!double.IsNaN(y))
                {
                    minY = Math.Min(y, minY);
                }
                else
                {
                    minY = 0;
                }

                // The sums include every point. A NaN coordinate makes its sum NaN, and the center
                // coordinate with it.
                sumX += item.X;
                sumY += item.Y;
            }



            // The sums are halved, not divided by the number of points, which gives the midpoint
            // when the element holds exactly two points. Example: (10;20) and (50;80) give sums of
            // 60 and 100 and a center of (30;50).
            centerPoint = new Point(sumX / 2, sumY / 2);

            // Only the first two points define the box. Both are shifted by the minimum, so p1 and
            // p2 are relative to the corner. With the example above, p1 is (0;0) and p2 is
            // (40;60).
            Point p1 = new Point(l[0].X - minX, l[0].Y - minY);
            Point p2 = new Point(l[1].X - minX, l[1].Y - minY);

            // Rect accepts two corners in either order, so its width and height are the absolute
            // differences, 40 by 60 in the example, whichever point comes first.
            Rect r1 = new Rect(p1, p2);

            // The symbol sits at the element's Z. Labels, info panels and comb images use Z + 1,
            // so they draw above it, and comb lines share Z.
            Canvas.SetZIndex(v, int.Parse(_element.Attribute("Z").Value));
            // The box is placed at the corner less 0.1 on each axis, 9.9 and 19.9 in the example.
            // The label grids below use the corner without that offset.
            Canvas.SetLeft(v, minX - 0.1);
            Canvas.SetTop(v, minY - 0.1);
            v.Height = r1.Height;
            v.Width = r1.Width;
            // Measuring and arranging now gives the Viewbox its ActualWidth and ActualHeight
            // before it is shown. The comb section reads them to build the rectangle that the
            // connection line is routed against.
            v.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            v.Arrange(new Rect(v.DesiredSize));
            CanvasToAdd.Children.Add(v);


            // One label grid is built per PositionValues child, each the same size and place as
            // the symbol box. Its six canvases are aligned inside the grid by the *_Position
            // attributes and moved by the *_X, *_Y and *_Rotation attributes.
            foreach (var item in _element.Elements("PositionValues"))
            {
                //grid around key Values
                Grid g = new Grid();
                g.Height = r1.Height;
                g.Width = r1.Width;
                // The grid and everything in it draw one level above the symbol.
                Canvas.SetZIndex(g, int.Parse(_element.Attribute("Z").Value) + 1);
                Canvas.SetLeft(g, minX);
                Canvas.SetTop(g, minY);

                // The style is looked up once per grid: the first mark style whose Name equals the
                // component's Mark, or null when none matches. With null, every label keeps the
                // colors from its attributes.
                var markproperty = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                //Symbol Info
                Canvas h = new Canvas();
                // Get_AdjustPosition_Vertical and Get_AdjustPosition_Horizontal turn the
                // Key_Position text into grid alignments. The Canvas holding the text has no size
                // of its own, so the alignment picks which edge or center of the symbol box
                // becomes the label's anchor.
                h.VerticalAlignment = Get_AdjustPosition_Vertical(item.Attribute("Key_Position").Value);
                h.HorizontalAlignment = Get_AdjustPosition_Horizontal(item.Attribute("Key_Position").Value);
                // The translation is applied before the rotation, and both turn about the canvas
                // center. Because this is a RenderTransform, it moves the label without changing
                // the grid's layout.
                TranslateTransform Translatetransform = new TranslateTransform();
                Translatetransform.X = double.Parse(item.Attribute("Key_X").Value, CultureInfo.InvariantCulture);
                Translatetransform.Y = double.Parse(item.Attribute("Key_Y").Value, CultureInfo.InvariantCulture);
                RotateTransform rotatetransform = new RotateTransform();
                rotatetransform.Angle = double.Parse(item.Attribute("Key_Rotation").Value, CultureInfo.InvariantCulture);
                TransformGroup transformgroup = new TransformGroup();
                transformgroup.Children.Add(Translatetransform);
                transformgroup.Children.Add(rotatetransform);
                h.RenderTransform = transformgroup;
                h.RenderTransformOrigin = new Point(0.5, 0.5);

                // A white background at 0.8 opacity keeps the text readable where it crosses
                // symbol lines.
                TextBlock t = new TextBlock();
                t.Background = Brushes.White;
                t.Opacity = 0.8;
                // BrushConverter accepts color names and hex strings, and an unparseable value
                // throws. A converted brush that is not a SolidColorBrush leaves Foreground null
                // through the as cast.
                t.Foreground = new BrushConverter().ConvertFromString(item.Attribute("Key_Color").Value) as SolidColorBrush;
                t.FontSize = double.Parse(item.Attribute("Key_FontSize").Value, CultureInfo.InvariantCulture);
                t.FontFamily = new FontFamily(item.Attribute("Key_FontFamily").Value);
                t.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(item.Attribute("Key_FontStyle").Value);
                t.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(item.Attribute("Key_FontStretch").Value);
                t.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(item.Attribute("Key_FontWeight").Value);
                t.Text = "";
                t.TextWrapping = TextWrapping.NoWrap;
                // A matching mark style overrides the attribute colors with its Stroke and Fill.
                // Its Style, compared case-sensitively with "strikethrough", crosses the text out.
                // The same override is repeated for each label below.
                if (markproperty != null)
                {
                    t.Foreground = new SolidColorBrush(markproperty.Stroke);
                    t.Background = new SolidColorBrush(markproperty.Fill);
                    if (markproperty.Style == "strikethrough")
                    {
                        t.TextDecorations = TextDecorations.Strikethrough;
                    }
                }
                // The key label shows the text built earlier, which is empty when the component's
                // Key is "%".
                t.Text = _component.key_created_component;
                h.Children.Add(t);
                // Measure and Arrange run while the text is not yet in a shown visual tree, so
                // that ActualWidth is known for the alignment shift below.
                t.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                t.Arrange(new Rect(t.DesiredSize));

                // "Left" moves the text its full width left of the anchor, so the text ends there.
                // "Center" moves it by half. Any other value leaves it starting at the anchor.
                // Example: with a width of 30, the left offset becomes -30 or -15.
                if (item.Attribute("Key_TextAlign").Value == "Left")
                {
                    Canvas.SetLeft(t, -t.ActualWidth);
                }
                if (item.Attribute("Key_TextAlign").Value == "Center")
                {
                    Canvas.SetLeft(t, -t.ActualWidth / 2);
                }

                g.Children.Add(h);

                //FunctionInfo
                Canvas fi = new Canvas();
                fi.VerticalAlignment = Get_AdjustPosition_Vertical(item.Attribute("Function_Position").Value);
                fi.HorizontalAlignment = Get_AdjustPosition_Horizontal(item.Attribute("Function_Position").Value);
                TranslateTransform Translatetransform1 = new TranslateTransform();
                Translatetransform1.X = double.Parse(item.Attribute("Function_X").Value, CultureInfo.InvariantCulture);
                Translatetransform1.Y = double.Parse(item.Attribute("Function_Y").Value, CultureInfo.InvariantCulture);
                RotateTransform rotatetransform1 = new RotateTransform();
                rotatetransform1.Angle = double.Parse(item.Attribute("Function_Rotation").Value, CultureInfo.InvariantCulture);
                TransformGroup transformgroup1 = new TransformGroup();
                transformgroup1.Children.Add(Translatetransform1);
                transformgroup1.Children.Add(rotatetransform1);
                fi.RenderTransform = transformgroup1;
                fi.RenderTransformOrigin = new Point(0.5, 0.5);

                TextBlock tf = new TextBlock();
                tf.Background = Brushes.White;
                tf.Opacity = 0.8;
                tf.Foreground = new BrushConverter().ConvertFromString(item.Attribute("Function_Color").Value) as SolidColorBrush;
                tf.FontSize = double.Parse(item.Attribute("Function_FontSize").Value, CultureInfo.InvariantCulture);
                tf.FontFamily = new FontFamily(item.Attribute("Function_FontFamily").Value);
                tf.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(item.Attribute("Function_FontStyle").Value);
                tf.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(item.Attribute("Function_FontStretch").Value);
                tf.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(item.Attribute("Function_FontWeight").Value);
                tf.Text = _component.Function;
                tf.TextWrapping = TextWrapping.NoWrap;
                if (markproperty != null)
                {
                    tf.Foreground = new SolidColorBrush(markproperty.Stroke);
                    tf.Background = new SolidColorBrush(markproperty.Fill);
                    if (markproperty.Style == "strikethrough")
                    {
                        tf.TextDecorations = TextDecorations.Strikethrough;
                    }
                }
                fi.Children.Add(tf);
                tf.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                tf.Arrange(new Rect(tf.DesiredSize));
                if (item.Attribute("Function_TextAlign").Value == "Left")
                {
                    Canvas.SetLeft(tf, -tf.ActualWidth);
                }
                if (item.Attribute("Function_TextAlign").Value == "Center")
                {
                    Canvas.SetLeft(tf, -tf.ActualWidth / 2);
                }

                g.Children.Add(fi);

                //Installation Info
                Canvas ii = new Canvas();
                ii.VerticalAlignment = Get_AdjustPosition_Vertical(item.Attribute("Installation_Position").Value);
                ii.HorizontalAlignment = Get_AdjustPosition_Horizontal(item.Attribute("Installation_Position").Value);
                TranslateTransform Translatetransform2 = new TranslateTransform();
                Translatetransform2.X = double.Parse(item.Attribute("Installation_X").Value, CultureInfo.InvariantCulture);
                Translatetransform2.Y = double.Parse(item.Attribute("Installation_Y").Value, CultureInfo.InvariantCulture);
                RotateTransform rotatetransform2 = new RotateTransform();
                rotatetransform2.Angle = double.Parse(item.Attribute("Installation_Rotation").Value, CultureInfo.InvariantCulture);
                TransformGroup transformgroup2 = new TransformGroup();
                transformgroup2.Children.Add(Translatetransform2);
                transformgroup2.Children.Add(rotatetransform2);
                ii.RenderTransform = transformgroup2;
                ii.RenderTransformOrigin = new Point(0.5, 0.5);

                TextBlock ti = new TextBlock();
                ti.Background = Brushes.White;
                ti.Opacity = 0.8;
                ti.Foreground = new BrushConverter().ConvertFromString(item.Attribute("Installation_Color").Value) as SolidColorBrush;
                ti.FontSize = double.Parse(item.Attribute("Installation_FontSize").Value, CultureInfo.InvariantCulture);
                ti.FontFamily = new FontFamily(item.Attribute("Installation_FontFamily").Value);
                ti.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(item.Attribute("Installation_FontStyle").Value);
                ti.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(item.Attribute("Installation_FontStretch").Value);
                ti.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(item.Attribute("Installation_FontWeight").Value);
                ti.Text = _component.Installation;
                ti.TextWrapping = TextWrapping.NoWrap;
                if (markproperty != null)
                {
                    ti.Foreground = new SolidColorBrush(markproperty.Stroke);
                    ti.Background = new SolidColorBrush(markproperty.Fill);
                    if (markproperty.Style == "strikethrough")
                    {
                        ti.TextDecorations = TextDecorations.Strikethrough;
                    }
                }
                ii.Children.Add(ti);
                ti.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                ti.Arrange(new Rect(ti.DesiredSize));
                if (item.Attribute("Installation_TextAlign").Value == "Left")
                {
                    Canvas.SetLeft(ti, -ti.ActualWidth);
                }
                if (item.Attribute("Installation_TextAlign").Value == "Center")
                {
                    Canvas.SetLeft(ti, -ti.ActualWidth / 2);
                }

                g.Children.Add(ii);

                //Engraved Info
                Canvas ei = new Canvas();
                ei.VerticalAlignment = Get_AdjustPosition_Vertical(item.Attribute("Engraved_Position").Value);
                ei.HorizontalAlignment = Get_AdjustPosition_Horizontal(item.Attribute("Engraved_Position").Value);
                TranslateTransform Translatetransform3 = new TranslateTransform();
                Translatetransform3.X = double.Parse(item.Attribute("Engraved_X").Value, CultureInfo.InvariantCulture);
                Translatetransform3.Y = double.Parse(item.Attribute("Engraved_Y").Value, CultureInfo.InvariantCulture);
                RotateTransform rotatetransform3 = new RotateTransform();
                rotatetransform3.Angle = double.Parse(item.Attribute("Engraved_Rotation").Value, CultureInfo.InvariantCulture);
                TransformGroup transformgroup3 = new TransformGroup();
                transformgroup3.Children.Add(Translatetransform3);
                transformgroup3.Children.Add(rotatetransform3);
                ei.RenderTransform = transformgroup3;
                ei.RenderTransformOrigin = new Point(0.5, 0.5);

                TextBlock te = new TextBlock();
                te.Background = Brushes.White;
                te.Opacity = 0.8;
                te.Foreground = new BrushConverter().ConvertFromString(item.Attribute("Engraved_Color").Value) as SolidColorBrush;
                te.FontSize = double.Parse(item.Attribute("Engraved_FontSize").Value, CultureInfo.InvariantCulture);
                te.FontFamily = new FontFamily(item.Attribute("Engraved_FontFamily").Value);
                te.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(item.Attribute("Engraved_FontStyle").Value);
                te.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(item.Attribute("Engraved_FontStretch").Value);
                te.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(item.Attribute("Engraved_FontWeight").Value);
                te.Text = _component.Engraved;
                te.TextWrapping = TextWrapping.NoWrap;
                if (markproperty != null)
                {
                    te.Foreground = new SolidColorBrush(markproperty.Stroke);
                    te.Background = new SolidColorBrush(markproperty.Fill);
                    if (markproperty.Style == "strikethrough")
                    {
                        te.TextDecorations = TextDecorations.Strikethrough;
                    }
                }
                ei.Children.Add(te);
                te.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                te.Arrange(new Rect(te.DesiredSize));
                if (item.Attribute("Engraved_TextAlign").Value == "Left")
                {
                    Canvas.SetLeft(te, -te.ActualWidth);
                }
                if (item.Attribute("Engraved_TextAlign").Value == "Center")
                {
                    Canvas.SetLeft(te, -te.ActualWidth / 2);
                }

                g.Children.Add(ei);

                //TechnicalSpecification Info
                Canvas ti2 = new Canvas();
                ti2.VerticalAlignment = Get_AdjustPosition_Vertical(item.Attribute("TechnicalSpecification_Position").Value);
                ti2.HorizontalAlignment = Get_AdjustPosition_Horizontal(item.Attribute("TechnicalSpecification_Position").Value);
                TranslateTransform Translatetransform4 = new TranslateTransform();
                Translatetransform4.X = double.Parse(item.Attribute("TechnicalSpecification_X").Value, CultureInfo.InvariantCulture);
                Translatetransform4.Y = double.Parse(item.Attribute("TechnicalSpecification_Y").Value, CultureInfo.InvariantCulture);
                RotateTransform rotatetransform4 = new RotateTransform();
                rotatetransform4.Angle = double.Parse(item.Attribute("TechnicalSpecification_Rotation").Value, CultureInfo.InvariantCulture);
                TransformGroup transformgroup4 = new TransformGroup();
                transformgroup4.Children.Add(Translatetransform4);
                transformgroup4.Children.Add(rotatetransform4);
                ti2.RenderTransform = transformgroup4;
                ti2.RenderTransformOrigin = new Point(0.5, 0.5);

                TextBlock te2 = new TextBlock();
                te2.Background = Brushes.White;
                te2.Opacity = 0.8;
                te2.Foreground = new BrushConverter().ConvertFromString(item.Attribute("TechnicalSpecification_Color").Value) as SolidColorBrush;
                te2.FontSize = double.Parse(item.Attribute("TechnicalSpecification_FontSize").Value, CultureInfo.InvariantCulture);
                te2.FontFamily = new FontFamily(item.Attribute("TechnicalSpecification_FontFamily").Value);
                te2.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(item.Attribute("TechnicalSpecification_FontStyle").Value);
                te2.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(item.Attribute("TechnicalSpecification_FontStretch").Value);
                te2.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(item.Attribute("TechnicalSpecification_FontWeight").Value);
                te2.Text = _component.TechnicalSpecification;
                te2.TextWrapping = TextWrapping.NoWrap;
                if (markproperty != null)
                {
                    te2.Foreground = new SolidColorBrush(markproperty.Stroke);
                    te2.Background = new SolidColorBrush(markproperty.Fill);
                    if (markproperty.Style == "strikethrough")
                    {
                        te2.TextDecorations = TextDecorations.Strikethrough;
                    }
                }
                ti2.Children.Add(te2);
                te2.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                te2.Arrange(new Rect(te2.DesiredSize));
                if (item.Attribute("TechnicalSpecification_TextAlign").Value == "Left")
                {
                    Canvas.SetLeft(te2, -te2.ActualWidth);
                }
                if (item.Attribute("TechnicalSpecification_TextAlign").Value == "Center")
                {
                    Canvas.SetLeft(te2, -te2.ActualWidth / 2);
                }

                g.Children.Add(ti2);

                //Segment Info
                Canvas ti3 = new Canvas();
                ti3.VerticalAlignment = Get_AdjustPosition_Vertical(item.Attribute("LRS_Position").Value);
                ti3.HorizontalAlignment = Get_AdjustPosition_Horizontal(item.Attribute("LRS_Position").Value);
                TranslateTransform Translatetransform5 = new TranslateTransform();
                Translatetransform5.X = double.Parse(item.Attribute("LRS_X").Value, CultureInfo.InvariantCulture);
                Translatetransform5.Y = double.Parse(item.Attribute("LRS_Y").Value, CultureInfo.InvariantCulture);
                RotateTransform rotatetransform5 = new RotateTransform();
                rotatetransform5.Angle = double.Parse(item.Attribute("LRS_Rotation").Value, CultureInfo.InvariantCulture);
                TransformGroup transformgroup5 = new TransformGroup();
                transformgroup5.Children.Add(Translatetransform5);
                transformgroup5.Children.Add(rotatetransform5);
                ti3.RenderTransform = transformgroup5;
                ti3.RenderTransformOrigin = new Point(0.5, 0.5);

                TextBlock te3 = new TextBlock();
                te3.Background = Brushes.White;
                te3.Opacity = 0.8;
                te3.Foreground = new BrushConverter().ConvertFromString(item.Attribute("LRS_Color").Value) as SolidColorBrush;
                te3.FontSize = double.Parse(item.Attribute("LRS_FontSize").Value, CultureInfo.InvariantCulture);
                te3.FontFamily = new FontFamily(item.Attribute("LRS_FontFamily").Value);
                te3.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(item.Attribute("LRS_FontStyle").Value);
                te3.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(item.Attribute("LRS_FontStretch").Value);
                te3.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(item.Attribute("LRS_FontWeight").Value);
                te3.Text = "";
                te3.TextWrapping = TextWrapping.NoWrap;
                if (markproperty != null)
                {
                    te3.Foreground = new SolidColorBrush(markproperty.Stroke);
                    te3.Background = new SolidColorBrush(markproperty.Fill);
                    if (markproperty.Style == "strikethrough")
                    {
                        te3.TextDecorations = TextDecorations.Strikethrough;
                    }
                }
                // Each empty part becomes "_", and the parts are joined with " | ". Example: Level
                // "E1", an empty Room and Segment "S2" give "E1 | _ | S2". Level, Room and Segment
                // must be non-null because Length is read directly. This label reads the
                // component's own Level and Room, not the room-page values written to keyValues
                // above.
                if (_component.Level.Length > 0)
                {
                    te3.Text += _component.Level + " | ";
                }
                else
                {
                    te3.Text += "_ | ";
                }
                if (_component.Room.Length > 0)
                {
                    te3.Text += _component.Room + " | ";
                }
                else
                {
                    te3.Text += "_ | ";
                }
                if (_component.Segment.Length > 0)
                {
                    te3.Text += _component.Segment;
                }
                else
                {
                    te3.Text += "_";
                }

                ti3.Children.Add(te3);
                te3.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                te3.Arrange(new Rect(te3.DesiredSize));
                if (item.Attribute("LRS_TextAlign").Value == "Left")
                {
                    Canvas.SetLeft(te3, -te3.ActualWidth);
                }
                if (item.Attribute("LRS_TextAlign").Value == "Center")
                {
                    Canvas.SetLeft(te3, -te3.ActualWidth / 2);
                }

                g.Children.Add(ti3);

                // The grid is added only after all six labels are in it.
                CanvasToAdd.Children.Add(g);
            }

            // Both flags default to true. They are read only when both attributes are present, and
            // then any text other than exactly "TRUE" turns a flag off.
            bool visibleInfo = true;
            bool visibleComb = true;

            if (_element.Attribute("VisibleInfo") != null && _element.Attribute("VisibleComb") != null)
            {
                visibleInfo = _element.Attribute("VisibleInfo").Value == "TRUE" ? true : false;
                visibleComb = _element.Attribute("VisibleComb").Value == "TRUE" ? true : false;
            }


            //Information Value Part
            if (visibleInfo)
            {
                // Each Info child anchors a panel of lists at its "Point" offset from the symbol
                // center, joined to the center by a curved dashed line.
                foreach (var item in _element.Elements("Info"))
                {
                    // Entries default to black text on a transparent fill. These defaults are
                    // replaced by the component's mark style when one matches, and entries with
                    // their own matching mark style override both.
                    Brush brush_Info_Value_Stroke = Brushes.Black;
                    Brush brush_Info_Value_Fill = Brushes.Transparent;
                    bool brush_Info_Value_Strikethrough = false;
                    var markpropertyInfo = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _component.Mark);

                    if (markpropertyInfo != null)
                    {
                        brush_Info_Value_Stroke = new SolidColorBrush(markpropertyInfo.Stroke);
                        brush_Info_Value_Fill = new SolidColorBrush(markpropertyInfo.Fill);
                        if (markpropertyInfo.Style == "strikethrough")
                        {
                            brush_Info_Value_Strikethrough = true;
                        }
                    }

                    // Enum.Parse reads the Position text as a member name, case-sensitively, and
                    // throws on a name that DockInfoOrientation lacks.
                    DockInfoOrientation orientation = (DockInfoOrientation)System.Enum.Parse(typeof(DockInfoOrientation), item.Attribute("Position").Value);

                    // Nothing is drawn for this Info unless three things hold. At least one of the
                    // six visibility switches is on, the orientation is not Hidden, and at least
                    // one of the five lists has entries.
                    if (InfoDatapointVisible || InfoInterfaceVisible || InfoWireVisible || InfoHArticleVisible || InfoZArticleVisible || InfoModulVisible)

                    {
                        if (orientation != DockInfoOrientation.Hidden)
                        {
                            if (_harticles.Count > 0 || _zarticles.Count > 0 || _datapoints.Count > 0 || _wires.Count > 0 || _interfaces.Count > 0)
                            {
                                //Build Comb Line
                                Path render_comb = new Path();

                                // The leader line is one cubic Bezier from the anchor to the
                                // symbol center. The start and first control point are both the
                                // anchor, and the second control point lies at the anchor's X and
                                // the center's Y. The curve therefore leaves the anchor vertically
                                // and reaches the center horizontally.
                                BezierSegment b = new BezierSegment() { IsStroked = true };
                                PathGeometry path = new PathGeometry();
                                PathFigure pathFigure = new PathFigure();
                                pathFigure.IsClosed = false;
                                path.Figures.Add(pathFigure);
                                pathFigure.Segments.Add(b);

                                // This Path replaces the one created just above and carries the
                                // gray, dashed, 0.7-thick style also used for comb lines. It
                                // ignores hit testing.
                                render_comb = new Path
                                {
                                    IsHitTestVisible = false,
                                    Stroke = Brushes.Gray,
                                    SnapsToDevicePixels = true,
                                    StrokeThickness = 0.7,
                                    StrokeDashArray = new DoubleCollection() { 2.0 },
                                    StrokeEndLineCap = PenLineCap.Flat,
                                    StrokeDashCap = PenLineCap.Flat,
                                    StrokeStartLineCap = PenLineCap.Flat,
                                    Data = path
                                };

                                Canvas.SetZIndex(render_comb, int.Parse(_element.Attribute("Z").Value) + 1);
                                // The anchor is the Info Point offset added to centerPoint.
                                // Example: "10;-20" with a center of (30;50) gives (40;30). The
                                // split needs two parts, and they are parsed with the current
                                // culture.
                                string[] coordinates = item.Attribute("Point").Value.Split(';');

                                var temp = new Point(double.Parse(coordinates[0]) + centerPoint.X, double.Parse(coordinates[1]) + centerPoint.Y);
                                pathFigure.StartPoint = temp;
                                b.Point1 = temp;
                                b.Point2 = new Point(temp.X, centerPoint.Y);
                                b.Point3 = new Point(centerPoint.X, centerPoint.Y);

                                // Records whether any list block was built; the leader line is
                                // added only then.
                                bool addedInfoPanel = false;


                                // vp is the host placed at the anchor. Inside it, dp stacks one
                                // bordered block per visible, non-empty list, in this order:
                                // wires, datapoints, modules, H articles, Z articles, interfaces.
                                Canvas vp = new Canvas();
                                vp.VerticalAlignment = VerticalAlignment.Bottom;
                                vp.HorizontalAlignment = HorizontalAlignment.Left;
                                TranslateTransform Translatetransform = new TranslateTransform();
                                Translatetransform.Y = -10;
                                Translatetransform.X = 1;
                                TransformGroup transformgroup = new TransformGroup();
                                transformgroup.Children.Add(Translatetransform);
                                vp.LayoutTransform = transformgroup;
                                vp.RenderTransformOrigin = new Point(0.5, 0.5);

                                DockPanel dp = new DockPanel();
                                dp.RenderTransformOrigin = new Point(0.5, 0.5);
                                // The minimum size gives the dock panel a measurable size even
                                // when no block is added.
                                dp.MinHeight = 2;
                                dp.MinWidth = 2;


                                if (InfoWireVisible)
                                {
                                    if (_wires.Count > 0)
                                    {
                                        // The -1 left margin makes each border overlap its
                                        // neighbour, so adjacent blocks share one 1-wide line
                                        // instead of showing two.
                                        Border bo = new Border();
                                        bo.Margin = new Thickness(-1, 0, 0, 0);
                                        bo.BorderThickness = new Thickness(1);
                                        bo.BorderBrush = Brushes.Black;
                                        bo.Background = Brushes.Transparent;

                                        // All list text uses Arial at InfoSize, and the block's
                                        // own color is only the fallback; each Run below sets its
                                        // own colors.
                                        TextBlock t = new TextBlock();
                                        t.Margin = new Thickness(4, 2, 2, 2);
                                        t.Background = Brushes.Transparent;
                                        t.Foreground = Brushes.Black;
                                        t.FontSize = InfoSize;
                                        t.FontFamily = new FontFamily("Arial");
                                        t.Text = "";
                                        t.TextWrapping = TextWrapping.NoWrap;

                                        // Each wire gets its own Run, so each line can carry its
                                        // own colors. Every line except the last ends in "\n", so
                                        // the block has no empty line at the bottom.
                                        for (int i = 0; i < _wires.Count; i++)
                                        {
                                            Brush localStroke = Brushes.Black;
                                            Brush localFill = Brushes.Transparent;
                                            bool localstrikethrough = false;

                                            // Colors are chosen per wire. Its own mark style is
                                            // used if one matches the wire's Mark. Otherwise the
                                            // component's mark style is used if that matched, and
                                            // otherwise the text is black on transparent.
                                            var markproperty = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _wires[i].Mark);

                                            if (markproperty != null)
                                            {
                                                localStroke = new SolidColorBrush(markproperty.Stroke);
                                                localFill = new SolidColorBrush(markproperty.Fill);
                                                if (markproperty.Style == "strikethrough")
                                                {
                                                    localstrikethrough = true;
                                                }
                                            }
                                            else
                                            {
                                                if (markpropertyInfo != null)
                                                {
                                                    localStroke = brush_Info_Value_Stroke;
                                                    localFill = brush_Info_Value_Fill;
                                                    localstrikethrough = brush_Info_Value_Strikethrough;

                                                }
                                            }

                                            // local_keyvalues takes the component's keyValues and
                                            // then receives the wire's key, counter and function.
                                            // if_key.Create_Wire_Key builds the wire's key text
                                            // from it.
                                            KeyValues local_keyvalues = new KeyValues();
                                            local_keyvalues = _component.keyValues;
                                            local_keyvalues.KEY_WIRE_SIGN = _wires[i].Key;
                                            local_keyvalues.KEY_WIRE_COUNTER = _wires[i].Counter;
                                            local_keyvalues.KEY_WIRE_FUNCTION = _wires[i].Function;

                                            // A wire line reads the wire key text, " | ", then
                                            // Type and Gauge separated by a space.
                                            if (_wires.Count - 1 == i)
                                            {

                                                Run r = new Run(if_key.Create_Wire_Key(local_keyvalues) + " | " + _wires[i].Type + " " + _wires[i].Gauge);
                                                r.Foreground = localStroke;
                                                r.Background = localFill;
                                                if (localstrikethrough)
                                                {
                                                    r.TextDecorations = TextDecorations.Strikethrough;
                                                }
                                                t.Inlines.Add(r);

                                            }
                                            else
                                            {
                                                Run r = new Run(if_key.Create_Wire_Key(local_keyvalues) + " | " + _wires[i].Type + " " + _wires[i].Gauge + "\n");
                                                r.Foreground = localStroke;
                                                r.Background = localFill;
                                                if (localstrikethrough)
                                                {
                                                    r.TextDecorations = TextDecorations.Strikethrough;
                                                }
                                                t.Inlines.Add(r);

                                            }
                                        }
                                        bo.Child = t;
                                        dp.Children.Add(bo);

                                        addedInfoPanel = true;
                                    }
                                }

                                // The datapoint block uses the same color fallback and last-line
                                // rule as the wire block.
                                if (InfoDatapointVisible)
                                {
                                    if (_datapoints.Count > 0)
                                    {
                                        Border bo = new Border();
                                        bo.Margin = new Thickness(-1, 0, 0, 0);
                                        bo.BorderThickness = new Thickness(1);
                                        bo.BorderBrush = Brushes.Black;
                                        bo.Background = Brushes.Transparent;

                                        TextBlock t = new TextBlock();
                                        t.Margin = new Thickness(4, 2, 2, 2);
                                        t.Background = Brushes.Transparent;
                                        t.Foreground = Brushes.Black;
                                        t.FontSize = InfoSize;
                                        t.FontFamily = new FontFamily("Arial");
                                        t.Text = "";
                                        t.TextWrapping = TextWrapping.NoWrap;

                                        for (int i = 0; i < _datapoints.Count; i++)
                                        {
                                            Brush localStroke = Brushes.Black;
                                            Brush localFill = Brushes.Transparent;
                                            bool localstrikethrough = false;

                                            var markproperty = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _datapoints[i].Mark);

                                            if (markproperty != null)
                                            {
                                                localStroke = new SolidColorBrush(markproperty.Stroke);
                                                localFill = new SolidColorBrush(markproperty.Fill);
                                                if (markproperty.Style == "strikethrough")
                                                {
                                                    localstrikethrough = true;
                                                }
                                            }
                                            else
                                            {
                                                if (markpropertyInfo != null)
                                                {
                                                    localStroke = brush_Info_Value_Stroke;
                                                    localFill = brush_Info_Value_Fill;
                                                    localstrikethrough = brush_Info_Value_Strikethrough;

                                                }
                                            }

                                            // A datapoint line joins Key and Counter with no
                                            // separator, followed by " | ", Type, a space,
                                            // Communication, " | " and FunctionShort.
                                            if (_datapoints.Count - 1 == i)
                                            {
                                                Run r = new Run(
                                                    _datapoints[i].Key +
                                                    _datapoints[i].Counter + " | " +
                                                    _datapoints[i].Type + " " +
                                                    _datapoints[i].Communication + " | " +
                                                    _datapoints[i].FunctionShort
                                                    );
                                                r.Foreground = localStroke;
                                                r.Background = localFill;
                                                if (localstrikethrough)
                                                {
                                                    r.TextDecorations = TextDecorations.Strikethrough;
                                                }
                                                t.Inlines.Add(r);
                                            }
                                            else
                                            {
                                                Run r = new Run(
                                                     _datapoints[i].Key +
                                                     _datapoints[i].Counter + " | " +
                                                     _datapoints[i].Type + " " +
                                                     _datapoints[i].Communication + " | " +
                                                     _datapoints[i].FunctionShort + "\n"
                                                    );
                                                r.Foreground = localStroke;
                                                r.Background = localFill;
                                                if (localstrikethrough)
                                                {
                                                    r.TextDecorations = TextDecorations.Strikethrough;
                                                }
                                                t.Inlines.Add(r);
                                            }
                                        }
                                        bo.Child = t;
                                        dp.Children.Add(bo);

                                        addedInfoPanel = true;
                                    }
                                }

                                // The module block reads the same datapoint list but shows only
                                // each Modul_Info, one per line, as plain text with no mark
                                // colors.
                                if (InfoModulVisible)
                                {
                                    if (_datapoints.Count > 0)
                                    {
                                        Border bo = new Border();
                                        bo.Margin = new Thickness(-1, 0, 0, 0);
                                        bo.BorderThickness = new Thickness(1);
                                        bo.BorderBrush = Brushes.Black;
                                        bo.Background = Brushes.Transparent;

                                        TextBlock t = new TextBlock();
                                        t.Margin = new Thickness(4, 2, 2, 2);
                                        t.Background = Brushes.Transparent;
                                        t.Foreground = Brushes.Black;
                                        t.FontSize = InfoSize;
                                        t.FontFamily = new FontFamily("Arial");
                                        t.Text = "";
                                        t.TextWrapping = TextWrapping.NoWrap;

                                        for (int i = 0; i < _datapoints.Count; i++)
                                        {
                                            if (_datapoints.Count - 1 == i)
                                            {
                                                t.Text += _datapoints[i].Modul_Info;
                                            }
                                            else
                                            {
                                                t.Text += _datapoints[i].Modul_Info + "\n";
                                            }
                                        }
                                        bo.Child = t;
                                        dp.Children.Add(bo);
                                        addedInfoPanel = true;
                                    }
                                }


                                if (InfoHArticleVisible)
                                {
                                    if (_harticles.Count > 0)
                                    {
                                        Border bo = new Border();
                                        bo.Margin = new Thickness(-1, 0, 0, 0);
                                        bo.BorderThickness = new Thickness(1);
                                        bo.BorderBrush = Brushes.Black;
                                        bo.Background = Brushes.Transparent;

                                        TextBlock t = new TextBlock();
                                        t.Margin = new Thickness(4, 2, 2, 2);
                                        t.Background = Brushes.Transparent;
                                        t.Foreground = Brushes.Black;
                                        t.FontSize = InfoSize;
                                        t.FontFamily = new FontFamily("Arial");
                                        t.TextWrapping = TextWrapping.NoWrap;
                                        t.Text = "";


                                        // Article lines show Quantity followed by "x", then Name
                                        // and Manufacturer_Short, joined by " | ". OnSite articles
                                        // get a leading "* | ". Example: a quantity of 2 gives "2x
                                        // | ..." or, when on site, "* | 2x | ...".
                                        for (int i = 0; i < _harticles.Count; i++)
                                        {
                                            Brush localStroke = Brushes.Black;
                                            Brush localFill = Brushes.Transparent;
                                            bool localstrikethrough = false;

                                            var markproperty = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _harticles[i].Mark);

                                            if (markproperty != null)
                                            {
                                                localStroke = new SolidColorBrush(markproperty.Stroke);
                                                localFill = new SolidColorBrush(markproperty.Fill);
                                                if (markproperty.Style == "strikethrough")
                                                {
                                                    localstrikethrough = true;
                                                }
                                            }
                                            else
                                            {
                                                if (markpropertyInfo != null)
                                                {
                                                    localStroke = brush_Info_Value_Stroke;
                                                    localFill = brush_Info_Value_Fill;
                                                    localstrikethrough = brush_Info_Value_Strikethrough;

                                                }
                                            }

                                            // The last article omits the trailing line break; both
                                            // branches otherwise build the same text.
                                            if (_harticles.Count - 1 == i)
                                            {
                                                if (_harticles[i].OnSite == true)
                                                {
                                                    Run r = new Run("* | " + _harticles[i].Quantity + "x | " + _harticles[i].Name + " | " + _harticles[i].Manufacturer_Short);
                                                    r.Foreground = localStroke;
                                                    r.Background = localFill;
                                                    if (localstrikethrough)
                                                    {
                                                        r.TextDecorations = TextDecorations.Strikethrough;
                                                    }
                                                    t.Inlines.Add(r);
                                                }
                                                else
                                                {
                                                    Run r = new Run(_harticles[i].Quantity + "x | " + _harticles[i].Name + " | " + _harticles[i].Manufacturer_Short);
                                                    r.Foreground = localStroke;
                                                    r.Background = localFill;
                                                    if (localstrikethrough)
                                                    {
                                                        r.TextDecorations = TextDecorations.Strikethrough;
                                                    }
                                                    t.Inlines.Add(r);
                                                }

                                            }
                                            else
                                            {
                                                if (_harticles[i].OnSite == true)
                                                {
                                                    Run r = new Run("* | " + _harticles[i].Quantity + "x | " + _harticles[i].Name + " | " + _harticles[i].Manufacturer_Short + "\n");
                                                    r.Foreground = localStroke;
                                                    r.Background = localFill;
                                                    if (localstrikethrough)
                                                    {
                                                        r.TextDecorations = TextDecorations.Strikethrough;
                                                    }
                                                    t.Inlines.Add(r);
                                                }
                                                else
                                                {
                                                    Run r = new Run(_harticles[i].Quantity + "x | " + _harticles[i].Name + " | " + _harticles[i].Manufacturer_Short + "\n");
                                                    r.Foreground = localStroke;
                                                    r.Background = localFill;
                                                    if (localstrikethrough)
                                                    {
                                                        r.TextDecorations = TextDecorations.Strikethrough;
                                                    }
                                                    t.Inlines.Add(r);
                                                }
                                            }
                                        }
                                        addedInfoPanel = true;
                                        bo.Child = t;
                                        dp.Children.Add(bo);
                                    }
                                }

                                // Z articles follow the same line format, star prefix and color
                                // rules as H articles.
                                if (InfoZArticleVisible)
                                {
                                    if (_zarticles.Count > 0)
                                    {
                                        Border bo = new Border();
                                        bo.Margin = new Thickness(-1, 0, 0, 0);
                                        bo.BorderThickness = new Thickness(1);
                                        bo.BorderBrush = Brushes.Black;
                                        bo.Background = Brushes.Transparent;

                                        TextBlock t = new TextBlock();
                                        t.Margin = new Thickness(4, 2, 2, 2);
                                        t.Background = Brushes.Transparent;
                                        t.Foreground = Brushes.Black;
                                        t.FontSize = InfoSize;
                                        t.FontFamily = new FontFamily("Arial"); ;
                                        t.Text = "";
                                        t.TextWrapping = TextWrapping.NoWrap;

                                        for (int i = 0; i < _zarticles.Count; i++)
                                        {
                                            Brush localStroke = Brushes.Black;
                                            Brush localFill = Brushes.Transparent;
                                            bool localstrikethrough = false;

                                            var markproperty = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _zarticles[i].Mark);

                                            if (markproperty != null)
                                            {
                                                localStroke = new SolidColorBrush(markproperty.Stroke);
                                                localFill = new SolidColorBrush(markproperty.Fill);
                                                if (markproperty.Style == "strikethrough")
                                                {
                                                    localstrikethrough = true;
                                                }
                                            }
                                            else
                                            {
                                                if (markpropertyInfo != null)
                                                {
                                                    localStroke = brush_Info_Value_Stroke;
                                                    localFill = brush_Info_Value_Fill;
                                                    localstrikethrough = brush_Info_Value_Strikethrough;

                                                }
                                            }

                                            if (_zarticles.Count - 1 == i)
                                            {
                                                if (_zarticles[i].OnSite == true)
                                                {
                                                    Run r = new Run("* | " + _zarticles[i].Quantity + "x | " + _zarticles[i].Name + " | " + _zarticles[i].Manufacturer_Short);
                                                    r.Foreground = localStroke;
                                                    r.Background = localFill;
                                                    if (localstrikethrough)
                                                    {
                                                        r.TextDecorations = TextDecorations.Strikethrough;
                                                    }
                                                    t.Inlines.Add(r);
                                                }
                                                else
                                                {
                                                    Run r = new Run(_zarticles[i].Quantity + "x | " + _zarticles[i].Name + " | " + _zarticles[i].Manufacturer_Short);
                                                    r.Foreground = localStroke;
                                                    r.Background = localFill;
                                                    if (localstrikethrough)
                                                    {
                                                        r.TextDecorations = TextDecorations.Strikethrough;
                                                    }
                                                    t.Inlines.Add(r);
                                                }

                                            }
                                            else
                                            {
                                                if (_zarticles[i].OnSite == true)
                                                {
                                                    Run r = new Run("* | " + _zarticles[i].Quantity + "x | " + _zarticles[i].Name + " | " + _zarticles[i].Manufacturer_Short + "\n");
                                                    r.Foreground = localStroke;
                                                    r.Background = localFill;
                                                    if (localstrikethrough)
                                                    {
                                                        r.TextDecorations = TextDecorations.Strikethrough;
                                                    }
                                                    t.Inlines.Add(r);
                                                }
                                                else
                                                {
                                                    Run r = new Run(_zarticles[i].Quantity + "x | " + _zarticles[i].Name + " | " + _zarticles[i].Manufacturer_Short + "\n");
                                                    r.Foreground = localStroke;
                                                    r.Background = localFill;
                                                    if (localstrikethrough)
                                                    {
                                                        r.TextDecorations = TextDecorations.Strikethrough;
                                                    }
                                                    t.Inlines.Add(r);
                                                }
                                            }
                                        }
                                        addedInfoPanel = true;
                                        bo.Child = t;
                                        dp.Children.Add(bo);
                                    }
                                }

                                // Interface lines show Type, " | ", Key and Counter joined
                                // directly, " | ", then Address.
                                if (InfoInterfaceVisible)
                                {
                                    if (_interfaces.Count > 0)
                                    {
                                        Border bo = new Border();
                                        bo.Margin = new Thickness(-1, 0, 0, 0);
                                        bo.BorderThickness = new Thickness(1);
                                        bo.BorderBrush = Brushes.Black;
                                        bo.Background = Brushes.Transparent;

                                        TextBlock t = new TextBlock();
                                        t.Margin = new Thickness(4, 2, 2, 2);
                                        t.Background = Brushes.Transparent;
                                        t.Foreground = Brushes.Black;
                                        t.FontSize = InfoSize;
                                        t.FontFamily = new FontFamily("Arial");
                                        t.Text = "";
                                        t.TextWrapping = TextWrapping.NoWrap;

                                        for (int i = 0; i < _interfaces.Count; i++)
                                        {
                                            Brush localStroke = Brushes.Black;
                                            Brush localFill = Brushes.Transparent;
                                            bool localstrikethrough = false;

                                            var markproperty = G_DropCache.G.Mark_Style.FirstOrDefault(x => x.Name == _interfaces[i].Mark);

                                            if (markproperty != null)
                                            {
                                                localStroke = new SolidColorBrush(markproperty.Stroke);
                                                localFill = new SolidColorBrush(markproperty.Fill);
                                                if (markproperty.Style == "strikethrough")
                                                {
                                                    localstrikethrough = true;
                                                }
                                            }
                                            else
                                            {
                                                if (markpropertyInfo != null)
                                                {
                                                    localStroke = brush_Info_Value_Stroke;
                                                    localFill = brush_Info_Value_Fill;
                                                    localstrikethrough = brush_Info_Value_Strikethrough;
                                                }
                                            }

                                            // As in the other lists, only the final interface line
                                            // has no "\n".
                                            if (_interfaces.Count - 1 == i)
                                            {

                                                Run r = new Run(_interfaces[i].Type + " | " + _interfaces[i].Key + _interfaces[i].Counter + " | " + _interfaces[i].Address);
                                                r.Foreground = localStroke;
                                                r.Background = localFill;
                                                if (localstrikethrough)
                                                {
                                                    r.TextDecorations = TextDecorations.Strikethrough;
                                                }
                                                t.Inlines.Add(r);

                                            }
                                            else
                                            {
                                                Run r = new Run(_interfaces[i].Type + " | " + _interfaces[i].Key + _interfaces[i].Counter + " | " + _interfaces[i].Address + "\n");
                                                r.Foreground = localStroke;
                                                r.Background = localFill;
                                                if (localstrikethrough)
                                                {
                                                    r.TextDecorations = TextDecorations.Strikethrough;
                                                }
                                                t.Inlines.Add(r);

                                            }
                                        }

                                        bo.Child = t;
                                        dp.Children.Add(bo);
                                        addedInfoPanel = true;
                                    }
                                }

                                // The leader line joins the canvas only when a block exists. An
                                // Info whose lists are all hidden or empty draws no line, though
                                // its empty host is still added below.
                                if (addedInfoPanel)
                                {
                                    CanvasToAdd.Children.Add(render_comb);
                                }

                                // Measuring and arranging the dock panel sets ActualWidth and
                                // ActualHeight, which the left and top shifts below need.
                                dp.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                                dp.Arrange(new Rect(dp.DesiredSize));
                                vp.Children.Add(dp);
                                // Auto picks a corner from where the anchor lies relative to the
                                // symbol center. Exactly one of the four tests matches. An equal X
                                // counts as not left, and an equal Y as not above. Example: an
                                // anchor at (40;30) with a center at (30;50) is neither left nor
                                // above, so it gets Top_Right.
                                if (orientation == DockInfoOrientation.Auto)
                                {
                                    try
                                    {
                                        bool isLeft = false;
                                        bool isAbove = false;

                                        if (temp.X < centerPoint.X)
                                        {
                                            isLeft = true;
                                        }

                                        // isAbove is set when the anchor's Y is greater than the
                                        // center's Y.
                                        if (temp.Y > centerPoint.Y)
                                        {
                                            isAbove = true;
                                        }

                                        if (isLeft && isAbove)
                                        {
                                            orientation = DockInfoOrientation.Bottom_Left;
                                        }

                                        if (!isLeft && !isAbove)
                                        {
                                            orientation = DockInfoOrientation.Top_Right;
                                        }

                                        if (!isLeft && isAbove)
                                        {
                                            orientation = DockInfoOrientation.Bottom_Right;
                                        }

                                        if (isLeft && !isAbove)
                                        {
                                            orientation = DockInfoOrientation.Top_Left;
                                        }

                                    }
                                    catch
                                    {
                                        // Any exception in the quadrant test falls back to
                                        // Top_Right.
                                        orientation = DockInfoOrientation.Top_Right;
                                    }
                                }

                                // Left orientations shift the panel its full width to the left, so
                                // its right edge meets the anchor.
                                if (orientation == DockInfoOrientation.Top_Left || orientation == DockInfoOrientation.Bottom_Left)
                                {
                                    Canvas.SetLeft(dp, -dp.ActualWidth);
                                }

                                // Top_Left, or the orientation whose underlying value is 0, shifts
                                // the panel up by its height, so its bottom edge meets the anchor.
                                // The other orientations leave the panel hanging from the anchor's
                                // Y.
                                if (orientation == DockInfoOrientation.Top_Left || orientation == 0)
                                {
                                    Canvas.SetTop(dp, -dp.ActualHeight);
                                }

                                // The host is placed at the anchor and draws one level above the
                                // symbol, like the labels.
                                CanvasToAdd.Children.Add(vp);
                                Canvas.SetZIndex(vp, int.Parse(_element.Attribute("Z").Value) + 1);
                                Canvas.SetLeft(vp, temp.X);
                                Canvas.SetTop(vp, temp.Y);
                            }
                        }
                    }
                }
            }

            //Draw comb
            if (visibleComb)
            {
                // Each Comb child draws a routed dashed line from the symbol center to an end
                // point, plus a comb image at that end.
                foreach (var item in _element.Elements("Comb"))
                {
                    // The Orientation text is parsed like the Info Position, by member name, so an
                    // unknown name throws.
                    DockCombOrientation orientation = (DockCombOrientation)System.Enum.Parse(typeof(DockCombOrientation), item.Attribute("Orientation").Value);

                    if (CombVisible)
                    {
                        if (orientation != DockCombOrientation.Hidden)
                        {
                            // This first Path is replaced at once by the styled Path below, which
                            // has the same dashed gray look as the info leader line.
                            Path render_comb = new Path();
                            PathGeometry pathGeometry = new PathGeometry();

                            render_comb = new Path
                            {
                                IsHitTestVisible = false,
                                Stroke = Brushes.Gray,
                                SnapsToDevicePixels = true,
                                StrokeThickness = 0.7,
                                StrokeDashArray = new DoubleCollection() { 2.0 },
                                StrokeEndLineCap = PenLineCap.Flat,
                                StrokeDashCap = PenLineCap.Flat,
                                StrokeStartLineCap = PenLineCap.Flat
                            };

                            // Comb lines share the symbol's Z, so the labels and the comb image
                            // draw above them.
                            Canvas.SetZIndex(render_comb, int.Parse(_element.Attribute("Z").Value));
                            string[] coordinates = item.Attribute("Point").Value.Split(';');

                            // The end point is the comb's Point offset added to the center,
                            // computed the same way as the info anchor.
                            Point end = new Point(double.Parse(coordinates[0])+centerPoint.X, double.Parse(coordinates[1])+centerPoint.Y); // local End Position
                            // targetV is the symbol box on the canvas, built from the earlier
                            // placement and the Viewbox's arranged size. GetConnectionLine
                            // receives it together with the center, the end and the orientation.
                            Rect targetV = new Rect(Canvas.GetLeft(v), Canvas.GetTop(v), v.ActualWidth, v.ActualHeight);

                            List<Point> points = GetConnectionLine(centerPoint, end, targetV, orientation);

                            // The returned points are drawn in order as one open polyline. An
                            // empty list leaves the path without Data; the path is still added but
                            // draws nothing.
                            if (points.Count > 0)
                            {
                                PathFigure pathFigure = new PathFigure();
                                // The first point becomes the figure's start and is then removed,
                                // so the PolyLineSegment holds only the remaining points.
                                // List.Remove drops the first equal element, which is this same
                                // first point.
                                pathFigure.StartPoint = points[0];
                                points.Remove(points[0]);
                                pathFigure.Segments.Add(new PolyLineSegment(points, true));
                                pathGeometry.Figures.Add(pathFigure);
                                render_comb.Data = pathGeometry;
                            }

                            CanvasToAdd.Children.Add(render_comb);

                            //draw comb image
                            if ((centerPoint.Y - end.Y) >= 0)
                            {
                                // Get_Comb_Image receives the component and its datapoints, with
                                // its two flags set opposite to those in the other branch.
                                Canvas c2 = Get_Comb_Image(true, false, _component, _datapoints);
                                CanvasToAdd.Children.Add(c2);
                                c2.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                                c2.Arrange(new Rect(c2.DesiredSize));

                                Canvas.SetTop(c2, end.Y - c2.ActualHeight);
                                // Both branches shift the image 0.5 to the left of the end point
                                // and draw it one level above the comb line.
                                Canvas.SetLeft(c2, end.X - 0.5);
                                Canvas.SetZIndex(c2, int.Parse(_element.Attribute("Z").Value) + 1);
                            }
                            else
                            {
                                // This branch skips Measure and Arrange, because the top is set
                                // from the end point alone and no size is read.
                                Canvas c2 = Get_Comb_Image(false, true, _component, _datapoints);
                                CanvasToAdd.Children.Add(c2);
                                Canvas.SetTop(c2, end.Y);
                                Canvas.SetLeft(c2, end.X - 0.5);
                                Canvas.SetZIndex(c2, int.Parse(_element.Attribute("Z").Value) + 1);
                            }
                        }
                    }
                }
            }
        }
    }
}
