using System.Collections.Generic;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Record for one station (ASP/ISP) in the Excel and evaluation exports: its keys, its title
    /// block (R1..R30, room control RC1..RC30, images) and the components, modules and
    /// descriptions collected under it.
    /// </summary>
    public class ExcelASP
    {
        public string KEY_PROPERTY { get; set; }
        public string KEY_BUILDING { get; set; }
        public string KEY_INSTALLATION { get; set; }
        public string KEY_ASP { get; set; }
        public string KEY_ASP_NAME { get; set; }
        public string KEY_ASP_DESCRIPTION { get; set; }
        public string KEY_CPU { get; set; }
        public string key_asp_generated { get; set; }
        public string Type { get; set; }
        public string StartpointWire { get; set; }
        public string IMAGE1 { get; set; }
        public string IMAGE2 { get; set; }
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

        public List<ExcelComponent> components { get; set; }
        public List<ExcelModul> moduls { get; set; }
        public List<ExcelDescription> descriptions { get; set; }

        public KeyValues keyValues { get; set; }

        /// <summary>
        /// Every text field starts empty and every list empty.
        /// </summary>
        public ExcelASP()
        {
            KEY_PROPERTY = "";
            KEY_BUILDING = "";
            KEY_INSTALLATION = "";
            KEY_ASP = "";
            KEY_ASP_NAME = "";
            KEY_ASP_DESCRIPTION = "";
            KEY_CPU = "";
            key_asp_generated = "";
            Type = "";
            StartpointWire = "";
            IMAGE1 = "";
            IMAGE2 = "";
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
            components = new List<ExcelComponent>();
            moduls = new List<ExcelModul>();
            descriptions = new List<ExcelDescription>();
            keyValues = new KeyValues();
        }
    }
}
