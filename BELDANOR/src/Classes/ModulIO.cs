/*
 * Holds one IO entry of a module: its page, module and IO identifiers, a name, description and
 * filter, the four flags AI, AO, BI and BO, and a link to a page, component and datapoint. Name,
 * Description, Filter and the flags raise PropertyChanged when they change, so a bound view
 * follows edits, while the identifier and link fields do not notify. An instance is built empty,
 * read from an XElement or copied from a TreeNodeMatching. XSave writes the XML that the XElement
 * constructor reads back, and RefSave turns the same data into a RefPort.
 */
using Newtonsoft.Json.Linq;
using BELDANOR.QUAVOLIA.References;
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Reflection.Metadata;
using System.Text.Json;

namespace BELDANOR.Classes
{
    public class ModulIO : INotifyPropertyChanged
    {
        public string PageID { get; set; }
        public string ModulID { get; set; }
        public string IoID { get; set; }
        private String name;
        /// <summary>
        /// Assigning the same text again raises no event, because strings compare by value here and
        /// only a real change notifies listeners.
        /// </summary>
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
        private String description;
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
        private String filter;
        public string Filter
        {
            get { return filter; }
            set
            {
                if (filter != value)
                {
                    filter = value;
                    OnPropertyChanged("Filter");
                }

            }
        }
        private Boolean aI;

        /// <summary>
        /// AI, AO, BI and BO are independent flags, and any mix is allowed, including none; when
        /// none is set, RefSave reports a bus port.
        /// </summary>
        public Boolean AI
        {
            get { return aI; }
            set
            {
                if (aI != value)
                {
                    aI = value;
                    OnPropertyChanged("AI");
                }

            }
        }
        private Boolean aO;

        public Boolean AO
        {
            get { return aO; }
            set
            {
                if (aO != value)
                {
                    aO = value;
                    OnPropertyChanged("AO");
                }
            }
        }
        private Boolean bI;

        public Boolean BI
        {
            get { return bI; }
            set
            {
                if (bI != value)
                {
                    bI = value;
                    OnPropertyChanged("BI");
                }
            }
        }
        private Boolean bO;

        public Boolean BO
        {
            get { return bO; }
            set
            {
                if (bO != value)
                {
                    bO = value;
                    OnPropertyChanged("BO");
                }
            }
        }
        //VERKNÜPFUNG
        public string Link_PageID { get; set; }
        public string Link_ComponentID { get; set; }
        public string Link_DatapointID { get; set; }
        /// <summary>
        /// Link_Temp is neither read from nor written to XML, so it lives only in memory and is
        /// cleared to empty on every XML load.
        /// </summary>
        public string Link_Temp { get; set; }

        public ModulIO()
        {
            ModulID = "";
            PageID = "";
            IoID = "";
            Name = "";
            Description = "";
            Filter = "";
            AI = false;
            AO = false;
            BI = false;
            BO = false;

            //VERKNÜPFUNG
            Link_PageID = "";
            Link_ComponentID = "";
            Link_DatapointID = "";
            Link_Temp = "";
            // Replaces the empty IoID set above with a fresh GUID string, so each new instance
            // gets its own identifier.
            IoID=Guid.NewGuid().ToString();
        }

        public ModulIO(XElement _xElement)
        {
            // Every attribute read here must exist on the element, or Attribute returns null and
            // the .Value access throws; elements written by XSave carry all of them.
            Name = _xElement.Attribute("Name").Value;
            Description = _xElement.Attribute("Description").Value;
            Filter = _xElement.Attribute("Filter").Value;
            // Only the exact text TRUE gives true; FALSE, true or any other value reads as false,
            // which matches what XSave writes.
            AI = (_xElement.Attribute("AI").Value == "TRUE" ? true : false);
            AO = (_xElement.Attribute("AO").Value == "TRUE" ? true : false);
            BI = (_xElement.Attribute("BI").Value == "TRUE" ? true : false);
            BO = (_xElement.Attribute("BO").Value == "TRUE" ? true : false);
            PageID = _xElement.Attribute("PageID").Value;
            ModulID = _xElement.Attribute("ModulID").Value;
            IoID = _xElement.Attribute("IoID").Value;
            //VERKNÜPFUNG
            Link_PageID = _xElement.Attribute("Link_PageID").Value;
            Link_ComponentID = _xElement.Attribute("Link_ComponentID").Value;
            Link_DatapointID = _xElement.Attribute("Link_DatapointID").Value;
            Link_Temp = "";
        }

