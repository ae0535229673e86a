/*
 * Holds one component's fields, mostly strings plus a BusDevice flag, and converts them between
 * four forms: a "component" XML element, a Classes.Component, an ExcelComponent and this object.
 * Each constructor fills the properties from one source, and each save method builds the matching
 * target, so a component can be read from XML, passed to the other models and written back. The
 * XElement constructor and XSave use the same attribute name for every field they share, so an
 * element produced by XSave can be read back. No source constructor takes PageID from its source;
 * the Component and ExcelComponent save methods receive it as an argument instead.
 */
using BELDANOR.Classes;
using System.Xml.Linq;

namespace BELDANOR
{
    public class DatabaseComponent
    {
        /// <summary>
        /// Every constructor sets this to the empty string, and DefaultSave and ExcelSave use their
        /// own PageID argument instead of it, so it only holds a page if a caller assigns one.
        /// </summary>
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string MakroID { get; set; }
        public string Key { get; set; }
        public string Counter { get; set; }
        public string Function { get; set; }
        public string Installation { get; set; }
        public string TechnicalSpecification { get; set; }
        public string Level { get; set; }
        public string Room { get; set; }
        public string Segment { get; set; }
        public string Engraved { get; set; }
        /// <summary>
        /// Only the parameterless constructor assigns this, and no conversion reads or writes it;
        /// XSave emits an empty medium_key regardless of this value.
        /// </summary>
        public string Medium { get; set; }
        public string FunctionPlace { get; set; }
        public string Mark { get; set; }
        public string Symbol { get; set; }
        public string Local_System_Key { get; set; }
        public string Local_System_Description { get; set; }
        public string Local_System_Name { get; set; }
        /// <summary>
        /// Stored in XML as the text "true" or "false"; the XElement constructor describes how any
        /// other text is read.
        /// </summary>
        public bool BusDevice { get; set; }
        public string BusAddress { get; set; }
        /// <summary>
        /// RevitID and RevitHistory are assigned only by the parameterless constructor and take no
        /// part in any conversion, so every conversion drops them.
        /// </summary>
        public string RevitID { get; set; }
        public string RevitHistory { get; set; }

