using BELDANOR.Classes;
using System.Collections.Generic;

namespace BELDANOR
{
    /// <summary>
    /// Holds the key layouts (ordered KeyPart lists) that IF_KEY walks; Load_Keys in MainWindow
    /// replaces G.
    /// </summary>
    public static class G_KeyCache
    {
        // Globale statische Eigenschaft
        public static KeyCache G { get; set; }
    }

    public class KeyCache
    {
        public List<KeyPart> ASP_KEY { get; set; }
        public List<KeyPart> ASP_PAGE_KEY { get; set; }
        public List<KeyPart> SYSTEM_KEY { get; set; }
        public List<KeyPart> SYSTEM_PAGE_KEY { get; set; }
        public List<KeyPart> COMPONENT_KEY { get; set; }
        public List<KeyPart> COMPONENT_PAGE_KEY { get; set; }
        public List<KeyPart> COMPONENT_LABEL_KEY { get; set; }
        public List<KeyPart> COMPONENT_SYMBOL_KEY { get; set; }
        public List<KeyPart> COMPONENT_SYMBOL_PRECENT_KEY { get; set; }
        public List<KeyPart> DATAPOINT_KEY { get; set; }
        public List<KeyPart> DATAPOINT_PAGE_KEY { get; set; }
        public List<KeyPart> DATAPOINT_LABEL_KEY { get; set; }
        public List<KeyPart> WIRE_KEY { get; set; }
        public List<KeyPart> WIRE_PAGE_KEY { get; set; }
        public List<KeyPart> INTERFACE_KEY { get; set; }
    }
}
