/*
 * Holds one datapoint record as a set of mostly string properties that raise change notifications,
 * so bound views refresh when a value is edited. A record can be built with defaults or read from
 * an XML element. XSave writes it back to XML using the same attribute names the XML constructor
 * reads. RefSave copies the descriptive fields into a RefDatapoint. The XML constructor and XSave
 * together give a round trip for every stored property except Modul_Info, which only ever exists
 * in memory.
 */
using BELDANOR.QUAVOLIA.References;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Classes {
    public class Datapoint : INotifyPropertyChanged {

        /// <summary>
        /// These four identifiers are auto-properties with no notification, so changing them later
        /// does not refresh anything bound to them.
        /// </summary>
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string DatapointID { get; set; }
        public string MakroID { get; set; }

        /// <summary>
        /// Each setter below compares with != before assigning. That is ordinal string equality, so
        /// assigning an identical value raises no PropertyChanged event and listeners do not
        /// re-read it.
        /// </summary>
        private string type = "";
        public string Type {
            get { return type; }
            set {
                if (type != value) {
                    type = value;
                    this.OnPropertyChanged(nameof(Type));
                }
            }
        }
        /// <summary>
        /// Unlike the other backing fields, this one has no initializer and starts as null. Both
        /// constructors assign it before the object is handed out.
        /// </summary>
        private string communication;
        public string Communication {
            get { return communication; }
            set {
                if (communication != value) {
                    communication = value;
                    this.OnPropertyChanged(nameof(Communication));
                }
            }
        }
        private string key = "";
        public string Key {
            get { return key; }
            set {
                if (key != value) {
                    key = value;
                    this.OnPropertyChanged(nameof(Key));
                }
            }
        }
        private string counter = "";
        public string Counter {
            get { return counter; }
            set {
                if (counter != value) {
                    counter = value;
                    this.OnPropertyChanged(nameof(Counter));
                }
            }
        }
        private string signal = "";
        public string Signal {
            get { return signal; }
            set {
                if (signal != value) {
                    signal = value;
                    this.OnPropertyChanged(nameof(Signal));
                }
            }
        }
        private string lVB = "";
        public string LVB {
            get { return lVB; }
            set {
                if (lVB != value) {
                    lVB = value;
                    this.OnPropertyChanged(nameof(LVB));
                }
            }
        }
        private string function = "";
        public string Function {
            get { return function; }
            set {
                if (function != value) {
                    function = value;
                    this.OnPropertyChanged(nameof(Function));
                }
            }
        }
        private string functionShort = "";
        public string FunctionShort {
            get { return functionShort; }
            set {
                if (functionShort != value) {
                    functionShort = value;
                    this.OnPropertyChanged(nameof(FunctionShort));
                }
            }
        }
        private string functionLong = "";
        public string FunctionLong {
            get { return functionLong; }
            set {
                if (functionLong != value) {
                    functionLong = value;
                    this.OnPropertyChanged(nameof(FunctionLong));
                }
            }
        }
        private string note = "";
        public string Note {
            get { return note; }
            set {
                if (note != value) {
                    note = value;
                    this.OnPropertyChanged(nameof(Note));
                }
            }
        }
        private string comment = "";
        public string Comment {
            get { return comment; }
            set {
                if (comment != value) {
                    comment = value;
                    this.OnPropertyChanged(nameof(Comment));
                }
            }
        }
        private string mark = "";
        public string Mark {
            get { return mark; }
            set {
                if (mark != value) {
                    mark = value;
                    this.OnPropertyChanged(nameof(Mark));
                }
            }
        }
        private string function_Source = "";
        public string Function_Source {
            get { return function_Source; }
            set {
                if (function_Source != value) {
                    function_Source = value;
                    this.OnPropertyChanged(nameof(Function_Source));
                }
            }
        }
        private string function_Name = "";
        public string Function_Name {
            get { return function_Name; }
            set {
                if (function_Name != value) {
                    function_Name = value;
                    this.OnPropertyChanged(nameof(Function_Name));
                }
            }
        }
        private string function_Note = "";
        public string Function_Note {
            get { return function_Note; }
            set {
                if (function_Note != value) {
                    function_Note = value;
                    this.OnPropertyChanged(nameof(Function_Note));
                }
            }
        }
        /// <summary>
        /// XSave never writes this value and RefSave never copies it. Both constructors reset it to
        /// empty, so it is lost on every save and reload.
        /// </summary>
        private string modul_Info = "";
        public string Modul_Info {
            get { return modul_Info; }
            set {
                if (modul_Info != value) {
                    modul_Info = value;
                    this.OnPropertyChanged(nameof(Modul_Info));
                }
            }
        }
        /// <summary>
        /// The only non-string property. It is stored in XML as the text TRUE or FALSE and passed
        /// to RefDatapoint as a bool.
        /// </summary>
        private bool hidden = false;
        public bool Hidden {
            get { return hidden; }
            set {
                if (hidden != value) {
                    hidden = value;
                    this.OnPropertyChanged(nameof(Hidden));
                }
            }
        }

        private string option = "";
        public string Option {
            get { return option; }
            set {
                if (option != value) {
                    option = value;
                    this.OnPropertyChanged(nameof(Option));
                }
            }
        }

        /// <summary>
        /// Konstruktor für Datapoint
        /// </summary>
        public Datapoint() {
            // Each default-constructed instance gets a fresh GUID string as its ID. The setter
            // calls in this constructor do raise PropertyChanged, but no handler can be attached
            // yet, so nobody observes them.
            DatapointID = Guid.NewGuid().ToString();
            MakroID = "";
            ComponentID = "";
            PageID = "";
            // Key and Counter start as "?" rather than empty. Type starts as "BI", Communication
            // as "IO" and Function_Source as "Local".
            Key = "?";
            Counter = "?";
            Function = "";
            FunctionShort = "";
            FunctionLong = "";
            Comment = "";
            Note = "";
            LVB = "";
            Type = "BI";
            Communication = "IO";
            Signal = "";
            Mark = "";
            Function_Name = "";
            Function_Source = "Local";
            Function_Note = "";
            Modul_Info = "";
            Hidden = false;
            Option = "";
        }

        /// <summary>
        /// Konstruktor für Datapoint aus XElement
        /// </summary>
        public Datapoint(XElement _xElement) {
            // Attribute returns null for a missing attribute, and the ! operator only silences the
            // compiler. Reading .Value on that null throws NullReferenceException. Every attribute
            // read this way is therefore mandatory: PageID through FunctionLong, Note, Comment,
            // Function_Source, Function_Name and MakroID.
            PageID = _xElement.Attribute("PageID")!.Value;
            ComponentID = _xElement.Attribute("ComponentID")!.Value;
            DatapointID = _xElement.Attribute("DatapointID")!.Value;
            Type = _xElement.Attribute("Type")!.Value;
            Communication = _xElement.Attribute("Communication")!.Value;
            Key = _xElement.Attribute("Key")!.Value;
            Counter = _xElement.Attribute("Counter")!.Value;
            Signal = _xElement.Attribute("Signal")!.Value;
            LVB = _xElement.Attribute("LVB")!.Value;
            Function = _xElement.Attribute("Function")!.Value;
            FunctionShort = _xElement.Attribute("FunctionShort")!.Value;
            FunctionLong = _xElement.Attribute("FunctionLong")!.Value;
            // Mark, Function_Note, Hidden and Option first get defaults here, then are overwritten
            // below only if their attribute exists. An element without them still loads.
            Mark = "";
            Note = _xElement.Attribute("Note")!.Value;
            Comment = _xElement.Attribute("Comment")!.Value;
            Function_Source = _xElement.Attribute("Function_Source")!.Value;
            Function_Name = _xElement.Attribute("Function_Name")!.Value;
            Function_Note = "";
            MakroID = _xElement.Attribute("MakroID")!.Value;
            Hidden = false;
            Option = "";

            // Each optional attribute is checked for null before its value is read, unlike the
            // mandatory reads above.
            if (_xElement.Attribute("Option") != null) { Option = _xElement.Attribute("Option")!.Value; }
            // Only the exact, case-sensitive text "TRUE" gives true. "true", "1" or any other text
            // gives false. XSave writes "TRUE" or "FALSE", so its own output reads back correctly.
            if (_xElement.Attribute("Hidden") != null) { Hidden = _xElement.Attribute("Hidden")!.Value == "TRUE" ? true : false; }
            if (_xElement.Attribute("Mark") != null) { Mark = _xElement.Attribute("Mark")!.Value; }
            if (_xElement.Attribute("Function_Note") != null) { Function_Note = _xElement.Attribute("Function_Note")!.Value; }
            // Always reset to empty because this property has no XML attribute.
            Modul_Info = "";
        }

        /// <summary>
        /// Datapoint Konvertierung zu Xelement for die Projekt Datei
        /// angepasst ans neue format
        /// </summary>
        public XElement XSave() {
            // Writes all twenty stored properties as attributes of one Datapoint element,
            // including the four the XML constructor treats as optional. An element saved here can
            // therefore be reloaded without relying on any defaults. XAttribute rejects a null
            // value with ArgumentNullException, so any property set to null through its public
            // setter makes this method throw.
            XElement xEDp = new("Datapoint");
            xEDp.Add(new XAttribute("PageID", PageID));
            xEDp.Add(new XAttribute("ComponentID", ComponentID));
            xEDp.Add(new XAttribute("DatapointID", DatapointID));
            xEDp.Add(new XAttribute("Type", Type));
            xEDp.Add(new XAttribute("Communication", Communication));
            xEDp.Add(new XAttribute("Key", Key));
            xEDp.Add(new XAttribute("Counter", Counter));
            xEDp.Add(new XAttribute("Signal", Signal));
            xEDp.Add(new XAttribute("LVB", LVB));
            xEDp.Add(new XAttribute("Function", Function));
            xEDp.Add(new XAttribute("FunctionShort", FunctionShort));
            xEDp.Add(new XAttribute("FunctionLong", FunctionLong));
            xEDp.Add(new XAttribute("Note", Note));
            xEDp.Add(new XAttribute("Comment", Comment));
            xEDp.Add(new XAttribute("Mark", Mark));
            xEDp.Add(new XAttribute("Function_Source", Function_Source));
            xEDp.Add(new XAttribute("Function_Name", Function_Name));
            xEDp.Add(new XAttribute("Function_Note", Function_Note));
            xEDp.Add(new XAttribute("MakroID", MakroID));
            // The same TRUE/FALSE spelling that the XML constructor compares against.
            xEDp.Add(new XAttribute("Hidden", Hidden ? "TRUE" : "FALSE"));
            xEDp.Add(new XAttribute("Option", Option));
            return xEDp;
        }

        /// <summary>
        /// Konvertierung zu RefDatapoint (Referenz Daten)
        /// angepasst ans neue format RefDatapoint in Catalog
        /// </summary>
        public RefDatapoint RefSave() {
            // Copies the descriptive fields only. PageID, ComponentID, DatapointID, MakroID,
            // Function_Source and Modul_Info are not carried over, so the result does not identify
            // which page, component or instance it came from.
            RefDatapoint refDp = new RefDatapoint();

            refDp.DatapointType = Type;
            // Communication is stored under the protocol field of RefDatapoint.
            refDp.DatapointProtocol = Communication;
            refDp.DatapointKey = Key;
            refDp.DatapointCounter = Counter;
            refDp.DatapointSignal = Signal;
            refDp.DatapointLvb = LVB;
            refDp.DatapointFunction = Function;
            refDp.DatapointFunctionS = FunctionShort;
            refDp.DatapointFunctionL = FunctionLong;
            refDp.DatapointNote = Note;
            refDp.DatapointComment = Comment;
            refDp.DatapointMark = Mark;
            // Function_Name and Function_Note map to the Vdi fields rather than to fields with
            // matching names.
            refDp.DatapointVdi = Function_Name;
            refDp.DatapointVdiComment = Function_Note;
            refDp.DatapointHidden = Hidden;
            refDp.DatapointOption = Option;
            return refDp;
        }

        /// <summary>
        /// für INotifyProperty, OBSERVABLE object, sodass die Datapoints ihre Daten aktualisiert werden
        /// </summary>

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by every notifying setter after the backing field already holds the new value, so
        /// handlers that read the property see the updated state.
        /// </summary>
        protected void OnPropertyChanged(string name) {
            // The delegate is copied to a local before the null check. If a handler is removed
            // between the check and the call, the call still goes to a non-null delegate.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                // Handlers run synchronously on the thread that set the property, so the setter
                // returns only after all of them finish.
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