        /// <summary>
        /// Starts every property as an empty string and BusDevice as false, so a new component can
        /// go straight to XSave without null attribute values.
        /// </summary>
        public DatabaseComponent()
        {
            PageID = "";
            ComponentID = "";
            MakroID = "";
            Key = "";
            Counter = "";
            Function = "";
            Installation = "";
            TechnicalSpecification = "";
            Level = "";
            Room = "";
            Segment = "";
            FunctionPlace = "";
            Engraved = "";
            Medium = "";
            Mark = "";
            Local_System_Key = "";
            Local_System_Description = "";
            Local_System_Name = "";
            BusDevice = false;
            BusAddress = "";
            Symbol = "";
            RevitID = "";
            RevitHistory = "";
        }
        /// <summary>
        /// Every attribute read here must be present, because XElement.Attribute returns null for a
        /// missing one and .Value on that null throws NullReferenceException. Medium, RevitID and
        /// RevitHistory are not assigned and stay null.
        /// </summary>
        public DatabaseComponent(XElement _xElement)
        {
            PageID = "";
            ComponentID = _xElement.Attribute("id").Value;
            MakroID = _xElement.Attribute("macro").Value;
            Key = _xElement.Attribute("key").Value;
            Counter = _xElement.Attribute("counter").Value;
            Function = _xElement.Attribute("function").Value;
            Installation = _xElement.Attribute("installation_key").Value;
            TechnicalSpecification = _xElement.Attribute("technical").Value;
            Level = _xElement.Attribute("level").Value;
            Room = _xElement.Attribute("room").Value;
            Segment = _xElement.Attribute("segment").Value;
            Engraved = _xElement.Attribute("engraved").Value;
            FunctionPlace = _xElement.Attribute("functionplace_key").Value;
            Symbol = _xElement.Attribute("symbol").Value;
            Local_System_Key = _xElement.Attribute("system_key").Value;
            Local_System_Description = _xElement.Attribute("system_description").Value;
            Local_System_Name = _xElement.Attribute("system_name").Value;
            Mark = _xElement.Attribute("mark").Value;
            // Only the exact lowercase text "true" sets the flag; "True", "1" or "yes" all give
            // false.
            BusDevice = _xElement.Attribute("busdevice").Value == "true" ? true : false;
            BusAddress = _xElement.Attribute("busaddress").Value;
        }
        /// <summary>
        /// Builds a "component" element whose attribute names match those read by the XElement
        /// constructor, so the result loads again. PageID, Medium, RevitID and RevitHistory are not
        /// written.
        /// </summary>
        public XElement XSave()
        {
            XElement vResult = new XElement("component");
            vResult.Add(new XAttribute("id", ComponentID));
            vResult.Add(new XAttribute("macro", MakroID));
            vResult.Add(new XAttribute("key", Key));
            vResult.Add(new XAttribute("counter", Counter));
            vResult.Add(new XAttribute("function", Function));
            vResult.Add(new XAttribute("technical", TechnicalSpecification));
            vResult.Add(new XAttribute("level", Level));
            vResult.Add(new XAttribute("room", Room));
            vResult.Add(new XAttribute("segment", Segment));
            vResult.Add(new XAttribute("engraved", Engraved));
            vResult.Add(new XAttribute("symbol", Symbol));
            vResult.Add(new XAttribute("mark", Mark));
            // faktor is always "1". installation_name, functionplace_name and every medium_*,
            // assembly_* and module_* attribute below are written empty, whatever the component
            // holds.
            vResult.Add(new XAttribute("faktor", "1"));
            vResult.Add(new XAttribute("installation_key", Installation));
            vResult.Add(new XAttribute("installation_name", ""));
            vResult.Add(new XAttribute("functionplace_key", FunctionPlace));
            vResult.Add(new XAttribute("functionplace_name", ""));
            vResult.Add(new XAttribute("medium_key", ""));
            vResult.Add(new XAttribute("medium_name", ""));
            vResult.Add(new XAttribute("assembly_key", ""));
            vResult.Add(new XAttribute("assembly_name", ""));
            vResult.Add(new XAttribute("module_key", ""));
            vResult.Add(new XAttribute("module_name", ""));
            vResult.Add(new XAttribute("module_macro", ""));
            // Written as lowercase "true" or "false", the exact form the XElement constructor
            // turns back into true.
            vResult.Add(new XAttribute("busdevice", BusDevice ? "true" : "false"));
            vResult.Add(new XAttribute("busaddress", BusAddress));
            // Each asp_* attribute is the literal "%", independent of any property of this object.
            vResult.Add(new XAttribute("asp_key", "%"));
            vResult.Add(new XAttribute("asp_name", "%"));
            vResult.Add(new XAttribute("asp_description", "%"));
            vResult.Add(new XAttribute("asp_cpu_key", "%"));
            vResult.Add(new XAttribute("asp_cpu_name", "%"));
            vResult.Add(new XAttribute("asp_property_key", "%"));
            vResult.Add(new XAttribute("asp_property_name", "%"));
            vResult.Add(new XAttribute("asp_building_key", "%"));
            vResult.Add(new XAttribute("asp_building_name", "%"));
            vResult.Add(new XAttribute("asp_installation_key", "%"));
            vResult.Add(new XAttribute("asp_installation_name", "%"));
            vResult.Add(new XAttribute("system_key", Local_System_Key));
            vResult.Add(new XAttribute("system_name", Local_System_Name));
            vResult.Add(new XAttribute("system_description", Local_System_Description));
            // Like the asp_* group, the system installation, group and type attributes are fixed
            // at "%", while system_template and system_macro are empty.
            vResult.Add(new XAttribute("system_installation_key", "%"));
            vResult.Add(new XAttribute("system_installation_name", "%"));
            vResult.Add(new XAttribute("system_group_key", "%"));
            vResult.Add(new XAttribute("system_group_name", "%"));
            vResult.Add(new XAttribute("system_type_key", "%"));
            vResult.Add(new XAttribute("system_type_name", "%"));
            vResult.Add(new XAttribute("system_template", ""));
            vResult.Add(new XAttribute("system_macro", ""));
            return vResult;
        }

