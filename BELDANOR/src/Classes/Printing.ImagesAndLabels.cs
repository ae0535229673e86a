/*
 * Builds WPF elements from XML layout descriptions and places them on a Canvas for printing. Each
 * Add method reads opacity, scale, rotation and Z order from attributes, and reads a list of "x;y"
 * Point children. The smallest X and Y of those points become the element's top-left anchor.
 * Images, SVG, XAML and combined groups go in a Viewbox sized from the first two points. Labels
 * and hyperlinks keep their measured size inside an unsized Canvas and are shifted by their text
 * alignment. AddCombined builds a nested Canvas by passing each child element to the matching Add
 * method, itself included, then fits that canvas into its own bounds.
 */
using MahApps.Metro.IconPacks;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Linq;

namespace BELDANOR.Classes
{
    public partial class Printing
    {
        #region Display
        /// <summary>
        /// Decodes a base64 image from the "Stream" attribute and picks its source through
        /// Get_Image using the "Link" enum value. The image is placed in a Viewbox stretched over
        /// the rectangle of the first two Point children. A missing required attribute throws on
        /// .Value; only "Stretch" is optional, overriding the Fill default.
        /// </summary>
        public void AddImage(XElement _element, Canvas CanvasToAdd)
        {
            Image _image = new Image();
            _image.Opacity = double.Parse(_element.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
            MemoryStream _imgMs = new MemoryStream(Convert.FromBase64String(_element.Attribute("Stream").Value));
            // Get_Image is called here only as a presence check, then again below to feed the
            // bitmap. When it returns null the Image gets no Source but is still wrapped,
            // transformed and added to the canvas.
            if (Get_Image((BELDANOR.Enums.ImageLink)Enum.Parse(typeof(BELDANOR.Enums.ImageLink), _element.Attribute("Link").Value), _imgMs) != null)
            {
                BELDANOR.Enums.ImageLink _link = (BELDANOR.Enums.ImageLink)Enum.Parse(typeof(BELDANOR.Enums.ImageLink), _element.Attribute("Link").Value);
                BitmapImage _bi3 = new BitmapImage();
                _bi3.BeginInit();
                _bi3.StreamSource = Get_Image(_link, _imgMs);
                // OnLoad makes the bitmap read all its data into memory during EndInit, so later
                // rendering does not go back to the stream.
                _bi3.CacheOption = BitmapCacheOption.OnLoad;
                _bi3.EndInit();
                switch (_link)
                {
                    case BELDANOR.Enums.ImageLink.Image1:
                        // Image1 and Image2 go through ResizeImageForPrinting with 300 by 300;
                        // every other link uses the decoded bitmap as it is.
                        _image.Source = ResizeImageForPrinting(_bi3, 300, 300);
                        break;
                    case BELDANOR.Enums.ImageLink.Image2:
                        _image.Source = ResizeImageForPrinting(_bi3, 300, 300);
                        break;
                    case BELDANOR.Enums.ImageLink.Image:
                        _image.Source = _bi3;
                        break;
                    default:
                        _image.Source = _bi3;
                        break;
                }
            }
            // The scale is added before the rotation, so the group scales first and then rotates
            // by Rotation degrees. As a LayoutTransform it changes the size the Viewbox measures,
            // not just how it is drawn.
            ScaleTransform _scale = new ScaleTransform();
            _scale.ScaleX = double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
            _scale.ScaleY = double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
            RotateTransform _rotate = new RotateTransform();
            _rotate.Angle = double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
            TransformGroup _transformGroup = new TransformGroup();
            _transformGroup.Children.Add(_scale);
            _transformGroup.Children.Add(_rotate);
            _image.LayoutTransform = _transformGroup;
            Viewbox _viewBox = new Viewbox();
            _viewBox.RenderTransformOrigin = new Point(0.5, 0.5);
            _viewBox.Stretch = Stretch.Fill;
            // The value must name a Stretch member exactly, since Enum.Parse is called without
            // ignoring case.
            if (_element.Attribute("Stretch") != null) { _viewBox.Stretch = (Stretch)Enum.Parse(typeof(Stretch), _element.Attribute("Stretch").Value); }
            List<Point> _cords = new List<Point>();
            foreach (XElement _point in _element.Elements("Point"))
            {
                // Each Point element holds "x;y". These coordinates are parsed with the current
                // culture, while the attributes above use the invariant culture.
                string[] coord = _point.Value.Split(';');
                _cords.Add(new Point(double.Parse(coord[0]), double.Parse(coord[1])));
            }
            // Starting at double.MaxValue lets the first point always set the minimum, so after
            // the loop _dx and _dy are the smallest X and Y, the top-left anchor. A NaN coordinate
            // sets the running minimum to 0 at that step, and later points can still lower it.
            double _dx = double.MaxValue;
            double _dy = double.MaxValue;
            foreach (Point p in _cords)
            {
                double deltaX = p.X;
                double deltaY = p.Y;
                _dx = double.IsNaN(deltaX) ? 0 : Math.Min(deltaX, _dx); _dy = double.IsNaN(deltaY) ? 0 : Math.Min(deltaY, _dy);
            }
            // A Rect built from two points spans both whatever their order, so width and height
            // are the absolute differences. Only the first two points count, and fewer than two
            // throws. Example: points 10;20 and 110;70 give anchor 10,20 and size 100 by 50, and
            // the Viewbox is placed at 9.9,19.9.
            Rect _pathBounds = new Rect(new Point(_cords[0].X - _dx, _cords[0].Y - _dy), new Point(_cords[1].X - _dx, _cords[1].Y - _dy));
            Panel.SetZIndex(_viewBox, int.Parse(_element.Attribute("Z").Value));
            Canvas.SetLeft(_viewBox, _dx - 0.1);
            Canvas.SetTop(_viewBox, _dy - 0.1);
            _viewBox.Child = _image;
            _viewBox.Height = _pathBounds.Height;
            _viewBox.Width = _pathBounds.Width;
            CanvasToAdd.Children.Add(_viewBox);
        }
        /// <summary>
        /// Uses the same placement as AddImage but renders the base64 "Stream" attribute as SVG
        /// through SharpVectors' SvgViewbox. There is no Stretch override, so the outer Viewbox
        /// always fills its bounds.
        /// </summary>
        public void AddSVG(XElement _element, Canvas CanvasToAdd)
        {
            SharpVectors.Converters.SvgViewbox _svgControl = new SharpVectors.Converters.SvgViewbox();
            _svgControl.Opacity = double.Parse(_element.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
            MemoryStream _svgMs = new MemoryStream(Convert.FromBase64String(_element.Attribute("Stream").Value));
            _svgControl.StreamSource = _svgMs;
            ScaleTransform _scale = new ScaleTransform();
            _scale.ScaleX = double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
            _scale.ScaleY = double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
            RotateTransform _rotate = new RotateTransform();
            _rotate.Angle = double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
            TransformGroup _transformGroup = new TransformGroup();
            _transformGroup.Children.Add(_scale);
            _transformGroup.Children.Add(_rotate);
            _svgControl.LayoutTransform = _transformGroup;
            Viewbox _viewBox = new Viewbox();
            _viewBox.RenderTransformOrigin = new Point(0.5, 0.5);
            _viewBox.Stretch = Stretch.Fill;
            List<Point> _cords = new List<Point>();
            foreach (XElement _point in _element.Elements("Point"))
            {
                string[] coord = _point.Value.Split(';');
                _cords.Add(new Point(double.Parse(coord[0]), double.Parse(coord[1])));
            }            
            double _dx = double.MaxValue;
            double _dy = double.MaxValue;
            foreach (Point p in _cords)
            {
                double deltaX = p.X;
                double deltaY = p.Y;
                _dx = double.IsNaN(deltaX) ? 0 : Math.Min(deltaX, _dx); _dy = double.IsNaN(deltaY) ? 0 : Math.Min(deltaY, _dy);
            }
            // Same two-point bounds and 0.1 shift up and left as AddImage.
            Rect _pathBounds = new Rect(new Point(_cords[0].X - _dx, _cords[0].Y - _dy), new Point(_cords[1].X - _dx, _cords[1].Y - _dy));
            Panel.SetZIndex(_viewBox, int.Parse(_element.Attribute("Z").Value));
            Canvas.SetLeft(_viewBox, _dx - 0.1);
            Canvas.SetTop(_viewBox, _dy - 0.1);
            _viewBox.Child = _svgControl;
            _viewBox.Height = _pathBounds.Height;
            _viewBox.Width = _pathBounds.Width;
            CanvasToAdd.Children.Add(_viewBox);
        }
        /// <summary>
        /// Parses the text of the "Content" child element as XAML and shows the resulting object in
        /// a ContentPresenter. Unlike the other methods it reads no ScaleX, ScaleY or Rotation, and
        /// it places the Viewbox exactly at the anchor with no offset.
        /// </summary>
        public void AddXaml(XElement _element, Canvas CanvasToAdd)
        {
            ContentPresenter _XamlControl = new ContentPresenter();
            _XamlControl.Opacity = double.Parse(_element.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
            // XamlReader.Load returns the root object of the markup; malformed markup throws here,
            // before anything is added to the canvas.
            _XamlControl.Content = XamlReader.Load(XmlReader.Create(new StringReader(_element.Element("Content").Value)));
            Viewbox _viewBox = new Viewbox();
            _viewBox.RenderTransformOrigin = new Point(0.5, 0.5);
            _viewBox.Stretch = Stretch.Fill;
            List<Point> _cords = new List<Point>();
            foreach (XElement _point in _element.Elements("Point"))
            {
                string[] coord = _point.Value.Split(';');
                _cords.Add(new Point(double.Parse(coord[0]), double.Parse(coord[1])));
            }            
            double _dx = double.MaxValue;
            double _dy = double.MaxValue;
            foreach (Point p in _cords)
            {
                double deltaX = p.X;
                double deltaY = p.Y;
                _dx = double.IsNaN(deltaX) ? 0 : Math.Min(deltaX, _dx); _dy = double.IsNaN(deltaY) ? 0 : Math.Min(deltaY, _dy);
            }
            Rect _pathBounds = new Rect(new Point(_cords[0].X - _dx, _cords[0].Y - _dy), new Point(_cords[1].X - _dx, _cords[1].Y - _dy));
            Panel.SetZIndex(_viewBox, int.Parse(_element.Attribute("Z").Value));
            Canvas.SetLeft(_viewBox,_dx);
            Canvas.SetTop(_viewBox,_dy);
            _viewBox.Child = _XamlControl;
            _viewBox.Height = _pathBounds.Height;
            _viewBox.Width = _pathBounds.Width;
            CanvasToAdd.Children.Add(_viewBox);
        }
        /// <summary>
        /// Builds a text label whose text comes from Get_TextComponent when a component is given,
        /// otherwise from Get_Text. Both receive the FontLink enum, FontLinkValue and the literal
        /// Text attribute. Unlike the Viewbox methods, the text keeps its natural measured size:
        /// the points only supply the anchor, and no two-point bounds are computed.
        /// </summary>
        public void AddLabel(XElement _element, BELDANOR.Classes.Component _component, Canvas CanvasToAdd)
        {
            TextBlock _label = new TextBlock();
            if (_component != null) { _label.Text = Get_TextComponent((BELDANOR.Enums.TextLink)Enum.Parse(typeof(BELDANOR.Enums.TextLink), _element.Attribute("FontLink").Value), _component, _element.Attribute("FontLinkValue").Value, _element.Attribute("Text").Value); }
            else { _label.Text = Get_Text((BELDANOR.Enums.TextLink)Enum.Parse(typeof(BELDANOR.Enums.TextLink), _element.Attribute("FontLink").Value), _element.Attribute("FontLinkValue").Value, _element.Attribute("Text").Value); }
            // Font attributes go through WPF's type converters, so they take the same strings as
            // XAML, such as "Italic", "Bold", a named colour or "#FF0000".
            _label.FontSize = double.Parse(_element.Attribute("FontSize").Value, CultureInfo.InvariantCulture);
            _label.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("FontStyle").Value);
            _label.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("FontWeight").Value);
            _label.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("FontStretch").Value);
            _label.Foreground = new BrushConverter().ConvertFromString(_element.Attribute("FontColor").Value) as SolidColorBrush;
            _label.FontFamily = new FontFamily(_element.Attribute("FontFamily").Value);
            _label.TextAlignment = (TextAlignment)Enum.Parse(typeof(TextAlignment), _element.Attribute("FontAlign").Value);
            _label.TextDecorations = Get_TextDecoration(_element.Attribute("FontDecoration").Value);
            _label.TextWrapping = TextWrapping.Wrap;
            _label.Margin = new Thickness(0);
            Label _ctrl = new Label();
            _ctrl.Content = _label;
            // Measuring and arranging the Label at its desired size, before it is in any visual
            // tree, gives ActualWidth a value that the alignment offsets below depend on.
            _ctrl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _ctrl.Arrange(new Rect(_ctrl.DesiredSize));
            // Offsets are relative to the anchor. "Left" moves the label a full width left so its
            // right edge sits on the anchor, and "Center" moves it half a width so it is centred
            // there. Any other value leaves its left edge on the anchor. Example: a label 80 wide
            // is placed at -80 for Left and -40 for Center. Comparisons are exact and
            // case-sensitive.
            if (_element.Attribute("FontAlign").Value == "Left")
            {
                Canvas.SetLeft(_ctrl, (-1) * (_ctrl.ActualWidth));
            }
            if (_element.Attribute("FontAlign").Value == "Center")
            {
                Canvas.SetLeft(_ctrl, (-1) * (_ctrl.ActualWidth / 2));
            }
            List<Point> _cords = new List<Point>();
            foreach (XElement _point in _element.Elements("Point"))
            {
                string[] coord = _point.Value.Split(';');
                _cords.Add(new Point(double.Parse(coord[0]), double.Parse(coord[1])));
            }            
            // Only the minimum X and Y are taken from the points. With no Point elements both stay
            // at double.MaxValue.
            double _dx = double.MaxValue;
            double _dy = double.MaxValue;
            foreach (Point p in _cords)
            {
                double deltaX = p.X;
                double deltaY = p.Y;
                _dx = double.IsNaN(deltaX) ? 0 : Math.Min(deltaX, _dx); _dy = double.IsNaN(deltaY) ? 0 : Math.Min(deltaY, _dy);
            }
            // The wrapper Canvas gets no size, so the label extends outside its bounds from its
            // origin. The scale and rotation are applied to this wrapper rather than to the label
            // itself.
            Canvas _textBox = new Canvas();
            ScaleTransform _scale = new ScaleTransform();
            _scale.ScaleY = double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
            _scale.ScaleX = double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
            RotateTransform _rotate = new RotateTransform();
            _rotate.Angle = double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
            TransformGroup _transformGroup = new TransformGroup();
            _transformGroup.Children.Add(_scale);
            _transformGroup.Children.Add(_rotate);
            _textBox.LayoutTransform = _transformGroup;
            _textBox.RenderTransformOrigin = new Point(0.5, 0.5);
            Panel.SetZIndex(_textBox, int.Parse(_element.Attribute("Z").Value));
            // Same 0.1 shift up and left as images and SVG.
            Canvas.SetLeft(_textBox, _dx - 0.1);
            Canvas.SetTop(_textBox, _dy - 0.1);
            _textBox.Margin = new Thickness(0);
            _textBox.Children.Add(_ctrl);
            CanvasToAdd.Children.Add(_textBox);
        }
        /// <summary>
        /// Works like AddLabel but shows the "Text" attribute as it is, with no component or link
        /// lookup. It sets no TextWrapping or Margin on the text and is shifted 0.5 instead of 0.1
        /// from the anchor.
        /// </summary>
        public void AddHyperlink(XElement _element, Canvas CanvasToAdd)
        {
            TextBlock _label = new TextBlock();
            _label.Text = _element.Attribute("Text").Value;
            _label.FontSize = double.Parse(_element.Attribute("FontSize").Value, CultureInfo.InvariantCulture);
            _label.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("FontStyle").Value);
            _label.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("FontWeight").Value);
            _label.FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("FontStretch").Value);
            _label.Foreground = new BrushConverter().ConvertFromString(_element.Attribute("FontColor").Value) as SolidColorBrush;
            _label.FontFamily = new FontFamily(_element.Attribute("FontFamily").Value);
            _label.TextAlignment = (TextAlignment)Enum.Parse(typeof(TextAlignment), _element.Attribute("FontAlign").Value);
            _label.TextDecorations = Get_TextDecoration(_element.Attribute("FontDecoration").Value);
            Label _ctrl = new Label();
            _ctrl.Content = _label;
            _ctrl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _ctrl.Arrange(new Rect(_ctrl.DesiredSize));
            // Same alignment shift as AddLabel: a full width left for "Left", half a width for
            // "Center".
            if (_element.Attribute("FontAlign").Value == "Left")
            {
                Canvas.SetLeft(_ctrl, (-1) * (_ctrl.ActualWidth));
            }
            if (_element.Attribute("FontAlign").Value == "Center")
            {
                Canvas.SetLeft(_ctrl, (-1) * (_ctrl.ActualWidth / 2));
            }
            List<Point> _cords = new List<Point>();
            foreach (XElement _point in _element.Elements("Point"))
            {
                string[] coord = _point.Value.Split(';');
                _cords.Add(new Point(double.Parse(coord[0]), double.Parse(coord[1])));
            }            
            double _dx = double.MaxValue;
            double _dy = double.MaxValue;
            foreach (Point p in _cords)
            {
                double deltaX = p.X;
                double deltaY = p.Y;
                _dx = double.IsNaN(deltaX) ? 0 : Math.Min(deltaX, _dx); _dy = double.IsNaN(deltaY) ? 0 : Math.Min(deltaY, _dy);
            }
            // Unsized wrapper carrying the scale and rotation, as in AddLabel.
            Canvas _textBox = new Canvas();
            ScaleTransform _scale = new ScaleTransform();
            _scale.ScaleY = double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
            _scale.ScaleX = double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
            RotateTransform _rotate = new RotateTransform();
            _rotate.Angle = double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
            TransformGroup _transformGroup = new TransformGroup();
            _transformGroup.Children.Add(_scale);
            _transformGroup.Children.Add(_rotate);
            _textBox.LayoutTransform = _transformGroup;
            _textBox.RenderTransformOrigin = new Point(0.5, 0.5);
            Panel.SetZIndex(_textBox, int.Parse(_element.Attribute("Z").Value));
            Canvas.SetLeft(_textBox, _dx - 0.5);
            Canvas.SetTop(_textBox, _dy - 0.5);
            _textBox.Margin = new Thickness(0);
            _textBox.Children.Add(_ctrl);
            CanvasToAdd.Children.Add(_textBox);
        }
        /// <summary>
        /// Builds a group as its own Canvas sized by the Width and Height attributes and fills it
        /// by sending each child element to the matching Add method. It then fits the whole canvas
        /// into the bounds of its Point children.
        /// </summary>
        public void AddCombined(XElement _element, BELDANOR.Classes.Component _component, Canvas CanvasToAdd)
        {
            Canvas _canvas = new Canvas();
            _canvas.Height = double.Parse(_element.Attribute("Height").Value, CultureInfo.InvariantCulture);
            _canvas.Width = double.Parse(_element.Attribute("Width").Value, CultureInfo.InvariantCulture);
            // Children are added by kind in a fixed order (lines, rectangles, ellipses, polylines,
            // paths, images, textboxes, SVG, XAML, labels, hyperlinks, nested groups), not in
            // document order. The Z index each method sets decides drawing order; children with
            // equal Z draw in this order.
            foreach (XElement _line in _element.Elements("Line"))
            {
                AddLine(_line, _canvas);
            }
            foreach (XElement _rectangle in _element.Elements("Rectangle"))
            {
                AddRectangle(_rectangle, _canvas);
            }
            foreach (XElement _ellipse in _element.Elements("Ellipse"))
            {
                AddEllipse(_ellipse, _canvas);
            }
            foreach (XElement _polyline in _element.Elements("Polyline"))
            {
                AddPolyline(_polyline, _canvas);
            }
            foreach (XElement _path in _element.Elements("Path"))
            {
                AddPath(_path, _canvas);
            }
            foreach (XElement _image in _element.Elements("Image"))
            {
                AddImage(_image, _canvas);
            }
            foreach (XElement _textbox in _element.Elements("Textbox"))
            {
                // The component reaches only the text boxes and labels directly in this group.
                AddTextbox(_textbox, _component, _canvas);
            }
            foreach (XElement _svg in _element.Elements("SVG"))
            {
                AddSVG(_svg, _canvas);
            }
            foreach (XElement _xaml in _element.Elements("Xaml"))
            {
                AddXaml(_xaml, _canvas);
            }
            foreach (XElement _label in _element.Elements("Label"))
            {
                AddLabel(_label, _component, _canvas);
            }
            foreach (XElement _link in _element.Elements("Hyperlink"))
            {
                AddHyperlink(_link, _canvas);
            }
            foreach (XElement _combined in _element.Elements("Combined"))
            {
                // Nested groups recurse with a null component, so labels inside them fall back to
                // Get_Text.
                AddCombined(_combined, null, _canvas);
            }
            // The scale and rotation sit on a ContentPresenter around the canvas, so the Viewbox
            // measures the already scaled and rotated extent.
            ContentPresenter _content = new ContentPresenter();
            ScaleTransform _scale = new ScaleTransform();
            _scale.ScaleY = double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
            _scale.ScaleX = double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
            RotateTransform _rotate = new RotateTransform();
            _rotate.Angle = double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
            TransformGroup _transformGroup = new TransformGroup();
            _transformGroup.Children.Add(_scale);
            _transformGroup.Children.Add(_rotate);
            _content.LayoutTransform = _transformGroup;
            _content.RenderTransformOrigin = new Point(0.5, 0.5);
            _content.VerticalAlignment = VerticalAlignment.Center;
            _content.HorizontalAlignment = HorizontalAlignment.Center;
            _content.Content = _canvas;
            // Stretch.Fill scales the content separately in each direction to fill the point
            // bounds. With no rotation, a 200 by 100 canvas in 100 by 50 bounds is drawn at half
            // size, and in 100 by 100 bounds it is squashed horizontally.
            Viewbox _viewBox = new Viewbox();
            _viewBox.Stretch = Stretch.Fill;
            _viewBox.VerticalAlignment = VerticalAlignment.Center;
            _viewBox.HorizontalAlignment = HorizontalAlignment.Center;
            _viewBox.Child = _content;
            // Opacity is set on the Viewbox, so it applies to the whole group at once on top of
            // each child's own opacity.
            _viewBox.Opacity = double.Parse(_element.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
            List<Point> _cords = new List<Point>();
            foreach (XElement _point in _element.Elements("Point"))
            {
                string[] coord = _point.Value.Split(';');
                _cords.Add(new Point(double.Parse(coord[0]), double.Parse(coord[1])));
            }            
            double _dx = double.MaxValue;
            double _dy = double.MaxValue;
            foreach (Point p in _cords)
            {
                double deltaX = p.X;
                double deltaY = p.Y;
                _dx = double.IsNaN(deltaX) ? 0 : Math.Min(deltaX, _dx); _dy = double.IsNaN(deltaY) ? 0 : Math.Min(deltaY, _dy);
            }
            // Same two-point bounds as the other Viewbox methods; like AddXaml, the group is
            // placed exactly at the anchor with no offset.
            Rect _pathBounds = new Rect(new Point(_cords[0].X - _dx,_cords[0].Y - _dy), new Point(_cords[1].X - _dx, _cords[1].Y - _dy));
            Panel.SetZIndex(_viewBox, int.Parse(_element.Attribute("Z").Value));
            Canvas.SetLeft(_viewBox, _dx);
            Canvas.SetTop(_viewBox, _dy);
            _viewBox.Height = _pathBounds.Height;
            _viewBox.Width = _pathBounds.Width;
            CanvasToAdd.Children.Add(_viewBox);
        }
        #endregion
    }
}
