using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Enums;

namespace BELDANOR.Classes
{
    public partial class Printing
    {
        /// <summary>
        /// Reads an edge (node of edge lines) into ListEdges, so Get_EdgesConnection and
        /// AddEdgeLine find it, and draws its dot when the edge shows one. Attributes as the
        /// schema editor writes them: Top/Bottom/Left/Right "TRUE", Point "Point", Color, Dash,
        /// Thickness, Z, optional Style and Bridge, and the position as first Point child.
        /// </summary>
        public void AddEdge(XElement _element, Canvas CanvasToAdd)
        {
            string[] coord = _element.Element("Point").Value.Split(';');
            Edge _edge = new Edge();
            _edge.Edge_ID = _element.Attribute("ID").Value;
            _edge.Point = new Point(double.Parse(coord[0]), double.Parse(coord[1]));
            _edge.Edge_Top = _element.Attribute("Top")?.Value == "TRUE";
            _edge.Edge_Bottom = _element.Attribute("Bottom")?.Value == "TRUE";
            _edge.Edge_Left = _element.Attribute("Left")?.Value == "TRUE";
            _edge.Edge_Right = _element.Attribute("Right")?.Value == "TRUE";
            _edge.Edge_Point = _element.Attribute("Point")?.Value == "Point";
            _edge.Edge_Bridge = _element.Attribute("Bridge")?.Value == "TRUE";
            _edge.Edge_Color = new SolidColorBrush((Color)ColorConverter.ConvertFromString(_element.Attribute("Color").Value));
            _edge.Edge_Dash = _element.Attribute("Dash").Value;
            _edge.Edge_Thickness = double.Parse(_element.Attribute("Thickness").Value, CultureInfo.InvariantCulture);
            _edge.Edge_Z = int.Parse(_element.Attribute("Z").Value);
            if (_element.Attribute("Style") != null)
            {
                _edge.Edge_Style = (EdgeSymbolStyle)Enum.Parse(typeof(EdgeSymbolStyle), _element.Attribute("Style").Value, true);
            }
            ListEdges.Add(_edge);

            if (_edge.Edge_Point)
            {
                // The dot is as wide as three line thicknesses, centred on the edge.
                double size = Math.Max(_edge.Edge_Thickness * 3, 1.5);
                Ellipse _dot = new Ellipse
                {
                    Width = size,
                    Height = size,
                    Fill = _edge.Edge_Color,
                    IsHitTestVisible = false
                };
                Canvas.SetLeft(_dot, _edge.Point.X - size / 2);
                Canvas.SetTop(_dot, _edge.Point.Y - size / 2);
                Panel.SetZIndex(_dot, _edge.Edge_Z + 1);
                CanvasToAdd.Children.Add(_dot);
            }
        }

