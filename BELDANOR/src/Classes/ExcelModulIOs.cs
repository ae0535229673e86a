/*
 * Holds one module input/output row as plain settable properties: descriptive module text, IDs,
 * name, description, filter, four signal-type flags and three link IDs. The constructor sets every
 * string to empty and every flag to false, then replaces IoID with a new GUID string, so a fresh
 * instance never holds null.
 */
using System;

namespace BELDANOR.Classes
{
    public class ExcelModulIOs
    {
        public string Modul_Desc_KeyCounter { get; set; }
        public string Modul_Desc_Type { get; set; }
        public string Modul_Desc_CPU { get; set; }
        public string Modul_Desc_IO { get; set; }

        public string ModulID { get; set; }
        public string PageID { get; set; }
        public string IoID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Filter { get; set; }
        /// <summary>
        /// The four flags are independent; nothing here keeps them mutually exclusive.
        /// </summary>
        public bool AI { get; set; }
        public bool AO { get; set; }
        public bool BI { get; set; }
        public bool BO { get; set; }
        public string Link_PageID { get; set; }
        public string Link_ComponentID { get; set; }
        public string Link_DatapointID { get; set; }

        public ExcelModulIOs()
        {
            //Wert leeren
            Modul_Desc_KeyCounter = "";
            Modul_Desc_Type = "";
            Modul_Desc_CPU = "";
            Modul_Desc_IO = "";
            ModulID = "";
            PageID = "";
            // This empty value is overwritten below by the GUID, so every instance gets a distinct
            // IoID.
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

            //ID
            IoID = Guid.NewGuid().ToString();
        }
    }
}
