/*
 * Holds one interface record: notifying text fields for key, counter, type, addressing values,
 * tag, login and notes, plus silent auto-properties for IDs, KeyCounter, key data and colours.
 * Each backed setter raises PropertyChanged only when its text actually changes. The constructor
 * draws a fresh InterfaceID, starts Key at "ETH" and Counter at "?", leaves the remaining text
 * empty, creates a KeyValues, sets no colours and sets mark_style to "none".
 */
using System;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    public class ExcelInterface : System.ComponentModel.INotifyPropertyChanged
    {
        // IDs
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        /// <summary>
        /// The constructor sets InterfaceID once to a new GUID string. Nothing in this class
        /// changes it afterwards, and as an auto-property it never notifies listeners.
        /// </summary>
        public string InterfaceID { get; set; }

        // Datenerfassung

        private string key;
        public string Key
        {
            get { return key; }
            set
            {
                // String comparison is by value, so equal text is ignored. Null to "" still counts
                // as a change, so the constructor's first assignments call OnPropertyChanged even
                // though no handler is attached yet.
                if (key != value)
                {
                    key = value;
                    OnPropertyChanged(nameof(Key));
                }
            }
        }

        /// <summary>
        /// Counter is text, not a number. The constructor starts it at "?", and no arithmetic or
        /// parsing is done on it here.
        /// </summary>
        private string counter;
        public string Counter
        {
            get { return counter; }
            set
            {
                if (counter != value)
                {
                    counter = value;
                    OnPropertyChanged(nameof(Counter));
                }
            }
        }

        /// <summary>
        /// KeyCounter is an auto-property kept apart from Key and Counter. It starts empty and is
        /// not derived from them here, so changing Key or Counter leaves it as it was.
        /// </summary>
        public string KeyCounter { get; set; }

        private string type;
        public string Type
        {
            get { return type; }
            set
            {
                if (type != value)
                {
                    type = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        private string alias;
        public string Alias
        {
            get { return alias; }
            set
            {
                if (alias != value)
                {
                    alias = value;
                    OnPropertyChanged(nameof(Alias));
                }
            }
        }

        private string group;
        public string Group
        {
            get { return group; }
            set
            {
                if (group != value)
                {
                    group = value;
                    OnPropertyChanged(nameof(Group));
                }
            }
        }

        private string protocol;
        public string Protocol
        {
            get { return protocol; }
            set
            {
                if (protocol != value)
                {
                    protocol = value;
                    OnPropertyChanged(nameof(Protocol));
                }
            }
        }

        /// <summary>
        /// Address, Gateway, Subnetmask and the two Domainnamesystem fields are stored as free text
        /// with no format check. Any string is accepted, including an empty one.
        /// </summary>
        private string address;
        public string Address
        {
            get { return address; }
            set
            {
                if (address != value)
                {
                    address = value;
                    OnPropertyChanged(nameof(Address));
                }
            }
        }

        private string gateway;
        public string Gateway
        {
            get { return gateway; }
            set
            {
                if (gateway != value)
                {
                    gateway = value;
                    OnPropertyChanged(nameof(Gateway));
                }
            }
        }

        private string subnetmask;
        public string Subnetmask
        {
            get { return subnetmask; }
            set
            {
                if (subnetmask != value)
                {
                    subnetmask = value;
                    OnPropertyChanged(nameof(Subnetmask));
                }
            }
        }

        private string domainnamesystem_1;
        public string Domainnamesystem_1
        {
            get { return domainnamesystem_1; }
            set
            {
                if (domainnamesystem_1 != value)
                {
                    domainnamesystem_1 = value;
                    OnPropertyChanged(nameof(Domainnamesystem_1));
                }
            }
        }

        private string domainnamesystem_2;
        public string Domainnamesystem_2
        {
            get { return domainnamesystem_2; }
            set
            {
                if (domainnamesystem_2 != value)
                {
                    domainnamesystem_2 = value;
                    OnPropertyChanged(nameof(Domainnamesystem_2));
                }
            }
        }

        private string ports;
        public string Ports
        {
            get { return ports; }
            set
            {
                if (ports != value)
                {
                    ports = value;
                    OnPropertyChanged(nameof(Ports));
                }
            }
        }

        private string tag;
        public string Tag
        {
            get { return tag; }
            set
            {
                if (tag != value)
                {
                    tag = value;
                    OnPropertyChanged(nameof(Tag));
                }
            }
        }

        private string options;
        public string Options
        {
            get { return options; }
            set
            {
                if (options != value)
                {
                    options = value;
                    OnPropertyChanged(nameof(Options));
                }
            }
        }

        private string hardwareAddress;
        public string HardwareAddress
        {
            get { return hardwareAddress; }
            set
            {
                if (hardwareAddress != value)
                {
                    hardwareAddress = value;
                    OnPropertyChanged(nameof(HardwareAddress));
                }
            }
        }

        private string login;
        public string Login
        {
            get { return login; }
            set
            {
                if (login != value)
                {
                    login = value;
                    OnPropertyChanged(nameof(Login));
                }
            }
        }

        private string note;
        public string Note
        {
            get { return note; }
            set
            {
                if (note != value)
                {
                    note = value;
                    OnPropertyChanged(nameof(Note));
                }
            }
        }

        private string comment;
        public string Comment
        {
            get { return comment; }
            set
            {
                if (comment != value)
                {
                    comment = value;
                    OnPropertyChanged(nameof(Comment));
                }
            }
        }

        private string mark;
        public string Mark
        {
            get { return mark; }
            set
            {
                if (mark != value)
                {
                    mark = value;
                    OnPropertyChanged(nameof(Mark));
                }
            }
        }

        // Datenhaltung

        public KeyValues keyValues { get; set; }

        // Key-Daten Component
        public string key_component { get; set; }
        public string key_component_label { get; set; }
        // Key-Daten System
        public string key_system { get; set; }
        public string system_name { get; set; }
        public string system_description { get; set; }
        // Key-Daten ASP
        public string key_asp { get; set; }
        // Key-Daten Interface
        public string key_interface { get; set; }

        // Dekoration
        public Color? mark_excel_fill { get; set; }
        /// <summary>
        /// These colours start as null, meaning none is chosen. Together with mark_style they are
        /// auto-properties, so changing them does not notify a bound view.
        /// </summary>
        public Color? mark_excel_stroke { get; set; }
        public Color? mark_fill { get; set; }
        public Color? mark_stroke { get; set; }
        public string mark_style { get; set; }

        /// <summary>
        /// Properties are assigned through their setters. With no subscriber attached yet, the
        /// resulting OnPropertyChanged calls reach nobody.
        /// </summary>
        public ExcelInterface()
        {
            InterfaceID = Guid.NewGuid().ToString();
            KeyCounter = "";
            // Key defaults to "ETH" and Counter to "?". These are the only non-empty defaults
            // among the notifying fields.
            Key = "ETH";
            Counter = "?";
            Alias = "";
            Type = "";
            Protocol = "";
            Address = "";
            Subnetmask = "";
            Domainnamesystem_1 = "";
            Domainnamesystem_2 = "";
            Gateway = "";
            HardwareAddress = "";
            Ports = "";
            Options = "";
            Tag = "";
            Login = "";
            Group = "";
            Comment = "";
            Note = "";
            Mark = "";

            ComponentID = "";
            PageID = "";

            key_interface = "";
            key_component = "";
            key_component_label = "";
            key_system = "";
            system_name = "";
            system_description = "";
            key_asp = "";

            // Each interface gets its own KeyValues instance, so keyValues is non-null after
            // construction unless a caller later assigns null.
            keyValues = new KeyValues();

            mark_excel_fill = null;
            mark_excel_stroke = null;
            mark_fill = null;
            mark_stroke = null;
            mark_style = "none";
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // ?.Invoke reads the event once and raises it only when a handler is attached. With no
            // subscribers the call does nothing.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
