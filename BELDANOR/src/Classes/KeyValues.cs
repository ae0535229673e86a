/*
 * Holds a flat set of 42 key strings, grouped by prefix into ASP, property, building, CPU,
 * installation, assembly, system, page, component, datapoint, wire and local-system values. It
 * only stores them and has no behaviour. ExcelDescription creates one per instance, so every
 * description carries its own set rather than a shared one.
 */
namespace BELDANOR.Classes
{

    /// <summary>
    /// Unlike the other model classes in this namespace, it does not implement
    /// INotifyPropertyChanged, so changing a key is not announced to any listener.
    /// </summary>
    public class KeyValues
    {
        /// <summary>
        /// Assigns every one of the 42 keys an empty string, so a new set never holds null and
        /// callers can concatenate or compare keys without null checks. The assignment order
        /// differs from the declaration order, which has no effect because each property is
        /// independent.
        /// </summary>
        public KeyValues()
        {

            this.KEY_ASP_NAME = "";
            this.KEY_ASP_DESCRIPTION = "";
            this.KEY_PROPERTY = "";
            this.KEY_BUILDING = "";
            this.KEY_ASP = "";
            this.KEY_CPU = "";
            this.KEY_INSTALLATION = "";
            this.KEY_ASSEMBLY = "";
            this.KEY_SYSTEM_NAME = "";
            this.KEY_SYSTEM_DESCRIPTION = "";
            this.KEY_SYSTEM = "";
            this.KEY_SYSTEM_TYP = "";
            this.KEY_TYP = "";
            this.KEY_COMPONENT_SIGN = "";
            this.KEY_COMPONENT_COUNT = "";
            this.KEY_COMPONENT_FUNCTION = "";
            this.KEY_COMPONENT_ENGRAVED = "";
            this.KEY_COMPONENT_TECHNICAL = "";
            this.KEY_COMPONENT_INSTALLATION = "";
            this.KEY_COMPONENT_LEVEL = "";
            this.KEY_COMPONENT_ROOM = "";
            this.KEY_COMPONENT_SEGMENT = "";
            this.KEY_COMPONENT_FUNCTIONPLACE = "";
            this.KEY_COMPONENT_SYMBOL = "";
            this.KEY_COMPONENT_MARK = "";
            this.KEY_DATAPOINT_SIGN = "";
            this.KEY_DATAPOINT_COUNTER = "";
            this.KEY_DATAPOINT_TYPE = "";
            this.KEY_DATAPOINT_COMMUNICATION = "";
            this.KEY_DATAPOINT_LVB = "";
            this.KEY_DATAPOINT_SIGNAL = "";
            this.KEY_DATAPOINT_FUNCTION = "";
            this.KEY_DATAPOINT_FUNCTION_SHORT = "";
            this.KEY_DATAPOINT_FUNCTION_LONG = "";
            this.KEY_WIRE_SIGN = "";
            this.KEY_WIRE_COUNTER = "";
            this.KEY_WIRE_FUNCTION = "";
            this.KEY_LOCAL_SYSTEM_NAME = "";
            this.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
            this.KEY_LOCAL_SYSTEM = "";
            this.KEY_PAGE_NAME = "";
            this.KEY_PAGE_DESCRIPTION = "";
        }
        public string KEY_ASP_NAME { get; set; }
        public string KEY_ASP_DESCRIPTION { get; set; }
        public string KEY_PROPERTY { get; set; }
        public string KEY_BUILDING { get; set; }
        public string KEY_ASP { get; set; }
        public string KEY_CPU { get; set; }
        public string KEY_INSTALLATION { get; set; }
        public string KEY_ASSEMBLY { get; set; }
        /// <summary>
        /// System keys. KEY_SYSTEM_TYP and KEY_TYP are separate properties, and nothing in this
        /// class keeps them in step.
        /// </summary>
        public string KEY_SYSTEM_NAME { get; set; }
        public string KEY_SYSTEM_DESCRIPTION { get; set; }
        public string KEY_SYSTEM { get; set; }
        public string KEY_SYSTEM_TYP { get; set; }
        public string KEY_TYP { get; set; }
        /// <summary>
        /// The two page keys sit between the system and component groups here but are assigned last
        /// in the constructor.
        /// </summary>
        public string KEY_PAGE_NAME { get; set; }
        public string KEY_PAGE_DESCRIPTION { get; set; }
        /// <summary>
        /// Component keys. KEY_COMPONENT_COUNT is a string, so the count is stored as text and no
        /// numeric format is enforced here.
        /// </summary>
        public string KEY_COMPONENT_SIGN { get; set; }
        public string KEY_COMPONENT_COUNT { get; set; }
        public string KEY_COMPONENT_FUNCTION { get; set; }
        public string KEY_COMPONENT_ENGRAVED { get; set; }
        public string KEY_COMPONENT_INSTALLATION { get; set; }
        public string KEY_COMPONENT_TECHNICAL { get; set; }
        public string KEY_COMPONENT_LEVEL { get; set; }
        public string KEY_COMPONENT_MARK { get; set; }
        public string KEY_COMPONENT_ROOM { get; set; }
        public string KEY_COMPONENT_SEGMENT { get; set; }
        public string KEY_COMPONENT_FUNCTIONPLACE { get; set; }
        public string KEY_COMPONENT_SYMBOL { get; set; }
        /// <summary>
        /// Datapoint keys, including separate short and long function texts. Like every key in this
        /// class, they are plain strings with no validation.
        /// </summary>
        public string KEY_DATAPOINT_SIGN { get; set; }
        public string KEY_DATAPOINT_COUNTER { get; set; }
        public string KEY_DATAPOINT_TYPE { get; set; }
        public string KEY_DATAPOINT_COMMUNICATION { get; set; }
        public string KEY_DATAPOINT_LVB { get; set; }
        public string KEY_DATAPOINT_SIGNAL { get; set; }
        public string KEY_DATAPOINT_FUNCTION { get; set; }
        public string KEY_DATAPOINT_FUNCTION_SHORT { get; set; }
        public string KEY_DATAPOINT_FUNCTION_LONG { get; set; }
        /// <summary>
        /// Wire keys, followed by the three local-system keys that close the set.
        /// </summary>
        public string KEY_WIRE_SIGN { get; set; }
        public string KEY_WIRE_COUNTER { get; set; }
        public string KEY_WIRE_FUNCTION { get; set; }
        public string KEY_LOCAL_SYSTEM_NAME { get; set; }
        public string KEY_LOCAL_SYSTEM_DESCRIPTION { get; set; }
        public string KEY_LOCAL_SYSTEM { get; set; }
    }
}
