/*
 * Represents one wire as a set of mostly text fields that a bound view can watch, and moves it
 * between three forms. The parameterless constructor builds a blank wire with placeholder values.
 * The XElement constructor reads a wire back by attribute name, XSave writes the same attribute
 * names, and RefSave copies the fields into a QUAVOLIA RefWire, parsing the numeric ones. Only the
 * properties with a backing field raise PropertyChanged. PageID, ComponentID, WireID,
 * Startpoint_ID, MakroID and the three key members change silently.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace BELDANOR.Classes {
    public class Wire : INotifyPropertyChanged {

        public string PageID {get; set; }
        public string ComponentID { get; set; }
        public string WireID { get; set; }
        private string key;
        public string Key {
            get => key;
            set {
                // String != compares by value, so assigning equal text raises no event. This keeps
                // bound views from refreshing, or echoing an edit back, when nothing has changed.
                if (key != value) {
                    key = value;
                    OnPropertyChanged();
                }
            }
        }
        private string counter;
        public string Counter {
            get => counter;
            set {
                if (counter != value) {
                    counter = value;
                    OnPropertyChanged();
                }
            }
        }
        private string startpoint;
        public string Startpoint {
            get => startpoint;
            set {
                if (startpoint != value) {
                    startpoint = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Startpoint_ID { get; set; }
        private string function;
        public string Function {
            get => function;
            set {
                if (function != value) {
                    function = value;
                    OnPropertyChanged();
                }
            }
        }
        private bool consumer;
        public bool Consumer {
            get => consumer;
            set {
                if (consumer != value) {
                    consumer = value;
                    OnPropertyChanged();
                }
            }
        }
        private string type;
        public string Type {
            get => type;
            set {
                if (type != value) {
                    type = value;
                    OnPropertyChanged();
                }
            }
        }
        private string gauge;
        public string Gauge {
            get => gauge;
            set {
                if (gauge != value) {
                    gauge = value;
                    OnPropertyChanged();
                }
            }
        }
        private string voltage;
        public string Voltage {
            get => voltage;
            set {
                if (voltage != value) {
                    voltage = value;
                    OnPropertyChanged();
                }
            }
        }
        private string current;
        public string Current {
            get => current;
            set {
                if (current != value) {
                    current = value;
                    OnPropertyChanged();
                }
            }
        }
        private string power;
        public string Power {
            get => power;
            set {
                if (power != value) {
                    power = value;
                    OnPropertyChanged();
                }
            }
        }
        private string mark;
        public string Mark {
            get => mark;
            set {
                if (mark != value) {
                    mark = value;
                    OnPropertyChanged();
                }
            }
        }
        private string distance;
        public string Distance {
            get => distance;
            set {
                if (distance != value) {
                    distance = value;
                    OnPropertyChanged();
                }
            }
        }
        private string connectionPoints;
        public string ConnectionPoints {
            get => connectionPoints;
            set {
                if (connectionPoints != value) {
                    connectionPoints = value;
                    OnPropertyChanged();
                }
            }
        }
        private string note;
        public string Note {
            get => note;
            set {
                if (note != value) {
                    note = value;
                    OnPropertyChanged();
                }
            }
        }
        private string comment;
        public string Comment {
            get => comment;
            set {
                if (comment != value) {
                    comment = value;
                    OnPropertyChanged();
                }
            }
        }
        public string MakroID { get; set; }
        /// <summary>
        /// Neither constructor sets keyValues, key_created_system or key_created_component, and
        /// XSave and RefSave do not write them. A loaded wire therefore has them null, and a save
        /// drops whatever they held.
        /// </summary>
        public KeyValues keyValues { get; set; }
        public string key_created_system { get; set; }
        public string key_created_component { get; set; }

        public Wire() {
            // Each blank wire gets a new GUID string as its identity. A wire read from XML keeps
            // its saved WireID instead, so identity survives a save and reload.
            WireID = Guid.NewGuid().ToString();
            // Key starts as "W", and Counter and Startpoint start as "?", visible placeholders
            // until real values are assigned. Every other string XSave writes starts as "" rather
            // than null, because an XAttribute cannot be built with a null value.
            Key = "W";
            Counter = "?";
            Function = "";
            Startpoint = "?";
            Startpoint_ID = "";
            Comment = "";
            Note = "";
            // These setter calls run before any handler can subscribe, so the null-conditional
            // Invoke in OnPropertyChanged raises nothing during construction.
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
        }
        /// <summary>
        /// Every one of these attributes must be present. Attribute returns null for a missing
        /// name, and reading .Value on it then throws. An element written by XSave has all of them.
        /// </summary>
        public Wire(XElement _xElement) {
            WireID = _xElement.Attribute("WireID").Value;
            Key = _xElement.Attribute("Key").Value;
            Counter = _xElement.Attribute("Counter").Value;
            Function = _xElement.Attribute("Function").Value;
            Startpoint = _xElement.Attribute("Startpoint").Value;
            Startpoint_ID = _xElement.Attribute("Startpoint_ID").Value;
            Comment = _xElement.Attribute("Comment").Value;
            Note = _xElement.Attribute("Note").Value;
            // Only the exact text "TRUE" gives true. "true", "True" or any other value gives
            // false, which matches the "TRUE"/"FALSE" pair that XSave writes.
            Consumer = _xElement.Attribute("Consumer").Value == "TRUE" ? true : false;
            Type = _xElement.Attribute("Type").Value;
            Gauge = _xElement.Attribute("Gauge").Value;
            Voltage = _xElement.Attribute("Voltage").Value;
            Current = _xElement.Attribute("Current").Value;
            Power = _xElement.Attribute("Power").Value;
            Mark = _xElement.Attribute("Mark").Value;
            Distance = _xElement.Attribute("Distance").Value;
            ConnectionPoints = _xElement.Attribute("ConnectionPoints").Value;
            MakroID = _xElement.Attribute("MakroID").Value;
            ComponentID = _xElement.Attribute("ComponentID").Value;
            PageID = _xElement.Attribute("PageID").Value;
        }
        /// <summary>
        /// The attributes are written in a different order from the one the XElement constructor
        /// reads them in. This is harmless because each is looked up by name. Any property that is
        /// null at this point makes the matching XAttribute constructor throw.
        /// </summary>
        public XElement XSave() {
            XElement xElement = new XElement("Wire");
            xElement.Add(new XAttribute("PageID", PageID));
            xElement.Add(new XAttribute("ComponentID", ComponentID));
            xElement.Add(new XAttribute("WireID", WireID));
            xElement.Add(new XAttribute("MakroID", MakroID));
            xElement.Add(new XAttribute("Key", Key));
            xElement.Add(new XAttribute("Counter", Counter));
            xElement.Add(new XAttribute("Function", Function));
            xElement.Add(new XAttribute("Startpoint", Startpoint));
            xElement.Add(new XAttribute("Startpoint_ID", Startpoint_ID));
            xElement.Add(new XAttribute("Comment", Comment));
            xElement.Add(new XAttribute("Note", Note));
            xElement.Add(new XAttribute("Consumer", Consumer ? "TRUE" : "FALSE"));
            xElement.Add(new XAttribute("Type", Type));
            xElement.Add(new XAttribute("Gauge", Gauge));
            xElement.Add(new XAttribute("Voltage", Voltage));
            xElement.Add(new XAttribute("Power", Power));
            xElement.Add(new XAttribute("Current", Current));
            xElement.Add(new XAttribute("Mark", Mark));
            xElement.Add(new XAttribute("Distance", Distance));
            xElement.Add(new XAttribute("ConnectionPoints", ConnectionPoints));

            return xElement;
        }
        /// <summary>
        /// WireUid gets a fresh GUID on every call rather than reusing WireID, so two calls for the
        /// same wire give different ids. PageID, ComponentID, Startpoint_ID and MakroID are not
        /// copied across.
        /// </summary>
        public QUAVOLIA.References.RefWire RefSave() {
            // Power, Current and Distance are parsed with the current culture (ConnectionPoints as
            // a whole number). Empty or non-numeric text becomes 0, so "" and "n/a" both give 0,
            // and an unset value cannot be told apart from a real 0.
            double p, c, d;
            int cp;
            return new QUAVOLIA.References.RefWire() {
                WireUid = Guid.NewGuid(),
                WireKey = Key,
                WireCounter = Counter,
                WireFunction = Function,
                WireStart = Startpoint,
                WireComment = Comment,
                WireNote = Note,
                WireConsumer = Consumer,
                WireType = Type,
                WireGauge = Gauge,
                WireVoltage = Voltage,
                WirePower = double.TryParse(Power, out p) ? p : 0,
                WireCurrent = double.TryParse(Current, out c) ? c : 0,
                WireMark = Mark,
                WireDistance = double.TryParse(Distance, out d) ? d : 0,
                WireCore = int.TryParse(ConnectionPoints, out cp) ? cp : 0

            };
        }
        /// <summary>
        /// Raised by the setters of the backing-field properties above. Handlers receive the wire
        /// itself as sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name. For example, setting Gauge from ""
        /// to "1.5" calls this with name "Gauge" without the setter passing it. A call from outside
        /// a property, with no argument, would give that caller's own name instead.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }//eoc
}//eon
