/*
 * Holds one wire record: notifying text fields for key, counter, start point, function, electrical
 * values, mark, distance, connection points and notes, plus a Consumer flag. Silent
 * auto-properties hold the IDs, keys, special article, datapoint and module values, and colours.
 * Each backed setter raises PropertyChanged only when the value really changes. The constructor
 * draws a fresh WireID, starts Key at "W" and both Counter and Startpoint at "?", and sets
 * everything else to empty text, false, null colours or mark_style "none".
 */
using System;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    public class ExcelWire : System.ComponentModel.INotifyPropertyChanged
    {
        // IDs
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string WireID { get; set; }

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

        private string startpoint;
        public string Startpoint
        {
            get { return startpoint; }
            set
            {
                if (startpoint != value)
                {
                    startpoint = value;
                    OnPropertyChanged(nameof(Startpoint));
                }
            }
        }

        /// <summary>
        /// Startpoint_ID is a plain auto-property kept apart from Startpoint. Setting one does not
        /// update the other, and only Startpoint notifies listeners.
        /// </summary>
        public string Startpoint_ID { get; set; }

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

        /// <summary>
        /// A bool field starts as false, so the constructor's Consumer = false calls nothing. Only
        /// a switch to true raises the event.
        /// </summary>
        private bool consumer;
        public bool Consumer
        {
            get { return consumer; }
            set
            {
                if (consumer != value)
                {
                    consumer = value;
                    OnPropertyChanged(nameof(Consumer));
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

        private string gauge;
        public string Gauge
        {
            get { return gauge; }
            set
            {
                if (gauge != value)
                {
                    gauge = value;
                    OnPropertyChanged(nameof(Gauge));
                }
            }
        }

        /// <summary>
        /// Voltage, Current and Power are stored as text. This class neither parses them nor
        /// computes any one of them from the others.
        /// </summary>
        private string voltage;
        public string Voltage
        {
            get { return voltage; }
            set
            {
                if (voltage != value)
                {
                    voltage = value;
                    OnPropertyChanged(nameof(Voltage));
                }
            }
        }

        private string current;
        public string Current
        {
            get { return current; }
            set
            {
                if (current != value)
                {
                    current = value;
                    OnPropertyChanged(nameof(Current));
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

        /// <summary>
        /// Distance and ConnectionPoints are also free text, with no unit or range check.
        /// </summary>
        private string distance;
        public string Distance
        {
            get { return distance; }
            set
            {
                if (distance != value)
                {
                    distance = value;
                    OnPropertyChanged(nameof(Distance));
                }
            }
        }

        private string connectionPoints;
        public string ConnectionPoints
        {
            get { return connectionPoints; }
            set
            {
                if (connectionPoints != value)
                {
                    connectionPoints = value;
                    OnPropertyChanged(nameof(ConnectionPoints));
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

        // Verbindungsdaten

        public string MakroID { get; set; }

        // Datenhaltung

        public KeyValues keyValues { get; set; }

        // Key-Daten Component
        public string key_component { get; set; }
        public string key_component_label { get; set; }
        // Key-Daten System
        public string key_system { get; set; }
        public string system_name { get; set; }
        public string system_description { get; set; }
        // Key-Daten Wire
        public string key_wire { get; set; }
        // Key-Daten ASP
        public string key_asp { get; set; }

        // Verbindung Spezial Artikel
        public string Special_Article { get; set; }
        public string Special_Article_Additional { get; set; }

        // Verbindung Spezial Punkt
        public string Special_Datapoint_Function { get; set; }
        /// <summary>
        /// The Special_ groups are plain text auto-properties that start empty and raise no
        /// PropertyChanged. This class keeps no reference to any ExcelDatapoint or ExcelModul
        /// object, so nothing here keeps these values in step with one.
        /// </summary>
        public string Special_Datapoint_Communication { get; set; }
        public string Special_Datapoint_Communication_All { get; set; }
        public string Special_Datapoint_Signal { get; set; }
        public string Special_Datapoint_Comment { get; set; }
        public string Special_Datapoint_Mark { get; set; }
        // Key-Daten Datenpunkt
        public string Special_Datapoint_Key { get; set; }
        public string Special_Datapoint_Label { get; set; }
        public string Special_Datapoint_BI { get; set; }
        public string Special_Datapoint_BO { get; set; }
        public string Special_Datapoint_AI { get; set; }
        public string Special_Datapoint_AO { get; set; }

        // Verbindung Spezial Modul
        public string Special_Modul_CPU { get; set; }
        public string Special_Modul_Type { get; set; }
        public string Special_Modul_Key { get; set; }
        public string Special_Modul_IO { get; set; }

        // Dekoration
        public Color? mark_excel_fill { get; set; }
        /// <summary>
        /// The colours start as null, meaning none is set. Like mark_style, they change without
        /// notifying a bound view.
        /// </summary>
        public Color? mark_excel_stroke { get; set; }
        public Color? mark_fill { get; set; }
        public Color? mark_stroke { get; set; }
        public string mark_style { get; set; }

        /// <summary>
        /// Assignments go through the setters, but no handler can be attached yet, so the
        /// OnPropertyChanged calls that fire for strings changing from null reach nobody.
        /// </summary>
        public ExcelWire()
        {
            WireID = Guid.NewGuid().ToString();
            // Key starts as "W" and Counter as "?". These are the only non-empty defaults here
            // besides Startpoint and mark_style.
            Key = "W";
            Counter = "?";

            Function = "";
            // Startpoint begins as "?" while Startpoint_ID begins empty, so the two defaults
            // differ.
            Startpoint = "?";
            Startpoint_ID = "";

            Comment = "";
            Note = "";
            Consumer = false;
            Type = "";
            Gauge = "";
            Voltage = "";
            Current = "";
            Power = "";
            Mark = "";
            Distance = "";
            ConnectionPoints = "";

            MakroID = "";

            ComponentID = "";
            PageID = "";

            key_wire = "";
            key_component = "";
            key_component_label = "";
            key_system = "";
            system_name = "";
            system_description = "";
            key_asp = "";

            Special_Article = "";
            Special_Article_Additional = "";

            Special_Datapoint_Key = "";
            Special_Datapoint_Label = "";
            Special_Datapoint_Function = "";
            Special_Datapoint_Communication = "";
            Special_Datapoint_Communication_All = "";
            Special_Datapoint_Signal = "";
            Special_Datapoint_Comment = "";
            Special_Datapoint_Mark = "";
            Special_Datapoint_BI = "";
            Special_Datapoint_BO = "";
            Special_Datapoint_AI = "";
            Special_Datapoint_AO = "";

            Special_Modul_CPU = "";
            Special_Modul_Key = "";
            Special_Modul_IO = "";
            Special_Modul_Type = "";

            // Each wire gets its own KeyValues instance, so keyValues is non-null after
            // construction.
            keyValues = new KeyValues();

            mark_excel_fill = null;
            mark_excel_stroke = null;
            mark_fill = null;
            mark_stroke = null;
            mark_style = "none";
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // ?.Invoke reads the event once and raises it only when at least one handler is
            // attached. Otherwise the call does nothing.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