        /// <summary>
        /// Draws an edge line between the edges named by its Start and End attributes (read
        /// before by AddEdge) in its Style, and its Text at the line's centre. A line whose edges
        /// are not on the page is left out.
        /// </summary>
        public void AddEdgeLine(XElement _element, Canvas CanvasToAdd)
        {
            Edge _start = ListEdges.FirstOrDefault(x => x.Edge_ID == _element.Attribute("Start").Value);
            Edge _end = ListEdges.FirstOrDefault(x => x.Edge_ID == _element.Attribute("End").Value);
            if (_start == null || _end == null)
                return;

            EdgeLineStyle _style = (EdgeLineStyle)Enum.Parse(typeof(EdgeLineStyle), _element.Attribute("Style").Value, true);
            PathGeometry geometry = new PathGeometry();
            switch (_style)
            {
                case EdgeLineStyle.bezier_horizontal:
                    geometry.Figures.Add(EndLine_Create_Style_Bezier_H(_start.Point, _end.Point));
                    break;
                case EdgeLineStyle.bezier_verical:
                    geometry.Figures.Add(EndLine_Create_Style_Bezier_V(_start.Point, _end.Point));
                    break;
                case EdgeLineStyle.wire:
                    geometry.Figures.Add(EndLine_Create_Style_Rect_Wire(_start.Point, _end.Point));
                    break;
                default:
                    geometry.Figures.Add(EndLine_Create_Style_Direct(_start.Point, _end.Point));
                    break;
            }
            geometry.Freeze();

            PenLineCap _cap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _element.Attribute("LineCap").Value);
            Path _line = new Path
            {
                Data = geometry,
                Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString(_element.Attribute("StrokeColor").Value)),
                StrokeThickness = double.Parse(_element.Attribute("Thickness").Value, CultureInfo.InvariantCulture),
                Opacity = double.Parse(_element.Attribute("Opacity").Value, CultureInfo.InvariantCulture),
                StrokeStartLineCap = _cap,
                StrokeEndLineCap = _cap,
                StrokeLineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _element.Attribute("LineJoin").Value),
                StrokeDashArray = stringToDoubleCollectionConverter.ConvertInCode(_element.Attribute("Dash").Value)
            };
            int _z = Math.Max(_start.Edge_Z, _end.Edge_Z);
            Panel.SetZIndex(_line, _z - 1);
            CanvasToAdd.Children.Add(_line);

            string _text = _element.Attribute("Text")?.Value ?? "";
            if (_text.Length == 0)
                return;

            // Same place as in the editor: the middle of the two edges, for wires 20 left of the
            // start edge; the text ends, centres or starts there as FontAlign says.
            Point _center = _style == EdgeLineStyle.wire
                ? new Point(_start.Point.X - 20, _start.Point.Y)
                : new Point((_start.Point.X + _end.Point.X) / 2, (_start.Point.Y + _end.Point.Y) / 2);

            TextBlock _label = new TextBlock
            {
                Text = _text,
                FontSize = double.Parse(_element.Attribute("FontSize").Value, CultureInfo.InvariantCulture),
                FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("FontStyle").Value),
                FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("FontWeight").Value),
                Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(_element.Attribute("FontColor").Value)),
                FontFamily = new FontFamily(_element.Attribute("FontFamily").Value),
                TextDecorations = Get_TextDecoration(_element.Attribute("FontDecoration").Value),
                Background = Brushes.White,
                Opacity = 0.8
            };
            _label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            double _left = _center.X;
            switch (_element.Attribute("FontAlign").Value)
            {
                case "Left":
                    _left = _center.X - _label.DesiredSize.Width;
                    break;
                case "Center":
                    _left = _center.X - _label.DesiredSize.Width / 2;
                    break;
            }
            Canvas.SetLeft(_label, _left);
            Canvas.SetTop(_label, _center.Y - _label.DesiredSize.Height / 2);
            Panel.SetZIndex(_label, _z);
            CanvasToAdd.Children.Add(_label);
        }

        /// <summary>
        /// Draws a module: its symbol like a component's, and with InfoModulVisible its key and
        /// the list of its IOs beside it.
        /// </summary>
        public void AddModul(XElement _element, Modul _modul, List<ModulIO> _modulios, List<Article> _harticles, List<Article> _zarticles, List<Interface> _interfaces, Canvas CanvasToAdd)
        {
            Rect _box = AddSymbol(_element, null, CanvasToAdd);
            if (!InfoModulVisible || _modul == null)
                return;

            List<string> _lines = new List<string>();
            _lines.Add((_modul.Key + _modul.Counter + " " + _modul.Type).Trim());
            foreach (ModulIO _io in _modulios)
            {
                _lines.Add((_io.Name + " " + _io.Description).Trim());
            }
            AddInfoText(_lines, _box, int.Parse(_element.Attribute("Z").Value), CanvasToAdd);
        }

        /// <summary>
        /// Draws a description: its symbol, and with InfoParagraphVisible the titles and texts of
        /// its paragraphs below it.
        /// </summary>
        public void AddDescription(XElement _element, Description _description, List<Paragraph> _paragraphs, Canvas CanvasToAdd)
        {
            Rect _box = AddSymbol(_element, null, CanvasToAdd);
            if (!InfoParagraphVisible)
                return;

            List<string> _lines = new List<string>();
            foreach (Paragraph _paragraph in _paragraphs)
            {
                if (!string.IsNullOrEmpty(_paragraph.Title)) _lines.Add(_paragraph.Title);
                if (!string.IsNullOrEmpty(_paragraph.Text)) _lines.Add(_paragraph.Text);
            }
            if (_lines.Count == 0)
                return;
            AddInfoText(_lines, new Rect(_box.Left, _box.Bottom, 0, 0), int.Parse(_element.Attribute("Z").Value), CanvasToAdd);
        }

        /// <summary>
        /// Draws the nested elements of a symbol element (component, module, description) on a
        /// canvas of its Width x Height, scaled and rotated, and stretched into the box of its
        /// points. Returns that box.
        /// </summary>
        private Rect AddSymbol(XElement _element, Component _component, Canvas CanvasToAdd)
        {
            Canvas c = new Canvas();
            c.Height = double.Parse(_element.Attribute("Height").Value, CultureInfo.InvariantCulture);
            c.Width = double.Parse(_element.Attribute("Width").Value, CultureInfo.InvariantCulture);
            foreach (var item in _element.Elements("Combined"))
            {
                AddCombined(item, _component, c);
            }

            TransformGroup tg = new TransformGroup();
            tg.Children.Add(new ScaleTransform(double.Parse(_element.Attribute("ScaleX").Value, CultureInfo.InvariantCulture), double.Parse(_element.Attribute("ScaleY").Value, CultureInfo.InvariantCulture)));
            tg.Children.Add(new RotateTransform(double.Parse(_element.Attribute("Rotation").Value, CultureInfo.InvariantCulture)));
            ContentPresenter cp = new ContentPresenter { LayoutTransform = tg, Content = c };

            Viewbox v = new Viewbox
            {
                Stretch = Stretch.Fill,
                Child = cp,
                Opacity = double.Parse(_element.Attribute("Opacity").Value, CultureInfo.InvariantCulture)
            };

            List<Point> l = new List<Point>();
            foreach (var item in _element.Elements("Point"))
            {
                string[] coord = item.Value.Split(';');
                l.Add(new Point(double.Parse(coord[0]), double.Parse(coord[1])));
            }
            Rect _box = new Rect(l[0], l[1]);
            Canvas.SetLeft(v, _box.Left);
            Canvas.SetTop(v, _box.Top);
            v.Width = _box.Width;
            v.Height = _box.Height;
            Panel.SetZIndex(v, int.Parse(_element.Attribute("Z").Value));
            CanvasToAdd.Children.Add(v);
            return _box;
        }

        /// <summary>
        /// Writes info lines in InfoSize to the right of (or, for an empty box, at) the given box.
        /// </summary>
        private void AddInfoText(List<string> _lines, Rect _box, int _z, Canvas CanvasToAdd)
        {
            TextBlock _info = new TextBlock
            {
                Text = string.Join(Environment.NewLine, _lines),
                FontSize = InfoSize > 0 ? InfoSize : 6,
                FontFamily = new FontFamily("Arial"),
                Foreground = Brushes.Black,
                IsHitTestVisible = false
            };
            Canvas.SetLeft(_info, _box.Right + (_box.Width > 0 ? 2 : 0));
            Canvas.SetTop(_info, _box.Top);
            Panel.SetZIndex(_info, _z + 1);
            CanvasToAdd.Children.Add(_info);
        }

        /// <summary>
        /// A straight line through all points, shifted by (minLeft, minTop) into the path's frame.
        /// </summary>
        private PathFigure Create_Style_Direct(List<Point> Points, double minLeft, double minTop)
        {
            PathFigure result = new PathFigure();
            result.StartPoint = new Point(Points[0].X - minLeft, Points[0].Y - minTop);
            PolyLineSegment segment = new PolyLineSegment();
            for (int i = 1; i < Points.Count; i++)
            {
                segment.Points.Add(new Point(Points[i].X - minLeft, Points[i].Y - minTop));
            }
            result.Segments.Add(segment);
            return result;
        }

        /// <summary>
        /// Scales a page image down (never up) so it fits maxWidth x maxHeight pixels, keeping
        /// its aspect, so large header images don't bloat the printed document.
        /// </summary>
        private BitmapSource ResizeImageForPrinting(BitmapSource source, int maxWidth, int maxHeight)
        {
            if (source.PixelWidth <= maxWidth && source.PixelHeight <= maxHeight)
                return source;
            double scale = Math.Min((double)maxWidth / source.PixelWidth, (double)maxHeight / source.PixelHeight);
            TransformedBitmap resized = new TransformedBitmap(source, new ScaleTransform(scale, scale));
            resized.Freeze();
            return resized;
        }
    }
}
