/*
 * Holds one module record: five notifying text fields (CPU, Type, Key, Counter, Power), ID and key
 * auto-properties, and lists of datapoints, IOs, two article lists and interfaces. The constructor
 * fills the text with empty strings and creates each list empty, so after construction every list
 * is non-null and callers can add items to it directly.
 */
using System.Collections.Generic;

namespace BELDANOR.Classes
{
    public class ExcelModul : System.ComponentModel.INotifyPropertyChanged
    {
        // IDs
        public string KeyCounter { get; set; }
        public string PageID { get; set; }
        public string ModulID { get; set; }
        public string MakroID { get; set; }

        // Datenerfassung

        private string cpu;
        public string CPU
        {
            get { return cpu; }
            set
            {
                if (cpu != value)
                {
                    cpu = value;
                    OnPropertyChanged(nameof(CPU));
                }
            }
        }

        private string type;
        public string Type
        {
            get { return type; }
            set
            {
                if (type != value)
                {
                    type = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        private string key;
        public string Key
        {
            get { return key; }
            set
            {
                if (key != value)
                {
                    key = value;
                    OnPropertyChanged(nameof(Key));
                }
            }
        }

        private string counter;
        public string Counter
        {
            get { return counter; }
            set
            {
                if (counter != value)
                {
                    counter = value;
                    OnPropertyChanged(nameof(Counter));
                }
            }
        }

        private string power;

        public string Power
        {
            get { return power; }
            set
            {
                if (power != value)
                {
                    power = value;
                    OnPropertyChanged(nameof(Power));
                }
            }
        }        

        // Dateninhalt

        public List<ExcelDatapoint> datapoints { get; set; }
        /// <summary>
        /// Each list is created empty in the constructor. The setters are public, so a caller may
        /// replace a whole list, and replacing it, like adding or removing items, raises no
        /// PropertyChanged.
        /// </summary>
        public List<ExcelModulIOs> IOs { get; set; }
        /// <summary>
        /// harticles and zarticles are separate lists of the same ExcelArticle type. Nothing in
        /// this class moves items between them.
        /// </summary>
        public List<ExcelArticle> harticles { get; set; }
        public List<ExcelArticle> zarticles { get; set; }
        public List<ExcelInterface> interfaces { get; set; }

        // Datenhaltung

        public KeyValues keyValues { get; set; }

        // Key-Daten System
        public string key_system { get; set; }
        public string key_system_label { get; set; }
        // Key-Daten ASP
        public string key_asp { get; set; }

        /// <summary>
        /// Unlike the article, interface and wire records, this constructor draws no GUID. ModulID
        /// starts empty and stays so until it is assigned elsewhere.
        /// </summary>
        public ExcelModul()
        {
            KeyCounter = "";
            PageID = "";
            ModulID = "";
            MakroID = "";

            CPU = "";
            Type = "";
            Power = "";
            Key = "";
            Counter = "";

            IOs = new List<ExcelModulIOs>();
            datapoints = new List<ExcelDatapoint>();
            harticles = new List<ExcelArticle>();
            zarticles = new List<ExcelArticle>();
            interfaces = new List<ExcelInterface>();

            key_system = "";
            key_system_label = "";
            key_asp = "";

            keyValues = new KeyValues();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
