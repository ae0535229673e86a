/*
 * Holds one input/output point of a module: its name, description, filter target, four type flags
 * (AI, AO, BI, BO) and a link to a page, component and datapoint. It converts this point between
 * the XML element named modul_io, Classes.ModulIO, ExcelModulIOs and TreeNodeMatching. Data enters
 * through one constructor per source and leaves through XSave, DefaultSave and ExcelSave. PageID
 * is reset by every constructor and passed into the Save methods. Link_Temp is cleared by the XML,
 * ModulIO and Excel constructors and carried into no export. XSave also writes fixed attributes
 * that the XML constructor never reads.
 */
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR
{
    public class DatabaseModulIO
    {
        // Eindeutige ID der Seite
        public string PageID { get; set; }
        //###############################################
        // ID des Datenbankmoduls
        public string ModulID { get; set; }
        // ID des Datenbankmodulio
        public string IoID { get; set; }
        // Anzeigename des IO´s
        public string Name { get; set; }
        // Beschreibung/Funktion des IO´s
        public string Description { get; set; }
        // Ziel des Filters (Filterung in fertige Datenbank)
        public string Filter { get; set; }
        // IO-Typ AnalogInput
        public bool AI { get; set; }
        // IO-Typ AnalogOutput
        public bool AO { get; set; }
        // IO-Typ BinaryInput
        public bool BI { get; set; }
        // IO-Typ BinaryOutput
        public bool BO { get; set; }
        // ID der Exportseite
        public string Link_PageID { get; set; }
        // ID des Exportmoduls
        public string Link_ComponentID { get; set; }
        // ID des Exportmodulio
        public string Link_DatapointID { get; set; }

        // Filterung nach In/Out anhand Typ, bspw AIAI
        public string Link_Temp { get; set; }

        // Standardkonstruktor
        public DatabaseModulIO()
        {
            // Flags default to false and strings to empty, so a fresh object can go straight to
            // XSave without a null value reaching XAttribute.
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
            Link_PageID = "";
            Link_ComponentID = "";
            Link_DatapointID = "";
            Link_Temp = "";
        }

        // Import der Datenbank XLoad
        public DatabaseModulIO(XElement _xElement)
        {
            // Attributes are read in a different order than XSave writes them; lookup is by name,
            // so the order has no effect. Each listed attribute must be present, or Value throws
            // NullReferenceException.
            Name = _xElement.Attribute(("name")).Value;
            Description = _xElement.Attribute(("description")).Value;
            Filter = _xElement.Attribute(("filter")).Value;
            // Only the exact text "true" sets a flag; "True", "1" or an empty value all give
            // false, which matches the lowercase text XSave writes back.
            AI = (_xElement.Attribute(("ai")).Value == "true" ? true : false);
            AO = (_xElement.Attribute(("ao")).Value == "true" ? true : false);
            BI = (_xElement.Attribute(("bi")).Value == "true" ? true : false);
            BO = (_xElement.Attribute(("bo")).Value == "true" ? true : false);
            // The page is not in the XML; it is given later to DefaultSave or ExcelSave.
            PageID = "";
            ModulID = _xElement.Attribute(("modul")).Value;
            IoID = _xElement.Attribute(("id")).Value;
            Link_PageID = _xElement.Attribute(("l_page_id")).Value;
            Link_ComponentID = _xElement.Attribute(("l_component_id")).Value;
            Link_DatapointID = _xElement.Attribute(("l_datapoint_id")).Value;
            // Link_Temp has no XML attribute, so it always starts empty after loading.
            Link_Temp = "";
        }

        // Export der Datenbank XSave
        public XElement XSave()
        {
            XElement xElement = new XElement(("modul_io"));

            xElement.Add(new XAttribute(("id"), IoID));
            xElement.Add(new XAttribute(("modul"), ModulID));
            // macro, bus, communication and number are written with fixed values and are not read
            // by the XML constructor, so whatever a file holds there is replaced by these
            // constants after a load and save.
            xElement.Add(new XAttribute(("macro"), ""));
            xElement.Add(new XAttribute(("name"), Name));
            xElement.Add(new XAttribute(("description"), Description));
            xElement.Add(new XAttribute(("filter"), Filter));
            xElement.Add(new XAttribute(("bus"), "false"));
            xElement.Add(new XAttribute(("communication"), ""));
            xElement.Add(new XAttribute(("number"), "0"));
            // Flags are written as lowercase "true" or "false", the only form the loader maps back
            // to true.
            xElement.Add(new XAttribute(("ai"), (AI ? "true" : "false")));
            xElement.Add(new XAttribute(("ao"), (AO ? "true" : "false")));
            xElement.Add(new XAttribute(("bi"), (BI ? "true" : "false")));
            xElement.Add(new XAttribute(("bo"), (BO ? "true" : "false")));
            xElement.Add(new XAttribute(("l_page_id"), Link_PageID));
            xElement.Add(new XAttribute(("l_component_id"), Link_ComponentID));
            xElement.Add(new XAttribute(("l_datapoint_id"), Link_DatapointID));

            return xElement;
        }

        // Defaultkonstruktor ModulIO
        public DatabaseModulIO(BELDANOR.Classes.ModulIO modulIO)
        {
            // The source's PageID and Link_Temp are not copied: PageID is reset here and supplied
            // again in DefaultSave.
            ModulID = modulIO.ModulID;
            PageID = "";
            IoID = modulIO.IoID;
            Name = modulIO.Name;
            Description = modulIO.Description;
            Filter = modulIO.Filter;
            AI = modulIO.AI;
            AO = modulIO.AO;
            BI = modulIO.BI;
            BO = modulIO.BO;
            Link_PageID = modulIO.Link_PageID;
            Link_ComponentID = modulIO.Link_ComponentID;
            Link_DatapointID = modulIO.Link_DatapointID;
            Link_Temp = "";
        }
        // Default ModulIO
        public BELDANOR.Classes.ModulIO DefaultSave(string PageID)
        {
            BELDANOR.Classes.ModulIO modulIO = new BELDANOR.Classes.ModulIO();
            modulIO.ModulID = ModulID;
            modulIO.PageID = PageID;
            modulIO.IoID = IoID;
            modulIO.Name = Name;
            modulIO.Description = Description;
            modulIO.Filter = Filter;
            modulIO.AI = AI;
            modulIO.AO = AO;
            modulIO.BI = BI;
            modulIO.BO = BO;
            modulIO.Link_PageID = Link_PageID;
            modulIO.Link_ComponentID = Link_ComponentID;
            modulIO.Link_DatapointID = Link_DatapointID;
            // Link_Temp is cleared rather than copied, so the returned ModulIO always starts with
            // an empty value.
            modulIO.Link_Temp = "";

            return modulIO;
        }

        // Defaultkonstruktor ExcelModulIO
        public DatabaseModulIO(ExcelModulIOs modulIO)
        {
            ModulID = modulIO.ModulID;
            // The Excel row's page is dropped in favour of the one later passed to ExcelSave, as
            // in the ModulIO constructor.
            PageID = "";
            IoID = modulIO.IoID;
            Name = modulIO.Name;
            Description = modulIO.Description;
            Filter = modulIO.Filter;
            AI = modulIO.AI;
            AO = modulIO.AO;
            BI = modulIO.BI;
            BO = modulIO.BO;
            Link_PageID = modulIO.Link_PageID;
            Link_ComponentID = modulIO.Link_ComponentID;
            Link_DatapointID = modulIO.Link_DatapointID;
            Link_Temp = "";
        }
        public ExcelModulIOs ExcelSave(string PageID)
        {
            ExcelModulIOs modulIO = new ExcelModulIOs();
            // The PageID parameter hides the property, so the page passed in is used. Link_Temp is
            // not set on the Excel row.
            modulIO.PageID = PageID;
            modulIO.ModulID = ModulID;
            modulIO.IoID = IoID;
            modulIO.Name = Name;
            modulIO.Description = Description;
            modulIO.Filter = Filter;
            modulIO.AI = AI;
            modulIO.AO = AO;
            modulIO.BI = BI;
            modulIO.BO = BO;
            modulIO.Link_PageID = Link_PageID;
            modulIO.Link_ComponentID = Link_ComponentID;
            modulIO.Link_DatapointID = Link_DatapointID;
            
            return modulIO;
        }
        
        // Defaultkonstruktor TreeNodeMatching
        public DatabaseModulIO(TreeNodeMatching _modul_IO)
        {
            PageID = "";
            // Only the IO_ fields of TreeNodeMatching are read, so ModulID and PageID start empty
            // here.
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

    }
}
