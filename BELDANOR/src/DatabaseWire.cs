/*
 * Holds one wire record and converts it between an XML "wire" element, a Wire object and an
 * ExcelWire object. Each form has a constructor that builds a DatabaseWire from it and a method
 * that builds it back (XSave, DefaultSave, ExcelSave), so records pass through this class when
 * moving between forms. Every field, MakroID included, survives each round trip except PageID and
 * ReferenceID. Each constructor leaves PageID empty, and the page is supplied again as the
 * argument of DefaultSave or ExcelSave.
 */
using System;
using System.IO.Compression;
using System.Windows.Controls;
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR
{
    /// <summary>
    /// All properties are strings except Consumer, a bool that appears in XML as the text "true" or
    /// "false".
    /// </summary>
    public class DatabaseWire
    {
        /// <summary>
        /// Set empty by every constructor; the page is supplied again only as the argument of
        /// DefaultSave or ExcelSave.
        /// </summary>
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string WireID { get; set; }
        /// <summary>
        /// ReferenceID is never copied from any source. The default, Wire and ExcelWire
        /// constructors set it empty, the XML constructor leaves it null, and XSave always writes
        /// "reference" as empty.
        /// </summary>
        public string ReferenceID { get; set; }
        public string Key { get; set; }
        public string Counter { get; set; }
        public string Startpoint { get; set; }
        public string Startpoint_ID { get; set; }
        public string Function { get; set; }
        public bool Consumer { get; set; }
        public string Type { get; set; }
        public string Gauge { get; set; }
        public string Voltage { get; set; }
        public string Current { get; set; }
        public string Power { get; set; }
        public string Mark { get; set; }
        public string Distance { get; set; }
        public string ConnectionPoints { get; set; }
        public string Note { get; set; }
        public string Comment { get; set; }
        public string MakroID { get; set; }
        public DatabaseWire()
        {
            // A new wire gets a fresh GUID as WireID, Key "W", and the literal "?" for both
            // Counter and Startpoint. Every other string starts empty, so XSave can run on a fresh
            // object without XAttribute throwing on a null value.
            WireID = Guid.NewGuid().ToString();
            Key = "W";
            Counter = "?";
            Function = "";
            Startpoint = "?";
            Startpoint_ID = "";
            Comment = "";
            Note = "";
            Consumer = false;
            Type = "";
            Gauge = "";
            Voltage = "";
            Current = "";
            Power = "";
            Mark = "";
            Distance = "";
            ConnectionPoints = "";
            MakroID = "";
            ComponentID = "";
            ReferenceID = "";
            PageID = "";
        }
        /// <summary>
        /// All attributes read here must be present or the Value access throws, except "startpoint_id",
        /// which reads as empty when missing; "reference" is written by XSave but not read back.
        /// </summary>
        public DatabaseWire(XElement _xElement)
        {
            WireID = _xElement.Attribute("id").Value;
            ComponentID = _xElement.Attribute("component").Value;
            MakroID = _xElement.Attribute("macro").Value;
            Key = _xElement.Attribute("key").Value;
            Counter = _xElement.Attribute("counter").Value;
            Function = _xElement.Attribute("function").Value;
            Startpoint = _xElement.Attribute("startpoint").Value;
            // Startpoint_ID is read from "startpoint_id", or left empty when the attribute is missing.
            Startpoint_ID = (string)_xElement.Attribute("startpoint_id") ?? "";
            Comment = _xElement.Attribute("comment").Value;
            Note = _xElement.Attribute("note").Value;
            // Only the exact lowercase text "true" sets Consumer; "True", "1" or an empty value
            // all read as false. This matches XSave, which writes "true" or "false".
            Consumer = _xElement.Attribute("consumer").Value == "true" ? true : false;
            Type = _xElement.Attribute("type").Value;
            Gauge = _xElement.Attribute("gauge").Value;
            Voltage = _xElement.Attribute("voltage").Value;
            Current = _xElement.Attribute("current").Value;
            Power = _xElement.Attribute("power").Value;
            Mark = _xElement.Attribute("mark").Value;
            Distance = _xElement.Attribute("distance").Value;
            ConnectionPoints = _xElement.Attribute("connectionpoints").Value;
            // PageID is set empty because the element carries none; ReferenceID is not assigned
            // here and stays null.
            PageID = "";
        }
        /// <summary>
        /// Writes a "wire" element that the XElement constructor reads back field for field,
        /// "startpoint_id" included. Attribute order does not matter, because the reader looks
        /// attributes up by name. "reference" is always empty. A null string property makes
        /// XAttribute throw ArgumentNullException.
        /// </summary>
        public XElement XSave()
        {
            XElement _xwire = new XElement("wire");
            _xwire.Add(new XAttribute("id", WireID));
            _xwire.Add(new XAttribute("component", ComponentID));
            _xwire.Add(new XAttribute("macro", MakroID));
            _xwire.Add(new XAttribute("reference", ""));
            _xwire.Add(new XAttribute("key", Key));
            _xwire.Add(new XAttribute("counter", Counter));
            _xwire.Add(new XAttribute("function", Function));
            _xwire.Add(new XAttribute("startpoint", Startpoint));
            _xwire.Add(new XAttribute("startpoint_id", Startpoint_ID));
            _xwire.Add(new XAttribute("comment", Comment));
            _xwire.Add(new XAttribute("note", Note));
            _xwire.Add(new XAttribute("consumer", Consumer ? "true" : "false"));
            _xwire.Add(new XAttribute("type", Type));
            _xwire.Add(new XAttribute("gauge", Gauge));
            _xwire.Add(new XAttribute("voltage", Voltage));
            _xwire.Add(new XAttribute("power", Power));
            _xwire.Add(new XAttribute("current", Current));
            _xwire.Add(new XAttribute("mark", Mark));
            _xwire.Add(new XAttribute("distance", Distance));
            _xwire.Add(new XAttribute("connectionpoints", ConnectionPoints));

            return _xwire;
        }
        public DatabaseWire(Wire wire)
        {
            // Backlink params
            ComponentID = wire.ComponentID;
            // ReferenceID and PageID are set empty rather than copied, so the Wire's page
            // placement is dropped and must be given again through DefaultSave or ExcelSave.
            ReferenceID = "";
            PageID = "";
            // Custom params
            WireID = wire.WireID;
            MakroID = wire.MakroID;
            Key = wire.Key;
            Counter = wire.Counter;
            Function = wire.Function;
            Startpoint = wire.Startpoint;
            Startpoint_ID = wire.Startpoint_ID;
            Comment = wire.Comment;
            Note = wire.Note;
            Consumer = wire.Consumer;
            Type = wire.Type;
            Gauge = wire.Gauge;
            Voltage = wire.Voltage;
            Current = wire.Current;
            Power = wire.Power;
            Mark = wire.Mark;
            Distance = wire.Distance;
            ConnectionPoints = wire.ConnectionPoints;
        }
        /// <summary>
        /// PageID here is the parameter, which hides the property, so the returned Wire goes on the
        /// caller's page. For example, DefaultSave("P2") gives PageID "P2" whatever this.PageID
        /// holds. ReferenceID is not passed on.
        /// </summary>
        public Wire DefaultSave(string PageID)
        {
            return new Wire()
            {
                // Custom params
                WireID = WireID,
                Key = Key,
                Counter = Counter,
                Function = Function,
                Startpoint = Startpoint,
                Startpoint_ID = Startpoint_ID,
                Comment = Comment,
                Note = Note,
                Consumer = Consumer,
                Type = Type,
                Gauge = Gauge,
                Voltage = Voltage,
                Current = Current,
                Power = Power,
                Mark = Mark,
                Distance = Distance,
                ConnectionPoints = ConnectionPoints,
                MakroID = MakroID,
                ComponentID = ComponentID,
                PageID = PageID
            };
        }

        /// <summary>
        /// Same copy as the Wire constructor, with an ExcelWire as the source; ReferenceID and
        /// PageID are again set empty.
        /// </summary>
        public DatabaseWire(ExcelWire wire)
        {
            // Backlink params
            ComponentID = wire.ComponentID;
            ReferenceID = "";
            PageID = "";
            // Custom params
            WireID = wire.WireID;
            MakroID = wire.MakroID;
            Key = wire.Key;
            Counter = wire.Counter;
            Function = wire.Function;
            Startpoint = wire.Startpoint;
            Startpoint_ID = wire.Startpoint_ID;
            Comment = wire.Comment;
            Note = wire.Note;
            Consumer = wire.Consumer;
            Type = wire.Type;
            Gauge = wire.Gauge;
            Voltage = wire.Voltage;
            Current = wire.Current;
            Power = wire.Power;
            Mark = wire.Mark;
            Distance = wire.Distance;
            ConnectionPoints = wire.ConnectionPoints;
        }
        /// <summary>
        /// Again the PageID parameter, not the property, is placed on the result; the fields copied
        /// match those of DefaultSave, MakroID included.
        /// </summary>
        public ExcelWire ExcelSave(string PageID)
        {
            return new ExcelWire()
            {
                PageID = PageID,
                ComponentID = ComponentID,
                WireID = WireID,
                MakroID = MakroID,
                Key = Key,
                Counter = Counter,
                Startpoint = Startpoint,
                Startpoint_ID = Startpoint_ID,
                Function = Function,
                Consumer = Consumer,
                Type = Type,
                Gauge = Gauge,
                Voltage = Voltage,
                Current = Current,
                Power = Power,
                Mark = Mark,
                Distance = Distance,
                ConnectionPoints = ConnectionPoints,
                Note = Note,
                Comment = Comment,
            };
        }
    }
}
