/*
 * Holds one module row (key, counter, CPU, type and power) and converts it between the XML element
 * named modul, Classes.Modul and ExcelModul. Each source type has a constructor and each target
 * has a Save method, all copying the same fields. PageID is not kept in XML or taken from a source
 * object. It is reset to empty and supplied again as the parameter of DefaultSave or ExcelSave.
 * The Excel form adds a combined KeyCounter field that the reverse constructor does not read.
 */
using System;
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR
{
    public class DatabaseModul
    {
        // Eindeutige ID der Seite
        public string PageID { get; set; }

        //###############################################

        // Einzigartige ID des Moduls bzw. der Zeile im Datenbankmodul
        public string ModulID { get; set; }

        // ID des zuordbaren Makro
        public string MakroID { get; set; }

        // Key des Datenpunkts
        public string Key { get; set; }

        // Counter des Datenpunkts
        public string Counter { get; set; }

        // Zugehörige CPU zu dem Datenpunkt
        public string CPU { get; set; }

        // Typ des Datenpunkts
        public string Type { get; set; }

        // Strom des Datenpunkts
        public string Power { get; set; }

        // Standardkonstruktor
        public DatabaseModul()
        {
            // Empty strings keep XSave from passing null to XAttribute, which would throw
            // ArgumentNullException.
            PageID = "";
            ModulID = "";
            MakroID = "";
            Key = "";
            Counter = "";
            CPU = "";
            Type = "";
            Power = "";
        }

        // Export der Datenbank XSave
        public XElement XSave()
        {
            XElement xElement = new XElement(("modul"));

            xElement.Add(new XAttribute(("id"), ModulID));
            xElement.Add(new XAttribute(("macro"), MakroID));
            xElement.Add(new XAttribute(("key"), Key));
            xElement.Add(new XAttribute(("counter"), Counter));
            xElement.Add(new XAttribute(("cpu"), CPU));
            xElement.Add(new XAttribute(("type"), Type));
            xElement.Add(new XAttribute(("power"), Power));

            return xElement;
        }

        // Import der Datenbank XLoad
        public DatabaseModul(XElement _xElement)
        {
            PageID = "";
            // All seven attributes are required; a missing one makes Attribute return null and
            // Value throw NullReferenceException. Values are kept as raw strings, with no parsing
            // of counter or power.
            ModulID = _xElement.Attribute(("id")).Value;
            MakroID = _xElement.Attribute(("macro")).Value;
            Key = _xElement.Attribute(("key")).Value;
            Counter = _xElement.Attribute(("counter")).Value;
            CPU = _xElement.Attribute(("cpu")).Value;
            Type = _xElement.Attribute(("type")).Value;
            Power = _xElement.Attribute(("power")).Value;
        }

        // Defaultkonstruktor Modul
        public DatabaseModul(BELDANOR.Classes.Modul modul)
        {
            PageID = "";
            ModulID = modul.ModulID;
            MakroID = modul.MakroID;
            Key = modul.Key;
            Counter = modul.Counter;
            CPU = modul.CPU;
            Type = modul.Type;
            Power = modul.Power;
        }

        public BELDANOR.Classes.Modul DefaultSave(string PageID)
        {
            BELDANOR.Classes.Modul modul = new BELDANOR.Classes.Modul();
            // The parameter PageID hides the property of the same name, so the passed-in page is
            // what the result gets.
            modul.PageID = PageID;
            modul.ModulID = ModulID;
            modul.MakroID = MakroID;
            modul.Key = Key;
            modul.Counter = Counter;
            modul.CPU = CPU;
            modul.Type = Type;
            modul.Power = Power;

            return modul;
        }

        // Defaultkonstruktor ExcelModul
        public DatabaseModul(ExcelModul modul)
        {
            // Only Key and Counter are taken from the Excel row and its KeyCounter is not read, so
            // ExcelSave rebuilds KeyCounter from them.
            PageID = "";
            ModulID = modul.ModulID;
            MakroID = modul.MakroID;
            Key = modul.Key;
            Counter = modul.Counter;
            CPU = modul.CPU;
            Type = modul.Type;
            Power = modul.Power;
        }

        public ExcelModul ExcelSave(string PageID)
        {
            ExcelModul modul = new ExcelModul();
            modul.PageID = PageID;
            modul.ModulID = ModulID;
            modul.MakroID = MakroID;
            // Plain string concatenation with no separator: Key "AB" and Counter "07" give "AB07";
            // two empty strings give an empty string.
            modul.KeyCounter = Key + Counter;
            modul.CPU = CPU;
            modul.Type = Type;
            modul.Key = Key;
            modul.Counter = Counter;
            modul.Power = Power;

            return modul;
        }
        
    }
}
