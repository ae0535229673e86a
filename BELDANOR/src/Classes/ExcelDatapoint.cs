using System;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Record for one datapoint row in the Excel and evaluation exports: the values of a
    /// Classes.Datapoint, its key data, the module IO it sits on and the special articles of its
    /// wire.
    /// </summary>
    public class ExcelDatapoint : System.ComponentModel.INotifyPropertyChanged
    {
        // IDs
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string DatapointID { get; set; }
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
        private string signal;
        public string Signal
        {
            get { return signal; }
            set
            {
                if (signal != value)
                {
                    signal = value;
                    OnPropertyChanged(nameof(Signal));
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
        private string functionshort;
        public string FunctionShort
        {
            get { return functionshort; }
            set
            {
                if (functionshort != value)
                {
                    functionshort = value;
                    OnPropertyChanged(nameof(FunctionShort));
                }
            }
        }
        private string functionlong;
        public string FunctionLong
        {
            get { return functionlong; }
            set
            {
                if (functionlong != value)
                {
                    functionlong = value;
                    OnPropertyChanged(nameof(FunctionLong));
                }
            }
        }
        private string function_name;
        public string Function_Name
        {
            get { return function_name; }
            set
            {
                if (function_name != value)
                {
                    function_name = value;
                    OnPropertyChanged(nameof(Function_Name));
                }
            }
        }
        private string function_note;
        public string Function_Note
        {
            get { return function_note; }
            set
            {
                if (function_note != value)
                {
                    function_note = value;
                    OnPropertyChanged(nameof(Function_Note));
                }
            }
        }
        private string function_source;
        public string Function_Source
        {
            get { return function_source; }
            set
            {
                if (function_source != value)
                {
                    function_source = value;
                    OnPropertyChanged(nameof(Function_Source));
                }
            }
        }
        private string communication;
        public string Communication
        {
            get { return communication; }
            set
            {
                if (communication != value)
                {
                    communication = value;
                    OnPropertyChanged(nameof(Communication));
                }
            }
        }
        private string lvb;
        public string LVB
        {
            get { return lvb; }
            set
            {
                if (lvb != value)
                {
                    lvb = value;
                    OnPropertyChanged(nameof(LVB));
                }
            }
        }
        private string option;
        public string Option
        {
            get { return option; }
            set
            {
                if (option != value)
                {
                    option = value;
                    OnPropertyChanged(nameof(Option));
                }
            }
        }
        private string note;
        public string Note
        {
            get { return note; }
            set
            {
                if (note != value)
                {
                    note = value;
                    OnPropertyChanged(nameof(Note));
                }
            }
        }
        private string comment;
        public string Comment
        {
            get { return comment; }
            set
            {
                if (comment != value)
                {
                    comment = value;
                    OnPropertyChanged(nameof(Comment));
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
        private bool hidden;
        public bool Hidden
        {
            get { return hidden; }
            set
            {
                if (hidden != value)
                {
                    hidden = value;
                    OnPropertyChanged(nameof(Hidden));
                }
            }
        }
        // Sonderartikel (aus der Wire)
        public string Special_Article { get; set; }
        public string Special_Article_Additional { get; set; }

        // Datenhaltung
        public KeyValues keyValues { get; set; }
        // Key-Daten Datapoint
        public string key_datapoint { get; set; }
        public string key_datapoint_label { get; set; }
        // Key-Daten Component
        public string key_component { get; set; }
        public string key_component_label { get; set; }
        // Key-Daten System
        public string key_system { get; set; }
        public string system_name { get; set; }
        public string system_description { get; set; }
        // Key-Daten ASP
        public string key_asp { get; set; }
        // Daten Modul
        public string modul_Key { get; set; }
        public string modul_Typ { get; set; }
        public string modul_CPU { get; set; }
        public string modul_Power { get; set; }
        public string modul_IO { get; set; }
        public string modul_IO_Description { get; set; }

        // Dekoration
        public Color? mark_excel_fill { get; set; }
        public Color? mark_excel_stroke { get; set; }
        public Color? mark_fill { get; set; }
        public Color? mark_stroke { get; set; }
        public string mark_style { get; set; }

        /// <summary>
        /// Every text field starts non-null.
        /// </summary>
        public ExcelDatapoint()
        {
            DatapointID = Guid.NewGuid().ToString();
            PageID = "";
            ComponentID = "";
            MakroID = "";
            Key = "";            Counter = "";            Type = "";            Signal = "";            Function = "";            FunctionShort = "";            FunctionLong = "";            Function_Name = "";            Function_Note = "";            Function_Source = "";            Communication = "";            LVB = "";            Option = "";            Note = "";            Comment = "";            Mark = "";            Hidden = false;
            Special_Article = "";
            Special_Article_Additional = "";

            keyValues = new KeyValues();
            key_datapoint = "";
            key_datapoint_label = "";
            key_component = "";
            key_component_label = "";
            key_system = "";
            system_name = "";
            system_description = "";
            key_asp = "";
            modul_Key = "";
            modul_Typ = "";
            modul_CPU = "";
            modul_Power = "";
            modul_IO = "";
            modul_IO_Description = "";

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
