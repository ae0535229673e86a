/*
 * Draws a text box on a schema canvas as a rectangle outline with a line of text inside, and reads
 * and writes it as a "Textbox" XML element. One constructor rebuilds the box from XML, shifting
 * its points by an offset and attaching it to a given canvas. The other creates a default box
 * between two points on the schema canvas. Both fill the private settings fields and then call
 * Load_Geometry once, which builds the path, viewbox, grid and text block and places the element
 * at the smallest point coordinates. Update_Geometry later refreshes position and size on those
 * same children, Update_Text picks the displayed string from the literal text, the schema canvas
 * or the component, and XSave writes the fields back in the form the XML constructor reads.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Schema
{
    /// <summary>
    /// A Grid that hosts two children, a rectangle path and a viewbox holding the text, and keeps
    /// every drawing and text setting in private fields. XSave writes these fields, while the
    /// children reflect them only as of the last Load_Geometry or Update_Geometry call.
    /// </summary>
    public class DC_Combined_Textbox : Grid
    {
        // STANDARD GEOMETRY
        private bool IsSelected;
        /// <summary>
        /// Z order captured once in each constructor from Panel.GetZIndex. XSave writes this copy,
        /// and no shown member updates it afterwards, so a later change to the attached ZIndex is
        /// not what gets saved.
        /// </summary>
        private int Geometry_Z;
        /// <summary>
        /// Identity written to XML; the XML constructor reads it back instead of generating one, so
        /// a reloaded box keeps its ID.
        /// </summary>
        private Guid ID;
        private Guid Group_ID;
        /// <summary>
        /// Canvas that the XML constructor adds this element to; the two-point constructor leaves
        /// it null and adds to the schema canvas instead.
        /// </summary>
        private Canvas _CanvasCombined;
        private SchemaCanvas _SchemaCanvas;
        /// <summary>
        /// Component whose properties feed the COMPONENT_* text links; null for boxes made by the
        /// two-point constructor, which makes those links show "??".
        /// </summary>
        private DC_Component _Component;

        public DC_Group Group_DC_Parent;

        /// <summary>
        /// Corner points in canvas coordinates. Only the first two define the rectangle, so at
        /// least two must exist before Load_Geometry or Update_Geometry runs; any further points
        /// only affect the top-left placement.
        /// </summary>
        public ObservableCollection<System.Windows.Point> Points;

        /// <summary>
        /// Angle in degrees for the RotateTransform, which is applied to the text block only, not
        /// to the rectangle.
        /// </summary>
        private double Geometry_Rotation;
        private double Geometry_ScaleX;
        private double Geometry_ScaleY;
        /// <summary>
        /// Corner radius used for both RadiusX and RadiusY of the rectangle; saved under both
        /// names, but loaded only from RadiusX, with 0 when that attribute is absent.
        /// </summary>
        private double Geometry_Rounding;
        /// <summary>
        /// Rebuilt and frozen on each geometry pass, since a frozen geometry cannot be edited
        /// afterwards.
        /// </summary>
        private System.Windows.Media.PathGeometry Geometry_Path;
        private bool IsLocked;
        private double Geometry_Opacity;
        /// <summary>
        /// Inside this class, Name refers to this field, which hides the inherited
        /// FrameworkElement.Name; this code never sets the element's own Name.
        /// </summary>
        private string Name = "";
        private string Description = "";

        /// <summary>
        /// Rectangle outline and fill, created once per instance; Update_Geometry reuses it and
        /// only replaces its Data.
        /// </summary>
        private System.Windows.Shapes.Path _PathRect = new System.Windows.Shapes.Path();
        /// <summary>
        /// Hosts _Grid with Stretch.None, so its size bounds the text area without scaling the
        /// text; the text block sits inside _Grid.
        /// </summary>
        private Viewbox _Viewbox = new Viewbox();
        private System.Windows.Controls.TextBlock _TextBlock = new System.Windows.Controls.TextBlock();
        private System.Windows.Controls.Grid _Grid = new System.Windows.Controls.Grid();

        // TEXT GEOMETRY
        private string Text = "";
        private double FontSize;
        private System.Windows.FontStyle FontStyle;
        private System.Windows.FontWeight FontWeight;
        private System.Windows.FontStretch FontStretch;
        private System.Windows.Media.Color FontColor;
        private System.Windows.Media.FontFamily FontFamily = new System.Windows.Media.FontFamily("Arial");
        /// <summary>
        /// Used twice in Load_Geometry: mapped to the text block's TextAlignment, and also set as
        /// its HorizontalAlignment inside the grid.
        /// </summary>
        private System.Windows.HorizontalAlignment FontHorizontal;
        /// <summary>
        /// Stretch is not kept: Load_Geometry overwrites it with Center in this field, so Center is
        /// also what XSave writes afterwards.
        /// </summary>
        private System.Windows.VerticalAlignment FontVertical;
        private BELDANOR.Enums.TextDecorationCustom FontDecoration;
        private System.Windows.TextWrapping FontWrapping;

        private double Geometry_Thickness;
        /// <summary>
        /// Dash pattern as DoubleCollection text; "0" means a solid stroke and leaves
        /// StrokeDashArray unset.
        /// </summary>
        private string Geometry_Dash = "0";
        private System.Windows.Media.Color Geometry_Stroke;
        private System.Windows.Media.Color Geometry_Fill;

        /// <summary>
        /// Selects where Update_Text takes the displayed string from; the Text value means the
        /// literal Text field.
        /// </summary>
        private BELDANOR.Enums.TextLink FontLink;
        /// <summary>
        /// Carried through XML load and save, but not read by Update_Text.
        /// </summary>
        private string FontLinkValue = "";

        /// <summary>
        /// Rebuilds a saved box from a "Textbox" element, adding _OffsetX and _OffsetY to every
        /// point, then attaches it to _CanvasCombined and builds its children. Required attributes
        /// are read through .Value, so a missing one throws, and that exception ends in the empty
        /// catch below.
        /// </summary>
        public DC_Combined_Textbox(SchemaCanvas _SchemaCanvas, Canvas _CanvasCombined, DC_Component _Component, System.Xml.Linq.XElement _xElement, double _OffsetX, double _OffsetY)
        {
            // for better performance
            System.Windows.Controls.VirtualizingPanel.SetIsVirtualizing(this, true);


            // as soon as possible
            this._CanvasCombined = _CanvasCombined;
            this._SchemaCanvas = _SchemaCanvas;
            this._Component = _Component;


            // Load Geometry
            IsSelected = false;
            // Any failure inside this block, whether a missing attribute, a bad number or an
            // unknown enum name, is caught and dropped. Fields set before the failure keep their
            // values. A failure before the Children.Add call means the element is never placed on
            // a canvas; a later one means Load_Geometry ran only in part.
            try
            {
                // Points are read in document order, so the first two "Point" children become the
                // rectangle corners.
                Points = new ObservableCollection<System.Windows.Point>();
                foreach (System.Xml.Linq.XElement pts in _xElement.Elements("Point"))
                {
                    string[] sep = pts.Value.Contains(";") ? pts.Value.Split(';') : pts.Value.Split(',');
                    // Each point is stored as "x;y", in older files saved with a dot decimal
                    // separator as "x,y". The parts are parsed with the current
                    // culture, unlike the attributes below, which use the invariant culture. The
                    // offsets shift every loaded point, so the same XML can be placed at another
                    // position.
                    Points.Add(new System.Windows.Point(double.Parse(sep[0]) + _OffsetX, double.Parse(sep[1]) + _OffsetY));
                }
                // A malformed ID or Group_ID makes the Guid constructor throw, ending the load at
                // this point.
                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                // Only the exact string "TRUE" locks the box; "true", "FALSE" or any other value
                // gives false, matching what XSave writes.
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;
                // Numbers use the invariant culture, which matches how XAttribute formats the
                // double fields in XSave, so a value such as 0.5 reads back the same under any
                // system culture.
                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, System.Globalization.CultureInfo.InvariantCulture);
                Geometry_Thickness = double.Parse(_xElement.Attribute("Thickness").Value, System.Globalization.CultureInfo.InvariantCulture);
                Geometry_Rotation = double.Parse(_xElement.Attribute("Rotation").Value, System.Globalization.CultureInfo.InvariantCulture);
                Geometry_ScaleX = double.Parse(_xElement.Attribute("ScaleX").Value, System.Globalization.CultureInfo.InvariantCulture);
                Geometry_ScaleY = double.Parse(_xElement.Attribute("ScaleY").Value, System.Globalization.CultureInfo.InvariantCulture);
                Geometry_Rounding = 0;
                // RadiusX is optional, so elements without it load with square corners; RadiusY is
                // written by XSave but never read.
                if (_xElement.Attribute("RadiusX") != null)
                {
                    Geometry_Rounding = double.Parse(_xElement.Attribute("RadiusX").Value, System.Globalization.CultureInfo.InvariantCulture);
                }


                // ColorConverter accepts the #AARRGGBB hex form that Color.ToString produces in
                // XSave, as well as named colors.
                Geometry_Stroke = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(_xElement.Attribute("StrokeColor").Value);
                Geometry_Fill = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(_xElement.Attribute("FillColor").Value);

                Geometry_Dash = _xElement.Attribute("Dash").Value;

                Text = _xElement.Attribute("Text").Value;
                FontSize = double.Parse(_xElement.Attribute("FontSize").Value, System.Globalization.CultureInfo.InvariantCulture );
                // The converters read the names that FontStyle, FontWeight and FontStretch give
                // from ToString in XSave, such as Normal or Bold.
                FontStyle = (FontStyle)(new FontStyleConverter()).ConvertFromString(_xElement.Attribute("FontStyle").Value);
                FontWeight = (FontWeight)(new FontWeightConverter()).ConvertFromString(_xElement.Attribute("FontWeight").Value);
                FontStretch = (FontStretch)(new FontStretchConverter()).ConvertFromString(_xElement.Attribute("FontStretch").Value);
                FontColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(_xElement.Attribute("FontColor").Value);
                FontFamily = new System.Windows.Media.FontFamily(_xElement.Attribute("FontFamily").Value);
                // This Enum.Parse overload is case-sensitive and throws on an unknown name, which
                // also ends the load.
                FontHorizontal = (HorizontalAlignment)System.Enum.Parse(typeof(HorizontalAlignment), _xElement.Attribute("FontHorizontal").Value);
                FontVertical = (VerticalAlignment)System.Enum.Parse(typeof(VerticalAlignment), _xElement.Attribute("FontVertical").Value);
                FontDecoration = (BELDANOR.Enums.TextDecorationCustom)System.Enum.Parse(typeof(BELDANOR.Enums.TextDecorationCustom), _xElement.Attribute("FontDecoration").Value);
                FontLink = (BELDANOR.Enums.TextLink)System.Enum.Parse(typeof(BELDANOR.Enums.TextLink), _xElement.Attribute("FontLink").Value);
                FontLinkValue = _xElement.Attribute("FontLinkValue").Value;
                // Wrap is used when FontWrapping is absent, the same default the two-point
                // constructor sets.
                FontWrapping = TextWrapping.Wrap;
                if (_xElement.Attribute("FontWrapping") != null)
                {
                    FontWrapping = (TextWrapping)System.Enum.Parse(typeof(TextWrapping), _xElement.Attribute("FontWrapping").Value);
                }


                // The ZIndex is set before the element joins the canvas and read back into
                // Geometry_Z; a Z value that is not an integer throws here.
                Panel.SetZIndex(this, int.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = Panel.GetZIndex(this);
                // The element is added before Load_Geometry, so it is already in the canvas when
                // its children are built.
                _CanvasCombined.Children.Add(this);
                // Load_Geometry also runs Update_Text; _Component is already set above, so
                // component links resolve in that call.
                Load_Geometry();
            }
            catch
            {
            }



        }

        /// <summary>
        /// Creates a new box spanning two canvas points with default styling, a fresh ID and the Z
        /// index from the schema canvas, and adds it to that canvas. No component is attached, so
        /// COMPONENT_* links display "??".
        /// </summary>
        public DC_Combined_Textbox(SchemaCanvas _SchemaCanvas, System.Windows.Point _startpunkt, System.Windows.Point _endpunkt)
        {
            // create new Geometry
            IsSelected = false;
            this._SchemaCanvas = _SchemaCanvas;
            // As in the XML constructor, any exception here is swallowed, which can leave the
            // element unattached or only partly built.
            try
            {
                Points = new ObservableCollection<System.Windows.Point>();
                Points.Add(_startpunkt);
                Points.Add(_endpunkt);
                // A new Guid for each box, so two boxes drawn over the same points stay distinct
                // in saved XML.
                ID = Guid.NewGuid();
                Group_ID = Guid.Empty;
                IsLocked = false;
                Name = "";
                Description = "";
                Geometry_Thickness = 1;
                Geometry_Opacity = 1;
                Geometry_Rounding = 0;
                Geometry_Rotation = 0;
                Geometry_ScaleX = 1;
                Geometry_ScaleY = 1;
                Geometry_Stroke = System.Windows.Media.Colors.Black;
                Geometry_Dash = "0";
                Geometry_Fill = System.Windows.Media.Colors.Transparent;

                // Text
                Text = "Text";
                // Font size 8 is in WPF device-independent units; the placeholder "Text" is shown
                // through the Text link set below.
                FontSize = 8;
                FontStyle = System.Windows.FontStyles.Normal;
                FontWeight = System.Windows.FontWeights.Normal;
                FontStretch = System.Windows.FontStretches.Normal;
                FontColor = System.Windows.Media.Colors.Black;
                FontFamily = new System.Windows.Media.FontFamily("Arial");
                FontHorizontal = HorizontalAlignment.Center;
                FontVertical = VerticalAlignment.Center;
                FontDecoration = BELDANOR.Enums.TextDecorationCustom.None;
                FontWrapping = TextWrapping.Wrap;
                FontLink = BELDANOR.Enums.TextLink.Text;
                FontLinkValue = "";


                // The Z index is whatever MaxZIndex returns on the schema canvas, and it is read
                // back into Geometry_Z for saving.
                Panel.SetZIndex(this, _SchemaCanvas.MaxZIndex());
                Geometry_Z = Panel.GetZIndex(this);

                // Attached to the schema canvas itself, because this constructor never sets
                // _CanvasCombined.
                _SchemaCanvas.Children.Add(this);
                Load_Geometry();
                // Load_Geometry has already called Update_Text, so this call assigns the same
                // string a second time.
                Update_Text();
            }
            catch
            {
            }
        }




        /// <summary>
        /// Writes every stored setting as an attribute of a new "Textbox" element and the points as
        /// "Point" children, in the format the XML constructor parses. It reads only the fields,
        /// not the WPF children, and changes no state.
        /// </summary>
        public System.Xml.Linq.XElement XSave()
        {
            // PointCollection
            System.Xml.Linq.XElement xElement = new System.Xml.Linq.XElement("Textbox");

            xElement.Add(new System.Xml.Linq.XAttribute("Name", Name));
            xElement.Add(new System.Xml.Linq.XAttribute("Description", Description));
            xElement.Add(new System.Xml.Linq.XAttribute("ID", ID.ToString()));
            xElement.Add(new System.Xml.Linq.XAttribute("Group_ID", Group_ID.ToString()));
            // Written as the exact uppercase strings the loader compares against.
            xElement.Add(new System.Xml.Linq.XAttribute("IsLocked", IsLocked ? "TRUE" : "FALSE"));
            // Fixed marker; this class always saves itself as a non-group element.
            xElement.Add(new System.Xml.Linq.XAttribute("IsGroup", "FALSE"));
            // Saved from Geometry_Z rather than from the live ZIndex.
            xElement.Add(new System.Xml.Linq.XAttribute("Z", Geometry_Z));
            // XAttribute formats double values through XmlConvert, independent of the current
            // culture, so they parse back with the invariant culture on load.
            xElement.Add(new System.Xml.Linq.XAttribute("Thickness", Geometry_Thickness));
            xElement.Add(new System.Xml.Linq.XAttribute("Opacity", Geometry_Opacity));
            xElement.Add(new System.Xml.Linq.XAttribute("Rotation", Geometry_Rotation));
            xElement.Add(new System.Xml.Linq.XAttribute("ScaleX", Geometry_ScaleX));
            xElement.Add(new System.Xml.Linq.XAttribute("ScaleY", Geometry_ScaleY));
            // The same rounding is written under both RadiusX and RadiusY; only RadiusX is read
            // back.
            xElement.Add(new System.Xml.Linq.XAttribute("RadiusX", Geometry_Rounding));
            xElement.Add(new System.Xml.Linq.XAttribute("RadiusY", Geometry_Rounding));
            xElement.Add(new System.Xml.Linq.XAttribute("Dash", Geometry_Dash));
            // Colors are stored through Color.ToString, a #AARRGGBB hex string that ColorConverter
            // reads back on load.
            xElement.Add(new System.Xml.Linq.XAttribute("StrokeColor", Geometry_Stroke));
            xElement.Add(new System.Xml.Linq.XAttribute("FillColor", Geometry_Fill));
            xElement.Add(new System.Xml.Linq.XAttribute("Text", Text));
            xElement.Add(new System.Xml.Linq.XAttribute("FontSize", FontSize));
            xElement.Add(new System.Xml.Linq.XAttribute("FontStyle", FontStyle));
            xElement.Add(new System.Xml.Linq.XAttribute("FontWeight", FontWeight));
            xElement.Add(new System.Xml.Linq.XAttribute("FontStretch", FontStretch));
            xElement.Add(new System.Xml.Linq.XAttribute("FontColor", FontColor));
            // FontFamily is stored through its ToString, the family source string, and rebuilt
            // from that string on load.
            xElement.Add(new System.Xml.Linq.XAttribute("FontFamily", FontFamily));
            // FontAlign repeats FontHorizontal; the loader reads only FontHorizontal.
            xElement.Add(new System.Xml.Linq.XAttribute("FontAlign", FontHorizontal));
            xElement.Add(new System.Xml.Linq.XAttribute("FontHorizontal", FontHorizontal));
            xElement.Add(new System.Xml.Linq.XAttribute("FontVertical", FontVertical));
            xElement.Add(new System.Xml.Linq.XAttribute("FontDecoration", FontDecoration));
            // Written every time, so a saved box reloads with its own wrapping instead of the Wrap
            // default.
            xElement.Add(new System.Xml.Linq.XAttribute("FontWrapping", FontWrapping));
            xElement.Add(new System.Xml.Linq.XAttribute("FontLink", FontLink));
            xElement.Add(new System.Xml.Linq.XAttribute("FontLinkValue", FontLinkValue));

            // Each point becomes a child element holding "x;y" text, which the loader splits
            // again on ';'.
            foreach (System.Windows.Point punkt in Points)
            {
                // Unlike the double attributes, coordinates use ToString with the current culture,
                // matching the culture-dependent double.Parse in the loader. The ';' between them
                // keeps a comma decimal separator from being taken as the coordinate split: in a
                // comma culture, point (1.5, 2) is written "1,5;2" and split on ';' when read.
                System.Xml.Linq.XElement pointElement = new System.Xml.Linq.XElement("Point", punkt.X.ToString() + ";" + punkt.Y.ToString());
                xElement.Add(pointElement);
            }
            return xElement;
        }

        /// <summary>
        /// Builds the element's visual content from the fields: places the Grid at the top-left of
        /// the points, creates the rectangle path, styles and fills the text block, and nests it in
        /// _Grid inside _Viewbox. It adds children each time it runs, and WPF refuses to add an
        /// element that already has a parent, so it works only once per instance; Update_Geometry
        /// refreshes position and size afterwards.
        /// </summary>
        public void Load_Geometry()
        {
            // zuerst Grid platzieren

            double mostleft = double.MaxValue;
            double mosttop = double.MaxValue;
            // Finds the smallest X and Y among all points. A NaN coordinate resets the running
            // minimum to 0 rather than being skipped, and later points are then compared against
            // 0. With points (50,60) and (10,20) the result is mostleft 10 and mosttop 20.
            foreach (System.Windows.Point punkt in Points)
            {
                double px = punkt.X;
                double py = punkt.Y;
                mostleft = double.IsNaN(px) ? 0 : Math.Min(px, mostleft);
                mosttop = double.IsNaN(py) ? 0 : Math.Min(py, mosttop);
            }

            // The element is placed 0.1 right of and below the minimum corner; with the example
            // above that is (10.1, 20.1).
            Canvas.SetLeft(this, mostleft + 0.1);
            Canvas.SetTop(this, mosttop + 0.1);


            // hier wird gezeichnet!
            System.Windows.Point p1 = Points[0];
            System.Windows.Point p2 = Points[1];

            // Rectangle:
            Geometry_Path = new PathGeometry();
            // Corners are made relative to the element's own origin by subtracting the minimum.
            // For (50,60) and (10,20) this gives (40,40) and (0,0); the Rect constructor orders
            // them, so the rectangle starts at 0,0 with size 40 by 40 whichever corner comes
            // first.
            RectangleGeometry rectgeo = new RectangleGeometry(new Rect(new System.Windows.Point(Points[0].X - mostleft, Points[0].Y - mosttop), new System.Windows.Point(Points[1].X - mostleft, Points[1].Y - mosttop)));
            rectgeo.RadiusX = Geometry_Rounding;
            rectgeo.RadiusY = Geometry_Rounding;

            Geometry_Path.AddGeometry(rectgeo);
            // Freezing makes the geometry read-only, so Update_Geometry builds a new one instead
            // of editing this one.
            Geometry_Path.Freeze(); // <== besser


            // The path is excluded from hit testing, so it does not itself receive mouse input.
            _PathRect.IsHitTestVisible = false;

            _PathRect.Data = Geometry_Path;
            _PathRect.StrokeThickness = Geometry_Thickness;
            _PathRect.Stroke = new SolidColorBrush(Geometry_Stroke);
            _PathRect.Fill = new SolidColorBrush(Geometry_Fill);
            _PathRect.Opacity = Geometry_Opacity;
            _PathRect.StrokeStartLineCap = PenLineCap.Flat;
            _PathRect.StrokeEndLineCap = PenLineCap.Flat;
            _PathRect.StrokeLineJoin = PenLineJoin.Round;
            _PathRect.StrokeDashCap = PenLineCap.Flat;
            // Only a dash string other than "0" sets StrokeDashArray. Its numbers are multiples of
            // the stroke thickness, so "4 2" with thickness 1 gives dashes 4 long and gaps 2 long.
            if (Geometry_Dash != "0")
            {
                _PathRect.StrokeDashArray = StringToDoubleCollection(Geometry_Dash);
            }

            // Neu:
            ScaleTransform scaletrans = new ScaleTransform();
            scaletrans.ScaleX = Geometry_ScaleX;
            scaletrans.ScaleY = Geometry_ScaleY;

            RotateTransform rotatetrans = new RotateTransform();
            rotatetrans.Angle = Geometry_Rotation;

            // Scale is added before rotation, so the text is first scaled and then turned; with
            // ScaleX 2 and Rotation 90 the text is widened and then stands at 90 degrees.
            TransformGroup trg = new TransformGroup();
            trg.Children.Add(scaletrans);
            trg.Children.Add(rotatetrans);

            //================
            _TextBlock.IsHitTestVisible = false;
            // As a LayoutTransform, scale and rotation apply before layout, so the grid measures
            // and aligns the transformed text; the rectangle path stays untransformed.
            _TextBlock.LayoutTransform = trg;
            _TextBlock.FontSize = FontSize;
            _TextBlock.FontStyle = FontStyle;
            _TextBlock.FontWeight = FontWeight;
            _TextBlock.FontStretch = FontStretch;
            _TextBlock.Foreground = new SolidColorBrush(FontColor);
            _TextBlock.FontFamily = FontFamily; ;
            _TextBlock.TextWrapping = FontWrapping;
            // None, or any decoration without a mapping, gives null, which leaves the text
            // undecorated.
            _TextBlock.TextDecorations = StringToTextDecoration(FontDecoration);
            _TextBlock.Margin = new System.Windows.Thickness(0, 0, 0, 0);

            // Stretch has no TextAlignment counterpart; it is replaced by Center in the field
            // itself, so the change persists into XSave.
            if (FontVertical == VerticalAlignment.Stretch)
            {
                FontVertical = VerticalAlignment.Center;
            }
            // Left, Center and Right map to the matching TextAlignment. Stretch falls to the
            // default and centers the lines, while HorizontalAlignment below still receives
            // Stretch.
            switch (FontHorizontal)
            {
                case HorizontalAlignment.Center:
                    _TextBlock.TextAlignment = TextAlignment.Center;
                    break;

                case HorizontalAlignment.Left:
                    _TextBlock.TextAlignment = TextAlignment.Left;
                    break;

                case HorizontalAlignment.Right:
                    _TextBlock.TextAlignment = TextAlignment.Right;
                    break;

                default:
                    _TextBlock.TextAlignment = TextAlignment.Center;
                    break;
            }
            // Fills the text block's string from FontLink before the block is placed in the grid.
            Update_Text();

            _Grid.Children.Add(_TextBlock);
            _Viewbox.Child = _Grid;
            // Stretch.None keeps the text at its font size instead of scaling it to fit the box.
            _Viewbox.Stretch = Stretch.None;


            // These alignments place the text block within the fixed-size grid; Top with Left, for
            // example, puts it in the upper-left corner of the rectangle.
            _TextBlock.VerticalAlignment = FontVertical;
            _TextBlock.HorizontalAlignment = FontHorizontal;

            // Same relative rectangle as the path, so the viewbox and grid take exactly the
            // rectangle's width and height, 40 by 40 in the example.
            Rect rect = new Rect(new System.Windows.Point(Points[0].X - mostleft, Points[0].Y - mosttop), new System.Windows.Point(Points[1].X - mostleft, Points[1].Y - mosttop));
            _Viewbox.Height = rect.Height;
            _Viewbox.Width = rect.Width;

            _Grid.Height = _Viewbox.Height;
            _Grid.Width = _Viewbox.Width;

            // The path is added before the viewbox, so with equal Z index the text draws above the
            // rectangle.
            this.Children.Add(_PathRect);
            this.Children.Add(_Viewbox);
        }

        /// <summary>
        /// Refreshes placement, the rectangle outline, the text transform and the viewbox and grid
        /// sizes after points, scale or rotation change, reusing the children Load_Geometry
        /// created. Stroke, fill, opacity, dash, font settings and the displayed string are left as
        /// they were. Points must hold at least two entries, or the index access throws.
        /// </summary>
        public void Update_Geometry()
        {
            // Update Geometry

            double mostleft = double.MaxValue;
            double mosttop = double.MaxValue;
            foreach (System.Windows.Point punkt in Points)
            {
                double px = punkt.X;
                double py = punkt.Y;
                mostleft = double.IsNaN(px) ? 0 : Math.Min(px, mostleft);
                mosttop = double.IsNaN(py) ? 0 : Math.Min(py, mosttop);
            }

            // Here the element is placed 0.1 left of and above the minimum corner, so points
            // (50,60) and (10,20) give (9.9, 19.9).
            Canvas.SetLeft(this, mostleft - 0.1);
            Canvas.SetTop(this, mosttop - 0.1);


            // hier wird gezeichnet!
            System.Windows.Point p1 = Points[0];
            System.Windows.Point p2 = Points[1];

            // Rectangle:
            Geometry_Path = new PathGeometry();
            RectangleGeometry rectgeo = new RectangleGeometry(new Rect(new System.Windows.Point(Points[0].X - mostleft, Points[0].Y - mosttop), new System.Windows.Point(Points[1].X - mostleft, Points[1].Y - mosttop)));

            Geometry_Path.AddGeometry(rectgeo);
            Geometry_Path.Freeze(); // <== besser

            _PathRect.Data = Geometry_Path;

            // SCALE
            ScaleTransform scaletrans = new ScaleTransform();
            scaletrans.ScaleX = Geometry_ScaleX;
            scaletrans.ScaleY = Geometry_ScaleY;

            // ROTATE
            RotateTransform rotatetrans = new RotateTransform();
            rotatetrans.Angle = Geometry_Rotation;

            // A new TransformGroup is built on each call, with the same scale-then-rotate order as
            // in Load_Geometry.
            TransformGroup trg = new TransformGroup();
            trg.Children.Add(scaletrans);
            trg.Children.Add(rotatetrans);


            //================
            _TextBlock.LayoutTransform = trg;

            // Text Metrik aktualisieren !!

            Rect rect = new Rect(new System.Windows.Point(Points[0].X - mostleft, Points[0].Y - mosttop), new System.Windows.Point(Points[1].X - mostleft, Points[1].Y - mosttop));
            // Viewbox and grid sizes follow the new rectangle, so text alignment stays relative to
            // the resized box.
            _Viewbox.Height = rect.Height;
            _Viewbox.Width = rect.Width;
            _Grid.Height = _Viewbox.Height;
            _Grid.Width = _Viewbox.Width;
        }

        /// <summary>
        /// Sets the text block's string according to FontLink. Each value is copied at call time
        /// rather than bound, so the text shows what the schema canvas or component holds at that
        /// moment and changes only when this method runs again.
        /// </summary>
        public void Update_Text()
        {
            switch (this.FontLink)
            {
                // The literal Text field; the default branch uses the same string for any value
                // without its own case.
                case BELDANOR.Enums.TextLink.Text:
                    {
                        _TextBlock.Text = Text;
                        break;
                    }

                // Page and key links copy the _SchemaCanvas string property of the same name; both
                // constructors set _SchemaCanvas from their argument.
                case BELDANOR.Enums.TextLink.PAGE_KEY_GENERATED_1:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_KEY_GENERATED_1;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_KEY_GENERATED_2:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_KEY_GENERATED_2;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_ID:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_ID;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_PATH:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_PATH;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_NAME:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_NAME;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_DESCRIPTION:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_DESCRIPTION;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_ASP_NAME:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_ASP_NAME;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_ASP_DESCRIPTION:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_ASP_DESCRIPTION;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_SYSTEM_NAME:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_SYSTEM_NAME;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_SYSTEM_DESCRIPTION:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_SYSTEM_DESCRIPTION;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_PROPERTY:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_PROPERTY;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_BUILDING:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_BUILDING;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_ASP:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_ASP;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_ASP_NAME:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_ASP_NAME;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_ASP_DESCRIPTION:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_ASP_DESCRIPTION;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_CPU:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_CPU;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_INSTALLATION:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_INSTALLATION;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_ASSEMBLY:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_ASSEMBLY;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_SYSTEM:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_SYSTEM;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_SYSTEM_NAME:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_SYSTEM_NAME;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_SYSTEM_DESCRIPTION:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_SYSTEM_DESCRIPTION;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_TYP:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_TYP;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_LEVEL:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_LEVEL;
                        break;
                    }

                case BELDANOR.Enums.TextLink.KEY_ROOM:
                    {
                        _TextBlock.Text = _SchemaCanvas.KEY_ROOM;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_PAGE:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_PAGE;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_PAGES:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_PAGES;
                        break;
                    }
                // The numbered R and RC links follow the same pattern, one case per canvas
                // property.
                case BELDANOR.Enums.TextLink.PAGE_R1:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R1;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R2:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R2;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R3:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R3;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R4:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R4;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R5:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R5;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R6:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R6;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R7:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R7;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R8:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R8;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R9:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R9;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R10:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R10;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R11:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R11;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R12:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R12;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R13:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R13;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R14:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R14;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R15:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R15;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R16:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R16;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R17:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R17;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R18:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R18;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R19:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R19;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R20:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R20;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R21:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R21;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R22:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R22;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R23:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R23;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R24:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R24;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R25:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R25;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R26:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R26;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R27:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R27;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R28:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R28;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R29:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R29;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_R30:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_R30;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC1:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC1;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC2:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC2;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC3:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC3;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC4:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC4;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC5:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC5;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC6:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC6;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC7:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC7;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC8:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC8;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC9:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC9;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC10:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC10;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC11:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC11;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC12:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC12;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC13:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC13;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC14:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC14;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC15:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC15;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC16:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC16;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC17:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC17;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC18:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC18;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC19:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC19;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC20:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC20;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC21:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC21;
                        break;
                    }

                case BELDANOR.Enums.TextLink.PAGE_RC22:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC22;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC23:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC23;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC24:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC24;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC25:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC25;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC26:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC26;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC27:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC27;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC28:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC28;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC29:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC29;
                        break;
                    }
                case BELDANOR.Enums.TextLink.PAGE_RC30:
                    {
                        _TextBlock.Text = _SchemaCanvas.PAGE_RC30;
                        break;
                    }

                // Component links read from _Component.Properties and show "??" when the box has
                // no component.
                case BELDANOR.Enums.TextLink.COMPONENT_KEY:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Key;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_COUNTER:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Counter;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                // Key and Counter are joined with no separator, so Key "A" and Counter "12" show
                // as "A12".
                case BELDANOR.Enums.TextLink.COMPONENT_KEYCOUNTER:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Key + _Component.Properties.Counter;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_KEYGENERATED:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.KeyGenerated;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_FUNCTIONTEXT:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Function;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_TECHNICALSPECIFICATION:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.TechnicalSpecification;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_INSTALLATION:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Installation;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_FUNCTIONPLACE:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.FunctionPlace;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_ENGRAVED:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Engraved;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_ROOM:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Room;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_LEVEL:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Level;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_SEGMENT:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Segment;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                case BELDANOR.Enums.TextLink.COMPONENT_SYMBOL:
                    {
                        if (_Component != null)
                        {
                            _TextBlock.Text = _Component.Properties.Symbol;
                        }
                        else
                        {
                            _TextBlock.Text = "??";
                        }
                        break;
                    }

                // Any FontLink value without a case falls back to the literal Text.
                default:
                    _TextBlock.Text = Text;
                    break;
            }
        }


        /// <summary>
        /// Turns a dash string into a DoubleCollection for StrokeDashArray. Null, "0" and any text
        /// that DoubleCollection.Parse rejects all yield {0, 0}; otherwise numbers separated by
        /// spaces or commas are parsed, so "4 2" gives {4, 2}.
        /// </summary>
        private System.Windows.Media.DoubleCollection StringToDoubleCollection(string Input)
        {
            try
            {
                if (Input == null)
                {
                    return new System.Windows.Media.DoubleCollection() { 0, 0 };
                }
                if (Input == "0")
                {
                    return new System.Windows.Media.DoubleCollection() { 0, 0 };
                }
                // Parse throws a FormatException on text it cannot read, and the catch below turns
                // that into {0, 0}.
                return System.Windows.Media.DoubleCollection.Parse(Input);
            }
            catch
            {
                return new System.Windows.Media.DoubleCollection() { 0, 0 };
            }
        }

        /// <summary>
        /// Maps the stored enum to WPF's shared decoration collections. Any value without a case,
        /// such as None, returns null, which WPF treats as no decoration.
        /// </summary>
        public TextDecorationCollection StringToTextDecoration(BELDANOR.Enums.TextDecorationCustom textDecorations)
        {
            switch (textDecorations)
            {
                case BELDANOR.Enums.TextDecorationCustom.Underline:
                    return System.Windows.TextDecorations.Underline;

                case BELDANOR.Enums.TextDecorationCustom.Strikethrough:
                    return System.Windows.TextDecorations.Strikethrough;

                case BELDANOR.Enums.TextDecorationCustom.Baseline:
                    return System.Windows.TextDecorations.Baseline;

                case BELDANOR.Enums.TextDecorationCustom.OverLine:
                    return System.Windows.TextDecorations.OverLine;

                default:
                    return null;
            }
        }
    }
}
