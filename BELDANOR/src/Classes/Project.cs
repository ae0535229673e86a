using System.Xml.Linq;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Plain data of one project tree node (station, system, room control, page, folder ...), as
    /// TreeNodeProject takes it in and hands it out (GetProject). ID and ID_P are Guid texts: a
    /// node's ID_P is its parent's ID.
    /// </summary>
    public class Project
    {
        public Project()
        {
            ID = "";
            ID_P = "";
            Level = "";
            Name = "";
            Description = "";
            Type = "";
            Format = "";
            Function = "";
            Mark = "";
            Version = "";
            CreatorDate = "";
            Creator = "";
            EditorDate = "";
            Editor = "";
            Image1 = "";
            Image2 = "";
            StartpointWire = "";
            Template = "";
            Page = "";
            Pages = "";
            MakroID = "";
            KEY1 = "";
            KEY2 = "";
            KEY3 = "";
            KEY4 = "";
            KEY5 = "";
            R1 = "";
            R2 = "";
            R3 = "";
            R4 = "";
            R5 = "";
            R6 = "";
            R7 = "";
            R8 = "";
            R9 = "";
            R10 = "";
            R11 = "";
            R12 = "";
            R13 = "";
            R14 = "";
            R15 = "";
            R16 = "";
            R17 = "";
            R18 = "";
            R19 = "";
            R20 = "";
            R21 = "";
            R22 = "";
            R23 = "";
            R24 = "";
            R25 = "";
            R26 = "";
            R27 = "";
            R28 = "";
            R29 = "";
            R30 = "";
            RC1 = "";
            RC2 = "";
            RC3 = "";
            RC4 = "";
            RC5 = "";
            RC6 = "";
            RC7 = "";
            RC8 = "";
            RC9 = "";
            RC10 = "";
            RC11 = "";
            RC12 = "";
            RC13 = "";
            RC14 = "";
            RC15 = "";
            RC16 = "";
            RC17 = "";
            RC18 = "";
            RC19 = "";
            RC20 = "";
            RC21 = "";
            RC22 = "";
            RC23 = "";
            RC24 = "";
            RC25 = "";
            RC26 = "";
            RC27 = "";
            RC28 = "";
            RC29 = "";
            RC30 = "";
            Path = "";
        }

        /// <summary>
        /// Reads a "Project" element written by XSave (the clipboard form of copied tree nodes):
        /// each attribute sets the property of its name.
        /// </summary>
        public Project(XElement _xElement) : this()
        {
            foreach (var property in typeof(Project).GetProperties())
            {
                string value = _xElement.Attribute(property.Name)?.Value;
                if (value == null)
                {
                    continue;
                }
                property.SetValue(this, property.PropertyType == typeof(bool) ? bool.Parse(value) : value);
            }
        }

        public XElement XSave()
        {
            XElement element = new XElement("Project");
            foreach (var property in typeof(Project).GetProperties())
            {
                element.Add(new XAttribute(property.Name, property.GetValue(this)?.ToString() ?? ""));
            }
            return element;
        }

        /// <summary>
        /// The page's XML file at copy time (empty for nodes that are no page).
        /// </summary>
        public string Path { get; set; }

        public bool isExpanded { get; set; }
        public bool NoPrint { get; set; }
        public string ID { get; set; }
        public string ID_P { get; set; }
        public string Level { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Format { get; set; }
        public string Function { get; set; }
        public string Mark { get; set; }
        public string Version { get; set; }
        public string CreatorDate { get; set; }
        public string Creator { get; set; }
        public string EditorDate { get; set; }
        public string Editor { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string StartpointWire { get; set; }
        public string Template { get; set; }
        public string Page { get; set; }
        public string Pages { get; set; }
        public string MakroID { get; set; }
        public string KEY1 { get; set; }
        public string KEY2 { get; set; }
        public string KEY3 { get; set; }
        public string KEY4 { get; set; }
        public string KEY5 { get; set; }
        public string R1 { get; set; }
        public string R2 { get; set; }
        public string R3 { get; set; }
        public string R4 { get; set; }
        public string R5 { get; set; }
        public string R6 { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public string R13 { get; set; }
        public string R14 { get; set; }
        public string R15 { get; set; }
        public string R16 { get; set; }
        public string R17 { get; set; }
        public string R18 { get; set; }
        public string R19 { get; set; }
        public string R20 { get; set; }
        public string R21 { get; set; }
        public string R22 { get; set; }
        public string R23 { get; set; }
        public string R24 { get; set; }
        public string R25 { get; set; }
        public string R26 { get; set; }
        public string R27 { get; set; }
        public string R28 { get; set; }
        public string R29 { get; set; }
        public string R30 { get; set; }
        public string RC1 { get; set; }
        public string RC2 { get; set; }
        public string RC3 { get; set; }
        public string RC4 { get; set; }
        public string RC5 { get; set; }
        public string RC6 { get; set; }
        public string RC7 { get; set; }
        public string RC8 { get; set; }
        public string RC9 { get; set; }
        public string RC10 { get; set; }
        public string RC11 { get; set; }
        public string RC12 { get; set; }
        public string RC13 { get; set; }
        public string RC14 { get; set; }
        public string RC15 { get; set; }
        public string RC16 { get; set; }
        public string RC17 { get; set; }
        public string RC18 { get; set; }
        public string RC19 { get; set; }
        public string RC20 { get; set; }
        public string RC21 { get; set; }
        public string RC22 { get; set; }
        public string RC23 { get; set; }
        public string RC24 { get; set; }
        public string RC25 { get; set; }
        public string RC26 { get; set; }
        public string RC27 { get; set; }
        public string RC28 { get; set; }
        public string RC29 { get; set; }
        public string RC30 { get; set; }
    }
}
