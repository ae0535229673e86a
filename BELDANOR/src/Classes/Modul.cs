/*
 * Represents a module with page, module and macro identifiers, key, counter, CPU, type and power
 * strings, and a list of ModulIO entries. XSave converts it to a Modul XML element, the XElement
 * constructor converts it back, and RefSave turns it into a RefComponent flagged as a module.
 * Neither XML direction includes Modul_IOs, so a reloaded module always starts with an empty IO
 * list.
 */
using System.Collections.ObjectModel;
using System.Xml.Linq;
using BELDANOR.QUAVOLIA.References;


namespace BELDANOR.Classes
{
    public class Modul
    {
        public string PageID { get; set; }
        public string ModulID { get; set; }
        public string MakroID { get; set; }
        public string Key { get; set; }
        public string Counter { get; set; }
        public string CPU { get; set; }
        public string Type { get; set; }
        public string Power { get; set; }
        public ObservableCollection<ModulIO> Modul_IOs { get; set; }

        /// <summary>
        /// Every string starts empty, so XSave can run at once and RefSave can call Contains on
        /// Power without a null check.
        /// </summary>
        public Modul()
        {
            this.PageID = "";
            this.ModulID = "";
            this.MakroID = "";
            this.Key = "";
            this.Counter = "";
            this.CPU = "";
            this.Type = "";
            this.Power = "";
            Modul_IOs=new ObservableCollection<ModulIO>();
        }

        public XElement XSave()
        {
            XElement _element = new XElement("Modul");
            _element.Add(new XAttribute("PageID", this.PageID));
            _element.Add(new XAttribute("ModulID", this.ModulID));
            _element.Add(new XAttribute("MakroID", this.MakroID));
            _element.Add(new XAttribute("Key", this.Key));
            _element.Add(new XAttribute("Counter", this.Counter));
            _element.Add(new XAttribute("CPU", this.CPU));
            _element.Add(new XAttribute("Type", this.Type));
            _element.Add(new XAttribute("Power", this.Power));
            return _element;
        }
        /// <summary>
        /// All eight attributes written by XSave must be present. A missing one makes Attribute
        /// return null, and reading Value then throws.
        /// </summary>
        public Modul(XElement _xElement)
        {
            this.PageID = _xElement.Attribute("PageID").Value;
            this.ModulID = _xElement.Attribute("ModulID").Value;
            this.MakroID= _xElement.Attribute("MakroID").Value;
            this.Key = _xElement.Attribute("Key").Value;
            this.Counter = _xElement.Attribute("Counter").Value;
            this.CPU = _xElement.Attribute("CPU").Value;
            this.Type = _xElement.Attribute("Type").Value;
            this.Power = _xElement.Attribute("Power").Value;
            Modul_IOs=new ObservableCollection<ModulIO>();
        }

        /// <summary>
        /// Copies key, counter, CPU and type (as ComponentFunction) into a new RefComponent with
        /// sequence 0. PageID, ModulID, MakroID and Modul_IOs are not copied.
        /// </summary>
        public RefComponent RefSave()
        {
            RefComponent _refComponent = new RefComponent();
            _refComponent.ComponentSequence = 0;
            _refComponent.ComponentKey = Key;
            _refComponent.ComponentCounter = Counter;
            _refComponent.ComponentFunction = Type;
            _refComponent.ComponentSequence = 0;
            _refComponent.ComponentModul = true;  // das muss auf true sein, sonst wird es nicht richtig kopiert
            _refComponent.ComponentModulCpu = CPU;
            // Power text becomes a signed number. With a plus sign, all plus signs are removed and
            // the rest parsed, so "+24" gives 24. Without one, the parsed value is negated, so "5"
            // gives -5 and "-3" gives 3. Text that does not parse gives 0. double.TryParse here
            // uses the current culture, so the decimal separator follows it.
            if (Power.Contains("+"))
            {
                _refComponent.ComponentModulPower = double.TryParse(Power.Replace("+", ""), out double powerOut) ? powerOut : 0;
            }
            else
            {
                _refComponent.ComponentModulPower = double.TryParse(Power, out double powerOut) ? powerOut : 0;
                _refComponent.ComponentModulPower *= -1;
            }
            return _refComponent;
        }





    }

}
