/*
 * Holds the editable properties of a schema component and announces each change of value to
 * listeners through INotifyPropertyChanged. Every property follows one pattern: a private backing
 * field, a getter that returns it, and a setter that stores the new value and raises
 * PropertyChanged with the property's name, but only when the value really differs. Each property
 * also carries a display-name key and a PropertyGridOptions sort order, so a property grid can
 * list the properties in a fixed sequence. The properties do not read or change one another; the
 * only shared member is the PropertyChanged event.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using BELDANOR.Propertygird;

namespace BELDANOR.Schema
{
    /// <summary>
    /// A plain data holder with no constructor, so every string property starts as null, every bool
    /// as false and Opacity as 0.0 until a caller sets them. No setter checks or limits its input;
    /// any value, including null or an empty string, is stored as given.
    /// </summary>
    public class DC_Component_Properties : INotifyPropertyChanged
    {

        /// <summary>
        /// Backing field for IsLocked; starts false.
        /// </summary>
        private bool isLocked;

        /// <summary>
        /// The display name is a key with a LANG. prefix rather than literal text, as on every
        /// property here.
        /// </summary>
        [DisplayName("LANG.Locked")]
        [PropertyGridOptions(SortOrder = 6)]
        public bool IsLocked
        {
            get
            {
                return isLocked;
            }

            set
            {
                // This guard stops the event when the value does not change: setting IsLocked to
                // true twice raises PropertyChanged once. The same guard in every setter keeps
                // repeated writes, such as a binding writing back the same value, from firing
                // extra notifications.
                if (isLocked != value)
                {
                    isLocked = value;
                    // The name is a literal string, so it must match the property name exactly for
                    // listeners that match on the name; renaming the property without changing
                    // this string leaves them watching a name that is never raised.
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        /// <summary>
        /// Backing field for Opacity; starts at 0.0, not 1.0, until a caller sets it.
        /// </summary>
        private double opacity;

        /// <summary>
        /// The grid editor for this value is picked by the resource key OpacityEditor; nothing in
        /// this class limits the number to any range.
        /// </summary>
        [DisplayName("LANG.Opacity")]
        [PropertyGridOptions(SortOrder = 7, PropertyType = typeof(PropertyGridEnumProperty), EditorDataTemplateResourceKey = "OpacityEditor")]
        public double Opacity
        {
            get
            {
                return opacity;
            }

            set
            {
                // This compares doubles with !=, so a NaN never equals itself: setting Opacity to
                // NaN stores it and raises PropertyChanged every time, even when the field already
                // holds NaN.
                if (opacity != value)
                {
                    opacity = value;
                    OnPropertyChanged("Opacity");
                }
            }
        }

        /// <summary>
        /// Backing field for the first of six string properties all shown under the same LANG.Empty
        /// key and the EmptyEditor template; they sit at sort orders 8, 22, 30, 33, 34 and 60,
        /// between the groups of other properties.
        /// </summary>
        private string empty_01;

        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(SortOrder = 8, EditorDataTemplateResourceKey = "EmptyEditor")]
        public string Empty_01
        {
            get
            {
                return empty_01;
            }

            set
            {
                // String != compares by value, so two separate strings "A" and "A" count as equal
                // and raise nothing, while null to "" counts as a change and raises the event.
                if (empty_01 != value)
                {
                    empty_01 = value;
                    OnPropertyChanged("Empty_01");
                }
            }
        }

        /// <summary>
        /// Backing field for Key, which the grid labels LANG.Sign; the property labelled LANG.Key
        /// is KeyGenerated further down.
        /// </summary>
        private string key;

        /// <summary>
        /// Sort order 10 leaves 9 unused, so a new property can go between Empty_01 and Key without
        /// renumbering.
        /// </summary>
        [DisplayName("LANG.Sign")]
        [PropertyGridOptions(SortOrder = 10)]
        public string Key
        {
            get
            {
                return key;
            }

            set
            {
                if (key != value)
                {
                    key = value;
                    OnPropertyChanged("Key");
                }
            }
        }

        /// <summary>
        /// Counter is kept as a string, so no numeric check or increment happens here; whatever
        /// text a caller sets is stored.
        /// </summary>
        private string counter;

        [DisplayName("LANG.Counter")]
        [PropertyGridOptions(SortOrder = 11)]
        public string Counter
        {
            get
            {
                return counter;
            }

            set
            {
                if (counter != value)
                {
                    counter = value;
                    OnPropertyChanged("Counter");
                }
            }
        }

        /// <summary>
        /// Backing field for Function, labelled LANG.Functiontext in the grid.
        /// </summary>
        private string function;

        [DisplayName("LANG.Functiontext")]
        [PropertyGridOptions(SortOrder = 12)]
        public string Function
        {
            get
            {
                return function;
            }

            set
            {
                if (function != value)
                {
                    function = value;
                    OnPropertyChanged("Function");
                }
            }
        }

        /// <summary>
        /// Backing field for TechnicalSpecification; like the other text fields it has no length
        /// limit.
        /// </summary>
        private string technicalSpecification;

        [DisplayName("LANG.TechnicalSpecification")]
        [PropertyGridOptions(SortOrder = 13)]
        public string TechnicalSpecification
        {
            get
            {
                return technicalSpecification;
            }

            set
            {
                if (technicalSpecification != value)
                {
                    technicalSpecification = value;
                    OnPropertyChanged("TechnicalSpecification");
                }
            }
        }

        /// <summary>
        /// Installation, FunctionPlace, Engraved, Symbol, Level, Room and Segment use the
        /// consecutive sort orders 14 to 20 and differ only in name and label.
        /// </summary>
        private string installation;

        [DisplayName("LANG.Installation")]
        [PropertyGridOptions(SortOrder = 14)]
        public string Installation
        {
            get
            {
                return installation;
            }

            set
            {
                if (installation != value)
                {
                    installation = value;
                    OnPropertyChanged("Installation");
                }
            }
        }

        private string functionPlace;

        [DisplayName("LANG.FunctionPlace")]
        [PropertyGridOptions(SortOrder = 15)]
        public string FunctionPlace
        {
            get
            {
                return functionPlace;
            }

            set
            {
                if (functionPlace != value)
                {
                    functionPlace = value;
                    OnPropertyChanged("FunctionPlace");
                }
            }
        }

        private string engraved;

        [DisplayName("LANG.Engraved")]
        [PropertyGridOptions(SortOrder = 16)]
        public string Engraved
        {
            get
            {
                return engraved;
            }

            set
            {
                if (engraved != value)
                {
                    engraved = value;
                    OnPropertyChanged("Engraved");
                }
            }
        }

        /// <summary>
        /// Backing field for Symbol; the string is stored as given and nothing here looks it up or
        /// validates it.
        /// </summary>
        private string symbol;

        [DisplayName("LANG.Symbol")]
        [PropertyGridOptions(SortOrder = 17)]
        public string Symbol
        {
            get
            {
                return symbol;
            }

            set
            {
                if (symbol != value)
                {
                    symbol = value;
                    OnPropertyChanged("Symbol");
                }
            }
        }

        private string level;

        [DisplayName("LANG.Level")]
        [PropertyGridOptions(SortOrder = 18)]
        public string Level
        {
            get
            {
                return level;
            }

            set
            {
                if (level != value)
                {
                    level = value;
                    OnPropertyChanged("Level");
                }
            }
        }

        /// <summary>
        /// Backing field for Room; like Level and Segment it is a free-text field and is not
        /// checked against any list of rooms.
        /// </summary>
        private string room;

        [DisplayName("LANG.Room")]
        [PropertyGridOptions(SortOrder = 19)]
        public string Room
        {
            get
            {
                return room;
            }

            set
            {
                if (room != value)
                {
                    room = value;
                    OnPropertyChanged("Room");
                }
            }
        }

        private string segment;

        [DisplayName("LANG.Segment")]
        [PropertyGridOptions(SortOrder = 20)]
        public string Segment
        {
            get
            {
                return segment;
            }

            set
            {
                if (segment != value)
                {
                    segment = value;
                    OnPropertyChanged("Segment");
                }
            }
        }

        /// <summary>
        /// Backing field for Empty_03, placed at sort order 22 just before the local-system group.
        /// </summary>
        private string empty_03;

        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(SortOrder = 22, EditorDataTemplateResourceKey = "EmptyEditor")]
        public string Empty_03
        {
            get
            {
                return empty_03;
            }

            set
            {
                if (empty_03 != value)
                {
                    empty_03 = value;
                    OnPropertyChanged("Empty_03");
                }
            }
        }

        /// <summary>
        /// Local_System_Key, Local_System_Name and Local_System_Description form a group at sort
        /// orders 23 to 25; setting one does not fill in or clear the others.
        /// </summary>
        private string local_System_Key;

        [DisplayName("LANG.LocalSystem")]
        [PropertyGridOptions(SortOrder = 23)]
        public string Local_System_Key
        {
            get
            {
                return local_System_Key;
            }

            set
            {
                if (local_System_Key != value)
                {
                    local_System_Key = value;
                    OnPropertyChanged("Local_System_Key");
                }
            }
        }

        private string local_System_Name;

        [DisplayName("LANG.LocalSystemName")]
        [PropertyGridOptions(SortOrder = 24)]
        public string Local_System_Name
        {
            get
            {
                return local_System_Name;
            }

            set
            {
                if (local_System_Name != value)
                {
                    local_System_Name = value;
                    OnPropertyChanged("Local_System_Name");
                }
            }
        }

        private string local_System_Description;

        [DisplayName("LANG.LocalSystemDescription")]
        [PropertyGridOptions(SortOrder = 25)]
        public string Local_System_Description
        {
            get
            {
                return local_System_Description;
            }

            set
            {
                if (local_System_Description != value)
                {
                    local_System_Description = value;
                    OnPropertyChanged("Local_System_Description");
                }
            }
        }

        /// <summary>
        /// Backing field for Empty_02, at sort order 30 ahead of the bus fields.
        /// </summary>
        private string empty_02;

        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(SortOrder = 30, EditorDataTemplateResourceKey = "EmptyEditor")]
        public string Empty_02
        {
            get
            {
                return empty_02;
            }

            set
            {
                if (empty_02 != value)
                {
                    empty_02 = value;
                    OnPropertyChanged("Empty_02");
                }
            }
        }

        /// <summary>
        /// BusDevice and BusAddress are independent: setting BusDevice to false leaves BusAddress
        /// unchanged and raises no event for it.
        /// </summary>
        private bool busDevice;

        [DisplayName("LANG.BusDevice")]
        [PropertyGridOptions(SortOrder = 31)]
        public bool BusDevice
        {
            get
            {
                return busDevice;
            }

            set
            {
                if (busDevice != value)
                {
                    busDevice = value;
                    OnPropertyChanged("BusDevice");
                }
            }
        }

        /// <summary>
        /// Backing field for BusAddress; it is a string, so no address format or range is enforced.
        /// </summary>
        private string busAddress;

        [DisplayName("LANG.BusAddress")]
        [PropertyGridOptions(SortOrder = 32)]
        public string BusAddress
        {
            get
            {
                return busAddress;
            }

            set
            {
                if (busAddress != value)
                {
                    busAddress = value;
                    OnPropertyChanged("BusAddress");
                }
            }
        }

        /// <summary>
        /// Backing field for Empty_04, at sort order 33.
        /// </summary>
        private string empty_04;

        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(SortOrder = 33, EditorDataTemplateResourceKey = "EmptyEditor")]
        public string Empty_04
        {
            get
            {
                return empty_04;
            }

            set
            {
                if (empty_04 != value)
                {
                    empty_04 = value;
                    OnPropertyChanged("Empty_04");
                }
            }
        }

        /// <summary>
        /// Backing field for Mark, labelled LANG.Mark.
        /// </summary>
        private string mark;

        [DisplayName("LANG.Mark")]
        [PropertyGridOptions(SortOrder = 33)]
        public string Mark
        {
            get
            {
                return mark;
            }

            set
            {
                if (mark != value)
                {
                    mark = value;
                    OnPropertyChanged("Mark");
                }
            }
        }

        /// <summary>
        /// Backing field for Empty_05, at sort order 34.
        /// </summary>
        private string empty_05;

        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(SortOrder = 34, EditorDataTemplateResourceKey = "EmptyEditor")]
        public string Empty_05
        {
            get
            {
                return empty_05;
            }

            set
            {
                if (empty_05 != value)
                {
                    empty_05 = value;
                    OnPropertyChanged("Empty_05");
                }
            }
        }

        /// <summary>
        /// VisibleInfo and VisibleComb are plain flags at sort orders 50 and 51; this class only
        /// stores them and raises their change events.
        /// </summary>
        private bool visibleInfo;

        [DisplayName("LANG.VisibleInfo")]
        [PropertyGridOptions(SortOrder = 50)]
        public bool VisibleInfo
        {
            get
            {
                return visibleInfo;
            }

            set
            {
                if (visibleInfo != value)
                {
                    visibleInfo = value;
                    OnPropertyChanged("VisibleInfo");
                }
            }
        }

        /// <summary>
        /// Backing field for VisibleComb; starts false.
        /// </summary>
        private bool visibleComb;

        [DisplayName("LANG.VisibleComb")]
        [PropertyGridOptions(SortOrder = 51)]
        public bool VisibleComb
        {
            get
            {
                return visibleComb;
            }

            set
            {
                if (visibleComb != value)
                {
                    visibleComb = value;
                    OnPropertyChanged("VisibleComb");
                }
            }
        }

        /// <summary>
        /// Backing field for Empty_06, at sort order 60 just before KeyGenerated.
        /// </summary>
        private string empty_06;

        [DisplayName("LANG.Empty")]
        [PropertyGridOptions(SortOrder = 60, EditorDataTemplateResourceKey = "EmptyEditor")]
        public string Empty_06
        {
            get
            {
                return empty_06;
            }

            set
            {
                if (empty_06 != value)
                {
                    empty_06 = value;
                    OnPropertyChanged("Empty_06");
                }
            }
        }

        /// <summary>
        /// Backing field for KeyGenerated, labelled LANG.Key; nothing in this class computes it, so
        /// it changes only when a caller assigns it through the setter.
        /// </summary>
        private string keyGenerated;

        [DisplayName("LANG.Key")]
        [PropertyGridOptions(SortOrder = 61)]
        public string KeyGenerated
        {
            get
            {
                return keyGenerated;
            }

            set
            {
                if (keyGenerated != value)
                {
                    keyGenerated = value;
                    OnPropertyChanged("KeyGenerated");
                }
            }
        }



        /// <summary>
        /// Listeners subscribe here; it stays null while nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Protected, so a derived class can raise change events for its own properties through the
        /// same path.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The null check skips the call when there are no subscribers; otherwise each handler
            // receives this object as sender and the property name in the event arguments.
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(name)); }
        }
    }
}
