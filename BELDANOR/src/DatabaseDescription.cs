/*
 * Holds one description record and converts it between three forms: an XML element named
 * description, the ExcelDescription export object and the Classes.Description object. The
 * constructors take data in from XML or from Classes.Description, and XSave, ExcelSave and
 * DefaultSave write it back out, copying the same six fields each way. PageID never travels
 * through XML or the copy constructor. Those constructors set it to an empty string, and each Save
 * method that needs a page takes it as a parameter instead.
 */
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR
{
    public class DatabaseDescription
    {
        // Eindeutige ID der Seite
        public string PageID { get; set; }
        //###############################################
        // ID der Beschreibung
        public string DescriptionID { get; set; }
        // ID des zugeordneten Makros
        public string MakroID { get; set; }
        // Interner Name der Beschreibung
        public string Name { get; set; }
        // Key für lokales Systemnamen
        public string Local_System_Key { get; set; }
        // Beschreibung für lokales Systemnamen
        public string Local_System_Description { get; set; }
        // Name des lokalen Systems
        public string Local_System_Name { get; set; }

        // Standardkonstruktor
        public DatabaseDescription()
        {
            // Empty strings rather than null let XSave build its attributes straight away, since
            // the XAttribute constructor throws ArgumentNullException for a null value.
            PageID = "";
            DescriptionID = "";
            MakroID = "";
            Name = "";
            Local_System_Key = "";
            Local_System_Description = "";
            Local_System_Name = "";

        }

        // Import der Datenbank XLoad
        public DatabaseDescription(XElement _xElement)
        {
            // The page is not stored in the XML, so it starts empty and is supplied later through
            // ExcelSave or DefaultSave.
            PageID = "";
            // Every attribute read here must exist: Attribute returns null for a missing name, and
            // reading Value then throws NullReferenceException.
            DescriptionID = _xElement.Attribute(("id")).Value;
            MakroID = _xElement.Attribute(("macro")).Value;
            Name = _xElement.Attribute(("name")).Value;
            Local_System_Key = _xElement.Attribute(("system_key")).Value;
            Local_System_Description = _xElement.Attribute(("system_description")).Value;
            Local_System_Name = _xElement.Attribute(("system_name")).Value;
        }

        // Export der Datenbank XSave
        public XElement XSave()
        {
            XElement xElement = new XElement("description");

            xElement.Add(new XAttribute("id", DescriptionID));
            xElement.Add(new XAttribute("macro", MakroID));
            xElement.Add(new XAttribute("name", Name));
            xElement.Add(new XAttribute("system_key", Local_System_Key));
            // system_name is written before system_description, the reverse of the load order; the
            // XML constructor looks attributes up by name, so the order does not affect reading
            // the element back.
            xElement.Add(new XAttribute("system_name", Local_System_Name));
            xElement.Add(new XAttribute("system_description", Local_System_Description));

            return xElement;
        }

        // Export als ExcelDescription
        public ExcelDescription ExcelSave(string PageID)
        {
            ExcelDescription description = new ExcelDescription();
            // The parameter hides the PageID property, so the page passed in is what the result
            // gets and the instance's own PageID is ignored.
            description.PageID = PageID;
            description.DescriptionID = this.DescriptionID;
            description.MakroID = this.MakroID;
            description.Name = this.Name;
            description.Local_System_Key = this.Local_System_Key;
            description.Local_System_Description = this.Local_System_Description;
            description.Local_System_Name = this.Local_System_Name;

            return description;
        }

        // Defaultkonstruktor Description
        public DatabaseDescription(BELDANOR.Classes.Description description)
        {
            // The source's PageID is not taken over; the page is given again when DefaultSave
            // turns this back into a Classes.Description.
            PageID = "";
            DescriptionID = description.DescriptionID;
            MakroID = description.MakroID;
            Name = description.Name;
            Local_System_Key = description.Local_System_Key;
            Local_System_Description = description.Local_System_Description;
            Local_System_Name = description.Local_System_Name;
        }

        public BELDANOR.Classes.Description DefaultSave(string PageID)
        {
            BELDANOR.Classes.Description description = new BELDANOR.Classes.Description();
            description.PageID = PageID;
            description.DescriptionID = DescriptionID;
            description.MakroID = MakroID;
            description.Name = Name;
            description.Local_System_Key = Local_System_Key;
            description.Local_System_Name = Local_System_Name;
            description.Local_System_Description = Local_System_Description;
            
            return description;
        }
    }
}
