/*
 * Represents a layout element on a SchemaCanvas. It is a Grid that stretches a stored canvas of
 * child shapes into the rectangle spanned by its first two points. An instance is built either
 * fresh from two corner points or from a saved "Layout" XML element. In the XML case, the child
 * elements are rebuilt into ten typed shape collections drawn on _CanvasCombined, and XSave writes
 * the same structure back. Each instance registers a DrawingComponent entry in the canvas's
 * SubComponents list and keeps it in step through property-change handlers, while a trigger on
 * that entry drives selection through the canvas's SelectionService. Load_Geometry builds the
 * visual tree once per constructor, and Update_Geometry later repositions and resizes it when the
 * scale or rotation changes.
 */
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Grid that hosts the scaled content; it implements ISelect so it can be handed to the
    /// SelectionService calls below, and INotifyPropertyChanged feeds both bindings and the side
    /// effects in OnPropertyChanged.
    /// </summary>
    public class DC_Layout : Grid, ISelect, System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        //##########################################################################

        Viewbox _Viewbox = new Viewbox();
        /// <summary>
        /// Sits inside _Viewbox and carries scale and rotation as a LayoutTransform, so the
        /// transformed size of _CanvasCombined is what the Viewbox stretches.
        /// </summary>
        ContentPresenter _Presenter = new ContentPresenter();
        /// <summary>
        /// Drawing surface that receives every child shape built by the XML constructor; its size
        /// comes from Geometry_Width and Geometry_Height, not from the points.
        /// </summary>
        public Canvas _CanvasCombined = new Canvas();

        bool isSelected;
        /// <summary>
        /// Setting this through the property also pushes the value to drawingElement.IsXSelected in
        /// OnPropertyChanged, so it must not be set before a constructor has created
        /// drawingElement; the constructors write the field directly.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }


        bool isMouseOverPath;
        public bool IsMouseOverPath
        {
            get { return isMouseOverPath; }
            set
            {
                if (isMouseOverPath != value)
                {
                    isMouseOverPath = value;
                    OnPropertyChanged("IsMouseOverPath");
                }
            }
        }


        int geometry_Z;
        /// <summary>
        /// Cached copy of the panel Z-index, filled from Panel.GetZIndex by the constructors and
        /// Update_Z; assigning it does not change the panel's actual Z-index.
        /// </summary>
        public int Geometry_Z
        {
            get { return geometry_Z; }
            set
            {
                if (geometry_Z != value)
                {
                    geometry_Z = value;
                    OnPropertyChanged("Geometry_Z");
                }
            }
        }

        private Guid iD;
        public Guid ID
        {
            get { return iD; }
            set
            {
                if (iD != value)
                {
                    iD = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        private Guid group_ID;
        public Guid Group_ID
        {
            get { return group_ID; }
            set
            {
                if (group_ID != value)
                {
                    group_ID = value;
                    OnPropertyChanged("Group_ID");
                }
            }
        }

        /// <summary>
        /// True while the layout belongs to a group; Update_DC_component uses it to decide which
        /// list holds the component entry.
        /// </summary>
        private bool isGroup;
        public bool IsGroup
        {
            get { return isGroup; }
            set
            {
                if (isGroup != value)
                {
                    isGroup = value;
                    OnPropertyChanged("IsGroup");
                }
            }
        }
        /// <summary>
        /// Canvas that owns this element; it supplies SubComponents, SelectionService and the
        /// DrawingSpeedUp flag used below.
        /// </summary>
        SchemaCanvas _Canvas;
        /// <summary>
        /// Group this layout belongs to; it must be set before Update_DC_component runs with
        /// IsGroup true, because that path dereferences it without a check.
        /// </summary>
        public DC_Group Group_DC_Parent;

        /// <summary>
        /// Entry representing this layout in the canvas's component list; OnPropertiesChanged keeps
        /// it in sync and Update_DC_component moves it between lists.
        /// </summary>
        DrawingComponent drawingElement;
        public DrawingComponent DrawingElement
        {
            get { return drawingElement; }
            set
            {
                if (drawingElement != value)
                {
                    drawingElement = value;
                    OnPropertyChanged("DrawingElement");
                }
            }
        }

        /// <summary>
        /// Name, description, lock and opacity; OnPropertiesChanged listens to this object to keep
        /// drawingElement and the Viewbox opacity in step.
        /// </summary>
        DC_Layout_Properties properties;
        public DC_Layout_Properties Properties
        {
            get { return properties; }
            set
            {
                if (properties != value)
                {
                    properties = value;
                    OnPropertyChanged("Properties");
                }
            }
        }

        ObservableCollection<Point> points;
        /// <summary>
        /// Corner points in schema-canvas coordinates. Position uses the minimum over all points,
        /// but size reads only indexes 0 and 1, so at least two points are required or the geometry
        /// methods throw.
        /// </summary>
        public ObservableCollection<Point> Points
        {
            get { return points; }
            set
            {
                if (points != value)
                {
                    points = value;
                    OnPropertyChanged("Points");
                }
            }
        }

        double geometry_Rotation;
        /// <summary>
        /// Changing this, Geometry_ScaleX or Geometry_ScaleY through the property reruns
        /// Update_Geometry from OnPropertyChanged.
        /// </summary>
        public double Geometry_Rotation
        {
            get { return geometry_Rotation; }
            set
            {
                if (geometry_Rotation != value)
                {
                    geometry_Rotation = value;
                    OnPropertyChanged("Geometry_Rotation");
                }
            }
        }

        double geometry_ScaleX;
        /// <summary>
        /// Multiplies the content's layout size along X before the rotation is applied.
        /// </summary>
        public double Geometry_ScaleX
        {
            get { return geometry_ScaleX; }
            set
            {
                if (geometry_ScaleX != value)
                {
                    geometry_ScaleX = value;
                    OnPropertyChanged("Geometry_ScaleX");
                }
            }
        }

        double geometry_ScaleY;
        public double Geometry_ScaleY
        {
            get { return geometry_ScaleY; }
            set
            {
                if (geometry_ScaleY != value)
                {
                    geometry_ScaleY = value;
                    OnPropertyChanged("Geometry_ScaleY");
                }
            }
        }

        double geometry_Height;
        /// <summary>
        /// Height of _CanvasCombined, the unscaled content area; the height on screen comes from
        /// the points instead.
        /// </summary>
        public double Geometry_Height
        {
            get { return geometry_Height; }
            set
            {
                if (geometry_Height != value)
                {
                    geometry_Height = value;
                    OnPropertyChanged("Geometry_Height");
                }
            }
        }
        double geometry_Width;
        public double Geometry_Width
        {
            get { return geometry_Width; }
            set
            {
                if (geometry_Width != value)
                {
                    geometry_Width = value;
                    OnPropertyChanged("Geometry_Width");
                }
            }
        }


        PathGeometry geometry_Path;
        public PathGeometry Geometry_Path
        {
            get { return geometry_Path; }
            set
            {
                if (geometry_Path != value)
                {
                    geometry_Path = value;
                    OnPropertyChanged("Geometry_Path");
                }
            }
        }


        ObservableCollection<DC_Combined_Ellipse> dCC_Ellipse;
        /// <summary>
        /// Each of the ten DCC collections holds one kind of child shape drawn on _CanvasCombined;
        /// XSave writes them in this declaration order.
        /// </summary>
        public ObservableCollection<DC_Combined_Ellipse> DCC_Ellipse
        {
            get { return dCC_Ellipse; }
            set
            {
                if (dCC_Ellipse != value)
                {
                    dCC_Ellipse = value;
                    OnPropertyChanged("DCC_Ellipse");
                }
            }
        }
        ObservableCollection<DC_Combined_Rectangle> dCC_Rectangle;
        public ObservableCollection<DC_Combined_Rectangle> DCC_Rectangle
        {
            get { return dCC_Rectangle; }
            set
            {
                if (dCC_Rectangle != value)
                {
                    dCC_Rectangle = value;
                    OnPropertyChanged("DCC_Rectangle");
                }
            }
        }

        ObservableCollection<DC_Combined_Path> dCC_Path;
        public ObservableCollection<DC_Combined_Path> DCC_Path
        {
            get { return dCC_Path; }
            set
            {
                if (dCC_Path != value)
                {
                    dCC_Path = value;
                    OnPropertyChanged("DCC_Path");
                }
            }
        }

        ObservableCollection<DC_Combined_Image> dCC_Image;
        public ObservableCollection<DC_Combined_Image> DCC_Image
        {
            get { return dCC_Image; }
            set
            {
                if (dCC_Image != value)
                {
                    dCC_Image = value;
                    OnPropertyChanged("DCC_Image");
                }
            }
        }

        ObservableCollection<DC_Combined_SVG> dCC_SVG;
        public ObservableCollection<DC_Combined_SVG> DCC_SVG
        {
            get { return dCC_SVG; }
            set
            {
                if (dCC_SVG != value)
                {
                    dCC_SVG = value;
                    OnPropertyChanged("DCC_SVG");
                }
            }
        }

        ObservableCollection<DC_Combined_Label> dCC_Label;
        public ObservableCollection<DC_Combined_Label> DCC_Label
        {
            get { return dCC_Label; }
            set
            {
                if (dCC_Label != value)
                {
                    dCC_Label = value;
                    OnPropertyChanged("DCC_Label");
                }
            }
        }

        ObservableCollection<DC_Combined_Line> dCC_Line;
        public ObservableCollection<DC_Combined_Line> DCC_Line
        {
            get { return dCC_Line; }
            set
            {
                if (dCC_Line != value)
                {
                    dCC_Line = value;
                    OnPropertyChanged("DCC_Line");
                }
            }
        }
        ObservableCollection<DC_Combined_Textbox> dCC_Textbox;
        public ObservableCollection<DC_Combined_Textbox> DCC_Textbox
        {
            get { return dCC_Textbox; }
            set
            {
                if (dCC_Textbox != value)
                {
                    dCC_Textbox = value;
                    OnPropertyChanged("DCC_Textbox");
                }
            }
        }

        ObservableCollection<DC_Combined_Polyline> dCC_Polyline;
        public ObservableCollection<DC_Combined_Polyline> DCC_Polyline
        {
            get { return dCC_Polyline; }
            set
            {
                if (dCC_Polyline != value)
                {
                    dCC_Polyline = value;
                    OnPropertyChanged("DCC_Polyline");
                }
            }
        }

        ObservableCollection<DC_Combined_Combined> dCC_Combined;
        public ObservableCollection<DC_Combined_Combined> DCC_Combined
        {
            get { return dCC_Combined; }
            set
            {
                if (dCC_Combined != value)
                {
                    dCC_Combined = value;
                    OnPropertyChanged("DCC_Combined");
                }
            }
        }

        //##########################################################################
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor, the canvas and properties for the new geometry have to be given
        /// </summary>
        /// <param name="_Canvas">The DesignCanvas, where the geometry should be added to</param>
        /// <param name="_startpunkt">the point where the geometry should start</param>
        /// <param name="_endpunkt">the point where the geometry should end</param>
        public DC_Layout(SchemaCanvas _Canvas, Point _startpunkt, Point _endpunkt, double width, double height)
        {
            // Fields are assigned directly rather than through their properties, so no
            // notification can reach OnPropertyChanged before drawingElement exists.
            this._Canvas = _Canvas;
            this.isSelected = false;
            this.properties = new DC_Layout_Properties();
            // A newly drawn layout starts locked.
            this.properties.IsLocked = true;
            this.properties.Name = "";
            this.properties.Description = "";
            this.properties.Opacity = 1;
            this.geometry_Height = height;
            this.geometry_Width = width;
            this.iD = Guid.NewGuid();
            this.isGroup = false;
            this.group_ID = new Guid();
            this.geometry_Rotation = 0;
            this.geometry_ScaleX = 1;
            this.geometry_ScaleY = 1;

            // The Z-index is fixed at 1, and geometry_Z reads it back so the cached value matches
            // the panel.
            Panel.SetZIndex(this, 1);
            geometry_Z = Panel.GetZIndex(this);

            // The drag points become Points[0] and Points[1]. With start (10,20) and end (50,5),
            // Load_Geometry places the layout at left 9.75, top 4.75 and sizes it 40 by 15.
            Points = new ObservableCollection<Point>();
            Points.Add(_startpunkt);
            Points.Add(_endpunkt);

            // All ten collections start empty, since a freshly drawn layout has no child shapes.
            dCC_Ellipse = new ObservableCollection<DC_Combined_Ellipse>();
            dCC_Rectangle = new ObservableCollection<DC_Combined_Rectangle>();
            dCC_Path = new ObservableCollection<DC_Combined_Path>();
            DCC_Image = new ObservableCollection<DC_Combined_Image>();
            dCC_SVG = new ObservableCollection<DC_Combined_SVG>();
            dCC_Label = new ObservableCollection<DC_Combined_Label>();
            dCC_Line = new ObservableCollection<DC_Combined_Line>();
            dCC_Textbox = new ObservableCollection<DC_Combined_Textbox>();
            dCC_Polyline = new ObservableCollection<DC_Combined_Polyline>();
            dCC_Combined = new ObservableCollection<DC_Combined_Combined>();

            // Load_Geometry reads Points, the geometry fields and properties.Opacity, so it has to
            // run after they are set.
            Load_Geometry();

            _Canvas.Children.Add(this);

            // The entry mirrors the current selection, lock, name, Z-index and ID, and uses the
            // layout icon resource.
            this.drawingElement = new DrawingComponent
            {
                IsXSelected = this.IsSelected,
                IsLocked = this.Properties.IsLocked,
                Type = "Layout",
                Name = this.Properties.Name,
                Zindex = this.geometry_Z,
                Id = this.ID.ToString(),
                Image = "pack://application:,,,/Images/DC_Layout.png"
            };
            _Canvas.SubComponents.Add(this.drawingElement);

            // Handlers are attached last, after drawingElement exists, because OnPropertiesChanged
            // writes into it.
            this.properties.PropertyChanged += OnPropertiesChanged;
            drawingElement.PropertyChanged += OnPropertyComponentChanged;
        }

        /// <summary>
        /// Loads an existing geometry from a saved file
        /// </summary>
        /// <param name="_Canvas">The DesignCanvas, where the geometry should be added to</param>
        /// <param name="_xElement">the existing geometry saved as an XML element</param>
        /// <param name="_OffsetX">A given offset in x-direction useful when pasting from clipboard</param>
        /// <param name="_OffsetY">A given offset in y-direction useful when pasting from clipboard</param>
        /// <param name="_AddToCanvas">Should the object be added to the Canvas</param>
        public DC_Layout(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);

            this._Canvas = _Canvas;
            this.isSelected = false;
            // Everything below runs inside one try. A missing attribute or unparsable value
            // throws, is shown in an error message box, and leaves the object only partly
            // initialised, possibly without drawingElement or handlers.
            try
            {
                Points = new ObservableCollection<Point>();

                // Each Point element holds "x;y", shifted by the paste offsets; with offset
                // (20,20), "10;20" becomes (30,40).
                foreach (XElement dp in _xElement.Elements("Point"))
                {
                    string[] split = dp.Value.Split(';');
                    // Point coordinates are parsed with the current culture, matching how XSave
                    // writes them, while the attributes below use the invariant culture.
                    Points.Add(new Point(Double.Parse(split[0]) + _OffsetX, Double.Parse(split[1]) + _OffsetY));
                }

                this.properties = new DC_Layout_Properties();

                // Attributes are read by name and each must be present; .Value on a missing
                // attribute throws into the catch.
                this.iD = new Guid(_xElement.Attribute("ID").Value);
                this.group_ID = new Guid(_xElement.Attribute("Group_ID").Value);
                // Only the exact text TRUE counts as true; any other value, including lower-case
                // true, yields false.
                this.isGroup = _xElement.Attribute("IsGroup").Value == "TRUE" ? true : false;
                this.properties.IsLocked = _xElement.Attribute("IsLocked").Value == "TRUE" ? true : false;
                this.properties.Name = _xElement.Attribute("Name").Value;
                this.properties.Description = _xElement.Attribute("Description").Value;
                this.properties.Opacity = Double.Parse(_xElement.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
                this.geometry_Rotation = Double.Parse(_xElement.Attribute("Rotation").Value, CultureInfo.InvariantCulture);
                this.geometry_ScaleX = Double.Parse(_xElement.Attribute("ScaleX").Value, CultureInfo.InvariantCulture);
                this.geometry_ScaleY = Double.Parse(_xElement.Attribute("ScaleY").Value, CultureInfo.InvariantCulture);
                this.geometry_Height = Double.Parse(_xElement.Attribute("Height").Value, CultureInfo.InvariantCulture);
                this.geometry_Width = Double.Parse(_xElement.Attribute("Width").Value, CultureInfo.InvariantCulture);

                dCC_Ellipse = new ObservableCollection<DC_Combined_Ellipse>();
                dCC_Rectangle = new ObservableCollection<DC_Combined_Rectangle>();
                dCC_Path = new ObservableCollection<DC_Combined_Path>();
                dCC_Image = new ObservableCollection<DC_Combined_Image>();
                dCC_SVG = new ObservableCollection<DC_Combined_SVG>();
                dCC_Label = new ObservableCollection<DC_Combined_Label>();
                dCC_Line = new ObservableCollection<DC_Combined_Line>();
                dCC_Textbox = new ObservableCollection<DC_Combined_Textbox>();
                dCC_Polyline = new ObservableCollection<DC_Combined_Polyline>();
                dCC_Combined = new ObservableCollection<DC_Combined_Combined>();

                // Child shapes are rebuilt onto _CanvasCombined with zero offsets because their
                // coordinates are relative to that inner canvas, so pasting moves only the
                // layout's own points.
                foreach (XElement _xElementShape in _xElement.Elements("Ellipse"))
                {
                    dCC_Ellipse.Add(new DC_Combined_Ellipse(_CanvasCombined, _xElementShape, 0, 0));
                }
                foreach (XElement _xElementShape in _xElement.Elements("Rectangle"))
                {
                    dCC_Rectangle.Add(new DC_Combined_Rectangle(_CanvasCombined, _xElementShape, 0, 0));
                }
                foreach (XElement _xElementShape in _xElement.Elements("Path"))
                {
                    dCC_Path.Add(new DC_Combined_Path(_CanvasCombined, _xElementShape, 0, 0));
                }
                foreach (XElement _xElementShape in _xElement.Elements("Image"))
                {
                    // Image, Label, Textbox and Combined children also receive the schema canvas;
                    // Label, Textbox and Combined get null as their third argument.
                    dCC_Image.Add(new DC_Combined_Image(_Canvas, _CanvasCombined, _xElementShape, 0, 0));
                }
                foreach (XElement _xElementShape in _xElement.Elements("SVG"))
                {
                    dCC_SVG.Add(new DC_Combined_SVG(_CanvasCombined, _xElementShape, 0, 0));
                }
                foreach (XElement _xElementShape in _xElement.Elements("Label"))
                {
                    dCC_Label.Add(new DC_Combined_Label(_Canvas, _CanvasCombined, null, _xElementShape, 0, 0));
                }
                foreach (XElement _xElementShape in _xElement.Elements("Line"))
                {
                    dCC_Line.Add(new DC_Combined_Line(_CanvasCombined, _xElementShape, 0, 0));
                }
                foreach (XElement _xElementShape in _xElement.Elements("Textbox"))
                {
                    dCC_Textbox.Add(new DC_Combined_Textbox(_Canvas, _CanvasCombined, null, _xElementShape, 0, 0));
                }
                foreach (XElement _xElementShape in _xElement.Elements("Polyline"))
                {
                    dCC_Polyline.Add(new DC_Combined_Polyline(_CanvasCombined, _xElementShape, 0, 0));

                }
                foreach (XElement _xElementShape in _xElement.Elements("Combined"))
                {
                    dCC_Combined.Add(new DC_Combined_Combined(_Canvas, _CanvasCombined, null, _xElementShape, 0, 0));
                }

                // The saved Z attribute is not read, so a loaded layout starts at Z-index 1.
                Panel.SetZIndex(this, 1);
                this.geometry_Z = Panel.GetZIndex(this);
                Load_Geometry();

                // When _AddToCanvas is false the element is still built and its component entry
                // still registered, but it is not placed on the canvas.
                if (_AddToCanvas)
                {
                    _Canvas.Children.Add(this);
                }

                this.drawingElement = new DrawingComponent
                {
                    IsXSelected = this.IsSelected,
                    IsLocked = this.Properties.IsLocked,
                    Type = "Layout",
                    Name = this.Properties.Name,
                    Zindex = this.geometry_Z,
                    Id = this.ID.ToString(),
                    Image = "pack://application:,,,/Images/DC_Layout.png"
                };
                _Canvas.SubComponents.Add(this.drawingElement);

                this.properties.PropertyChanged += OnPropertiesChanged;
                drawingElement.PropertyChanged += OnPropertyComponentChanged;
            }
            catch (Exception c)
            {
                XMessageBox.Show("Error", c.ToString(), XMessageBoxType.Error);
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Save the geometry as an XML element
        /// </summary>
        /// <returns>XML representation of the geometry</returns>
        public XElement XSave()
        {
            // Builds a Layout element whose attribute and child names match what the XML
            // constructor reads, plus a Z attribute the loader ignores.
            XElement e1 = new XElement("Layout");
            e1.Add(new XAttribute("Name", this.Properties.Name));
            e1.Add(new XAttribute("Description", this.Properties.Description));
            // XAttribute formats Guids and doubles through XmlConvert, independent of the current
            // culture, which matches the invariant parsing on load.
            e1.Add(new XAttribute("ID", this.ID));
            e1.Add(new XAttribute("Group_ID", this.Group_ID));

            e1.Add(new XAttribute("IsLocked", this.Properties.IsLocked ? "TRUE" : "FALSE"));
            e1.Add(new XAttribute("IsGroup", this.isGroup ? "TRUE" : "FALSE"));
            e1.Add(new XAttribute("Z", this.geometry_Z));
            e1.Add(new XAttribute("Opacity", this.Properties.Opacity));
            e1.Add(new XAttribute("Rotation", this.geometry_Rotation));
            e1.Add(new XAttribute("ScaleX", this.geometry_ScaleX));
            e1.Add(new XAttribute("ScaleY", this.geometry_ScaleY));
            e1.Add(new XAttribute("Height", this.geometry_Height));
            e1.Add(new XAttribute("Width", this.geometry_Width));
            // Points are written as x;y with the current culture, the same culture the loader
            // parses them with.
            foreach (Point point in this.Points)
            {
                XElement p = new XElement("Point", point.X.ToString() + ";" + point.Y.ToString());

                e1.Add(p);
            }
            // Each child shape writes itself; the loader finds children by element name, so the
            // order of these groups does not matter for reading.
            foreach (DC_Combined_Ellipse item in this.dCC_Ellipse)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_Rectangle item in this.dCC_Rectangle)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_Path item in this.dCC_Path)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_Image item in this.DCC_Image)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_SVG item in this.dCC_SVG)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_Label item in this.dCC_Label)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_Line item in this.dCC_Line)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_Textbox item in this.dCC_Textbox)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_Polyline item in this.dCC_Polyline)
            {
                e1.Add(item.XSave());
            }
            foreach (DC_Combined_Combined item in this.dCC_Combined)
            {
                e1.Add(item.XSave());
            }

            return e1;
        }

        /// <summary>
        /// Update the DC Component in the Canvas based on the Group Parent
        /// </summary>
        public void Update_DC_component()
        {
            // On joining a group, the entry moves from the canvas's top-level SubComponents into
            // the parent's SubSubComponents. The parent's PropertyChanged is then watched so its
            // lock state is copied down.
            if (isGroup == true)
            {
                this._Canvas.SubComponents.Remove(this.drawingElement);
                this.Group_DC_Parent.DrawingElement.SubSubComponents.Add(this.drawingElement);
                this.Group_DC_Parent.DrawingElement.PropertyChanged += OnGroupPropertyChange;
            }
            else
            {
                // Leaving a group reverses the move and unsubscribes; with no parent recorded,
                // nothing changes.
                if (this.Group_DC_Parent != null)
                {
                    this.Group_DC_Parent.DrawingElement.SubSubComponents.Remove(this.drawingElement);
                    this._Canvas.SubComponents.Add(this.drawingElement);
                    this.Group_DC_Parent.DrawingElement.PropertyChanged -= OnGroupPropertyChange;
                }
            }
        }

        /// <summary>
        /// Builds the visual representation of the geometry from its points and properties
        /// </summary>
        public void Load_Geometry()
        {
            // Starting at MaxValue lets the first point set the minimum, so the loop ends with the
            // top-left corner of all points. A NaN coordinate resets that axis to 0, and later
            // points then take their minimum against 0.
            double Offset_X = double.MaxValue;
            double Offset_Y = double.MaxValue;

            foreach (Point point in Points)
            {
                double currentX = point.X;
                double currentY = point.Y;

                Offset_X = double.IsNaN(currentX) ? 0 : Math.Min(currentX, Offset_X);
                Offset_Y = double.IsNaN(currentY) ? 0 : Math.Min(currentY, Offset_Y);
            }

            // The element sits a quarter unit up and left of the points' corner.
            Canvas.SetLeft(this, Offset_X - 0.25);
            Canvas.SetTop(this, Offset_Y - 0.25);

            // Hit testing is turned off across the element and its content, so mouse input passes
            // through them.
            this.IsHitTestVisible = false;
            _CanvasCombined.IsHitTestVisible = false;

            this._CanvasCombined.Height = geometry_Height;
            this._CanvasCombined.Width = geometry_Width;
            // In the group, scale is applied before rotation; as a LayoutTransform, the scaled and
            // rotated bounds of _CanvasCombined are what the Viewbox receives.
            ScaleTransform scaleTransform = new ScaleTransform();
            scaleTransform.ScaleX = geometry_ScaleX;
            scaleTransform.ScaleY = geometry_ScaleY;
            RotateTransform rotateTransform = new RotateTransform();
            rotateTransform.Angle = geometry_Rotation;
            TransformGroup myTransformGroup = new TransformGroup();
            myTransformGroup.Children.Add(scaleTransform);
            myTransformGroup.Children.Add(rotateTransform);

            _Presenter.LayoutTransform = myTransformGroup;
            _Presenter.IsHitTestVisible = false;
            _Presenter.RenderTransformOrigin = new Point(0.5, 0.5);
            _Presenter.VerticalAlignment = VerticalAlignment.Stretch;
            _Presenter.HorizontalAlignment = HorizontalAlignment.Stretch;
            _Presenter.Margin = new Thickness(0, 0, 0, 0);
            _Presenter.Content = this._CanvasCombined;

            // Bounds come from the first two points relative to the offset. Rect normalises the
            // corners, so start and end may come in either order and width and height are never
            // negative.
            Rect totalBounds = new Rect(new Point(this.Points[0].X - Offset_X, this.Points[0].Y - Offset_Y), new Point(this.Points[1].X - Offset_X, this.Points[1].Y - Offset_Y));
            _Viewbox.Child = (_Presenter);
            _Viewbox.Height = totalBounds.Height;
            _Viewbox.Width = totalBounds.Width;
            _Viewbox.VerticalAlignment = VerticalAlignment.Stretch;
            _Viewbox.HorizontalAlignment = HorizontalAlignment.Stretch;
            _Viewbox.IsHitTestVisible = false;
            // Fill ignores the content's aspect ratio so the content exactly covers the point
            // rectangle.
            _Viewbox.Stretch = Stretch.Fill;
            _Viewbox.Margin = new Thickness(0, 0, 0, 0);
            _Viewbox.RenderTransformOrigin = new Point(0.5, 0.5);

            this._Viewbox.Opacity = this.properties.Opacity;
            // This adds the Viewbox to the Grid; later changes go through Update_Geometry, which
            // only adjusts the existing presenter and Viewbox.
            this.Children.Add(this._Viewbox);

        }

        /// <summary>
        /// Repositions and resizes an already built layout from the current points, scale and
        /// rotation. It is called from OnPropertyChanged and relies on Load_Geometry having
        /// attached the Viewbox and presenter.
        /// </summary>
        public void Update_Geometry()
        {
            // Same minimum search as Load_Geometry, with the same NaN handling.
            double Offset_X = double.MaxValue;
            double Offset_Y = double.MaxValue;

            foreach (Point point in Points)
            {
                double currentX = point.X;
                double currentY = point.Y;

                Offset_X = double.IsNaN(currentX) ? 0 : Math.Min(currentX, Offset_X);
                Offset_Y = double.IsNaN(currentY) ? 0 : Math.Min(currentY, Offset_Y);
            }

            // The inset is 0.1 here against 0.25 in Load_Geometry, so after a refresh the element
            // sits 0.15 further right and down than at first placement.
            Canvas.SetLeft(this, Offset_X - 0.1);
            Canvas.SetTop(this, Offset_Y - 0.1);

            // While the canvas is in DrawingSpeedUp mode only the position changes; transform and
            // size stay as they were until a call made without that flag.
            if (_Canvas.DrawingSpeedUp == true)
            {
                return;
            }

            ScaleTransform scaleTransform = new ScaleTransform();
            scaleTransform.ScaleX = geometry_ScaleX;
            scaleTransform.ScaleY = geometry_ScaleY;
            RotateTransform rotateTransform = new RotateTransform();
            rotateTransform.Angle = geometry_Rotation;
            TransformGroup myTransformGroup = new TransformGroup();
            myTransformGroup.Children.Add(scaleTransform);
            myTransformGroup.Children.Add(rotateTransform);

            // A new TransformGroup replaces the previous one rather than editing it.
            _Presenter.LayoutTransform = myTransformGroup;

            // The Viewbox is resized to the current point rectangle, which also follows point
            // edits made since the last call.
            Rect totalBounds = new Rect(new Point(this.Points[0].X - Offset_X, this.Points[0].Y - Offset_Y), new Point(this.Points[1].X - Offset_X, this.Points[1].Y - Offset_Y));
            _Viewbox.Height = totalBounds.Height;
            _Viewbox.Width = totalBounds.Width;
        }

        /// <summary>
        /// Detaches this layout's handlers and removes its entry from the canvas's component list.
        /// It does not take the element out of the canvas's Children or out of a group parent's
        /// list.
        /// </summary>
        public void Remove_Geometry()
        {
            this.properties.PropertyChanged -= OnPropertiesChanged;
            this.drawingElement.PropertyChanged -= OnPropertyComponentChanged;
            this._Canvas.SubComponents.Remove(this.drawingElement);
        }

        /// <summary>
        /// Refreshes the cached Z after the panel's Z-index has changed. It bypasses the property,
        /// so no notification is raised and drawingElement.Zindex catches up only on the next
        /// OnPropertiesChanged.
        /// </summary>
        public void Update_Z()
        {
            this.geometry_Z = Panel.GetZIndex(this);

        }


        #endregion

        #region Events

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        // Create the OnPropertyChanged method to raise the event
        protected void OnPropertyChanged(string name)
        {
            // Listeners are notified first, then the layout reacts. IsSelected is copied into
            // drawingElement, which must already exist, and scale or rotation changes rebuild the
            // transform through Update_Geometry.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }

            if (name == "IsSelected")
            {
                this.drawingElement.IsXSelected = this.IsSelected;
            }
            if (name == "Geometry_ScaleX" || name == "Geometry_ScaleY" || name == "Geometry_Rotation")
            {
                Update_Geometry();
            }
        }

        /// <summary>
        /// Reacts to the component entry's IsTrigger notification by changing the canvas selection
        /// according to the keyboard modifiers held at that moment.
        /// </summary>
        private void OnPropertyComponentChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsTrigger"))
            {
                if (_Canvas != null)
                {
                    // Modifiers are compared for equality, so Shift and Control held together
                    // match neither branch and fall through to the plain case.
                    if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                    {
                        // With Shift, an already selected layout goes through SelectItemShift and
                        // an unselected one through AddSelectItemShift.
                        if (IsSelected == true)
                        {
                            _Canvas.SelectionService.SelectItemShift(this);
                        }
                        else
                        {
                            _Canvas.SelectionService.AddSelectItemShift(this);
                        }
                    }
                    else if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
                    {
                        // Control toggles this layout in or out of the current selection.
                        if (IsSelected == true)
                        {
                            _Canvas.SelectionService.RemoveFromSelection(this);
                        }
                        else
                        {
                            _Canvas.SelectionService.AddToSelection(this);
                        }

                    }
                    else
                    {
                        // A plain trigger selects only an unselected layout; triggering one that
                        // is already selected leaves the selection unchanged.
                        if (IsSelected == false)
                        {
                            _Canvas.SelectionService.SelectItem(this);
                        }
                    }
                }
            }
        }

        private void OnPropertiesChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            // Any change copies every mirrored field into the entry, not only the one that
            // changed, which also picks up a geometry_Z refreshed by Update_Z.
            if (drawingElement != null)
            {
                drawingElement.Name = properties.Name;
                drawingElement.IsLocked = properties.IsLocked;
                drawingElement.Zindex = geometry_Z;
                drawingElement.IsXSelected = IsSelected;
                drawingElement.Id = this.ID.ToString();
            }

            // Opacity is applied to the Viewbox, so it covers every child shape at once.
            if (e.PropertyName.Equals("Opacity"))
            {
                this._Viewbox.Opacity = properties.Opacity;
            }
        }

        private void OnGroupPropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the parent's IsLocked is followed. Setting properties.IsLocked in turn fires
            // OnPropertiesChanged, which copies the new lock state into this layout's own entry.
            if (e.PropertyName.Equals("IsLocked"))
            {
                properties.IsLocked = this.Group_DC_Parent.DrawingElement.IsLocked;
            }
        }
        #endregion
    }
}