        /// <summary>
        /// Copies the shared fields from a Classes.Component. PageID is reset to empty rather than
        /// copied, and Medium, RevitID and RevitHistory are not assigned and stay null.
        /// </summary>
        public DatabaseComponent(Classes.Component component)
        {
            PageID = "";
            ComponentID = component.ComponentID;
            MakroID = component.MakroID;
            Key = component.Key;
            Counter = component.Counter;
            Function = component.Function;
            Installation = component.Installation;
            TechnicalSpecification = component.TechnicalSpecification;
            Level = component.Level;
            Room = component.Room;
            Segment = component.Segment;
            Engraved = component.Engraved;
            FunctionPlace = component.FunctionPlace;
            Symbol = component.Symbol;
            Local_System_Key = component.Local_System_Key;
            Local_System_Description = component.Local_System_Description;
            Local_System_Name = component.Local_System_Name;
            Mark = component.Mark;
            BusDevice = component.BusDevice;
            BusAddress = component.BusAddress;
        }
        /// <summary>
        /// The parameter PageID hides the property of the same name, so the new Component gets the
        /// argument, not this object's PageID. Medium, RevitID and RevitHistory are not passed on.
        /// </summary>
        public Component DefaultSave(string PageID)
        {
            return new Component()
            {
                PageID = PageID,
                ComponentID = ComponentID,
                MakroID = MakroID,
                Key = Key,
                Counter = Counter,
                Function = Function,
                Installation = Installation,
                TechnicalSpecification = TechnicalSpecification,
                Engraved = Engraved,
                Level = Level,
                Room = Room,
                Segment = Segment,
                Local_System_Key = Local_System_Key,
                Local_System_Name = Local_System_Name,
                Local_System_Description = Local_System_Description,
                Mark = Mark,
                Symbol = Symbol,
                FunctionPlace = FunctionPlace,
                BusDevice = BusDevice,
                BusAddress = BusAddress
            };
        }

        /// <summary>
        /// Same field mapping as the Classes.Component constructor, but taken from an
        /// ExcelComponent; PageID again starts empty.
        /// </summary>
        public DatabaseComponent(ExcelComponent component)
        {
            PageID = "";
            ComponentID = component.ComponentID;
            MakroID = component.MakroID;
            Key = component.Key;
            Counter = component.Counter;
            Function = component.Function;
            Installation = component.Installation;
            TechnicalSpecification = component.TechnicalSpecification;
            Level = component.Level;
            Room = component.Room;
            Segment = component.Segment;
            Engraved = component.Engraved;
            FunctionPlace = component.FunctionPlace;
            Symbol = component.Symbol;
            Local_System_Key = component.Local_System_Key;
            Local_System_Description = component.Local_System_Description;
            Local_System_Name = component.Local_System_Name;
            Mark = component.Mark;
            BusDevice = component.BusDevice;
            BusAddress = component.BusAddress;
        }
        /// <summary>
        /// As in DefaultSave, the PageID argument, not the property, goes into the result. This
        /// method and the ExcelComponent constructor handle the same set of fields, so a conversion
        /// there and back keeps them.
        /// </summary>
        public ExcelComponent ExcelSave(string PageID)
        {
            return new ExcelComponent()
            {
                PageID = PageID,
                ComponentID = ComponentID,
                MakroID = MakroID,
                Key = Key,
                Counter = Counter,
                Function = Function,
                Installation = Installation,
                TechnicalSpecification = TechnicalSpecification,
                Engraved = Engraved,
                Level = Level,
                Room = Room,
                Segment = Segment,
                Local_System_Key = Local_System_Key,
                Local_System_Name = Local_System_Name,
                Local_System_Description = Local_System_Description,
                BusDevice = BusDevice,
                BusAddress = BusAddress,
                Mark = Mark,
                Symbol = Symbol,
                FunctionPlace = FunctionPlace
            };
        }
    }
}
