using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.IO;

namespace BELDANOR.Docks
{
    public partial class Dictionary
    {
        /// <summary>
        /// Reads the designation and pipe tables from System\Dictionary.json of the resources, the
        /// server copy first as DropDown reads Dropdown.config. A missing file leaves the lists empty.
        /// </summary>
        public void Load_Data()
        {
            string pfad_dictionary = G_Settings.G.Pfad_ResourcenXServer + @"\System\Dictionary.json";
            if (!File.Exists(pfad_dictionary))
            {
                pfad_dictionary = G_Settings.G.Pfad_ResourcenXLocal + @"\System\Dictionary.json";
            }
            if (!File.Exists(pfad_dictionary))
            {
                return;
            }

            // An unreadable file leaves the lists empty, as DropDown's Load_Data does.
            JObject scheme;
            try
            {
                scheme = JObject.Parse(File.ReadAllText(pfad_dictionary));
            }
            catch
            {
                return;
            }
            ListeAnlagenkennzeichnung = scheme["ListeAnlagenkennzeichnung"]?.ToObject<List<Kennzeichnung>>() ?? new List<Kennzeichnung>();
            ListeBetriebsmittelkennzeichnung = scheme["ListeBetriebsmittelkennzeichnung"]?.ToObject<List<KennzeichnungG>>() ?? new List<KennzeichnungG>();
            ListeRohrdurchmesser = scheme["ListeRohrdurchmesser"]?.ToObject<List<Rohrdurchmesser>>() ?? new List<Rohrdurchmesser>();
            ListeFunktionskennung = scheme["ListeFunktionskennung"]?.ToObject<List<Kennzeichnung>>() ?? new List<Kennzeichnung>();
            ListeShortCuts = scheme["ListeShortCuts"]?.ToObject<List<Kennzeichnung>>() ?? new List<Kennzeichnung>();
            // The lists are plain properties, so the grids bind only once they are read.
            DataContext = this;
        }
    }
}
