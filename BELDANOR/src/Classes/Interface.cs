/*
 * Models one interface of a component and moves it between three forms. One is an in-memory object
 * whose properties notify listeners on change. Another is an Interface XML element, written by
 * XSave and read by the XElement constructor. The third is a RefInterface built by RefSave. The
 * default constructor creates a new interface with a fresh GUID, key ETH and counter 01, while the
 * XElement constructor restores a saved one. XSave always writes the subnet, gateway and DNS
 * attributes, so elements it produces are always read through the full branch of the XElement
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using BELDANOR.QUAVOLIA.References;

namespace BELDANOR.Classes
{
    public class Interface : INotifyPropertyChanged
    {
        public string PageID { get; set; }
        public string ComponentID { get; set; }

        public string InterfaceID { get; set; }

        /// <summary>
        /// The Link_ identifiers are set to empty only by the default constructor. The XElement
        /// constructor leaves them null, and XSave writes empty values in place of them.
        /// </summary>
        public string Link_PageID { get; set; }
        public string Link_ComponentID { get; set; }
        public string Link_InterfaceID { get; set; }
        private string key;
        /// <summary>
        /// Every notifying property in this class follows this pattern. The setter stores the value
        /// and raises PropertyChanged with the property name only when the new value differs by
        /// ordinal string comparison, so assigning the same value twice sends one notification.
        /// </summary>
        public string Key
        {
            get { return key; }
            set { if (key != value) { key = value; OnPropertyChanged(nameof(Key)); } }
        }
        private string counter;
        public string Counter
        {
            get { return counter; }
            set { if (counter != value) { counter = value; OnPropertyChanged(nameof(Counter)); } }
        }

        private string type;
        public string Type
        {
            get { return type; }
            set { if (type != value) { type = value; OnPropertyChanged(nameof(Type)); } }
        }
        private string alias;
        public string Alias
        {
            get { return alias; }
            set { if (alias != value) { alias = value; OnPropertyChanged(nameof(Alias)); } }
        }

        private string group;
        public string Group
        {
            get { return group; }
            set { if (group != value) { group = value; OnPropertyChanged(nameof(Group)); } }
        }
        private string protocol;
        public string Protocol
        {
            get { return protocol; }
            set { if (protocol != value) { protocol = value; OnPropertyChanged(nameof(Protocol)); } }
        }
        private string address;
        public string Address
        {
            get { return address; }
            set { if (address != value) { address = value; OnPropertyChanged(nameof(Address)); } }
        }
        private string gateway;
        public string Gateway
        {
            get { return gateway; }
            set { if (gateway != value) { gateway = value; OnPropertyChanged(nameof(Gateway)); } }
        }
        private string subnetmask;
        public string Subnetmask
        {
            get { return subnetmask; }
            set { if (subnetmask != value) { subnetmask = value; OnPropertyChanged(nameof(Subnetmask)); } }
        }
        private string domainnamesystem_1;
        public string Domainnamesystem_1
        {
            get { return domainnamesystem_1; }
            set { if (domainnamesystem_1 != value) { domainnamesystem_1 = value; OnPropertyChanged(nameof(Domainnamesystem_1)); } }
        }
        private string domainnamesystem_2;
        public string Domainnamesystem_2
        {
            get { return domainnamesystem_2; }
            set { if (domainnamesystem_2 != value) { domainnamesystem_2 = value; OnPropertyChanged(nameof(Domainnamesystem_2)); } }
        }
        private string ports;
        public string Ports
        {
            get { return ports; }
            set { if (ports != value) { ports = value; OnPropertyChanged(nameof(Ports)); } }
        }
        private string tag;
        public string Tag
        {
            get { return tag; }
            set { if (tag != value) { tag = value; OnPropertyChanged(nameof(Tag)); } }
        }
        private string options;
        public string Options
        {
            get { return options; }
            set { if (options != value) { options = value; OnPropertyChanged(nameof(Options)); } }
        }

        private string hardwareAddress;
        public string HardwareAddress
        {
            get { return hardwareAddress; }
            set { if (hardwareAddress != value) { hardwareAddress = value; OnPropertyChanged(nameof(HardwareAddress)); } }
        }

        private string login;
        public string Login
        {
            get { return login; }
            set { if (login != value) { login = value; OnPropertyChanged(nameof(Login)); } }
        }

        private string note;
        public string Note
        {
            get { return note; }
            set { if (note != value) { note = value; OnPropertyChanged(nameof(Note)); } }
        }
        private string comment;
        public string Comment
        {
            get { return comment; }
            set { if (comment != value) { comment = value; OnPropertyChanged(nameof(Comment)); } }
        }

        private string mark;
        public string Mark
        {
            get { return mark; }
            set { if (mark != value) { mark = value; OnPropertyChanged(nameof(Mark)); } }
        }

        /// <summary>
        /// keyValues, key_created_system and key_created_component are set by neither constructor,
        /// so they are null until a caller assigns them. Neither XSave nor RefSave reads them.
        /// </summary>
        public KeyValues keyValues { get; set; }

        public string key_created_system { get; set; }
        public string key_created_component { get; set; }

        /// <summary>
        /// Properties are assigned through their notifying setters, but no handler can be attached
        /// yet during construction, so nothing is notified.
        /// </summary>
        public Interface()
        {
            this.InterfaceID = Guid.NewGuid().ToString();
            // A new interface starts as key ETH with counter 01. Everything else starts empty, so
            // XSave can run at once, since the XAttribute constructor throws on a null value.
            this.Key = "ETH";
            this.Counter = "01";
            this.Type = "";
            this.Protocol = "";
            this.Alias = "";
            this.Address = "";
            this.HardwareAddress = "";
            this.Subnetmask = "";
            this.Domainnamesystem_1 = "";
            this.Domainnamesystem_2 = "";
            this.Gateway = "";
            this.Ports = "";
            this.Options = "";
            this.Tag = "";
            this.Login = "";
            this.Group = "";
            this.Comment = "";
            this.Note = "";
            this.Mark = "";
            this.ComponentID = "";
            this.PageID = "";
            this.Link_PageID = "";
            this.Link_ComponentID = "";
            this.Link_InterfaceID = "";
        }
        /// <summary>
        /// Restores an interface from an element written by XSave. Every attribute read before the
        /// Subnetmask check must be present, because XElement.Attribute returns null for a missing
        /// one and reading Value on it throws a NullReferenceException.
        /// </summary>
        public Interface(XElement _xElement)
        {
            // The saved InterfaceID is reused, not regenerated, so the identifier survives a save
            // and reload.
            this.InterfaceID = _xElement.Attribute("InterfaceID").Value;
            this.Key = _xElement.Attribute("Key").Value;
            this.Counter = _xElement.Attribute("Counter").Value;
            this.Type = _xElement.Attribute("Type").Value;
            this.Alias = _xElement.Attribute("Alias").Value;
            this.Protocol = _xElement.Attribute("Protocol").Value;
            this.Address = _xElement.Attribute("Address").Value;
            this.HardwareAddress = _xElement.Attribute("HardwareAddress").Value;
            this.Ports = _xElement.Attribute("Ports").Value;
            this.Options = _xElement.Attribute("Options").Value;
            this.Tag = _xElement.Attribute("Tag").Value;
            this.Group = _xElement.Attribute("Group").Value;
            this.Login = _xElement.Attribute("Login").Value;
            this.Comment = _xElement.Attribute("Comment").Value;
            this.Note = _xElement.Attribute("Note").Value;
            this.Mark = _xElement.Attribute("Mark").Value;
            this.ComponentID = _xElement.Attribute("ComponentID").Value;
            this.PageID = _xElement.Attribute("PageID").Value;


            // The four network fields default to empty, so an element without them still leaves no
            // null value for XSave.
            this.Subnetmask = "";
            this.Domainnamesystem_1 = "";
            this.Domainnamesystem_2 = "";
            this.Gateway = "";
            // Subnetmask decides for all four network attributes. When it exists, Gateway,
            // Domainnamesystem1 and Domainnamesystem2 must exist too, or reading them throws. When
            // it is absent, all four stay empty.
            if (_xElement.Attribute("Subnetmask") != null)
            {
                this.Subnetmask = _xElement.Attribute("Subnetmask").Value;
                this.Gateway = _xElement.Attribute("Gateway").Value;
                this.Domainnamesystem_1 = _xElement.Attribute("Domainnamesystem1").Value;
                this.Domainnamesystem_2 = _xElement.Attribute("Domainnamesystem2").Value;
            }
        }



        /// <summary>
        /// Builds an Interface element with one attribute per stored property. The DNS attributes
        /// are named Domainnamesystem1 and Domainnamesystem2 without the underscore, matching what
        /// the XElement constructor reads. Any property holding null makes the XAttribute
        /// constructor throw.
        /// </summary>
        public XElement XSave()
        {
            XElement _element = new XElement("Interface");
            _element.Add(new XAttribute("PageID", this.PageID));
            _element.Add(new XAttribute("ComponentID", this.ComponentID));
            _element.Add(new XAttribute("InterfaceID", this.InterfaceID));
            _element.Add(new XAttribute("Key", this.Key));
            _element.Add(new XAttribute("Counter", this.Counter));
            _element.Add(new XAttribute("Type", this.Type));
            _element.Add(new XAttribute("Alias", this.Alias));
            _element.Add(new XAttribute("Protocol", this.Protocol));
            _element.Add(new XAttribute("Address", this.Address));
            _element.Add(new XAttribute("Gateway", this.Gateway));
            _element.Add(new XAttribute("Subnetmask", this.Subnetmask));
            _element.Add(new XAttribute("Domainnamesystem1", this.Domainnamesystem_1));
            _element.Add(new XAttribute("Domainnamesystem2", this.Domainnamesystem_2));
            _element.Add(new XAttribute("HardwareAddress", this.HardwareAddress));
            _element.Add(new XAttribute("Ports", this.Ports));
            _element.Add(new XAttribute("Options", this.Options));
            _element.Add(new XAttribute("Tag", this.Tag));
            _element.Add(new XAttribute("Group", this.Group));
            _element.Add(new XAttribute("Login", this.Login));
            _element.Add(new XAttribute("Comment", this.Comment));
            _element.Add(new XAttribute("Note", this.Note));
            _element.Add(new XAttribute("Mark", this.Mark));
            // The Link_ attributes are always written empty, whatever the Link_ properties hold,
            // and the XElement constructor does not read them back.
            _element.Add(new XAttribute("Link_PageID", ""));
            _element.Add(new XAttribute("Link_ComponentID", ""));
            _element.Add(new XAttribute("Link_InterfaceID", ""));

            return _element;
        }

        /// <summary>
        /// Copies 18 interface properties into a new RefInterface under that type's names, for
        /// example Address to InterfaceIp, Gateway to InterfaceGw and HardwareAddress to
        /// InterfaceMac. Tag, PageID, ComponentID, InterfaceID and the Link_ properties are not
        /// carried over.
        /// </summary>
        public RefInterface RefSave()
        {
            RefInterface _refinterface = new RefInterface()
            {
                InterfaceKey = this.Key,
                InterfaceCounter = this.Counter,
                InterfaceType = this.Type,
                InterfaceAlias = this.Alias,
                InterfaceProtocol = this.Protocol,
                InterfaceIp = this.Address,
                InterfaceGw = this.Gateway,
                InterfaceSub = this.Subnetmask,
                InterfaceDns1 = this.Domainnamesystem_1,
                InterfaceDns2 = this.Domainnamesystem_2,
                InterfaceMac = this.HardwareAddress,
                InterfacePort = this.Ports,
                InterfaceOption = this.Options,
                InterfaceGroup = this.Group,
                InterfaceLogin = this.Login,
                InterfaceComment = this.Comment,
                InterfaceNote = this.Note,
                InterfaceMark = this.Mark
            };
            return _refinterface;
        }










        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Protected helper that every notifying setter calls. The null-conditional invoke makes it
        /// a no-op while no handler is subscribed.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

}
