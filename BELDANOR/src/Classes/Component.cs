/*
 * Models one component record that is read from XML, written back to XML and converted into a
 * reference object. An instance is built in one of two ways: empty, with every string set to ""
 * and a fresh KeyValues, or from a Component XElement. XSave writes the stored fields back as
 * attributes of a new element, and RefSave copies them into a RefComponent. The element XSave
 * produces carries every attribute the XElement constructor reads, so a save followed by a reload
 * keeps those fields. keyValues and key_created_component take part in neither direction.
 */
using System;
using System.Xml.Linq;
using BELDANOR.QUAVOLIA.References;

namespace BELDANOR.Classes
{
    public class Component
    {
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
        public string FunctionPlace { get; set; }
        public string Mark { get; set; }
        public string Symbol { get; set; }
        public string Local_System_Key { get; set; }
        public string Local_System_Description { get; set; }
        public string Local_System_Name { get; set; }
        public bool BusDevice { get; set; }
        public string BusAddress { get; set; }
        /// <summary>
        /// Only the parameterless constructor creates this object. Loading from XML leaves it null,
        /// and neither XSave nor RefSave reads it; key_created_component is treated the same way.
        /// </summary>
        public KeyValues keyValues { get; set; }
        public string key_created_component { get; set; }

        /// <summary>
        /// Gives every string property "" and BusDevice false, so XSave can run right away without
        /// a null value reaching an XAttribute.
        /// </summary>
        public Component()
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
            Mark = "";

            Local_System_Key = "";
            Local_System_Description = "";
            Local_System_Name = "";

            BusDevice = false;
            BusAddress = "";

            Symbol = "";
            keyValues = new KeyValues();

            key_created_component = "";
        }

        /// <summary>
        /// Reads attributes by exact, case-sensitive name. Attributes read through .Value without a
        /// null check must exist: PageID through Engraved, plus the three Local_System_ ones.
        /// Attribute returns null for a missing name, and the .Value access then throws
        /// NullReferenceException. keyValues and key_created_component are not assigned here and
        /// stay null.
        /// </summary>
        public Component(XElement _xElement)
        {

            PageID = _xElement.Attribute("PageID").Value;
            ComponentID = _xElement.Attribute("ComponentID").Value;
            MakroID = _xElement.Attribute("MakroID").Value;
            Key = _xElement.Attribute("Key").Value;
            Counter = _xElement.Attribute("Counter").Value;
            Function = _xElement.Attribute("Function").Value;
            Installation = _xElement.Attribute("Installation").Value;
            TechnicalSpecification = _xElement.Attribute("TechnicalSpecification").Value;
            Level = _xElement.Attribute("Level").Value;
             Room = _xElement.Attribute("Room").Value;
            Segment = _xElement.Attribute("Segment").Value;
            Engraved = _xElement.Attribute("Engraved").Value;
            // FunctionPlace, Symbol and Mark are optional. Each starts as "" and is overwritten
            // only when its attribute is present, so elements without them still load.
            FunctionPlace = "";
            if (_xElement.Attribute("FunctionPlace") != null)
                {
                FunctionPlace = _xElement.Attribute("FunctionPlace").Value;
                }

            Symbol = "";
            if (_xElement.Attribute("Symbol") != null)
                {
                Symbol = _xElement.Attribute("Symbol").Value;
                }


            Mark = "";
            Local_System_Key = _xElement.Attribute("Local_System_Key").Value;
            Local_System_Description = _xElement.Attribute("Local_System_Description").Value;
            Local_System_Name = _xElement.Attribute("Local_System_Name").Value;
            if (_xElement.Attribute("Mark") != null){
                Mark = _xElement.Attribute("Mark").Value;
                }
            BusDevice = false;
            BusAddress = "";
            // BusAddress is read only inside this branch, so it must exist whenever BusDevice is
            // present and is ignored otherwise. Only the exact text TRUE gives true; for example,
            // BusDevice="True" or "1" loads as false.
            if (_xElement.Attribute("BusDevice") != null)
                {
                BusDevice = _xElement.Attribute("BusDevice").Value == "TRUE" ? true : false;
                BusAddress = _xElement.Attribute("BusAddress").Value;
                }
            }

        /// <summary>
        /// Builds a new element named Component with one attribute per stored field, in a fixed
        /// order, writing BusDevice as TRUE or FALSE to match what the XElement constructor parses.
        /// Each value written must be non-null, since XAttribute throws ArgumentNullException on
        /// null; both constructors give these fields non-null values. keyValues and
        /// key_created_component are not written.
        /// </summary>
        public XElement XSave()
        {
            XElement element = new XElement("Component");
            element.Add(new XAttribute("PageID", PageID));
            element.Add(new XAttribute("ComponentID", ComponentID));
            element.Add(new XAttribute("MakroID", MakroID));
            element.Add(new XAttribute("Key", Key));
            element.Add(new XAttribute("Counter", Counter));
            element.Add(new XAttribute("Function", Function));
            element.Add(new XAttribute("Installation", Installation));
            element.Add(new XAttribute("TechnicalSpecification", TechnicalSpecification));
            element.Add(new XAttribute("Level", Level));
            element.Add(new XAttribute("Room", Room));
            element.Add(new XAttribute("Segment", Segment));
            element.Add(new XAttribute("Engraved", Engraved));
            element.Add(new XAttribute("FunctionPlace", FunctionPlace));
            element.Add(new XAttribute("Symbol", Symbol));
            element.Add(new XAttribute("Mark", Mark));
            element.Add(new XAttribute("Local_System_Key", Local_System_Key));
            element.Add(new XAttribute("Local_System_Description", Local_System_Description));
            element.Add(new XAttribute("Local_System_Name", Local_System_Name));
            element.Add(new XAttribute("BusDevice", (BusDevice ? "TRUE" : "FALSE")));
            element.Add(new XAttribute("BusAddress", BusAddress));

            return element;
        }



        /// <summary>
        /// Copies the fields into a new RefComponent, sending FunctionPlace to ComponentMediumKey
        /// and the Local_System_ values to the System properties. PageID, ComponentID and MakroID
        /// are not carried over. The remaining reference fields get fixed values: sequence 0,
        /// ComponentModul false, and an empty CPU key, CPU description and module CPU.
        /// </summary>
        public RefComponent RefSave()
        {
            RefComponent refCom = new RefComponent()
                {
                ComponentSequence = 0,
                ComponentKey = Key,
                ComponentCounter = Counter,
                ComponentFunction = Function,
                ComponentInstallation = Installation,
                ComponentTechnical = TechnicalSpecification,
                ComponentLevel = Level,
                ComponentRoom = Room,
                ComponentSegment = Segment,
                ComponentEngraved = Engraved,
                ComponentMediumKey = FunctionPlace,
                ComponentSymbol = Symbol,
                ComponentMark = Mark,
                ComponentModul = false,
                ComponentModulCpu = "",
                ComponentBusDevice = BusDevice,
                ComponentBusAddress = BusAddress,

                CpuKey = "",
                CpuDescription = "",

                SystemName = Local_System_Name,
                SystemDescription = Local_System_Description,
                SystemKey = Local_System_Key,

                };

            return refCom;
        }
    }
}
