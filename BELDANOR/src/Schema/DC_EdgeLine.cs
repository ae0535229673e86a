/*
 * Represents a connection between two DC_Edge items on a SchemaCanvas, together with a handle and
 * a text label at its center. A constructor either applies defaults or reads them from an EdgeLine
 * XML element. It then positions the handle via Update_Center, builds the label via Load_Geometry,
 * adds handle and line to the canvas, and registers a DrawingComponent entry in the canvas's
 * SubComponents. Changes to DC_EdgeLine_Properties flow through OnPropertiesChanged, which keeps
 * that entry in step and either asks the canvas to UpdateEdges or restyles and repositions the
 * label. Create_Style turns the current style into a PathFigure between the edges' first points
 * for a caller to render, and XSave writes the state back to XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BELDANOR.Schema;
using System.Windows.Media;
using System.Xml.Linq;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Effects;
using BELDANOR.Enums;
using System.ComponentModel;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Grid for the line itself; its shape comes from Create_Style on demand, while the handle
    /// DC_Point objects and the label Canvas are separate children of the same SchemaCanvas, so
    /// they are added and removed alongside it.
    /// </summary>
    public class DC_EdgeLine : Grid, ISelect, IGroupable, IDrawingElement, INotifyPropertyChanged //WPF Interface
    {
        #region - Propertys Drawing -

        private bool isSelected;
        /// <summary>
        /// Setting this through the property, not the field, raises OnPropertyChanged, which pushes
        /// the value to each handle via Update_Points and to DrawingElement.IsXSelected.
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

        /// <summary>
        /// Toggled by Thumb_MouseEnter and Thumb_MouseLeave; each real change is copied to the
        /// handles through Update_Points.
        /// </summary>
        private bool isMouseOverPath;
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



        private int geometry_Z;
        /// <summary>
        /// After Update_Center has run this holds the larger ZIndex of the two edges, while the
        /// line sits one below it and the handles one above via Update_Points. Setting the property
        /// reapplies handle Z; Update_Center and Update_Z write the field directly, so they leave
        /// the handles unchanged.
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
         
        private bool isGroup;
        /// <summary>
        /// Read by Update_DC_component to decide where DrawingElement is listed; changing it alone
        /// does not move the entry.
        /// </summary>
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
        /// Endpoints of the connection. Only their first DC_Point's position and their ZIndex are
        /// read, so each edge needs at least one point whenever the center, label or style figure
        /// is computed.
        /// </summary>
        public DC_Edge _EdgeStart;
        public DC_Edge _EdgeEnd;
        /// <summary>
        /// Edge positions seen by the last Load_Geometry pass that built the label; if both still
        /// match, Load_Geometry returns early. Both start at (0,0), so a first call with both edges
        /// at the origin skips the label setup.
        /// </summary>
        public Point _OldEdgeStart;
        public Point _OldEdgeEnd;
        /// <summary>
        /// Anchor for the label and the position given to every handle; Update_Center recomputes it
        /// and Update_Text reads it.
        /// </summary>
        public Point _Center;
        private SchemaCanvas _Canvas;
        /// <summary>
        /// The label is nested as _TextBlock inside _Label inside _CanvasLabel; only _CanvasLabel
        /// is a child of the SchemaCanvas, placed at _Center, while _Label is offset within it for
        /// alignment.
        /// </summary>
        Label _Label = new Label();
        Canvas _CanvasLabel = new Canvas();
        TextBlock _TextBlock = new TextBlock();
        /// <summary>
        /// Group used by Update_DC_component and OnGroupPropertyChange; it must be set before
        /// Update_DC_component runs with IsGroup true.
        /// </summary>
        public DC_Group Group_DC_Parent;

        private DrawingComponent drawingElement;
        /// <summary>
        /// Entry listed in the canvas's SubComponents, or in the parent group's SubSubComponents
        /// while grouped. Its IsTrigger notification drives selection through
        /// OnPropertyComponentChanged.
        /// </summary>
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

        private DC_EdgeLine_Properties properties;
        /// <summary>
        /// The constructors subscribe OnPropertiesChanged to the object created there; assigning a
        /// new object here does not move that subscription.
        /// </summary>
        public DC_EdgeLine_Properties Properties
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



        private ObservableCollection<DC_Point> points; 
        /// <summary>
        /// Handles shown on the canvas, created with a single point in both constructors, which add
        /// them to the canvas. Replacing the collection here does not add or remove anything on the
        /// canvas.
        /// </summary>
        public ObservableCollection<DC_Point> Points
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

        private double geometry_Rotation;
        /// <summary>
        /// Not a real rotation: a change raises OnPropertyChanged, which calls Update_Rotate to
        /// advance Geometry_Style to the next style.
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

        private double geometry_ScaleX;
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

        private double geometry_ScaleY;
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

        #endregion

        /// <summary>
        /// Creates a line with default styling between two edges and adds it, its handle and its
        /// list entry to the canvas.
        /// </summary>
        public DC_EdgeLine(SchemaCanvas _Canvas, DC_Edge _Startpunkt, DC_Edge _Endpunkt)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            #region - Property Object -

            this._Canvas = _Canvas;
            isSelected = false;

            // Defaults are written before OnPropertiesChanged is subscribed at the end, so none of
            // these assignments triggers UpdateEdges or label updates.
            properties = new DC_EdgeLine_Properties();
            
            properties.IsLocked = false;
            properties.Name = "";
            properties.Description = "";
            properties.Geometry_Stroke = Colors.Black;
            properties.Geometry_Thickness = 1;
            properties.Geometry_Opacity = 1;
            properties.Geometry_LineCap = PenLineCap.Round;
            properties.Geometry_LineJoin = PenLineJoin.Round;
            // "0" is also the value StringToDoubleCollection maps to its {0, 0} fallback.
            properties.Geometry_Dash = "0";
            properties.Geometry_Style = EdgeLineStyle.direct;



            properties.Text = "Label";
            properties.FontSize = 8;
            properties.FontStyle = FontStyles.Normal;
            properties.FontWeight = FontWeights.Normal;
            properties.FontColor = Colors.Black;
            properties.FontFamily = new FontFamily("Arial");
            properties.FontDecoration = TextDecorationCustom.None;
            properties.FontAlign = TextAlignment.Left;


            iD = Guid.NewGuid();
            isGroup = false;
            group_ID = new Guid();
            // Initial Z of 1; if both edges are set, Update_Center below replaces it with values
            // taken from the edges.
            Panel.SetZIndex(this, 1);
            geometry_Z = Panel.GetZIndex(this);
            geometry_Rotation = 0;
            geometry_ScaleX = 1;
            geometry_ScaleY = 1;

            #endregion
            _EdgeStart = _Startpunkt;
            _EdgeEnd = _Endpunkt;
            _Center = new Point(0, 0);
            _OldEdgeEnd = new Point(0, 0);
            _OldEdgeStart = new Point(0, 0);
            // The handle must exist before Update_Center, which moves it to the center, and the
            // center must exist before Load_Geometry, whose Update_Text places the label there.
            // Example: edges at (100,50) and (300,150) put handle and label at (200,100).
            Points = new ObservableCollection<DC_Point>();
            Points.Add(new DC_Point(_Canvas, new Point(0, 0), Brushes.GreenYellow, false, false));
            Update_Center();
            Load_Geometry();
            // Handles are added to the canvas before the line itself.
            foreach (DC_Point item in Points)
            {
                _Canvas.Children.Add(item);
            }

            _Canvas.Children.Add(this);

            // Mirrors name, lock state, Z and selection into the component that lists this line;
            // OnPropertiesChanged keeps it in step afterward.
            drawingElement = new DrawingComponent();
            DrawingElement.IsXSelected = this.IsSelected;
            DrawingElement.IsLocked = this.Properties.IsLocked;
            DrawingElement.Type = "EdgeLine";
            DrawingElement.Name = this.Properties.Name;
            DrawingElement.Zindex = this.Geometry_Z;
            DrawingElement.Id = this.ID.ToString();
            DrawingElement.Image = "pack://application:,,,/Images/DC_Line.png";
            _Canvas.SubComponents.Add(DrawingElement);

            // Subscribed last, so only later changes, not the initial setup, reach the handlers.
            Properties.PropertyChanged += OnPropertiesChanged;
            DrawingElement.PropertyChanged += OnPropertyComponentChanged;


        }
        /// <summary>
        /// Restores a line from an EdgeLine element as XSave writes it, using the supplied edges
        /// instead of the saved Start and End IDs. _OffsetZ is added to the saved Z; _AddToCanvas
        /// controls only whether the line Grid is added, as handles and label are added either way.
        /// </summary>
        public DC_EdgeLine(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas, DC_Edge _Startpunkt, DC_Edge _Endpunkt)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            #region - Property Object -

            this._Canvas = _Canvas;
            isSelected = false;

            // Every attribute read below is required: a missing attribute or a value that fails to
            // parse throws, the exception is caught below, and all remaining steps, including
            // canvas registration and event subscription, are skipped.
            try
            {
                properties = new DC_EdgeLine_Properties();
                iD = new Guid(_xElement.Attribute("ID").Value.ToString());
                group_ID = new Guid(_xElement.Attribute("Group_ID").Value.ToString());
                // Only the exact text TRUE, as XSave writes it, yields true; any other value is
                // false.
                isGroup = _xElement.Attribute("IsGroup").Value.ToString() == "TRUE" ? true : false;
                properties.IsLocked = _xElement.Attribute("IsLocked").Value.ToString() == "TRUE" ? true : false;
                properties.Name = _xElement.Attribute("Name").Value.ToString();
                properties.Description = _xElement.Attribute("Description").Value.ToString();
                // Numbers are parsed with the invariant culture, matching the culture-independent
                // form XAttribute writes for doubles.
                properties.Geometry_Thickness = double.Parse(_xElement.Attribute("Thickness").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                properties.Geometry_Opacity = double.Parse(_xElement.Attribute("Opacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                properties.Geometry_Stroke = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("StrokeColor").Value.ToString());
                properties.Geometry_LineCap = (PenLineCap)Enum.Parse(typeof(PenLineCap), _xElement.Attribute("LineCap").Value.ToString());
                properties.Geometry_LineJoin = (PenLineJoin)Enum.Parse(typeof(PenLineJoin), _xElement.Attribute("LineJoin").Value.ToString());
                properties.Geometry_Dash = _xElement.Attribute("Dash").Value.ToString();
                // The style name is matched case-insensitively, unlike the other enum values read
                // here.
                properties.Geometry_Style = (EdgeLineStyle)Enum.Parse(typeof(EdgeLineStyle), _xElement.Attribute("Style").Value.ToString(), true);
                properties.Text = _xElement.Attribute("Text").Value.ToString();
                properties.FontSize = double.Parse(_xElement.Attribute("FontSize").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                properties.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_xElement.Attribute("FontStyle").Value.ToString());
                properties.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_xElement.Attribute("FontWeight").Value.ToString());
                properties.FontColor = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("FontColor").Value.ToString());
                properties.FontFamily = new FontFamily(_xElement.Attribute("FontFamily").Value.ToString());
                properties.FontAlign = (TextAlignment)Enum.Parse(typeof(TextAlignment), _xElement.Attribute("FontAlign").Value.ToString());
                properties.FontDecoration = (TextDecorationCustom)Enum.Parse(typeof(TextDecorationCustom), _xElement.Attribute("FontDecoration").Value.ToString());


                // Example: a saved Z of 5 with _OffsetZ 10 gives ZIndex 15. When both edges are
                // present, Update_Center below overwrites this from the edges' ZIndex.
                Panel.SetZIndex(this, (int.Parse(_xElement.Attribute("Z").Value.ToString()) + _OffsetZ));
                geometry_Z = Panel.GetZIndex(this);
                geometry_Rotation = 0;
                geometry_ScaleX = 0;
                geometry_ScaleY = 0;
            

                #endregion
                _EdgeStart = _Startpunkt;
                _EdgeEnd = _Endpunkt;
                _Center = new Point(0, 0);
                _OldEdgeEnd = new Point(0, 0);
                _OldEdgeStart = new Point(0, 0);
                Points = new ObservableCollection<DC_Point>();
                Points.Add(new DC_Point(_Canvas, new Point(0, 0), Brushes.GreenYellow, false, false));
                Update_Center();
                Load_Geometry();
                foreach (DC_Point item in Points)
                {
                    _Canvas.Children.Add(item);
                }
                // The line Grid is added only on request, but its handles above and its label in
                // Load_Geometry are already on the canvas.
                if (_AddToCanvas)
                { _Canvas.Children.Add(this); }


                drawingElement = new DrawingComponent();
                DrawingElement.IsXSelected = this.IsSelected;
                DrawingElement.IsLocked = this.Properties.IsLocked;
                DrawingElement.Type = "EdgeLine";
                DrawingElement.Name = this.Properties.Name;
                DrawingElement.Zindex = this.Geometry_Z;
                DrawingElement.Id = this.ID.ToString();
                DrawingElement.Image = "pack://application:,,,/Images/DC_Line.png";
                _Canvas.SubComponents.Add(DrawingElement);

                Properties.PropertyChanged += OnPropertiesChanged;
                DrawingElement.PropertyChanged += OnPropertyComponentChanged;
            }
            catch
            {
            }
            


        }

        #region - DrawingElement -

        /// <summary>
        /// Writes every attribute the XML constructor reads, plus Start and End holding the edges'
        /// IDs and one Point child per handle. Booleans are stored as TRUE or FALSE; colors, enums
        /// and fonts are stored as their ToString text, which the converters in the XML constructor
        /// read back.
        /// </summary>
        public XElement XSave()
        {
            XElement _element = new XElement("EdgeLine");
            _element.Add(new XAttribute("Name", Properties.Name));
            _element.Add(new XAttribute("Description", Properties.Description));
            _element.Add(new XAttribute("ID", ID));
            _element.Add(new XAttribute("Group_ID", Group_ID));
            _element.Add(new XAttribute("IsLocked", Properties.IsLocked == true ? "TRUE" : "FALSE"));
            _element.Add(new XAttribute("IsGroup", IsGroup == true ? "TRUE" : "FALSE"));
            _element.Add(new XAttribute("Z", this.Geometry_Z));
            _element.Add(new XAttribute("Thickness", Properties.Geometry_Thickness));
            _element.Add(new XAttribute("Opacity", Properties.Geometry_Opacity));
            _element.Add(new XAttribute("LineCap", Properties.Geometry_LineCap));
            _element.Add(new XAttribute("LineJoin", Properties.Geometry_LineJoin));
            _element.Add(new XAttribute("Dash", Properties.Geometry_Dash));
            _element.Add(new XAttribute("StrokeColor", Properties.Geometry_Stroke));
            _element.Add(new XAttribute("Style", Properties.Geometry_Style));
            _element.Add(new XAttribute("Start", _EdgeStart.ID));
            _element.Add(new XAttribute("End", _EdgeEnd.ID));
            _element.Add(new XAttribute("Text", Properties.Text));
            _element.Add(new XAttribute("FontSize", Properties.FontSize));
            _element.Add(new XAttribute("FontStyle", Properties.FontStyle));
            _element.Add(new XAttribute("FontWeight", Properties.FontWeight));
            _element.Add(new XAttribute("FontColor", Properties.FontColor));
            _element.Add(new XAttribute("FontFamily", Properties.FontFamily));
            _element.Add(new XAttribute("FontDecoration", Properties.FontDecoration));
            _element.Add(new XAttribute("FontAlign", Properties.FontAlign));

            // Each handle becomes text like 120;45, X then Y separated by a semicolon.
            foreach (DC_Point item in Points)
            {
                XElement _child = new XElement("Point",item.PositionPoint.X.ToString() + ";" + item.PositionPoint.Y.ToString());
                _element.Add(_child);
            }

            return _element;
        }
        /// <summary>
        /// Produces the same element as XSave, through the explicit IDrawingElement implementation.
        /// </summary>
        XElement IDrawingElement.XSaveTrash()
        {
            XElement _element = new XElement("EdgeLine");
            _element.Add(new XAttribute("Name", Properties.Name));
            _element.Add(new XAttribute("Description", Properties.Description));
            _element.Add(new XAttribute("ID", ID));
            _element.Add(new XAttribute("Group_ID", Group_ID));
            _element.Add(new XAttribute("IsLocked", Properties.IsLocked == true ? "TRUE" : "FALSE"));
            _element.Add(new XAttribute("IsGroup", IsGroup == true ? "TRUE" : "FALSE"));
            _element.Add(new XAttribute("Z", this.Geometry_Z));
            _element.Add(new XAttribute("Thickness", Properties.Geometry_Thickness));
            _element.Add(new XAttribute("Opacity", Properties.Geometry_Opacity));
            _element.Add(new XAttribute("LineCap", Properties.Geometry_LineCap));
            _element.Add(new XAttribute("LineJoin", Properties.Geometry_LineJoin));
            _element.Add(new XAttribute("Dash", Properties.Geometry_Dash));
            _element.Add(new XAttribute("StrokeColor", Properties.Geometry_Stroke));
            _element.Add(new XAttribute("Style", Properties.Geometry_Style));
            _element.Add(new XAttribute("Start", _EdgeStart.ID));
            _element.Add(new XAttribute("End", _EdgeEnd.ID));
            _element.Add(new XAttribute("Text", Properties.Text));
            _element.Add(new XAttribute("FontSize", Properties.FontSize));
            _element.Add(new XAttribute("FontStyle", Properties.FontStyle));
            _element.Add(new XAttribute("FontWeight", Properties.FontWeight));
            _element.Add(new XAttribute("FontColor", Properties.FontColor));
            _element.Add(new XAttribute("FontFamily", Properties.FontFamily));
            _element.Add(new XAttribute("FontDecoration", Properties.FontDecoration));
            _element.Add(new XAttribute("FontAlign", Properties.FontAlign));

            foreach (DC_Point item in Points)
            {
                XElement _child = new XElement("Point", item.PositionPoint.X.ToString() + ";" + item.PositionPoint.Y.ToString());
                _element.Add(_child);
            }

            return _element;
        }

        /// <summary>
        /// Together with Thumb_MouseEnter, tracks hover so the handles can reflect it through
        /// Update_Points.
        /// </summary>
        private void Thumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            IsMouseOverPath = false;
        }
        private void Thumb_MouseEnter(object sender, MouseEventArgs e)
        {
            IsMouseOverPath = true;
        }
        /// <summary>
        /// Applies click selection unless the line is locked or has no canvas. Shift and Ctrl are
        /// compared against exactly one modifier, so Shift+Ctrl falls through to the plain-click
        /// branch. Every path leaves e.Handled false so the event keeps routing.
        /// </summary>
        private void Thumb_MouseDown(object sender, MouseEventArgs e)
        {
            if (_Canvas != null && properties.IsLocked == false)
            {
                // If Shift key is pressed, add to selection
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    // If item is already in selection, deselect (remove) from selection
                    // If not already in selection, add to selection
                    if(IsSelected)
                    {
                        // Shift on an already selected line calls SelectItemShift; otherwise
                        // AddSelectItemShift is used.
                        _Canvas.SelectionService.SelectItemShift(this);
                    }
                    else
                    {
                        _Canvas.SelectionService.AddSelectItemShift(this);
                    }
                  



                    e.Handled = false;
                    return;
                }
                // If Ctrl key is pressed, add to selection
                else if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    // If item is already in selection, deselect (remove) from selection
                    // If not already in selection, add to selection
                    if (IsSelected)
                    {
                        // Ctrl toggles membership: selected lines are removed, others are added.
                        _Canvas.SelectionService.RemoveFromSelection(this);
                    }
                    else
                    {
                        _Canvas.SelectionService.AddToSelection(this);
                    }
                    e.Handled = false;
                    return;
                }
                // If no modifier keys are pressed, clear selection and add this item
                if (!IsSelected)
                {
                    // A plain click replaces the selection and takes focus only when the line is
                    // not yet selected, so clicking one member of a multiple selection keeps that
                    // selection intact.
                    _Canvas.SelectionService.SelectItem(this);

                    Focus();
                    e.Handled = false;
                    return;
                }
            }
            e.Handled = false;
        }

        #endregion



        /// <summary>
        /// Moves DrawingElement between the canvas list and the parent group's SubSubComponents
        /// according to IsGroup, and follows the group's lock state while grouped. Each call with
        /// IsGroup true adds the entry and subscribes again, so it should run once per change of
        /// grouping.
        /// </summary>
        public void Update_DC_component()
        {

            if (isGroup)
            {
                 _Canvas.SubComponents.Remove(DrawingElement);
                Group_DC_Parent.DrawingElement.SubSubComponents.Add(DrawingElement);
                Group_DC_Parent.DrawingElement.PropertyChanged += OnGroupPropertyChange;
            }
            else
            {
                // Ungrouping acts only if a parent is known; the entry returns to the canvas list
                // and the group subscription is dropped.
                if (Group_DC_Parent != null)
                {
                    Group_DC_Parent.DrawingElement.SubSubComponents.Remove(DrawingElement);

                    _Canvas.SubComponents.Add(DrawingElement);
                    Group_DC_Parent.DrawingElement.PropertyChanged -= OnGroupPropertyChange;
                }
            }
        }

        /// <summary>
        /// Pins the line Grid and, unless the canvas is in DrawingSpeedUp mode, applies the current
        /// font settings to the label, attaches it to the canvas once and positions it at _Center.
        /// It stops before the label work when both edge positions match those cached from the
        /// previous pass.
        /// </summary>
        public void Load_Geometry()
        {
            double offsetX = double.MaxValue;
            double offsetY = double.MaxValue;
            foreach (DC_Point Point in Points)
            {
                double valueX = Point.PositionPoint.X;
                double valueY = Point.PositionPoint.Y;
                offsetX = double.IsNaN(valueX) ? 0 : Math.Min(valueX, offsetX);
                offsetY = double.IsNaN(valueY) ? 0 : Math.Min(valueY, offsetY);
            }
            // The Grid is always pinned at (-0.1, -0.1), whatever the point coordinates.
            Canvas.SetLeft(this, -0.1);
            Canvas.SetTop(this, -0.1);
            if (_Canvas.DrawingSpeedUp)
            { return; }

            if (_EdgeStart != null && _EdgeEnd != null)
            {
                // Both positions must be unchanged to skip; moving either edge refreshes the cache
                // and restyles the label.
                if (_EdgeStart.Points[0].PositionPoint == _OldEdgeStart && _EdgeEnd.Points[0].PositionPoint == _OldEdgeEnd)
                { return; }
                _OldEdgeStart = _EdgeStart.Points[0].PositionPoint;
                _OldEdgeEnd = _EdgeEnd.Points[0].PositionPoint;

                _TextBlock.FontSize = properties.FontSize;
                _TextBlock.FontStyle = properties.FontStyle;
                _TextBlock.FontWeight = properties.FontWeight;
                _TextBlock.Foreground = new SolidColorBrush(properties.FontColor);
                _TextBlock.FontFamily = properties.FontFamily;
                _TextBlock.TextAlignment = properties.FontAlign;
                // The white background at 0.8 opacity is fixed here and is not part of the saved
                // properties.
                _TextBlock.Background = Brushes.White;
                _TextBlock.Opacity = 0.8;
                _TextBlock.TextWrapping = TextWrapping.Wrap;
                _TextBlock.Margin = new Thickness(0, 0, 0, 0);
                _TextBlock.TextDecorations = StringToTextDecoration(properties.FontDecoration);

                _Label.Content = _TextBlock;
                _TextBlock.Text = properties.Text;

                _CanvasLabel.IsHitTestVisible = false;
                _CanvasLabel.RenderTransformOrigin = new Point(0.5, 0.5);
                _CanvasLabel.Margin = new Thickness(0, 0, 0, 0);
                _CanvasLabel.Opacity=properties.Geometry_Opacity;
                // WPF forbids adding an element that already has a parent, so each parent check
                // keeps repeated calls from adding the label or its canvas twice.
                if (_Label.Parent == null)
                { _CanvasLabel.Children.Add(_Label); }
                Update_Text();
                if (_CanvasLabel.Parent == null)
                { _Canvas.Children.Add(_CanvasLabel); }

            }
        }

        /// <summary>
        /// Lighter refresh than Load_Geometry: re-pins the Grid and repositions the label at the
        /// stored _Center without restyling. It does not recompute _Center, so call Update_Center
        /// first if the label should follow moved edges.
        /// </summary>
        public void Update_Geometry()
        {

            double offsetX = double.MaxValue;
            double offsetY = double.MaxValue;
            foreach (DC_Point Point in Points)
            {
                double valueX = Point.PositionPoint.X;
                double valueY = Point.PositionPoint.Y;
                offsetX = double.IsNaN(valueX) ? 0 : Math.Min(valueX, offsetX);
                offsetY = double.IsNaN(valueY) ? 0 : Math.Min(valueY, offsetY);
            }
            Canvas.SetLeft(this, -0.1);
            Canvas.SetTop(this, -0.1);
            Update_Text();
        }

        /// <summary>
        /// Detaches the line from its event sources and removes its list entry, label canvas and
        /// handles from the canvas. The line Grid itself is not removed from Children here.
        /// </summary>
        public void Remove_Geometry()
        {

            properties.PropertyChanged -= OnPropertiesChanged;
            DrawingElement.PropertyChanged -= OnPropertyComponentChanged;
            _Canvas.SubComponents.Remove(DrawingElement);

             
                _Canvas.Children.Remove(_CanvasLabel);
            foreach (DC_Point item in Points)
            {
                _Canvas.Children.Remove(item);
            }

        }

        /// <summary>
        /// Copies selection, hover and lock state to each handle and places it one above
        /// Geometry_Z. Example: Geometry_Z 7 puts each handle at ZIndex 8.
        /// </summary>
        public void Update_Points()
        {

            foreach (DC_Point item in Points)
            {
                item.IsSelected = this.IsSelected;
                item.IsMouseOverPath = this.IsMouseOverPath;
                item.IsLocked = Properties.IsLocked;
                Panel.SetZIndex(item, this.geometry_Z + 1);
            }
        }

        /// <summary>
        /// Resets Geometry_Z to the line's own ZIndex, which after Update_Center is one less than
        /// the value Update_Center stored.
        /// </summary>
        public void Update_Z()
        {
            geometry_Z = Panel.GetZIndex(this);
           
        }

        /// <summary>
        /// Recomputes _Center, moves every handle there and restacks line and label relative to the
        /// edges. With an edge missing, only _Center is reset to (0,0); handles and Z stay as they
        /// were.
        /// </summary>
        public void Update_Center()
        {
           
            if (_EdgeStart != null && _EdgeEnd != null)
            {

                if (properties.Geometry_Style == EdgeLineStyle.wire)
                {
                    // Wire style anchors 20 to the left of the start edge: a start at (100,50)
                    // gives (80,50).
                    _Center = new Point((_EdgeStart.Points[0].positionPoint.X) - 20, (_EdgeStart.Points[0].positionPoint.Y));
                    foreach (DC_Point item in Points)
                    {
                        item.PositionPoint = _Center;
                    }
                    // Example: edges at ZIndex 4 and 7 give Geometry_Z 7, the line at 6 and the
                    // label at 7, so the line draws under the higher edge and the label level with
                    // it.
                    geometry_Z = Math.Max(Panel.GetZIndex(_EdgeStart), Panel.GetZIndex(_EdgeEnd));
                    Panel.SetZIndex(this, geometry_Z - 1);
                    Panel.SetZIndex(_CanvasLabel, geometry_Z);
                    return;
                }
                // Other styles use the midpoint: (100,50) and (300,150) give (200,100).
                _Center = new Point((_EdgeStart.Points[0].positionPoint.X + _EdgeEnd.Points[0].positionPoint.X) / 2, (_EdgeStart.Points[0].positionPoint.Y + _EdgeEnd.Points[0].positionPoint.Y) / 2);
                foreach (DC_Point item in Points)
                {
                    item.PositionPoint = _Center;
                }

                geometry_Z = Math.Max(Panel.GetZIndex(_EdgeStart), Panel.GetZIndex(_EdgeEnd));

                Panel.SetZIndex(this, geometry_Z-1);
                Panel.SetZIndex(_CanvasLabel, geometry_Z);
                return;
            }
            _Center = new Point(0, 0);
        }

        /// <summary>
        /// Cycles direct, bezier_horizontal, bezier_verical and back to direct; wire and any other
        /// style jump to direct. OnPropertiesChanged reacts to a Geometry_Style change by calling
        /// UpdateEdges on the canvas.
        /// </summary>
        public void Update_Rotate()
        {

            switch (properties.Geometry_Style)
            {
                case EdgeLineStyle.direct:
                    properties.Geometry_Style = EdgeLineStyle.bezier_horizontal;
                    break;
                case EdgeLineStyle.bezier_horizontal:
                    properties.Geometry_Style = EdgeLineStyle.bezier_verical;
                    break;
                case EdgeLineStyle.bezier_verical:
                    properties.Geometry_Style = EdgeLineStyle.direct;
                    break;
                default:
                    properties.Geometry_Style = EdgeLineStyle.direct;
                    break;
            }
        }

        /// <summary>
        /// Positions the label around _Center. _Label is measured with unbounded space and arranged
        /// at its desired size, so ActualWidth and ActualHeight are current before they are used as
        /// offsets.
        /// </summary>
        public void Update_Text()
        {

            Canvas.SetLeft(_Label, 0);
            _Label.UpdateLayout();
            // The label canvas origin sits 0.1 left of and above _Center.
            Canvas.SetLeft(_CanvasLabel, _Center.X - 0.1);
            Canvas.SetTop(_CanvasLabel, _Center.Y - 0.1);

            _Label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _Label.Arrange(new Rect(_Label.DesiredSize));

            // Vertical centering: a label 20 high gets top -10, spanning -10 to 10 around _Center.
            Canvas.SetTop(_Label, -(_Label.ActualHeight / 2));
            // Horizontal placement relative to _Center for a label 40 wide: Left gives -40 so the
            // text ends at the center, Center gives -20, and Right gives 0 so the text starts
            // there. Justify keeps the 0 set at the top of the method.
            switch (properties.FontAlign)
            {
                case TextAlignment.Left:
                    Canvas.SetLeft(_Label, -(_Label.ActualWidth));
                    break;
                case TextAlignment.Center:
                    Canvas.SetLeft(_Label, -(_Label.ActualWidth / 2));
                    break;
                case TextAlignment.Right:
                    Canvas.SetLeft(_Label, 0);
                    break;
                default:
                    break;
            }





        }


        /// <summary>
        /// Converts dash text into a DoubleCollection. null, "0" and anything
        /// DoubleCollection.Parse rejects all return {0, 0}; for example "4 2" returns {4, 2}.
        /// </summary>
        private DoubleCollection StringToDoubleCollection(string Input)
        {
            try
            {
                if(Input == null)
                { return new DoubleCollection() { 0, 0 }; }
                if (Input == "0")
                { return new DoubleCollection() { 0, 0 }; }
                return DoubleCollection.Parse(Input);

            }
            catch
            {
                return new DoubleCollection() { 0, 0 };
            }
            
        }

        /// <summary>
        /// Maps the custom decoration enum to WPF's built-in collections; None and any unmapped
        /// value return null, which clears decorations on the TextBlock.
        /// </summary>
        public TextDecorationCollection StringToTextDecoration(TextDecorationCustom textDecorations)
        {
            switch (textDecorations)
            {
                case TextDecorationCustom.Underline:
                    return TextDecorations.Underline;
                case TextDecorationCustom.Strikethrough:
                    return TextDecorations.Strikethrough;
                case TextDecorationCustom.Baseline:
                    return TextDecorations.Baseline;
                case TextDecorationCustom.OverLine:
                    return TextDecorations.OverLine;
                default://None
                    return null;
            }
        }
        /// <summary>
        /// Builds a PathFigure from the start edge's first point to the end edge's, chosen by
        /// Geometry_Style; unknown styles fall back to a straight line. Both edges must be set and
        /// have a point.
        /// </summary>
        public PathFigure Create_Style()
        {
            switch (properties.Geometry_Style)
            {
                case EdgeLineStyle.direct:
                    return Create_Style_Direct(_EdgeStart.Points[0].PositionPoint, _EdgeEnd.Points[0].PositionPoint);
                case EdgeLineStyle.bezier_horizontal:
                    return Create_Style_Bezier_H(_EdgeStart.Points[0].PositionPoint, _EdgeEnd.Points[0].PositionPoint);
                case EdgeLineStyle.bezier_verical:
                    return Create_Style_Bezier_V(_EdgeStart.Points[0].PositionPoint, _EdgeEnd.Points[0].PositionPoint);
                case EdgeLineStyle.wire:
                    return Create_Style_Rect_Wire(_EdgeStart.Points[0].PositionPoint, _EdgeEnd.Points[0].PositionPoint);
                default:
                    return Create_Style_Direct(_EdgeStart.Points[0].PositionPoint, _EdgeEnd.Points[0].PositionPoint);
            }
        }
        /// <summary>
        /// One straight LineSegment from start to end.
        /// </summary>
        private PathFigure Create_Style_Direct(Point _startPoint, Point _endPoint)
        {
            PathFigure _Figure;
            LineSegment myLineSegment;
            _Figure = new PathFigure
            {
                StartPoint = _startPoint,
            };

            myLineSegment = new LineSegment();
            myLineSegment.Point = _endPoint;

            PathSegmentCollection myPathSegmentCollection = new PathSegmentCollection();
            myPathSegmentCollection.Add(myLineSegment);
            _Figure.Segments = myPathSegmentCollection;

            return _Figure;
        }

        /// <summary>
        /// Vertical S-curve: the control points sit above the start and below the end by half of
        /// offsetY.
        /// </summary>
        private PathFigure Create_Style_Bezier_V(Point _startPoint, Point _endPoint)
        {
            Point _SP = _startPoint;
            Point _EP = _endPoint;
            double offsetX=0;
            double offsetY=0;
            // If start is above end, the ends are swapped so the curve begins at the lower point.
            // Example: start (0,0), end (40,100) gives SP (40,100), EP (0,0), offsetY 100, Point1
            // (40,50), Point2 (0,50). Differences under 10 get 15 added.
            if (_startPoint.Y < _endPoint.Y)
            {
                _SP = _endPoint;
                _EP = _startPoint;
                
                offsetX = Math.Abs(_SP.X - _EP.X);
                offsetY = Math.Abs(_SP.Y - _EP.Y);
                if (offsetX < 10)
                { offsetX = offsetX + 15; }
                if (offsetY < 10)
                {  offsetY = offsetY + 15; }
            }
            else
            {
                // Absolute differences are at least 0, so the checks below always hold and 15 is
                // always subtracted. Example: start (0,100), end (40,0) gives offsetY 85, Point1
                // (0,57.5), Point2 (40,42.5).
                offsetX = Math.Abs(_SP.X - _EP.X);
                offsetY = Math.Abs(_SP.Y - _EP.Y);

                if (offsetX > -10)
                { offsetX = offsetX - 15; }

                if (offsetY > -10)
                { offsetY = offsetY - 15; }
            }
            PathFigure _Figure;
            BezierSegment myBezierSegment;
            _Figure = new PathFigure
            {
                StartPoint = new Point(_SP.X, _SP.Y),
            };
            myBezierSegment = new BezierSegment();
            myBezierSegment.Point1 = new Point(_SP.X, _SP.Y- (offsetY / 2));
            myBezierSegment.Point2 = new Point(_EP.X, _EP.Y+ (offsetY / 2));
            myBezierSegment.Point3 = new Point(_EP.X, _EP.Y);

            PathSegmentCollection myPathSegmentCollection = new PathSegmentCollection();
            myPathSegmentCollection.Add(myBezierSegment);
            _Figure.Segments = myPathSegmentCollection;

            return _Figure;
        }
        /// <summary>
        /// Horizontal S-curve: the control points lie left of the start and right of the end by
        /// half of offsetX, after both distances are scaled by 1.2.
        /// </summary>
        public PathFigure Create_Style_Bezier_H(Point _startPoint, Point _endPoint)
        {

            Point _SP = _startPoint;
            Point _EP = _endPoint;
            double offsetX = 0;
            double offsetY = 0;
            // If start lies left of end, the ends are swapped so the curve begins at the
            // right-hand point. Example: start (0,0), end (100,50) gives SP (100,50), EP (0,0),
            // offsetX 120, Point1 (40,50), Point2 (60,0). Scaled differences under 10 get 25
            // added.
            if (_startPoint.X < _endPoint.X)
            {
                _SP = _endPoint;
                _EP = _startPoint;

                offsetX = Math.Abs(_SP.X - _EP.X);
                offsetY = Math.Abs(_SP.Y - _EP.Y);
                offsetX = offsetX*1.2;
                offsetY = offsetY*1.2;
                if (offsetX < 10)
                { offsetX = offsetX + 25; }
                if (offsetY < 10)
                { offsetY = offsetY + 25; }
            }
            else
            {
                // Non-negative scaled differences always satisfy the checks below, so 25 is always
                // subtracted. Example: start (100,0), end (0,50) gives offsetX 95, Point1
                // (52.5,0), Point2 (47.5,50).
                offsetX = Math.Abs(_SP.X - _EP.X);
                offsetY = Math.Abs(_SP.Y - _EP.Y);
                offsetX = offsetX * 1.2;
                offsetY = offsetY * 1.2;
                if (offsetX > -10)
                { offsetX = offsetX - 25; }

                if (offsetY > -10)
                { offsetY = offsetY - 25; }
            }
            PathFigure _Figure;
            BezierSegment myBezierSegment;
            _Figure = new PathFigure
            {
                StartPoint = new Point(_SP.X, _SP.Y)
            };
            myBezierSegment = new BezierSegment();
            myBezierSegment.Point1 = new Point(_SP.X - (offsetX / 2), _SP.Y);
            myBezierSegment.Point2 = new Point(_EP.X + (offsetX / 2), _EP.Y);
            myBezierSegment.Point3 = new Point(_EP.X, _EP.Y);

            PathSegmentCollection myPathSegmentCollection = new PathSegmentCollection();
            myPathSegmentCollection.Add(myBezierSegment);
            _Figure.Segments = myPathSegmentCollection;

            return _Figure;
        }

        /// <summary>
        /// Builds an orthogonal polyline. Create_Style passes the start edge's point as _endPoint
        /// and the end edge's point as _startPoint, so the path begins at the end edge.
        /// </summary>
        private PathFigure Create_Style_Rect_Wire(Point _endPoint, Point _startPoint)
        {
            // This local _Center hides the field, so routing here never moves the label or
            // handles.
            Point _Center = new Point(0, 0);
            _Center = new Point((_startPoint.X + _endPoint.X) / 2, (_startPoint.Y + _endPoint.Y) / 2);
            List<Point> points = new List<Point>();

            points.Add(_startPoint);
            // When the path runs leftward it first steps 20 right, turns at the vertical midpoint
            // and comes in from 100 left of the target. Example: _startPoint (300,200), _endPoint
            // (100,0) gives (300,200), (320,200), (320,100), (0,100), (0,0), (100,0). Both Y
            // branches compute the same midpoint.
            if (_startPoint.X > _endPoint.X)
            {
                if (_startPoint.Y > _endPoint.Y)
                {

                    points.Add(new Point(_startPoint.X + 20, _startPoint.Y));
                    points.Add(new Point(_startPoint.X + 20, _startPoint.Y + (_endPoint.Y - _startPoint.Y) / 2));
                    points.Add(new Point(_endPoint.X - 100, _startPoint.Y + (_endPoint.Y - _startPoint.Y) / 2));
                    points.Add(new Point(_endPoint.X - 100, _endPoint.Y));
                    points.Add(_endPoint);

                }
                else
                {

                    points.Add(new Point(_startPoint.X + 20, _startPoint.Y));
                    points.Add(new Point(_startPoint.X + 20, _startPoint.Y - (_startPoint.Y - _endPoint.Y) / 2));
                    points.Add(new Point(_endPoint.X - 100, _startPoint.Y - (_startPoint.Y - _endPoint.Y) / 2));
                    points.Add(new Point(_endPoint.X - 100, _endPoint.Y));
                    points.Add(_endPoint);

                }
            }
            else
            {
                
                // Rightward paths turn at the horizontal midpoint unless the span exceeds 400.
                // Example: (0,0) to (200,100) gives (0,0), (100,0), (100,100), (200,100); (0,0) to
                // (1000,300) moves the turn to 1000 - 100 - 100 = 800.
                if (Math.Abs(_endPoint.X - _Center.X) > 200)
                { _Center.X = (_endPoint.X - 100 - (Math.Abs(_endPoint.X - _startPoint.X)*0.1)); }
                points.Add(new Point(_Center.X, _startPoint.Y));
                points.Add(new Point(_Center.X, _endPoint.Y));
                points.Add(_endPoint);


            }
            PathFigure _Figure;

            _Figure = new PathFigure();
            // The first point is both StartPoint and the polyline's first vertex, so the first leg
            // has zero length.
            _Figure.StartPoint = points[0];


            PolyLineSegment _polyLS = new PolyLineSegment();

            foreach (Point item in points)
            {  
                _polyLS.Points.Add(item);
            }

            PathSegmentCollection myPathSegmentCollection = new PathSegmentCollection();
            myPathSegmentCollection.Add(_polyLS);
            _Figure.Segments = myPathSegmentCollection;

            return _Figure;
        }



        #region - INotify -
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged, then updates what depends on this object: handles for selection,
        /// Z and hover, style cycling for Geometry_Rotation, and the list entry's selection flag.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }


            //also update linked dependencies
            if (name == "IsSelected" || name == "IsLocked" || name=="Geometry_Z")
            {
                // Handles follow selection and Z as soon as they change on the line.
                Update_Points();
            }

            if (name == "Geometry_Rotation")
            {
                Update_Rotate();
            }

            if (name == "IsMouseOverPath")
            {
                Update_Points();
            }
            // DrawingElement must exist before IsSelected is set through the property; the
            // constructors write the field, so this holds during construction.
            if (name == "IsSelected")
            {
                DrawingElement.IsXSelected = this.IsSelected;
            }


        }

        private void OnPositionChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("PositionPoint"))
            {
            }
        }

        /// <summary>
        /// Handles a click on the DrawingElement entry, reported as IsTrigger, with the same Shift,
        /// Ctrl and plain-click rules as Thumb_MouseDown. Unlike Thumb_MouseDown, IsLocked is not
        /// checked here.
        /// </summary>
        private void OnPropertyComponentChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsTrigger"))
            {
                if (_Canvas != null)
                {
                    // If Shift key is pressed, add to selection
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        // If item is already in selection, deselect (remove) from selection
                        // If not already in selection, add to selection
                        if (IsSelected)
                        {
                            _Canvas.SelectionService.SelectItemShift(this);
                        }
                        else
                        {
                            _Canvas.SelectionService.AddSelectItemShift(this);
                        }
                        return;
                    }
                    // If Ctrl key is pressed, add to selection
                    else if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        // If item is already in selection, deselect (remove) from selection
                        // If not already in selection, add to selection
                        if (IsSelected)
                        {
                            _Canvas.SelectionService.RemoveFromSelection(this);
                        }
                        else
                        {
                            _Canvas.SelectionService.AddToSelection(this);
                        }
                        return;
                    }
                    // If no modifier keys are pressed, clear selection and add this item
                    if (!IsSelected)
                    {
                        _Canvas.SelectionService.SelectItem(this);
                    }
                }
            }
        }

        /// <summary>
        /// Every property change first copies name, lock, Z, selection and ID to DrawingElement.
        /// Stroke-related changes then ask the canvas to UpdateEdges; font and text changes update
        /// the TextBlock and re-place the label.
        /// </summary>
        private void OnPropertiesChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DrawingElement != null)
            {
                DrawingElement.Name = Properties.Name;
                DrawingElement.IsLocked = Properties.IsLocked;
                DrawingElement.Zindex = this.Geometry_Z;
                DrawingElement.IsXSelected = this.IsSelected;
                DrawingElement.Id = this.ID.ToString();
            }

            if (e.PropertyName.Equals("IsLocked"))
            {
                // Locking is forwarded so each handle follows the line's lock state.
                Update_Points();
            }
            if (e.PropertyName.Equals("Geometry_Thickness"))
            {
                _Canvas.UpdateEdges();
            }
            if (e.PropertyName.Equals("Geometry_Stroke"))
            {
                _Canvas.UpdateEdges();
            }
            if (e.PropertyName.Equals("Geometry_LineCap"))
            {
                _Canvas.UpdateEdges();
            }
            if (e.PropertyName.Equals("Geometry_LineJoin"))
            {
                _Canvas.UpdateEdges();
            }
            if (e.PropertyName.Equals("Geometry_Opacity"))
            {
                _Canvas.UpdateEdges();
            }
            if (e.PropertyName.Equals("Geometry_Dash"))
            {
                _Canvas.UpdateEdges();
            }
            if (e.PropertyName.Equals("Geometry_Style"))
            {
                _Canvas.UpdateEdges();
            }

            if (e.PropertyName.Equals("FontSize"))
            {
                _TextBlock.FontSize = properties.FontSize;
                Update_Text();
            }
            if (e.PropertyName.Equals("FontWeight"))
            {
                _TextBlock.FontWeight = properties.FontWeight;
                Update_Text();
            }
            if (e.PropertyName.Equals("FontStyle"))
            {
                _TextBlock.FontStyle = properties.FontStyle;
                Update_Text();
            }
            // Color does not change the label's size, so no repositioning follows.
            if (e.PropertyName.Equals("FontColor"))
            {
                _TextBlock.Foreground = new SolidColorBrush(properties.FontColor);
            }
            if (e.PropertyName.Equals("FontFamily"))
            {
                _TextBlock.FontFamily = properties.FontFamily;
                Update_Text();
            }
            if (e.PropertyName.Equals("FontAlign"))
            {
                _TextBlock.TextAlignment = properties.FontAlign;
                Update_Text();
            }
            if (e.PropertyName.Equals("FontDecoration"))
            {
                _TextBlock.TextDecorations = StringToTextDecoration(properties.FontDecoration);
                Update_Text();
            }
            // FontPosition has no TextBlock setting of its own; it only re-places the label.
            if (e.PropertyName.Equals("FontPosition"))
            {
                Update_Text();
            }

            if (e.PropertyName.Equals("Text"))
            {
                _TextBlock.Text = properties.Text;
                Update_Text();
            }
        }

        /// <summary>
        /// Keeps the line's lock state equal to its group's while Update_DC_component has this
        /// handler subscribed.
        /// </summary>
        private void OnGroupPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsLocked"))
            {
                Properties.IsLocked = Group_DC_Parent.DrawingElement.IsLocked;
            }
        }


        #endregion

    }
}
