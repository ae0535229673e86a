/*
 * Builds WPF print visuals from XML shape descriptions: polylines, rectangles, ellipses, free-form
 * path data and framed text blocks. Each method reads style attributes from the element, such as
 * caps, dash, join, thickness, opacity, stroke and fill colors and Z order. It then collects the
 * Point children as "x;y" pairs, finds the smallest X and Y, and places the result on the target
 * canvas at that corner, with its geometry expressed relative to it. Each call appends one child
 * to the given canvas, or throws if a required attribute is missing or malformed. The methods use
 * the class's dash converter and, for text, its text helpers, and keep no state of their own
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;
using BELDANOR.Converters;

namespace BELDANOR.Classes
{
    public partial class Printing
    {

        /// <summary>
        /// Add a polyline from a xml to a canvas
        /// </summary>
        /// <param name="_element"></param>
        /// <param name="CanvasToAdd"></param>
        public void AddPolyline(XElement _element, Canvas CanvasToAdd)
        {
            // The Path is styled entirely from attributes of the element. Every attribute read
            // here with .Value must be present: a missing one makes Attribute return null, and the
            // read then throws.
            Path path = new Path();

            // Enum.Parse is case-sensitive here, so LineCap must name a PenLineCap member exactly,
            // for example "Round". The same attribute also sets the start and end caps below.
            path.StrokeDashCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            // The class's converter turns the Dash attribute into the stroke's dash pattern.
            path.StrokeDashArray = stringToDoubleCollectionConverter.ConvertInCode(_element.Attribute("Dash").Value);

            path.StrokeStartLineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeEndLineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeLineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _element.Attribute("LineJoin").Value);

            // Thickness and Opacity use the invariant culture, so decimals are written with a dot,
            // as in "1.5", whatever the machine's locale.
            path.StrokeThickness = double.Parse(_element.Attribute("Thickness").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Opacity = double.Parse(_element.Attribute("Opacity").Value, System.Globalization.CultureInfo.InvariantCulture);

            // BrushConverter accepts color strings such as "#FF000000" or named colors. The as
            // cast leaves Stroke null, and so draws no outline, if the converted brush is not a
            // SolidColorBrush.
            path.Stroke = new BrushConverter().ConvertFromString(_element.Attribute("StrokeColor").Value) as SolidColorBrush;

            path.Fill = new BrushConverter().ConvertFromString(_element.Attribute("FillColor").Value) as SolidColorBrush;

            // Only the exact, case-sensitive text "TRUE" closes the shape. Any other value,
            // including "true", leaves it open.
            bool Closed = _element.Attribute("Closed").Value == "TRUE" ? true : false;

            List<Point> PointsList = new List<Point>();
            foreach (XElement _elementpoint in _element.Elements("Point"))
            {
                // Each Point child holds "x;y". The text is split on ';' and both halves are
                // parsed, so a point lacking the ';' throws IndexOutOfRangeException.
                string[] coordinates = _elementpoint.Value.Split(';');
                PointsList.Add(new Point(double.Parse(coordinates[0]), double.Parse(coordinates[1])));
            }

            // minx and miny start at Double.MaxValue so the first point always wins the Math.Min.
            // With no Point children they stay at MaxValue, and the PointsList[0] access further
            // down throws.
            double minx = Double.MaxValue;
            double miny = Double.MaxValue;

            foreach (Point point in PointsList)
            {
                double Pointx = point.X;
                double Pointy = point.Y;

                // A NaN coordinate resets the running minimum to 0 instead of passing NaN into
                // Math.Min, where it would propagate; later points are then compared against 0.
                // Example: points (10,20) and (30,5) give minx 10 and miny 5.
                minx = Double.IsNaN(Pointx) == true ? 0 : Math.Min(Pointx, minx);
                miny = Double.IsNaN(Pointy) == true ? 0 : Math.Min(Pointy, miny);
            }
            // Z sets the stacking order among the canvas children, and higher values draw on top.
            Panel.SetZIndex(path, Int32.Parse(_element.Attribute("Z").Value));

            // The path is placed at the bounding box's top-left corner, nudged 0.1 left and up,
            // and the geometry below is shifted by that same corner. With the example points the
            // path sits at (9.9,4.9) and its figure starts at (0,15).
            Canvas.SetLeft(path, minx - 0.1);
            Canvas.SetTop(path, miny - 0.1);

            PathGeometry geometry = new PathGeometry();

            // Open and closed shapes build the same segments from the first point through the
            // last. The closed branch only appends one more segment back to the first point.
            if (Closed == false)
            {

                PathFigure figure = new PathFigure();
                // Every point is translated by (minx, miny), so the figure's coordinates are
                // relative to the path's position on the canvas.
                figure.StartPoint = new Point(PointsList[0].X - minx, PointsList[0].Y - miny);

                PathSegmentCollection psc = new PathSegmentCollection();
                for (int i = 1; i < PointsList.Count; i++)
                {
                    LineSegment seg = new LineSegment();
                    seg.Point = new Point(PointsList[i].X - minx, PointsList[i].Y - miny);
                    psc.Add(seg);
                }
                figure.Segments = psc;
                geometry.Figures.Add(figure);
            }
            else
            {
                PathFigure figure = new PathFigure();
                figure.StartPoint = new Point(PointsList[0].X - minx, PointsList[0].Y - miny);

                PathSegmentCollection psc = new PathSegmentCollection();
                for (int i = 1; i < PointsList.Count; i++)
                {
                    LineSegment seg = new LineSegment();
                    seg.Point = new Point(PointsList[i].X - minx, PointsList[i].Y - miny);
                    psc.Add(seg);
                }

                // The closing edge is drawn as an ordinary LineSegment back to the start point,
                // rather than by setting IsClosed on the figure.
                LineSegment segClosing = new LineSegment();
                segClosing.Point = new Point(PointsList[0].X - minx, PointsList[0].Y - miny);
                psc.Add(segClosing);

                figure.Segments = psc;
                geometry.Figures.Add(figure);
            }

            // Freezing makes the geometry read-only, which lets WPF skip change tracking and use
            // it across threads. Nothing may modify it after this point.
            geometry.Freeze();
            path.Data = geometry;

            CanvasToAdd.Children.Add(path);
        }

        /// <summary>
        /// Add a rectangle from a xml to a canvas
        /// </summary>
        /// <param name="_element"></param>
        /// <param name="CanvasToAdd"></param>
        public void AddRectangle(XElement _element, Canvas CanvasToAdd)
        {
            Path path = new Path();

            path.StrokeDashCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeDashArray = stringToDoubleCollectionConverter.ConvertInCode(_element.Attribute("Dash").Value);

            path.StrokeStartLineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeEndLineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeLineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _element.Attribute("LineJoin").Value);

            path.StrokeThickness = double.Parse(_element.Attribute("Thickness").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Opacity = double.Parse(_element.Attribute("Opacity").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Stroke = new BrushConverter().ConvertFromString(_element.Attribute("StrokeColor").Value) as SolidColorBrush;

            path.Fill = new BrushConverter().ConvertFromString(_element.Attribute("FillColor").Value) as SolidColorBrush;

            // Corner radii default to 0, which gives square corners, when RadiusX is absent. If
            // RadiusX is present, RadiusY must be present too, or its .Value read throws.
            double RX = 0;
            double RY = 0;

            if (_element.Attribute("RadiusX") != null)
            {
                RX = double.Parse(_element.Attribute("RadiusX").Value, System.Globalization.CultureInfo.InvariantCulture);
                RY = double.Parse(_element.Attribute("RadiusY").Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            List<Point> PointsList = new List<Point>();
            foreach (XElement _elementpoint in _element.Elements("Point"))
            {

                string[] coordinates = _elementpoint.Value.Split(';');
                PointsList.Add(new Point(double.Parse(coordinates[0]), double.Parse(coordinates[1])));
            }

            double minx = Double.MaxValue;
            double miny = Double.MaxValue;

            foreach (Point point in PointsList)
            {
                double Pointx = point.X;
                double Pointy = point.Y;

                minx = Double.IsNaN(Pointx) == true ? 0 : Math.Min(Pointx, minx);
                miny = Double.IsNaN(Pointy) == true ? 0 : Math.Min(Pointy, miny);
            }
            Panel.SetZIndex(path, Int32.Parse(_element.Attribute("Z").Value));

            Canvas.SetLeft(path, minx - 0.1);
            Canvas.SetTop(path, miny - 0.1);

            Point pTopLeft = PointsList[0];

            Point pBottomRight = PointsList[1];

            {
                PathGeometry geometry = new PathGeometry();
                geometry = new PathGeometry();

                {
                    // Only the first two points are used, as opposite corners, and Rect(Point,
                    // Point) orders them itself, so they may come in any order. Example: (50,40)
                    // and (10,10) give minx and miny of 10, and a 40 by 30 rectangle at local
                    // (0,0).
                    RectangleGeometry rectgeometry = new RectangleGeometry(new Rect(new Point(PointsList[0].X - minx, PointsList[0].Y - miny), new Point(PointsList[1].X - minx, PointsList[1].Y - miny)));
                    rectgeometry.RadiusX = RX;
                    rectgeometry.RadiusY = RY;
                    // The rounded rectangle becomes the single geometry that the path draws; it is
                    // frozen and attached exactly as in the polyline case.
                    geometry.AddGeometry(rectgeometry);

                    geometry.Freeze();
                    path.Data = geometry;

                    CanvasToAdd.Children.Add(path);
                }
            }
        }

        /// <summary>
        /// Add a ellipse from a xml to a canvas
        /// </summary>
        /// <param name="_element"></param>
        /// <param name="CanvasToAdd"></param>
        public void AddEllipse(XElement _element, Canvas CanvasToAdd)
        {
            Path path = new Path();

            path.StrokeDashCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeDashArray = stringToDoubleCollectionConverter.ConvertInCode(_element.Attribute("Dash").Value);

            path.StrokeStartLineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeEndLineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeLineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _element.Attribute("LineJoin").Value);

            path.StrokeThickness = double.Parse(_element.Attribute("Thickness").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Opacity = double.Parse(_element.Attribute("Opacity").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Stroke = new BrushConverter().ConvertFromString(_element.Attribute("StrokeColor").Value) as SolidColorBrush;

            path.Fill = new BrushConverter().ConvertFromString(_element.Attribute("FillColor").Value) as SolidColorBrush;

            List<Point> PointsList = new List<Point>();
            foreach (XElement _elementpoint in _element.Elements("Point"))
            {
                string[] coordinates = _elementpoint.Value.Split(';');
                PointsList.Add(new Point(double.Parse(coordinates[0]), double.Parse(coordinates[1])));
            }

            // Placement works as in the other shapes: the smallest X and Y become the element's
            // canvas position, less 0.1.
            double minx = Double.MaxValue;
            double miny = Double.MaxValue;

            foreach (Point point in PointsList)
            {
                double Pointx = point.X;
                double Pointy = point.Y;

                minx = Double.IsNaN(Pointx) == true ? 0 : Math.Min(Pointx, minx);
                miny = Double.IsNaN(Pointy) == true ? 0 : Math.Min(Pointy, miny);
            }
            Panel.SetZIndex(path, Int32.Parse(_element.Attribute("Z").Value));

            Canvas.SetLeft(path, minx - 0.1);
            Canvas.SetTop(path, miny - 0.1);
            


            Point pTopLeft = PointsList[0];

            Point pBottomRight = PointsList[1];

            {
                PathGeometry geometry = new PathGeometry();
                geometry = new PathGeometry();

                {
                    // The ellipse is inscribed in the box spanned by the first two points, taken
                    // relative to (minx, miny). Its radii are half the box's width and height, so
                    // corners (0,0) and (40,30) give radii 20 and 15, centered at (20,15).
                    EllipseGeometry rectgeometry = new EllipseGeometry(new Rect(new Point(PointsList[0].X - minx, PointsList[0].Y - miny), new Point(PointsList[1].X - minx, PointsList[1].Y - miny)));

                    geometry.AddGeometry(rectgeometry);

                    geometry.Freeze();
                    path.Data = geometry;

                    CanvasToAdd.Children.Add(path);
                }
            }
        }

        /// <summary>
        /// Add a path from a xml to a canvas
        /// </summary>
        /// <param name="_element"></param>
        /// <param name="CanvasToAdd"></param>
        public void AddPath(XElement _element, Canvas CanvasToAdd)
        {
            Path path = new Path();

            path.StrokeDashCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeDashArray = stringToDoubleCollectionConverter.ConvertInCode(_element.Attribute("Dash").Value);

            path.StrokeStartLineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeEndLineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);

            path.StrokeLineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _element.Attribute("LineJoin").Value);

            path.StrokeThickness = double.Parse(_element.Attribute("Thickness").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Opacity = double.Parse(_element.Attribute("Opacity").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Stroke = new BrushConverter().ConvertFromString(_element.Attribute("StrokeColor").Value) as SolidColorBrush;

            path.Fill = new BrushConverter().ConvertFromString(_element.Attribute("FillColor").Value) as SolidColorBrush;

            // Geometry.Parse reads WPF path markup such as "M 0,0 L 10,10". The markup's own
            // coordinates do not decide placement or size, because Stretch.Fill scales the path to
            // whatever size its container gives it.
            path.Data = Geometry.Parse(_element.Attribute("Data").Value);
                
            path.Stretch = Stretch.Fill;

            // Two nested Viewboxes are used. This inner one carries the scale and rotation as a
            // LayoutTransform, and the outer one below sizes everything to the box of the first
            // two points.
            Viewbox viewbox = new Viewbox();
            viewbox.RenderTransformOrigin = new Point(0.5, 0.5);

            viewbox.Stretch = Stretch.Fill;
            // The negative left and top margin shifts the content half a unit up and left inside
            // the inner box.
            viewbox.Margin = new Thickness(-0.5, -0.5, 0, 0);

            ScaleTransform myScaleScaleTransform = new ScaleTransform();
            // ScaleX, ScaleY and Rotation are parsed with the invariant culture, like Thickness
            // and Opacity.
            myScaleScaleTransform.ScaleX = double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
            myScaleScaleTransform.ScaleY = double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);

            

            RotateTransform myRotationTransform = new RotateTransform();
            myRotationTransform.Angle = double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture);

            // TransformGroup applies its children in order, so the path is scaled along its own
            // axes first and then rotated. Swapping the two would shear a non-uniform scale.
            TransformGroup transform = new TransformGroup();
            transform.Children.Add(myScaleScaleTransform);
            transform.Children.Add(myRotationTransform);

            // A LayoutTransform is applied before layout, so the outer Viewbox fits the rotated
            // and scaled bounds, not the untransformed ones.
            viewbox.LayoutTransform = transform;

            List<Point> PointsList = new List<Point>();
            foreach (XElement _elementpoint in _element.Elements("Point"))
            {
                string[] coordinates = _elementpoint.Value.Split(';');
                PointsList.Add(new Point(double.Parse(coordinates[0]), double.Parse(coordinates[1])));
            }

            double minx = Double.MaxValue;
            double miny = Double.MaxValue;

            foreach (Point point in PointsList)
            {
                double Pointx = point.X;
                double Pointy = point.Y;

                minx = Double.IsNaN(Pointx) == true ? 0 : Math.Min(Pointx, minx);
                miny = Double.IsNaN(Pointy) == true ? 0 : Math.Min(Pointy, miny);
            }

            // As with the rectangle, only the first two points define the box, and it gives the
            // outer Viewbox its width and height.
            Rect rect = new Rect(new Point(PointsList[0].X - minx, PointsList[0].Y - miny), new Point(PointsList[1].X - minx, PointsList[1].Y - miny));

            Viewbox ViewboxParent = new Viewbox();
            ViewboxParent.RenderTransformOrigin = new Point(0.5, 0.5);

            // With Stretch.Fill and an explicit Width and Height, the outer Viewbox stretches its
            // content non-uniformly to exactly rect's size. Corners (10,10) and (50,40) make the
            // drawing cover 40 by 30, whatever the extent of the path data.
            ViewboxParent.Stretch = Stretch.Fill;

            Panel.SetZIndex(ViewboxParent, Int32.Parse(_element.Attribute("Z").Value));

            // This element is placed at (minx, miny) itself, without the 0.1 offset the other
            // shapes use.
            Canvas.SetLeft(ViewboxParent, minx);
            Canvas.SetTop(ViewboxParent, miny);


            viewbox.Child = path;
            ViewboxParent.Child = viewbox;

            ViewboxParent.Height = rect.Height;
            ViewboxParent.Width = rect.Width;

            CanvasToAdd.Children.Add(ViewboxParent);
        }

        /// <summary>
        /// Add a textbox from a xml to the canvas
        /// </summary>
        /// <param name="_element"></param>
        /// <param name="_component"></param>
        /// <param name="CanvasToAdd"></param>
        public void AddTextbox(XElement _element, Component _component, Canvas CanvasToAdd)
        {
            TextBlock textBlock = new TextBlock();

            // The text comes from one of two helpers, chosen by whether a component is given. Both
            // receive the FontLink attribute parsed as a TextLink, plus FontLinkValue and the
            // literal Text attribute.
            if (_component != null)
            {
                textBlock.Text = Get_TextComponent((BELDANOR.Enums.TextLink)Enum.Parse(typeof(BELDANOR.Enums.TextLink), _element.Attribute("FontLink").Value), _component, _element.Attribute("FontLinkValue").Value, _element.Attribute("Text").Value);
            }
            else
            {
                textBlock.Text = Get_Text((BELDANOR.Enums.TextLink)Enum.Parse(typeof(BELDANOR.Enums.TextLink), _element.Attribute("FontLink").Value), _element.Attribute("FontLinkValue").Value, _element.Attribute("Text").Value);
            }


            textBlock.FontSize = double.Parse(_element.Attribute("FontSize").Value, System.Globalization.CultureInfo.InvariantCulture);
            // FontStyle, FontWeight and FontStretch go through WPF's type converters, so they take
            // names such as "Italic", "Bold" or "Condensed", and unknown names throw.
            textBlock.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("FontStyle").Value);
            textBlock.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("FontWeight").Value);
            textBlock.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("FontStretch").Value);
            textBlock.Foreground = new BrushConverter().ConvertFromString(_element.Attribute("FontColor").Value) as SolidColorBrush;
            textBlock.FontFamily = new FontFamily(_element.Attribute("FontFamily").Value);
            // Wrapping stays off unless a FontWrapping attribute names a TextWrapping member, such
            // as "Wrap".
            textBlock.TextWrapping = TextWrapping.NoWrap;
            if (_element.Attribute("FontWrapping") != null)
            {
                textBlock.TextWrapping = (TextWrapping)Enum.Parse(typeof(TextWrapping), _element.Attribute("FontWrapping").Value);
            }
            textBlock.Margin = new Thickness(.0, .0, .0, .0);
            // Get_TextDecoration maps the FontDecoration attribute to the block's text
            // decorations.
            textBlock.TextDecorations = Get_TextDecoration(_element.Attribute("FontDecoration").Value);

            // The block is scaled and then rotated as a LayoutTransform, so the surrounding Grid
            // lays it out by its transformed bounds.
            ScaleTransform myScaleScaleTransform = new ScaleTransform();
            myScaleScaleTransform.ScaleY = double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
            myScaleScaleTransform.ScaleX = double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);


            RotateTransform myRotationTransform = new RotateTransform();
            myRotationTransform.Angle = double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture);

            TransformGroup transformGroup = new TransformGroup();
            transformGroup.Children.Add(myScaleScaleTransform);
            transformGroup.Children.Add(myRotationTransform);

            textBlock.LayoutTransform = transformGroup;

            VerticalAlignment verticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), _element.Attribute("FontVertical").Value);
            HorizontalAlignment horizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), _element.Attribute("FontHorizontal").Value);

            // A vertical Stretch is replaced by Center, so the block keeps its natural height and
            // sits in the middle of the frame.
            if (verticalAlignment == VerticalAlignment.Stretch)
            {
                verticalAlignment = VerticalAlignment.Center;
            }

            // TextAlignment mirrors the horizontal alignment for the lines inside the block.
            // Stretch has no TextAlignment counterpart, so it falls to the default and centers the
            // lines, while the block's own HorizontalAlignment stays Stretch and fills the Grid's
            // width.
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    textBlock.TextAlignment = TextAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    textBlock.TextAlignment = TextAlignment.Right;
                    break;
                case HorizontalAlignment.Left:
                    textBlock.TextAlignment = TextAlignment.Left;
                    break;
                default:
                    textBlock.TextAlignment = TextAlignment.Center;
                    break;

            }

            textBlock.VerticalAlignment = verticalAlignment;
            textBlock.HorizontalAlignment = horizontalAlignment;


            List<Point> PointsList = new List<Point>();
            foreach (XElement _elementpoint in _element.Elements("Point"))
            {
                string[] coordinates = _elementpoint.Value.Split(';');
                PointsList.Add(new Point(double.Parse(coordinates[0]), double.Parse(coordinates[1])));
            }

            double minx = Double.MaxValue;
            double miny = Double.MaxValue;

            foreach (Point point in PointsList)
            {
                double Pointx = point.X;
                double Pointy = point.Y;

                // These bounds give both the frame's local coordinates and the position of the
                // group canvas built below.
                minx = Double.IsNaN(Pointx) == true ? 0 : Math.Min(Pointx, minx);
                miny = Double.IsNaN(Pointy) == true ? 0 : Math.Min(Pointy, miny);
            }

            // A second Path draws the text box's frame. Its caps are fixed at Flat and its join at
            // Round, rather than read from the element as in the shape methods.
            Path path = new Path();

            path.StrokeDashCap = PenLineCap.Flat;

            path.StrokeDashArray = stringToDoubleCollectionConverter.ConvertInCode(_element.Attribute("Dash").Value);

            path.StrokeStartLineCap = PenLineCap.Flat;

            path.StrokeEndLineCap = PenLineCap.Flat;

            path.StrokeLineJoin = PenLineJoin.Round;

            path.StrokeThickness = double.Parse(_element.Attribute("Thickness").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Opacity = double.Parse(_element.Attribute("Opacity").Value, System.Globalization.CultureInfo.InvariantCulture);

            path.Stroke = new BrushConverter().ConvertFromString(_element.Attribute("StrokeColor").Value) as SolidColorBrush;

            path.Fill = new BrushConverter().ConvertFromString(_element.Attribute("FillColor").Value) as SolidColorBrush;

            double RX = 0;
            double RY = 0;

            // Frame corner radii follow the same rule as in AddRectangle: 0 unless RadiusX is
            // present, in which case RadiusY is required.
            if (_element.Attribute("RadiusX") != null)
            {
                RX = double.Parse(_element.Attribute("RadiusX").Value, System.Globalization.CultureInfo.InvariantCulture);
                RY = double.Parse(_element.Attribute("RadiusY").Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            Point pTopLeft = PointsList[0];
            Point pBottomRight = PointsList[1];


            {
                PathGeometry geometry = new PathGeometry();
                geometry = new PathGeometry();


                // The frame is the rectangle between the first two points, relative to (minx,
                // miny), so it starts at the group canvas's origin.
                RectangleGeometry rectgeometry = new RectangleGeometry(new Rect(new Point(PointsList[0].X - minx, PointsList[0].Y - miny), new Point(PointsList[1].X - minx, PointsList[1].Y - miny)));
                rectgeometry.RadiusX = RX;
                rectgeometry.RadiusY = RY;

                geometry.AddGeometry(rectgeometry);


                geometry.Freeze();
                path.Data = geometry;

                Rect rect = new Rect(new Point(PointsList[0].X - minx, PointsList[0].Y - miny), new Point(PointsList[1].X - minx, PointsList[1].Y - miny));

                // A Viewbox with Stretch.None and a fixed size does not scale its child. The Grid
                // inside has the same size, so the block's alignments position the text within the
                // frame's box; corners (10,10) and (50,40) give a 40 by 30 frame and text area.
                Viewbox viewboxParent = new Viewbox();
                viewboxParent.Height = rect.Height;
                viewboxParent.Width = rect.Width;
                viewboxParent.Stretch = Stretch.None;

                Grid gridParent = new Grid();
                gridParent.Height = viewboxParent.Height;
                gridParent.Width = viewboxParent.Width;
                gridParent.Children.Add(textBlock);

                viewboxParent.Child = gridParent;

                // The frame path and the text Viewbox are grouped in one Canvas, both at its
                // origin, so the text area lies exactly over the frame. The group carries the Z
                // order and the position offset by 0.1.
                Canvas newcanvas2 = new Canvas();

                Panel.SetZIndex(newcanvas2, Int32.Parse(_element.Attribute("Z").Value));

                Canvas.SetLeft(newcanvas2, minx - 0.1);
                Canvas.SetTop(newcanvas2, miny - 0.1);

                // The path is added first, so the frame draws beneath the text; children with
                // equal Z draw in insertion order.
                newcanvas2.Children.Add(path);
                newcanvas2.Children.Add(viewboxParent);

                CanvasToAdd.Children.Add(newcanvas2);
            }

        }
    }
}
