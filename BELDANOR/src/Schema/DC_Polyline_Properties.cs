/*
 * Holds the editable display settings of a polyline as a bindable object: lock state, opacity,
 * name, description, stroke thickness, stroke and fill colors, dash, line cap and join, and a
 * closed flag. Each property keeps a private backing field, and its setter stores the new value
 * and raises PropertyChanged only when that value differs from the current one. The DisplayName
 * attributes carry "LANG." keys rather than text, and PropertyGridOptions gives each property a
 * SortOrder and, for some, an editor template key. No setter validates its value and no property
 * depends on another, so they can be set in any order.
 */
using BELDANOR.Propertygird;
using System.ComponentModel;
using System.Windows.Media;

namespace BELDANOR.Schema
{
    public class DC_Polyline_Properties : INotifyPropertyChanged
    {
        /// <summary>
        /// There is no constructor, so every field starts at its type default: false for the flags,
        /// null for strings, 0 for doubles and default(Color) for colors.
        /// </summary>
        private bool isLocked;
        [DisplayName("LANG.Locked")]
        [PropertyGridOptions(SortOrder = 6)]
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                // Every setter in the class follows this order: compare, store, then notify.
                // Storing first matters because listeners may read the property back while
                // handling the event.
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        private double geometry_Opacity;
        /// <summary>
        /// The SortOrder values leave gaps (6, 7, 8, 10, 11, 15), so a new entry can take a number
        /// between existing ones without renumbering.
        /// </summary>
        [DisplayName("LANG.Opacity")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "OpacityEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 7)]
        public double Geometry_Opacity
        {
            get { return geometry_Opacity; }
            set
            {
                // Nothing limits opacity to a range, so values above 1 or below 0 are stored and
                // announced as given. NaN compares unequal to itself, so assigning NaN raises
                // PropertyChanged on every set.
                if (geometry_Opacity != value)
                {
                    geometry_Opacity = value;
                    OnPropertyChanged("Geometry_Opacity");
                }
            }
        }

        private string empty_01;
        /// <summary>
        /// The four Empty_0x properties share one display key and one editor key and differ only in
        /// SortOrder (8, 15, 20, 30), which places each between the other groups of properties.
        /// </summary>
        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 8)]
        public string Empty_01
        {
            get { return empty_01; }
            set
            {
                // String != compares by value, so null and the empty string count as different,
                // and switching between them raises the event.
                if (empty_01 != value)
                {
                    empty_01 = value;
                    OnPropertyChanged("Empty_01");
                }
            }
        }


        private string name;
        [DisplayName("LANG.Name")]
        [PropertyGridOptions(SortOrder = 10)]
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    // The literal passed here must match the property name exactly, because
                    // listeners identify the changed property by this string. If Name is renamed
                    // without updating it, notifications report a name that no longer exists.
                    OnPropertyChanged("Name");
                }
            }
        }

        private string description;
        [DisplayName("LANG.Description")]
        [PropertyGridOptions(SortOrder = 11)]
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        private string empty_02;
        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 15)]
        public string Empty_02
        {
            get { return empty_02; }
            set
            {
                if (empty_02 != value)
                {
                    empty_02 = value;
                    OnPropertyChanged("Empty_02");
                }
            }
        }

        private double geometry_Thickness;
        [DisplayName("LANG.Thickness")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "NumberEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 16)]
        public double Geometry_Thickness
        {
            get { return geometry_Thickness; }
            set
            {
                // Zero, negative and NaN thicknesses pass this check and are stored unchecked.
                if (geometry_Thickness != value)
                {
                    geometry_Thickness = value;
                    OnPropertyChanged("Geometry_Thickness");
                }
            }
        }

        private Color geometry_Stroke;
        [DisplayName("LANG.Frame")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "ColorEnumEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 17)]
        public Color Geometry_Stroke
        {
            get { return geometry_Stroke; }
            set
            {
                // Color is a struct, so != compares channel values. Assigning an equal color built
                // separately raises nothing.
                if (geometry_Stroke != value)
                {
                    geometry_Stroke = value;
                    OnPropertyChanged("Geometry_Stroke");
                }
            }
        }

        private Color geometry_Fill;
        [DisplayName("LANG.Fill")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "ColorEnumEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 18)]
        public Color Geometry_Fill
        {
            get { return geometry_Fill; }
            set
            {
                if (geometry_Fill != value)
                {
                    geometry_Fill = value;
                    OnPropertyChanged("Geometry_Fill");
                }
            }
        }

        private string empty_03;
        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 20)]
        public string Empty_03
        {
            get { return empty_03; }
            set
            {
                if (empty_03 != value)
                {
                    empty_03 = value;
                    OnPropertyChanged("Empty_03");
                }
            }
        }

        private string geometry_Dash;
        [DisplayName("LANG.Dash")]
        [PropertyGridOptions(SortOrder = 21)]
        public string Geometry_Dash
        {
            get { return geometry_Dash; }
            set
            {
                // The dash is held as free text, and nothing here parses it, so any string,
                // including null, is stored.
                if (geometry_Dash != value)
                {
                    geometry_Dash = value;
                    OnPropertyChanged("Geometry_Dash");
                }
            }
        }

        /// <summary>
        /// The line cap defaults to PenLineCap.Flat, the enum's zero value. An out-of-range integer
        /// cast to the enum is still stored and announced.
        /// </summary>
        private PenLineCap geometry_LineCap;
        [DisplayName("LANG.LineCap")]
        [PropertyGridOptions(SortOrder = 22)]
        public PenLineCap Geometry_LineCap
        {
            get { return geometry_LineCap; }
            set
            {
                if (geometry_LineCap != value)
                {
                    geometry_LineCap = value;
                    OnPropertyChanged("Geometry_LineCap");
                }
            }
        }

        /// <summary>
        /// The line join defaults to PenLineJoin.Miter, the enum's zero value.
        /// </summary>
        private PenLineJoin geometry_LineJoin;
        [DisplayName("LANG.LineJoin")]
        [PropertyGridOptions(SortOrder = 23)]
        public PenLineJoin Geometry_LineJoin
        {
            get { return geometry_LineJoin; }
            set
            {
                if (geometry_LineJoin != value)
                {
                    geometry_LineJoin = value;
                    OnPropertyChanged("Geometry_LineJoin");
                }
            }
        }

        private string empty_04;
        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 30)]
        public string Empty_04
        {
            get { return empty_04; }
            set
            {
                if (empty_04 != value)
                {
                    empty_04 = value;
                    OnPropertyChanged("Empty_04");
                }
            }
        }

        private bool geometry_Closed;
        [DisplayName("LANG.Closed")]
        [PropertyGridOptions(SortOrder = 34)]
        public bool Geometry_Closed
        {
            get { return geometry_Closed; }
            set
            {
                if (geometry_Closed != value)
                {
                    geometry_Closed = value;
                    OnPropertyChanged("Geometry_Closed");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Raising is skipped while nothing has subscribed. Each call sends this instance as
            // the sender and builds a new PropertyChangedEventArgs carrying only the name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
