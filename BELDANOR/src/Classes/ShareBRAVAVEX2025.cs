/*
 * Groups a set of on/off switches with one text value, Vdi, so they can travel together as a
 * single object; nothing here reads or acts on them.
 */
namespace BELDANOR.Classes
{ 
    public class ShareBRAVAVEX2025
    {
        public bool Backup { get; set; }
        public bool Clear { get; set; }
        public bool Parameters { get; set; }
        public bool Keys { get; set; }
        public bool Marks { get; set; }
        public bool Fastpicker { get; set; }
        public bool Dropdowns { get; set; }
        public bool Sheets { get; set; }
        public bool Dpcoms { get; set; }
        public bool TextOrientations { get; set; }
        public bool Project { get; set; }
        public string Vdi { get; set; }

        /// <summary>
        /// Starts every switch off and Vdi empty rather than null, so a fresh object means nothing
        /// selected. Fastpicker is set last here although it is declared earlier; the order has no
        /// effect.
        /// </summary>
        public ShareBRAVAVEX2025() {
            Backup = false;
            Clear = false;
            Parameters = false;
            Keys = false;
            Marks = false;
            Dropdowns = false;
            Sheets = false;
            Dpcoms = false;
            TextOrientations = false;
            Project = false;
            Fastpicker = false;
            Vdi = "";
        }

    }//eoc
}//eon
