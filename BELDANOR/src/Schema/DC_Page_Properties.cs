/*
 * Holds the settings of one page (name, description, a read-only version, width, height, fill
 * colour, grid visibility and spacing, overlay visibility) as properties that raise
 * PropertyChanged whenever a setter receives a different value. Attributes from
 * BELDANOR.Propertygird tell a property grid where each entry goes (SortOrder), which editor
 * template to use and which property type to wrap it in. DisplayName carries a "LANG." key rather
 * than literal text. The three Empty_ properties use the "EmptyEditor" template at sort orders 8,
 * 15 and 60: before Name, after Version and before the grid settings.
 */
using BELDANOR.Propertygird;
using System;
using System.Windows.Media;
using System.ComponentModel;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Every setter follows the same pattern. It compares the new value with the backing field,
    /// stores it, and raises PropertyChanged with the property's name as a string literal. A
    /// literal that does not match the property name leaves bound listeners without an update.
    /// </summary>
    public class DC_Page_Properties : System.ComponentModel.INotifyPropertyChanged
    {

        #region Properties

        string empty_01;
        /// <summary>
        /// SortOrder 8 is the lowest value here, so this entry sorts ahead of Name at 10.
        /// </summary>
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 8)]
        [DisplayName("LANG.Empty")]
        public string Empty_01
        {
            get { return this.empty_01; }
            set
            {
                // String != is an ordinal value comparison. Assigning an equal string raises
                // nothing, but null and "" count as different.
                if (this.empty_01 != value)
                {
                    this.empty_01 = value;
                    OnPropertyChanged("Empty_01");
                }
            }
        }
       
        string name;
        [DisplayName("LANG.Name")]
        [PropertyGridOptions(SortOrder = 10)]
        public string Name
        {
            get { return this.name; }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        

        string description;
        [DisplayName("LANG.Description")]
        [PropertyGridOptions(SortOrder = 11)]
        public string Description
        {
            get { return this.description; }
            set
            {
                if (this.description != value)
                {
                    this.description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        
        /// <summary>
        /// ReadOnly(true) is only metadata for the grid. The setter stays public, so code can still
        /// assign a version and the change is announced like any other.
        /// </summary>
        string version;
        [DisplayName("LANG.Version")]
        [PropertyGridOptions(SortOrder = 12)]
        [System.ComponentModel.ReadOnly(true)]
        public string Version
        {
            get { return this.version; }
            set
            {
                if (this.version != value)
                {
                    this.version = value;
                    OnPropertyChanged("Version");
                }
            }
        }
        
      
        string empty_02;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 15)]
        [DisplayName("LANG.Empty")]
        public string Empty_02
        {
            get { return this.empty_02; }
            set
            {
                if (this.empty_02 != value)
                {
                    this.empty_02 = value;
                    OnPropertyChanged("Empty_02");
                }
            }
        }
        


        /// <summary>
        /// No range check is made, so zero, negative values and NaN are all stored.
        /// </summary>
        double page_Width;
        [DisplayName("LANG.Width")]
        [PropertyGridOptions(SortOrder = 30, EditorDataTemplateResourceKey = "NumberEditor_Unendlich", PropertyType = typeof(PropertyGridEnumProperty))]
        public double Page_Width
        {
            get { return this.page_Width; }
            set
            {
                // NaN != NaN is true, so assigning NaN while the field already holds NaN raises
                // PropertyChanged again on every assignment.
                if (this.page_Width != value)
                {
                    this.page_Width = value;
                    OnPropertyChanged("Page_Width");
                }
            }
        }
       
        /// <summary>
        /// Mirrors Page_Width: same editor key and property type, one sort step later at 40.
        /// </summary>
        double page_Height;
        [DisplayName("LANG.Height")]
        [PropertyGridOptions(SortOrder = 40, EditorDataTemplateResourceKey = "NumberEditor_Unendlich", PropertyType = typeof(PropertyGridEnumProperty))]
        public double Page_Height
        {
            get { return this.page_Height; }
            set
            {
                if (this.page_Height != value)
                {
                    this.page_Height = value;
                    OnPropertyChanged("Page_Height");
                }
            }
        }

        /// <summary>
        /// Color is a struct, so the != below compares colour values, not references.
        /// </summary>
        System.Windows.Media.Color page_Fill;
        [PropertyGridOptions(SortOrder = 50, EditorDataTemplateResourceKey = "ColorEnumEditor", PropertyType = typeof(PropertyGridEnumProperty))]
        [DisplayName("LANG.Fill")]
        public System.Windows.Media.Color Page_Fill
        {
            get { return this.page_Fill; }
            set
            {
                if (this.page_Fill != value)
                {
                    this.page_Fill = value;
                    OnPropertyChanged("Page_Fill");
                }
            }
        }
        
        #region Grid


        string empty_03;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 60)]
        [DisplayName("LANG.Empty")]
        public string Empty_03
        {
            get { return this.empty_03; }
            set
            {
                if (this.empty_03 != value)
                {
                    this.empty_03 = value;
                    OnPropertyChanged("Empty_03");
                }
            }
        }
        

        /// <summary>
        /// Shares the "LANG.Grid" display key with Raster. Only their sort orders, 70 and 80, keep
        /// the two entries apart in the grid.
        /// </summary>
        bool raster_Visible;
        [DisplayName("LANG.Grid")]
        [PropertyGridOptions(SortOrder = 70)]
        public bool Raster_Visible
        {
            get { return this.raster_Visible; }
            set
            {
                if (this.raster_Visible != value)
                {
                    this.raster_Visible = value;
                    OnPropertyChanged("Raster_Visible");
                }
            }
        }
       
        /// <summary>
        /// Uses the "NumberEditor" template, whereas width and height use "NumberEditor_Unendlich".
        /// </summary>
        double raster;
        [DisplayName("LANG.Grid")]
        [PropertyGridOptions(SortOrder = 80, EditorDataTemplateResourceKey = "NumberEditor", PropertyType = typeof(PropertyGridEnumProperty))]
        public double Raster
        {
            get { return this.raster; }
            set
            {
                if (this.raster != value)
                {
                    this.raster = value;
                    OnPropertyChanged("Raster");
                }
            }
        }

        #endregion Grid

        #region Overlay

        /// <summary>
        /// SortOrder 100 places the overlay switch after all grid entries.
        /// </summary>
        bool overlay_Visible;
        [DisplayName("LANG.Overlay")]
        [PropertyGridOptions(SortOrder = 100)]
        public bool Overlay_Visible
        {
            get { return this.overlay_Visible; }
            set
            {
                if (this.overlay_Visible != value)
                {
                    this.overlay_Visible = value;
                    OnPropertyChanged("Overlay_Visible");
                }
            }
        }
        #endregion Overlay


        #endregion Properties 

        #region INotifyPropertyChanged Member

        /// <summary>
        /// Listeners receive this instance as sender and the property name in the event arguments.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event field is null, so a property change then does nothing
            // beyond storing the value.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
