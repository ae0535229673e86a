/*
 * Holds the editable settings of an image item for a property grid and tells bound views when one
 * changes. Each property keeps its value in a backing field, and its setter stores a new value and
 * calls OnPropertyChanged with the property's name only when that value differs from the stored
 * one, so assigning the same value raises nothing. The DisplayName key and the PropertyGridOptions
 * attribute give each entry its label key, its editor template and its SortOrder, and Empty_01 and
 * Empty_02 sit at orders 8 and 15 with the "EmptyEditor" template.
 */
using System.ComponentModel;
using BELDANOR.Propertygird;
using BELDANOR.Enums;
using System.Windows.Media;

namespace BELDANOR.Schema
{
    public class DC_Image_Properties : INotifyPropertyChanged
    {
        [DisplayName("LANG.Locked"), PropertyGridOptions(SortOrder = 6)]
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    // The name passed here must match the property name exactly, or bindings
                    // listening for IsLocked will not see the change.
                    OnPropertyChanged("IsLocked");
                }
            }
        }
        private bool isLocked = false;
        [DisplayName("LANG.Opacity"), PropertyGridOptions(EditorDataTemplateResourceKey = "OpacityEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 7)]
        public double Geometry_Opacity
        {
            get { return geometry_Opacity; }
            set
            {
                // Doubles compare by value here, so NaN never equals itself and assigning NaN
                // raises the event on every set.
                if (geometry_Opacity != value)
                {
                    geometry_Opacity = value;
                    OnPropertyChanged("Geometry_Opacity");
                }
            }
        }
        /// <summary>
        /// Starts at 0.0 because it has no initializer, unlike isLocked.
        /// </summary>
        private double geometry_Opacity;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 8), DisplayName("LANG.Empty")]
        public string Empty_01
        {
            get { return empty_01; }
            set
            {
                // String inequality compares contents, so changing null to "" counts as a change
                // and raises the event.
                if (empty_01 != value)
                {
                    empty_01 = value;
                    OnPropertyChanged("Empty_01");
                }
            }
        }
        private string empty_01;
        [DisplayName("LANG.Name"), PropertyGridOptions(SortOrder = 10)]
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        string name;
        [DisplayName("LANG.Description"), PropertyGridOptions(SortOrder = 11)]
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
        string description;
        [DisplayName("LANG.Stretch"), PropertyGridOptions(SortOrder = 12)]
        public Stretch Geometry_Stretch
        {
            get { return geometry_Stretch; }
            set
            {
                if (geometry_Stretch != value)
                {
                    geometry_Stretch = value;
                    OnPropertyChanged("Geometry_Stretch");
                }
            }
        }
        /// <summary>
        /// Starts as Stretch.None, the enum's zero value, until a value is assigned.
        /// </summary>
        private Stretch geometry_Stretch;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 15), DisplayName("LANG.Empty")]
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
        private string empty_02;
        [DisplayName("LANG.Link"), PropertyGridOptions(SortOrder = 20)]
        public BELDANOR.Enums.ImageLink Geometry_Link
        {
            get { return geometry_Link; }
            set
            {
                if (geometry_Link != value)
                {
                    geometry_Link = value;
                    OnPropertyChanged("Geometry_Link");
                }
            }
        }
        /// <summary>
        /// Starts at ImageLink's zero value until a value is assigned.
        /// </summary>
        private BELDANOR.Enums.ImageLink geometry_Link;
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event is null and nothing is raised; otherwise each handler
            // receives this instance and the property name.
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(name)); }
        }
    }
}
