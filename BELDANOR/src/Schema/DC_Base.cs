using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// What all page elements of the SchemaCanvas share (DC_Rectangle, DC_Line, DC_Component ...):
    /// the element keeps the XML it was loaded from, draws it with the matching DC_Combined_*
    /// shape on its own inner canvas, shows one DC_Point handle per geometry point, and writes
    /// Properties and points back into that XML on save. Properties are matched to attributes by
    /// name (Geometry_Thickness is "Thickness", Geometry_Stroke "StrokeColor", Geometry_Fill
    /// "FillColor", Geometry_Rounding "RadiusX", Edge_Color "Color"), as the page files and
    /// Printing name them.
    /// </summary>
    public abstract class DC_Base<TProperties> : Grid, ISelect, ILock, IGroupable, IDrawingElement, INotifyPropertyChanged
        where TProperties : class, INotifyPropertyChanged, new()
    {
        #region - Propertys Drawing -

        protected SchemaCanvas _Canvas;
        protected XElement _xSource;
        protected Canvas _CanvasInner = new Canvas();
        public DC_Group Group_DC_Parent;

        private bool isSelected;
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

        private int geometry_Z;
        public int Geometry_Z
        {
            get { return geometry_Z; }
            set
            {
                if (geometry_Z != value)
                {
                    geometry_Z = value;
                    Panel.SetZIndex(this, value);
                    OnPropertyChanged("Geometry_Z");
                }
            }
        }

        public double Geometry_Rotation { get; set; }
        public double Geometry_ScaleX { get; set; }
        public double Geometry_ScaleY { get; set; }

        private ObservableCollection<DC_Point> points = new ObservableCollection<DC_Point>();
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

        private TProperties properties;
        public TProperties Properties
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

        private DrawingComponent drawingElement;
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
        /// The lock flag of Properties (elements without one are never locked).
        /// </summary>
        public bool IsLocked
        {
            get { return properties?.GetType().GetProperty("IsLocked")?.GetValue(properties) as bool? ?? false; }
            set { properties?.GetType().GetProperty("IsLocked")?.SetValue(properties, value); }
        }

        #endregion

        /// <summary>
        /// XML element name of the kind (Rectangle, Line, Component ...).
        /// </summary>
        protected abstract string XName { get; }

        /// <summary>
        /// Draws _xSource on _CanvasInner.
        /// </summary>
        protected abstract void Load_Inner();

        /// <summary>
        /// Loads an element from a page file. The offsets shift its points (paste), _OffsetZ its
        /// z-index; with _AddToCanvas false the element stays off the canvas but keeps its handles
        /// and tree entry.
        /// </summary>
        protected DC_Base(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);
            this._Canvas = _Canvas;
            _xSource = new XElement(_xElement);
            isSelected = false;

            try
            {
                foreach (XElement xPoint in _xSource.Elements("Point"))
                {
                    string[] value = xPoint.Value.Split(';');
                    xPoint.Value = (double.Parse(value[0]) + _OffsetX).ToString() + ";" + (double.Parse(value[1]) + _OffsetY).ToString();
                }

                iD = _xSource.Attribute("ID") != null ? new Guid(_xSource.Attribute("ID").Value) : Guid.NewGuid();
                group_ID = _xSource.Attribute("Group_ID") != null ? new Guid(_xSource.Attribute("Group_ID").Value) : new Guid();
                isGroup = _xSource.Attribute("IsGroup")?.Value == "TRUE";
                int z = _xSource.Attribute("Z") != null ? int.Parse(_xSource.Attribute("Z").Value) : _Canvas.MaxZIndex();
                geometry_Z = z + _OffsetZ;
                Panel.SetZIndex(this, geometry_Z);
                _xSource.SetAttributeValue("Z", geometry_Z);
                Geometry_Rotation = ReadDouble("Rotation", 0);
                Geometry_ScaleX = ReadDouble("ScaleX", 1);
                Geometry_ScaleY = ReadDouble("ScaleY", 1);

                properties = new TProperties();
                Load_Properties();

                foreach (XElement xPoint in _xSource.Elements("Point"))
                {
                    string[] value = xPoint.Value.Split(';');
                    var point = new DC_Point(_Canvas, new Point(double.Parse(value[0]), double.Parse(value[1])), Brushes.White, true, false);
                    point.PropertyChanged += OnPointChanged;
                    Points.Add(point);
                    _Canvas.Children.Add(point);
                }

                Children.Add(_CanvasInner);
                Load_Inner();
                Update_Points();

                if (_AddToCanvas)
                {
                    _Canvas.Children.Add(this);
                }

                drawingElement = new DrawingComponent
                {
                    IsXSelected = IsSelected,
                    IsLocked = IsLocked,
                    Type = XName,
                    Name = properties.GetType().GetProperty("Name")?.GetValue(properties) as string ?? XName,
                    Zindex = geometry_Z,
                    Id = ID.ToString(),
                    Image = "pack://application:,,,/Images/DC_" + XName + ".png"
                };
                _Canvas.SubComponents.Add(drawingElement);

                MouseLeftButtonDown += Element_MouseDown;
                properties.PropertyChanged += OnPropertiesChanged;
                drawingElement.PropertyChanged += OnPropertyComponentChanged;
            }
            catch
            {
            }
        }

        private double ReadDouble(string _name, double _default)
        {
            var attribute = _xSource.Attribute(_name);
            return attribute == null ? _default : double.Parse(attribute.Value, CultureInfo.InvariantCulture);
        }

        #region - Properties and XML -

        /// <summary>
        /// The attribute of a Properties member in the page file.
        /// </summary>
        public static string AttributeName(string _property)
        {
            string name = _property.StartsWith("Geometry_") ? _property.Substring(9) : _property.StartsWith("Edge_") ? _property.Substring(5) : _property;
            switch (name)
            {
                case "Stroke": return "StrokeColor";
                case "Fill": return "FillColor";
                case "Rounding": return "RadiusX";
                case "InfoPosition": return "Position";
                case "CombOrientation": return "Orientation";
                default: return name;
            }
        }

        private IEnumerable<PropertyInfo> MappedProperties()
        {
            return typeof(TProperties).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.CanRead && x.CanWrite && x.GetIndexParameters().Length == 0 && !x.Name.StartsWith("Empty"));
        }

        /// <summary>
        /// Fills Properties from the attributes of the same name; attributes the file lacks or
        /// that do not parse leave the default.
        /// </summary>
        protected void Load_Properties()
        {
            foreach (PropertyInfo info in MappedProperties())
            {
                var attribute = _xSource.Attribute(AttributeName(info.Name));
                if (attribute == null) continue;
                try
                {
                    object value;
                    Type type = info.PropertyType;
                    if (type == typeof(string)) value = attribute.Value;
                    else if (type == typeof(bool)) value = attribute.Value == "TRUE" || attribute.Value == "True" || attribute.Value == "true";
                    else if (type == typeof(double)) value = double.Parse(attribute.Value, CultureInfo.InvariantCulture);
                    else if (type == typeof(int)) value = int.Parse(attribute.Value, CultureInfo.InvariantCulture);
                    else if (type.IsEnum) value = Enum.Parse(type, attribute.Value, true);
                    else if (type == typeof(Color)) value = (Color)ColorConverter.ConvertFromString(attribute.Value);
                    else value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(attribute.Value);
                    info.SetValue(properties, value);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes Properties, ID, group, z-index and points into the element's XML.
        /// </summary>
        protected void Save_Properties()
        {
            foreach (PropertyInfo info in MappedProperties())
            {
                object value = info.GetValue(properties);
                if (value == null) continue;
                if (value is bool b)
                {
                    _xSource.SetAttributeValue(AttributeName(info.Name), b ? "TRUE" : "FALSE");
                }
                else if (value is double || value is int || value is string || value is Enum || value is Color || value.GetType().IsPrimitive)
                {
                    _xSource.SetAttributeValue(AttributeName(info.Name), value);
                }
                else
                {
                    _xSource.SetAttributeValue(AttributeName(info.Name), TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value));
                }
            }
            _xSource.SetAttributeValue("ID", ID);
            _xSource.SetAttributeValue("Group_ID", Group_ID);
            _xSource.SetAttributeValue("IsGroup", IsGroup ? "TRUE" : "FALSE");
            _xSource.SetAttributeValue("Z", Geometry_Z);

            var xPoints = _xSource.Elements("Point").ToList();
            for (int i = 0; i < xPoints.Count && i < Points.Count; i++)
            {
                xPoints[i].Value = Points[i].PositionPoint.X.ToString() + ";" + Points[i].PositionPoint.Y.ToString();
            }
        }

        /// <summary>
        /// Writes the element's own child elements (info box, comb) back into its XML.
        /// </summary>
        protected virtual void Save_Children()
        {
        }

        /// <summary>
        /// Copies the values of same-named, same-typed properties (a database row into Properties
        /// and back).
        /// </summary>
        public static void CopyByName(object _from, object _to)
        {
            if (_from == null || _to == null) return;
            foreach (PropertyInfo source in _from.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo target = _to.GetType().GetProperty(source.Name, BindingFlags.Public | BindingFlags.Instance);
                if (target == null || !source.CanRead || !target.CanWrite || target.PropertyType != source.PropertyType) continue;
                if (source.GetIndexParameters().Length > 0 || target.GetIndexParameters().Length > 0) continue;
                target.SetValue(_to, source.GetValue(_from));
            }
        }

        /// <summary>
        /// The box of the element's points on the canvas.
        /// </summary>
        public Rect Bounds()
        {
            if (Points.Count == 0) return Rect.Empty;
            Rect box = new Rect(Points[0].PositionPoint, Points[0].PositionPoint);
            foreach (DC_Point point in Points)
            {
                box.Union(point.PositionPoint);
            }
            return box;
        }

        /// <summary>
        /// Writes info lines beside the owner's box, at the corner InfoPosition names (Auto is the
        /// upper right one, Hidden shows nothing).
        /// </summary>
        protected void Load_InfoText(List<string> _lines, Rect _owner, BELDANOR.Enums.DockInfoOrientation _position)
        {
            if (_owner.IsEmpty || _lines.Count == 0 || _position == BELDANOR.Enums.DockInfoOrientation.Hidden) return;
            var text = new TextBlock
            {
                Text = string.Join(Environment.NewLine, _lines),
                FontSize = _Canvas.InfoSize > 0 ? _Canvas.InfoSize : 6,
                FontFamily = new FontFamily("Arial"),
                Background = Brushes.White
            };
            text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            double width = text.DesiredSize.Width;
            double height = text.DesiredSize.Height;
            Point at;
            switch (_position)
            {
                case BELDANOR.Enums.DockInfoOrientation.Top_Left: at = new Point(_owner.Left - width - 2, _owner.Top - height - 2); break;
                case BELDANOR.Enums.DockInfoOrientation.Bottom_Right: at = new Point(_owner.Right + 2, _owner.Bottom + 2); break;
                case BELDANOR.Enums.DockInfoOrientation.Bottom_Left: at = new Point(_owner.Left - width - 2, _owner.Bottom + 2); break;
                default: at = new Point(_owner.Right + 2, _owner.Top - height - 2); break;
            }
            Canvas.SetLeft(text, at.X);
            Canvas.SetTop(text, at.Y);
            _CanvasInner.Children.Add(text);
        }

        public XElement XSave()
        {
            Save_Properties();
            Save_Children();
            return new XElement(_xSource);
        }

        XElement IDrawingElement.XSaveTrash()
        {
            return XSave();
        }

        #endregion

        #region - Geometry -

        /// <summary>
        /// Draws the element again from its XML after points or properties changed.
        /// </summary>
        public void Update_Geometry()
        {
            Save_Properties();
            _CanvasInner.Children.Clear();
            Load_Inner();
        }

        public void Update_Points()
        {
            foreach (DC_Point item in Points)
            {
                item.IsSelected = IsSelected;
                item.IsLocked = IsLocked;
                Panel.SetZIndex(item, Geometry_Z + 1);
            }
        }

        public void Update_Z()
        {
            geometry_Z = Panel.GetZIndex(this);
        }

        /// <summary>
        /// Removes handles and tree entry; the element itself is removed by the canvas.
        /// </summary>
        public virtual void Remove_Geometry()
        {
            properties.PropertyChanged -= OnPropertiesChanged;
            if (DrawingElement != null)
            {
                DrawingElement.PropertyChanged -= OnPropertyComponentChanged;
                _Canvas.SubComponents.Remove(DrawingElement);
            }
            foreach (DC_Point item in Points)
            {
                _Canvas.Children.Remove(item);
            }
        }

        /// <summary>
        /// Grouping moves the tree entry from the canvas list into the parent group's list and
        /// makes the lock follow the group; ungrouping reverses both.
        /// </summary>
        public void Update_DC_component()
        {
            if (IsGroup)
            {
                if (Group_DC_Parent == null) return;
                _Canvas.SubComponents.Remove(DrawingElement);
                Group_DC_Parent.DrawingElement.SubSubComponents.Add(DrawingElement);
                Group_DC_Parent.DrawingElement.PropertyChanged += OnGroupPropertyChange;
            }
            else
            {
                if (Group_DC_Parent != null)
                {
                    Group_DC_Parent.DrawingElement.SubSubComponents.Remove(DrawingElement);
                    _Canvas.SubComponents.Add(DrawingElement);
                    Group_DC_Parent.DrawingElement.PropertyChanged -= OnGroupPropertyChange;
                }
            }
        }

        /// <summary>
        /// Draws a symbol element (component, module, description) the way Printing does: its
        /// nested shapes on a canvas of its Width x Height, scaled, rotated and stretched into the
        /// box of its points, through DC_Combined_Combined.
        /// </summary>
        protected void Load_Symbol(DC_Component _Component)
        {
            XElement combined = new XElement("Combined");
            combined.Add(new XAttribute("Name", ""));
            combined.Add(new XAttribute("Description", ""));
            combined.Add(new XAttribute("ID", ID));
            combined.Add(new XAttribute("Group_ID", Group_ID));
            combined.Add(new XAttribute("IsLocked", "FALSE"));
            combined.Add(new XAttribute("Z", 0));
            foreach (string name in new[] { "Opacity", "Rotation", "ScaleX", "ScaleY", "Height", "Width" })
            {
                combined.Add(new XAttribute(name, _xSource.Attribute(name)?.Value ?? (name == "Rotation" ? "0" : "1")));
            }
            foreach (XElement child in _xSource.Elements())
            {
                combined.Add(new XElement(child));
            }
            HitTestable(new DC_Combined_Combined(_Canvas, _CanvasInner, _Component, combined, 0, 0));
        }

        /// <summary>
        /// Draws a dashed connector line through the element's points (combs and info boxes).
        /// </summary>
        protected void Load_Connector()
        {
            var line = new System.Windows.Shapes.Polyline
            {
                Stroke = Brushes.Black,
                StrokeThickness = 0.5,
                StrokeDashArray = new DoubleCollection { 2, 2 }
            };
            foreach (DC_Point point in Points)
            {
                line.Points.Add(point.PositionPoint);
            }
            _CanvasInner.Children.Add(line);
        }

        /// <summary>
        /// Makes a child shape of the inner canvas take mouse clicks over its whole box.
        /// </summary>
        protected static void HitTestable(Panel _shape)
        {
            if (_shape != null && _shape.Background == null)
            {
                _shape.Background = Brushes.Transparent;
            }
        }

        #endregion

        #region - Mouse -

        /// <summary>
        /// Same rules as DC_EdgeLine: Shift toggles the element with its group, Ctrl toggles the
        /// element, a plain click selects it alone; then the canvas moves the selection with the
        /// mouse.
        /// </summary>
        private void Element_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_Canvas == null || IsLocked) return;

            if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                if (IsSelected) _Canvas.SelectionService.SelectItemShift(this);
                else _Canvas.SelectionService.AddSelectItemShift(this);
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (IsSelected) _Canvas.SelectionService.RemoveFromSelection(this);
                else _Canvas.SelectionService.AddToSelection(this);
            }
            else if (!IsSelected)
            {
                _Canvas.SelectionService.SelectItem(this);
            }

            if (IsSelected)
            {
                _Canvas.Begin_Move(e.GetPosition(_Canvas));
                e.Handled = true;
            }
        }

        #endregion

        #region - INotify -

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            if (name == "IsSelected" || name == "Geometry_Z")
            {
                Update_Points();
            }
            if (name == "IsSelected" && DrawingElement != null)
            {
                DrawingElement.IsXSelected = IsSelected;
            }
        }

        private void OnPointChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PositionPoint" && !_Canvas.DrawingSpeedUp)
            {
                Update_Geometry();
            }
        }

        private void OnPropertiesChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DrawingElement != null)
            {
                DrawingElement.Name = properties.GetType().GetProperty("Name")?.GetValue(properties) as string ?? XName;
                DrawingElement.IsLocked = IsLocked;
                DrawingElement.Zindex = Geometry_Z;
                DrawingElement.Id = ID.ToString();
            }
            if (e.PropertyName == "IsLocked")
            {
                Update_Points();
            }
            Update_Geometry();
        }

        /// <summary>
        /// Selection requested from the tree entry: same rules as a click, without the lock test.
        /// </summary>
        private void OnPropertyComponentChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsTrigger") && _Canvas != null)
            {
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    if (IsSelected) _Canvas.SelectionService.SelectItemShift(this);
                    else _Canvas.SelectionService.AddSelectItemShift(this);
                    return;
                }
                else if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    if (IsSelected) _Canvas.SelectionService.RemoveFromSelection(this);
                    else _Canvas.SelectionService.AddToSelection(this);
                    return;
                }
                if (!IsSelected)
                {
                    _Canvas.SelectionService.SelectItem(this);
                }
            }
        }

        private void OnGroupPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsLocked"))
            {
                IsLocked = Group_DC_Parent.DrawingElement.IsLocked;
            }
        }

        #endregion
    }
}
