using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Record for one component of a station (ASP) in the Excel and evaluation exports: the values
    /// of a Classes.Component, its key data and the datapoints, wires, interfaces and articles
    /// collected under it.
    /// </summary>
    public class ExcelComponent : System.ComponentModel.INotifyPropertyChanged
    {
        // IDs
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string MakroID { get; set; }

        // Datenerfassung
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
        private string function;
        public string Function
        {
            get { return function; }
            set
            {
                if (function != value)
                {
                    function = value;
                    OnPropertyChanged(nameof(Function));
                }
            }
        }
        private string functionplace;
        public string FunctionPlace
        {
            get { return functionplace; }
            set
            {
                if (functionplace != value)
                {
                    functionplace = value;
                    OnPropertyChanged(nameof(FunctionPlace));
                }
            }
        }
        private string installation;
        public string Installation
        {
            get { return installation; }
            set
            {
                if (installation != value)
                {
                    installation = value;
                    OnPropertyChanged(nameof(Installation));
                }
            }
        }
        private string level;
        public string Level
        {
            get { return level; }
            set
            {
                if (level != value)
                {
                    level = value;
                    OnPropertyChanged(nameof(Level));
                }
            }
        }
        private string room;
        public string Room
        {
            get { return room; }
            set
            {
                if (room != value)
                {
                    room = value;
                    OnPropertyChanged(nameof(Room));
                }
            }
        }
        private string segment;
        public string Segment
        {
            get { return segment; }
            set
            {
                if (segment != value)
                {
                    segment = value;
                    OnPropertyChanged(nameof(Segment));
                }
            }
        }
        private string symbol;
        public string Symbol
        {
            get { return symbol; }
            set
            {
                if (symbol != value)
                {
                    symbol = value;
                    OnPropertyChanged(nameof(Symbol));
                }
            }
        }
        private string engraved;
        public string Engraved
        {
            get { return engraved; }
            set
            {
                if (engraved != value)
                {
                    engraved = value;
                    OnPropertyChanged(nameof(Engraved));
                }
            }
        }
        private string technicalspecification;
        public string TechnicalSpecification
        {
            get { return technicalspecification; }
            set
            {
                if (technicalspecification != value)
                {
                    technicalspecification = value;
                    OnPropertyChanged(nameof(TechnicalSpecification));
                }
            }
        }
        private string busaddress;
        public string BusAddress
        {
            get { return busaddress; }
            set
            {
                if (busaddress != value)
                {
                    busaddress = value;
                    OnPropertyChanged(nameof(BusAddress));
                }
            }
        }
        private string local_system_key;
        public string Local_System_Key
        {
            get { return local_system_key; }
            set
            {
                if (local_system_key != value)
                {
                    local_system_key = value;
                    OnPropertyChanged(nameof(Local_System_Key));
                }
            }
        }
        private string local_system_name;
        public string Local_System_Name
        {
            get { return local_system_name; }
            set
            {
                if (local_system_name != value)
                {
                    local_system_name = value;
                    OnPropertyChanged(nameof(Local_System_Name));
                }
            }
        }
        private string local_system_description;
        public string Local_System_Description
        {
            get { return local_system_description; }
            set
            {
                if (local_system_description != value)
                {
                    local_system_description = value;
                    OnPropertyChanged(nameof(Local_System_Description));
                }
            }
        }
        private string mark;
        public string Mark
        {
            get { return mark; }
            set
            {
                if (mark != value)
                {
                    mark = value;
                    OnPropertyChanged(nameof(Mark));
                }
            }
        }
        private bool busdevice;
        public bool BusDevice
        {
            get { return busdevice; }
            set
            {
                if (busdevice != value)
                {
                    busdevice = value;
                    OnPropertyChanged(nameof(BusDevice));
                }
            }
        }
        // Listen
        public List<ExcelDatapoint> datapoints { get; set; }
        public List<DatapointFL05> datapoints05 { get; set; }
        public List<DatapointFL05> datapoints05BW { get; set; }
        public List<DatapointFL21> datapoints21 { get; set; }
        public List<ExcelWire> wires { get; set; }
        public List<ExcelInterface> interfaces { get; set; }
        public List<ExcelArticle> harticles { get; set; }
        public List<ExcelArticle> zarticles { get; set; }

        // Datenhaltung
        public KeyValues keyValues { get; set; }
        // Key-Daten Component
        public string key_component { get; set; }
        public string key_component_label { get; set; }
        // Key-Daten System
        public string key_system { get; set; }
        public string system_name { get; set; }
        public string system_description { get; set; }
        // Key-Daten ASP
        public string key_asp { get; set; }

        // Dekoration
        public Color? mark_excel_fill { get; set; }
        public Color? mark_excel_stroke { get; set; }
        public Color? mark_fill { get; set; }
        public Color? mark_stroke { get; set; }
        public string mark_style { get; set; }

        /// <summary>
        /// Every text field starts non-null and every list empty.
        /// </summary>
        public ExcelComponent()
        {
            ComponentID = Guid.NewGuid().ToString();
            PageID = "";
            MakroID = "";
            Key = "";            Counter = "";            Function = "";            FunctionPlace = "";            Installation = "";            Level = "";            Room = "";            Segment = "";            Symbol = "";            Engraved = "";            TechnicalSpecification = "";            BusAddress = "";            Local_System_Key = "";            Local_System_Name = "";            Local_System_Description = "";            Mark = "";            BusDevice = false;

            datapoints = new List<ExcelDatapoint>();
            datapoints05 = new List<DatapointFL05>();
            datapoints05BW = new List<DatapointFL05>();
            datapoints21 = new List<DatapointFL21>();
            wires = new List<ExcelWire>();
            interfaces = new List<ExcelInterface>();
            harticles = new List<ExcelArticle>();
            zarticles = new List<ExcelArticle>();

            keyValues = new KeyValues();
            key_component = "";
            key_component_label = "";
            key_system = "";
            system_name = "";
            system_description = "";
            key_asp = "";

            mark_excel_fill = null;
            mark_excel_stroke = null;
            mark_fill = null;
            mark_stroke = null;
            mark_style = "none";
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
