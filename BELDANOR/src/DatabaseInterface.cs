/*
 * Holds one interface record as plain string properties and converts it between three forms: an
 * XML "interface" element, an Interface object and an ExcelInterface object. Each form has a
 * constructor that builds a DatabaseInterface from it and a method that builds it back (XSave,
 * DefaultSave, ExcelSave), so records pass through this class when moving from one form to
 * another. Page placement is not kept across these steps: every constructor leaves PageID empty,
 * and DefaultSave and ExcelSave take the page ID as an argument instead. The Link_ fields and
 * ReferenceID are never taken from any source in any conversion.
 */
using System;
using System.IO.Compression;
using System.Windows.Controls;
using System.Xml.Linq;
using BELDANOR.Classes;
using Spire.Xls;

namespace BELDANOR
{
    /// <summary>
    /// Properties have public setters and no checks; every constructor assigns all of them except
    /// the XML one, which leaves Link_PageID, Link_ComponentID, Link_InterfaceID and ReferenceID
    /// null.
    /// </summary>
    public class DatabaseInterface
    {

        /// <summary>
        /// Not stored in XML and set empty by every constructor; the page a record belongs to is
        /// supplied as the argument of DefaultSave or ExcelSave.
        /// </summary>
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string InterfaceID { get; set; }
        public string ReferenceID { get; set; }
        /// <summary>
        /// The Link_ fields are set empty or left unset on every way in, and neither XSave nor
        /// ExcelSave writes them, so values a caller stores here do not survive a round trip.
        /// </summary>
        public string Link_PageID { get; set; }
        public string Link_ComponentID { get; set; }
        public string Link_InterfaceID { get; set; }
        public string Key { get; set; }
        public string Counter { get; set; }
        public string Type { get; set; }
        public string Alias { get; set; }
        public string Group { get; set; }
        public string Protocol { get; set; }
        public string Address { get; set; }
        public string Gateway { get; set; }
        public string Subnetmask { get; set; }
        public string Domainnamesystem_1 { get; set; }
        public string Domainnamesystem_2 { get; set; }
        public string Ports { get; set; }
        public string Tag { get; set; }
        public string Options { get; set; }
        public string HardwareAddress { get; set; }
        public string Login { get; set; }
        public string Note { get; set; }
        public string Comment { get; set; }
        public string Mark { get; set; }
        public DatabaseInterface()
        {
            // A fresh GUID string, 32 hex digits in 8-4-4-4-12 groups with hyphens, gives each new
            // record its own ID.
            InterfaceID = Guid.NewGuid().ToString();
            Key = "ETH";
            // Counter starts as the literal "?" rather than empty, and every conversion copies it
            // unchanged.
            Counter = "?";
            // All remaining fields start as empty strings rather than null; this matters because
            // XSave passes each one to the XAttribute constructor, which throws
            // ArgumentNullException for a null value.
            Type = "";
            Protocol = "";
            Alias = "";
            Address = "";
            HardwareAddress = "";
            Subnetmask = "";
            Domainnamesystem_1 = "";
            Domainnamesystem_2 = "";
            Gateway = "";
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
            Link_PageID = "";
            Link_ComponentID = "";
            Link_InterfaceID = "";
            ReferenceID = "";
        }
        /// <summary>
        /// XElement.Attribute returns null for a missing attribute, so reading .Value throws
        /// NullReferenceException; every attribute named below must be present, even if empty.
        /// Output of XSave always meets this, because XSave writes each of these names.
        /// </summary>
        public DatabaseInterface(XElement _xElement)
        {
            InterfaceID = _xElement.Attribute("id").Value;
            Key = _xElement.Attribute("key").Value;
            Counter = _xElement.Attribute("counter").Value;
            Type = _xElement.Attribute("type").Value;
            Alias = _xElement.Attribute("alias").Value;
            Protocol = _xElement.Attribute("protocol").Value;
            Address = _xElement.Attribute("address").Value;
            HardwareAddress = _xElement.Attribute("hardwareaddress").Value;
            Ports = _xElement.Attribute("ports").Value;
            Options = _xElement.Attribute("options").Value;
            Tag = _xElement.Attribute("tag").Value;
            Group = _xElement.Attribute("group").Value;
            Login = _xElement.Attribute("login").Value;
            Comment = _xElement.Attribute("comment").Value;
            Note = _xElement.Attribute("note").Value;
            Mark = _xElement.Attribute("mark").Value;
            ComponentID = _xElement.Attribute("component").Value;
            // The element holds no page ID, so PageID is set empty; the Link_ fields and
            // ReferenceID are not assigned here and stay null.
            PageID = "";
            Subnetmask = _xElement.Attribute("subnetmask").Value;
            Gateway = _xElement.Attribute("gateway").Value;
            Domainnamesystem_1 = _xElement.Attribute("domainnamesystem1").Value;
            Domainnamesystem_2 = _xElement.Attribute("domainnamesystem2").Value;
        }
        /// <summary>
        /// Writes one attribute per stored field, and feeding the result back to the XElement
        /// constructor restores those same values. "macro" and "reference" are always written empty
        /// and are not read back, while PageID, ReferenceID and the Link_ fields are not written at
        /// all. A null property makes XAttribute throw.
        /// </summary>
        public XElement XSave()
        {
            XElement _xinterface = new XElement("interface");
            _xinterface.Add(new XAttribute("id", InterfaceID));
            _xinterface.Add(new XAttribute("component", ComponentID));
            _xinterface.Add(new XAttribute("macro", ""));
            _xinterface.Add(new XAttribute("reference", ""));
            _xinterface.Add(new XAttribute("key", Key));
            _xinterface.Add(new XAttribute("counter", Counter));
            _xinterface.Add(new XAttribute("type", Type));
            _xinterface.Add(new XAttribute("alias", Alias));
            _xinterface.Add(new XAttribute("protocol", Protocol));
            _xinterface.Add(new XAttribute("address", Address));
            _xinterface.Add(new XAttribute("gateway", Gateway));
            _xinterface.Add(new XAttribute("subnetmask", Subnetmask));
            _xinterface.Add(new XAttribute("domainnamesystem1", Domainnamesystem_1));
            _xinterface.Add(new XAttribute("domainnamesystem2", Domainnamesystem_2));
            _xinterface.Add(new XAttribute("hardwareaddress", HardwareAddress));
            _xinterface.Add(new XAttribute("ports", Ports));
            _xinterface.Add(new XAttribute("options", Options));
            _xinterface.Add(new XAttribute("tag", Tag));
            _xinterface.Add(new XAttribute("group", Group));
            _xinterface.Add(new XAttribute("login", Login));
            _xinterface.Add(new XAttribute("comment", Comment));
            _xinterface.Add(new XAttribute("note", Note));
            _xinterface.Add(new XAttribute("mark", Mark));
            return _xinterface;
        }
        /// <summary>
        /// Copies the descriptive fields and ComponentID from the Interface, but does not read its
        /// PageID or Link_ fields; those, along with ReferenceID, are set empty here, so the
        /// source's page assignment and links are dropped.
        /// </summary>
        public DatabaseInterface(Interface _interface)
        {
            InterfaceID = _interface.InterfaceID;
            Key = _interface.Key;
            Counter = _interface.Counter;
            Type = _interface.Type;
            Protocol = _interface.Protocol;
            Alias = _interface.Alias;
            Address = _interface.Address;
            HardwareAddress = _interface.HardwareAddress;
            Subnetmask = _interface.Subnetmask;
            Domainnamesystem_1 = _interface.Domainnamesystem_1;
            Domainnamesystem_2 = _interface.Domainnamesystem_2;
            Gateway = _interface.Gateway;
            Ports = _interface.Ports;
            Options = _interface.Options;
            Tag = _interface.Tag;
            Login = _interface.Login;
            Group = _interface.Group;
            Comment = _interface.Comment;
            Note = _interface.Note;
            Mark = _interface.Mark;
            ComponentID = _interface.ComponentID;
            PageID = "";
            Link_PageID = "";
            Link_ComponentID = "";
            Link_InterfaceID = "";
            ReferenceID = "";
        }
        /// <summary>
        /// The PageID parameter hides the property of the same name, so the returned Interface gets
        /// the caller's page ID and this object's PageID is ignored. For example, DefaultSave("P1")
        /// on a record whose PageID is "" yields an Interface with PageID "P1". The Link_ fields on
        /// the result are set empty.
        /// </summary>
        public Interface DefaultSave(string PageID)
        {
            return new Interface()
            {
                // Custom params
                InterfaceID = InterfaceID,
                Key = Key,
                Counter = Counter,
                Type = Type,
                Protocol = Protocol,
                Alias = Alias,
                Address = Address,
                HardwareAddress = HardwareAddress,
                Subnetmask = Subnetmask,
                Domainnamesystem_1 = Domainnamesystem_1,
                Domainnamesystem_2 = Domainnamesystem_2,
                Gateway = Gateway,
                Ports = Ports,
                Options = Options,
                Tag = Tag,
                Login = Login,
                Group = Group,
                Comment = Comment,
                Note = Note,
                Mark = Mark,
                ComponentID = ComponentID,
                PageID = PageID,

                Link_PageID = "",
                Link_ComponentID = "",
                Link_InterfaceID = ""

            };
        }
        /// <summary>
        /// Same copy as the Interface constructor, with an ExcelInterface as the source; page, link
        /// and reference fields are again set empty rather than taken from the source.
        /// </summary>
        public DatabaseInterface(ExcelInterface _interface)
        {
            InterfaceID = _interface.InterfaceID;
            Key = _interface.Key;
            Counter = _interface.Counter;
            Type = _interface.Type;
            Protocol = _interface.Protocol;
            Alias = _interface.Alias;
            Address = _interface.Address;
            HardwareAddress = _interface.HardwareAddress;
            Subnetmask = _interface.Subnetmask;
            Domainnamesystem_1 = _interface.Domainnamesystem_1;
            Domainnamesystem_2 = _interface.Domainnamesystem_2;
            Gateway = _interface.Gateway;
            Ports = _interface.Ports;
            Options = _interface.Options;
            Tag = _interface.Tag;
            Login = _interface.Login;
            Group = _interface.Group;
            Comment = _interface.Comment;
            Note = _interface.Note;
            Mark = _interface.Mark;
            ComponentID = _interface.ComponentID;
            PageID = "";
            Link_PageID = "";
            Link_ComponentID = "";
            Link_InterfaceID = "";
            ReferenceID = "";
        }
        /// <summary>
        /// As in DefaultSave, the PageID parameter hides the property and is the value placed on
        /// the result. Unlike DefaultSave, this method assigns no Link_ values and no ReferenceID.
        /// </summary>
        public ExcelInterface ExcelSave(string PageID)
        {
            return new ExcelInterface()
            {

                PageID = PageID,
                ComponentID = ComponentID,
                InterfaceID = InterfaceID,
                Key = Key,
                Counter = Counter,
                Type = Type,
                Alias = Alias,
                Group = Group,
                Protocol = Protocol,
                Address = Address,
                HardwareAddress = HardwareAddress,
                Ports = Ports,
                Tag = Tag,
                Options = Options,
                Login = Login,
                Note = Note,
                Comment = Comment,
                Mark = Mark,
                Gateway = Gateway,
                Domainnamesystem_1 = Domainnamesystem_1,
                Domainnamesystem_2 = Domainnamesystem_2,
                Subnetmask = Subnetmask,
            };
        }
    }
}
