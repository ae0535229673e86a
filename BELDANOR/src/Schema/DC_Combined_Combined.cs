/*
 * Builds one composite shape from a "Combined" XML element and can write it back. The constructor
 * reads the bounding points, the shared attributes and each child shape, with children placed on
 * an inner canvas at zero offset. It then adds itself to the parent canvas and calls
 * Load_Geometry. Load_Geometry places this grid at the top-left of the points and wraps the inner
 * canvas in a transformed presenter inside a fill-stretching Viewbox, so children drawn in Width ×
 * Height units are scaled to the points' box. XSave mirrors the loading, and Update_Textbox_Label
 * refreshes text children through the nested tree.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
namespace BELDANOR.Schema
{
    /// <summary>
    /// After loading, this grid's child is the Viewbox, while the composite's own shapes live on
    /// _CanvasCombinedCombined.
    /// </summary>
    public class DC_Combined_Combined : Grid
    {
        bool IsSelected;

        /// <summary>
        /// Read back from the attached Panel.ZIndex after it is set, so XSave writes the value the
        /// panel holds.
        /// </summary>
        int Geometry_Z;
        Guid ID, Group_ID;
        SchemaCanvas _SchemaCanvas;
        DC_Component _Component;
        public DC_Group Group_DC_Parent;
        /// <summary>
        /// Corner points in parent-canvas coordinates, with the load offsets already added;
        /// Load_Geometry uses the first two as opposite corners of the box.
        /// </summary>
        public ObservableCollection<Point> Points;
        double Geometry_Rotation;
        double Geometry_ScaleX;
        double Geometry_ScaleY;
        /// <summary>
        /// Width and Height size the inner canvas in child-shape units, while the on-screen size
        /// comes from the points.
        /// </summary>
        double Geometry_Width ;
        double Geometry_Height ;
        PathGeometry Geometry_Path;
        bool IsLocked;
        double Geometry_Opacity;
        string Name = "";
        string Description = "";

        Viewbox _Viewbox = new Viewbox();
        ContentPresenter _Presenter = new ContentPresenter();
        /// <summary>
        /// Parent canvas this element adds itself to; the constructor replaces the initial empty
        /// canvas with the one passed in.
        /// </summary>
        public Canvas _CanvasCombined = new Canvas();
        /// <summary>
        /// Inner canvas that holds every child shape, nested composites included; it is sized by
        /// Geometry_Width and Geometry_Height and shown through _Presenter and _Viewbox.
        /// </summary>
        public Canvas _CanvasCombinedCombined = new Canvas();
        ObservableCollection<DC_Combined_Edge> DCC_Edge;
        ObservableCollection<DC_Combined_Ellipse> DCC_Ellipse;
        ObservableCollection<DC_Combined_Rectangle> DCC_Rectangle;
        ObservableCollection<DC_Combined_Path> DCC_Path;
        ObservableCollection<DC_Combined_Image> DCC_Image;
        ObservableCollection<DC_Combined_SVG> DCC_SVG;
        ObservableCollection<DC_Combined_Label> DCC_Label;
        ObservableCollection<DC_Combined_Line> DCC_Line;
        ObservableCollection<DC_Combined_Textbox> DCC_Textbox;
        ObservableCollection<DC_Combined_Polyline> DCC_Polyline;
        ObservableCollection<DC_Combined_Combined> DCC_Combined;

        /// <summary>
        /// _OffsetX and _OffsetY shift only this element's points; child shapes get zero offsets
        /// because their coordinates are local to the inner canvas. Any exception during loading is
        /// swallowed by the empty catch.
        /// </summary>
        public DC_Combined_Combined(SchemaCanvas _SchemaCanvas, Canvas _CanvasCombined, DC_Component _Component, XElement _xElement, double _OffsetX, Double _OffsetY) : base()
        {
            System.Windows.Controls.VirtualizingPanel.SetIsVirtualizing(this, true);
            this._CanvasCombined = _CanvasCombined;
            this._Component = _Component;
            this._SchemaCanvas = _SchemaCanvas;
            IsSelected = false;

            try
            {
                Points = new ObservableCollection<Point>();
                DCC_Ellipse = new ObservableCollection<DC_Combined_Ellipse>();
                DCC_Rectangle = new ObservableCollection<DC_Combined_Rectangle>();
                DCC_Path = new ObservableCollection<DC_Combined_Path>();
                DCC_Image = new ObservableCollection<DC_Combined_Image>();
                DCC_SVG = new ObservableCollection<DC_Combined_SVG>();
                DCC_Label = new ObservableCollection<DC_Combined_Label>();
                DCC_Line = new ObservableCollection<DC_Combined_Line>();
                DCC_Textbox = new ObservableCollection<DC_Combined_Textbox>();
                DCC_Polyline = new ObservableCollection<DC_Combined_Polyline>();
                DCC_Combined = new ObservableCollection<DC_Combined_Combined>();
                DCC_Edge = new ObservableCollection<DC_Combined_Edge>();
                foreach (XElement n0 in _xElement.Elements("Point"))
                {
                    // Each Point element holds "x;y", so "10;20" with offsets 5 and 0 becomes (15,
                    // 20). This parse uses the current culture, and a value with no ';' throws on
                    // coordinates[1].
                    string[] coordinates = n0.Value.Split(';');
                    Points.Add(new Point(double.Parse(coordinates[0]) +_OffsetX, double.Parse(coordinates[1]) + _OffsetY));
                }
                // These attributes are all required. A missing or unparsable one throws into the
                // catch below. In that case the element is left partly built, and it is not added
                // to the parent canvas if the throw happens before that step; its name, description
                // and child lists are already set, so XSave still works.
                ID = new Guid(_xElement.Attribute("ID").Value);
                Group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                Name = _xElement.Attribute("Name").Value;
                Description = _xElement.Attribute("Description").Value;
                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);

                Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                Geometry_Rotation = double.Parse(_xElement.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
                Geometry_ScaleX = double.Parse(_xElement.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
                Geometry_ScaleY = double.Parse(_xElement.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
                Geometry_Height = double.Parse(_xElement.Attribute("Height").Value, CultureInfo.InvariantCulture);
                Geometry_Width = double.Parse(_xElement.Attribute("Width").Value, CultureInfo.InvariantCulture);

                // Z is parsed with the current culture and set as the attached ZIndex.
                Panel.SetZIndex(this, int.Parse(_xElement.Attribute("Z").Value));
                Geometry_Z = Panel.GetZIndex(this);


                // Children are read grouped by element name, so the order of different child types
                // in the XML is not kept; XSave writes them grouped in this same order.
                foreach (XElement n0 in _xElement.Elements("Edge"))
                {
                    DCC_Edge.Add(new DC_Combined_Edge(_CanvasCombinedCombined, n0,0,0));
                }
                foreach (XElement n0 in _xElement.Elements("Ellipse"))
                {
                    DCC_Ellipse.Add(new DC_Combined_Ellipse(_CanvasCombinedCombined, n0, 0, 0));
                }
                foreach (XElement n0 in _xElement.Elements("Rectangle"))
                {
                    DCC_Rectangle.Add(new DC_Combined_Rectangle(_CanvasCombinedCombined, n0,0,0));
                }
                foreach (XElement n0 in _xElement.Elements("Path"))
                {
                    DCC_Path.Add(new DC_Combined_Path(_CanvasCombinedCombined, n0, 0, 0));
                }
                foreach (XElement n0 in _xElement.Elements("Image"))
                {
                    // Images, labels and textboxes also receive the schema canvas, and labels and
                    // textboxes the component.
                    DCC_Image.Add(new DC_Combined_Image(_SchemaCanvas, _CanvasCombinedCombined, n0,0,0));
                }
                foreach (XElement n0 in _xElement.Elements("SVG"))
                {
                    DCC_SVG.Add(new DC_Combined_SVG(_CanvasCombinedCombined,n0,0,0));
                }
                foreach (XElement n0 in _xElement.Elements("Label"))
                {
                    DCC_Label.Add(new DC_Combined_Label(_SchemaCanvas, _CanvasCombinedCombined, _Component,n0,0,0));
                }
                foreach (XElement n0 in _xElement.Elements("Line"))
                {
                    DCC_Line.Add(new DC_Combined_Line(_CanvasCombinedCombined,n0, 0, 0));
                }
                foreach (XElement n0 in _xElement.Elements("Textbox"))
                {
                    DCC_Textbox.Add(new DC_Combined_Textbox(_SchemaCanvas,_CanvasCombinedCombined, _Component, n0, 0, 0));
                }
                foreach (XElement n0 in _xElement.Elements("Polyline"))
                {
                    DCC_Polyline.Add(new DC_Combined_Polyline(_CanvasCombinedCombined,n0, 0, 0));
                }
                foreach (XElement n0 in _xElement.Elements("Combined"))
                {
                    // Recursion: a nested composite gets this element's inner canvas as its parent
                    // canvas, so it adds itself there and is scaled with the other children.
                    DCC_Combined.Add(new DC_Combined_Combined(_SchemaCanvas,_CanvasCombinedCombined, _Component,n0, 0, 0));
                }


                _CanvasCombined.Children.Add(this);

                // Runs after the element has joined the parent, so a throw here, for example with
                // fewer than two points, leaves it on the canvas without its Viewbox.
                Load_Geometry();

            }
            catch
            {

            }
        }

        /// <summary>
        /// Produces a "Combined" element in the form the constructor reads, with IsGroup always
        /// FALSE. Points are written as stored, including the offsets given at load, so reloading
        /// with non-zero offsets shifts them again.
        /// </summary>
        public XElement XSave()
        {
            XElement n0 = new XElement("Combined");
            n0.Add(new XAttribute("Name", Name));
            n0.Add(new XAttribute("Description", Description));
            n0.Add(new XAttribute("ID", ID));
            n0.Add(new XAttribute("Group_ID", Group_ID));
            n0.Add(new XAttribute("IsLocked", IsLocked == true ? "TRUE" : "FALSE"));
            n0.Add(new XAttribute("IsGroup", "FALSE"));
            n0.Add(new XAttribute("Z", Geometry_Z));
            n0.Add(new XAttribute("Opacity", Geometry_Opacity));
            n0.Add(new XAttribute("Rotation", Geometry_Rotation));
            n0.Add(new XAttribute("ScaleX", Geometry_ScaleX));
            n0.Add(new XAttribute("ScaleY", Geometry_ScaleY));
            n0.Add(new XAttribute("Height", Geometry_Height));
            n0.Add(new XAttribute("Width", Geometry_Width));
            foreach (Point _Point in Points)
            {
                // Coordinates use the current culture's ToString, matching the constructor's
                // parse, while the numeric attributes above go through XAttribute's invariant
                // formatting.
                XElement _n1 = new XElement("Point", _Point.X.ToString() + ";" + _Point.Y.ToString());
                n0.Add(_n1);
            }

            foreach (DC_Combined_Edge _ in DCC_Edge) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Ellipse _ in DCC_Ellipse) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Rectangle _ in DCC_Rectangle) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Path _ in DCC_Path) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Image _ in DCC_Image) { n0.Add(_.XSave()); }
            foreach (DC_Combined_SVG _ in DCC_SVG) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Label _ in DCC_Label) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Line _ in DCC_Line) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Textbox _ in DCC_Textbox) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Polyline _ in DCC_Polyline) { n0.Add(_.XSave()); }
            foreach (DC_Combined_Combined _ in DCC_Combined) { n0.Add(_.XSave()); }
            return n0;
        }

        /// <summary>
        /// Needs at least two points, because Points[1] throws with fewer. Example: points (10,20)
        /// and (50,80) give X=10 and Y=20, so this grid sits at Left 10, Top 20 and the Viewbox is
        /// 40 × 60.
        /// </summary>
        public void Load_Geometry()
        {
            // Starting at MaxValue makes the first point the minimum.
            double X = double.MaxValue, Y = double.MaxValue;


            foreach (Point _ in Points)
            {
                double x0 = _.X;
                double y0 = _.Y;
                // A NaN coordinate resets the running minimum to 0 instead of skipping the point;
                // later points can only lower it further.
                X = double.IsNaN(x0) ? 0 : Math.Min(x0, X);
                Y = double.IsNaN(y0) ? 0 : Math.Min(y0, Y);
            }

            Canvas.SetLeft(this, X - 0);
            Canvas.SetTop(this, Y - 0);


            // The inner canvas keeps its logical size, and the Viewbox below scales it to the
            // point box.
            _CanvasCombinedCombined.Height = Geometry_Height;
            _CanvasCombinedCombined.Width = Geometry_Width;

            // Scale comes before rotation, and both are a layout transform, so the presenter's
            // measured size includes them before the Viewbox fills it.
            ScaleTransform _0 = new ScaleTransform();
            _0.ScaleX = Geometry_ScaleX;
            _0.ScaleY = Geometry_ScaleY;
            RotateTransform _1 = new RotateTransform();
            _1.Angle = Geometry_Rotation;

            TransformGroup _2 = new TransformGroup();
            _2.Children.Add(_0);
            _2.Children.Add(_1);
            _Presenter.LayoutTransform = _2;
            _Presenter.RenderTransformOrigin = new Point(0.5, 0.5);
            _Presenter.VerticalAlignment = VerticalAlignment.Stretch;
            _Presenter.HorizontalAlignment = HorizontalAlignment.Stretch;
            _Presenter.Margin = new Thickness(0, 0, 0, 0);
            _Presenter.Content = _CanvasCombinedCombined;


            _Viewbox.Child = _Presenter;
            // The box spans the first two points relative to the minimum, so its size is their
            // absolute difference whichever corner comes first; with Stretch.Fill the inner canvas
            // is stretched to exactly this size, possibly with unequal X and Y scaling.
            Rect _rect = new Rect(new Point(Points[0].X - X, Points[0].Y - Y), new Point(Points[1].X - X, Points[1].Y - Y));
            _Viewbox.Height = _rect.Height;
            _Viewbox.Width = _rect.Width;
            // With hit testing off on the Viewbox, the child shapes inside do not receive mouse
            // input through it.
            _Viewbox.IsHitTestVisible = false;
            _Viewbox.Stretch = System.Windows.Media.Stretch.Fill;
            _Viewbox.Margin = new Thickness(0, 0, 0, 0);
            _Viewbox.RenderTransformOrigin = new Point(0.5, 0.5);
            this.Children.Add(_Viewbox);


        }

        /// <summary>
        /// Each label and textbox refreshes its text and then its geometry, and nested composites
        /// recurse so the whole tree is updated.
        /// </summary>
        public void Update_Textbox_Label()
        {
            foreach (DC_Combined_Label _ in DCC_Label)     {       _.Update_Text();        _.Update_Geometry();    }
            foreach (DC_Combined_Textbox _ in DCC_Textbox) { _.Update_Text(); _.Update_Geometry(); }
            foreach (DC_Combined_Combined _ in DCC_Combined) {_.Update_Textbox_Label();}
        }
    }
}