        /// <summary>
        /// Funktion zum XELEMENT Abspeichern der Daten
        /// </summary>
        public XElement XSave()
        {
            // Writes every field except Link_Temp as attributes of a ModulIO element, with flags
            // as TRUE or FALSE; the XElement constructor looks them up by name, so attribute order
            // does not matter.
            XElement xe = new XElement("ModulIO");
            xe.Add(new XAttribute("PageID", PageID));
            xe.Add(new XAttribute("ModulID", ModulID));
            xe.Add(new XAttribute("IoID", IoID));
            xe.Add(new XAttribute("Name", Name));
            xe.Add(new XAttribute("Description", Description));
            xe.Add(new XAttribute("Filter", Filter));
            xe.Add(new XAttribute("AI", (AI ? "TRUE" : "FALSE")));
            xe.Add(new XAttribute("AO", (AO ? "TRUE" : "FALSE")));
            xe.Add(new XAttribute("BI", (BI ? "TRUE" : "FALSE")));
            xe.Add(new XAttribute("BO", (BO ? "TRUE" : "FALSE")));
            //VERKNÜPFUNG
            xe.Add(new XAttribute("Link_PageID", Link_PageID));
            xe.Add(new XAttribute("Link_ComponentID", Link_ComponentID));
            xe.Add(new XAttribute("Link_DatapointID", Link_DatapointID));
            return xe;
        }

        public RefPort RefSave()
        {
            
            RefPort refModulIO = new RefPort();
            refModulIO.PortName = Name;
            refModulIO.PortDescription = Description;
            refModulIO.PortFilter = Filter;
            refModulIO.PortBi = BI;
            refModulIO.PortBo = BO;
            refModulIO.PortAi = AI;
            refModulIO.PortAo = AO;

            refModulIO.PortOption = "";

            // A port with no flag set counts as a bus: AI, AO, BI and BO all false gives PortBus
            // true, while setting only BO gives false.
            if (BI == false && BO == false && AI == false && AO == false)
            {
                refModulIO.PortBus = true;
            }
            else
            {
                refModulIO.PortBus =false;
            }


            return refModulIO;
        }



        /// <summary>
        /// Construktor, zur Umwandlung einer TreeNoteMatching_IO in ModulIO
        /// </summary>
        /// <param name="_modul_IO"></param>
        public ModulIO(TreeNodeMatching _modul_IO)
        {
            // PageID and ModulID are left empty, and IoID and the link IDs are taken over from the
            // node; Link_Temp is not assigned here, so it stays null.
            PageID = "";
            ModulID = "";
            IoID = _modul_IO.IO_ID;
            Name = _modul_IO.IO_Name;
            Description = _modul_IO.IO_Description;
            Filter = _modul_IO.IO_Filter;
            AI = _modul_IO.IO_AI;
            AO = _modul_IO.IO_AO;
            BI = _modul_IO.IO_BI;
            BO = _modul_IO.IO_BO;

            Link_PageID = _modul_IO.IO_Link_Page_ID;
            Link_ComponentID = _modul_IO.IO_Link_Component_ID;
            Link_DatapointID = _modul_IO.IO_Link_Datapoint_ID;
        }
         

        /// <summary>
        /// Raised by the notifying setters with the property's name; assignments made inside
        /// constructors reach no subscribers.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call skips raising when nobody has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        }
    }
}
