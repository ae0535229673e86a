/*
 * Carries one text value plus a set of on/off flags, one per category such as datapoints, wires,
 * articles, key, installation, location and the local system name, key and description. It has no
 * logic, and every flag starts false until set.
 */
namespace BELDANOR.Classes
{
    public class ShareComponent
    {
        /// <summary>
        /// Unlike the flags' false default, this starts as null, not as an empty string.
        /// </summary>
        public string FunctionSelect { get; set; }
        public bool Datapoints { get; set; }
        public bool Wires { get; set; }
        public bool Interfaces { get; set; }
        public bool HArticle { get; set; }
        public bool ZArticle { get; set; }
        public bool Key { get; set; }
        public bool Function { get; set; }
        public bool TechnicalSpecification { get; set; }
        public bool Engraved { get; set; }
        public bool Installation { get; set; }
        public bool Level { get; set; }
        public bool Room { get; set; }
        public bool Segment { get; set; }
        public bool FunctionPlace { get; set; }
        public bool Symbol { get; set; }
        public bool Mark { get; set; }
        public bool StyleDocking { get; set; }
        public bool Lokal_System_Name { get; set; }
        public bool Lokal_System_Key { get; set; }
        public bool Lokal_System_Description { get; set; }
    }
}
