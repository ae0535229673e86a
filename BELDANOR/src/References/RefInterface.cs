/*
 * Holds one interface record of a component as string fields plus three Guid identifiers, and
 * moves it between three forms: a positional SqlComponent row, a compact XML element and the live
 * object that a property grid edits. The SqlComponent constructor and GetSql map the same eighteen
 * strings to X00–X17 in the same order. GetXmlShort and SetXmlShort map them to short attribute
 * names, but only the uid travels in XML, not the parent or component ids. Clone keeps the
 * identity and Copy gives the copy a new one. Public setters raise PropertyChanged; constructors,
 * SetXmlShort, Clone and Copy write the private backing properties directly, so they raise
 * nothing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Linq;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;

namespace BELDANOR.References
{
    /// <summary>
    /// Each Editor entry pairs one configurable property name with CustomDropDownEditor, and the
    /// strings match the public property names below, so renaming a property means renaming its
    /// entry here too.
    /// </summary>
    [Editor("InterfaceKey", typeof(CustomDropDownEditor))]
    [Editor("InterfaceCounter", typeof(CustomDropDownEditor))]
    [Editor("InterfaceType", typeof(CustomDropDownEditor))]
    [Editor("InterfaceProtocol", typeof(CustomDropDownEditor))]
    [Editor("InterfaceAlias", typeof(CustomDropDownEditor))]
    [Editor("InterfaceIp", typeof(CustomDropDownEditor))]
    [Editor("InterfaceMac", typeof(CustomDropDownEditor))]
    [Editor("InterfaceGw", typeof(CustomDropDownEditor))]
    [Editor("InterfaceSub", typeof(CustomDropDownEditor))]
    [Editor("InterfaceDns1", typeof(CustomDropDownEditor))]
    [Editor("InterfaceDns2", typeof(CustomDropDownEditor))]
    [Editor("InterfaceGroup", typeof(CustomDropDownEditor))]
    [Editor("InterfacePort", typeof(CustomDropDownEditor))]
    [Editor("InterfaceOption", typeof(CustomDropDownEditor))]
    [Editor("InterfaceLogin", typeof(CustomDropDownEditor))]
    [Editor("InterfaceNote", typeof(CustomDropDownEditor))]
    [Editor("InterfaceComment", typeof(CustomDropDownEditor))]
    [Editor("InterfaceMark", typeof(CustomDropDownEditor))]

    public class RefInterface : INotifyPropertyChanged
    {
        /// <summary>
        /// Each construction gets a fresh InterfaceUid from InitializeDefaults, with empty parent
        /// and component ids.
        /// </summary>
        public RefInterface()
        {
            // Sets Default Parameter
            InitializeDefaults();
        }

        /// <summary>
        /// Defaults run first, so every field has a value before the row overwrites them; the row's
        /// values then replace all of them, including the generated uid.
        /// </summary>
        public RefInterface(SqlComponent sql)
        {
            // Sets Default Parameter
            InitializeDefaults();

            // The Guid(string) constructor throws on a null or badly formed Uid or Cid, so a bad
            // row fails here rather than producing a record with an empty id.
            interfaceUid = new Guid(sql.Uid);
            // Pid is already a Guid on the row, so unlike Uid and Cid it needs no parsing.
            interfacePid = sql.Pid;
            componentUid = new Guid(sql.Cid);
            // The X columns are positional: X00 is the key and X17 the mark, and GetSql must use
            // exactly this order or values land in the wrong fields after a save and reload.
            interfaceKey = sql.X00;
            interfaceCounter = sql.X01;
            interfaceType = sql.X02;
            interfaceProtocol = sql.X03;
            interfaceAlias = sql.X04;
            interfaceIp = sql.X05;
            interfaceMac = sql.X06;
            interfaceGw = sql.X07;
            interfaceSub = sql.X08;
            interfaceDns1 = sql.X09;
            interfaceDns2 = sql.X10;
            interfaceGroup = sql.X11;
            interfacePort = sql.X12;
            interfaceOption = sql.X13;
            interfaceLogin = sql.X14;
            interfaceNote = sql.X15;
            interfaceComment = sql.X16;
            interfaceMark = sql.X17;
        }

        /// <summary>
        /// Strings start as empty rather than null, which keeps GetXmlShort from receiving null
        /// attribute values on a new object.
        /// </summary>
        private void InitializeDefaults()
        {
            // Internal Parameter
            interfaceUid = Guid.NewGuid();
            // Guid.Empty here means the record is not yet attached to a parent or to a component.
            interfacePid = Guid.Empty;
            componentUid = Guid.Empty;

            // Configurable Parameter
            interfaceKey = "";
            // The counter alone defaults to "?"; SetXmlShort gives a missing cnt attribute an
            // empty string instead, so the two paths do not produce the same default.
            interfaceCounter = "?";
            interfaceType = "";
            interfaceProtocol = "";
            interfaceAlias = "";
            interfaceIp = "";
            interfaceMac = "";
            interfaceGw = "";
            interfaceSub = "";
            interfaceDns1 = "";
            interfaceDns2 = "";
            interfaceGroup = "";
            interfacePort = "";
            interfaceOption = "";
            interfaceLogin = "";
            interfaceNote = "";
            interfaceComment = "";
            interfaceMark = "";
        }

        /// <summary>
        /// Builds the row that the SqlComponent constructor reads back; Type is written empty and
        /// Pid is written as Guid.Empty whatever InterfacePid holds, so only Uid, Cid and the
        /// eighteen strings carry values from this object.
        /// </summary>
        public SqlComponent GetSql()
        {
            // Guids are stored as strings in Uid and Cid, and the constructor above parses them
            // back with new Guid(...).
            return new SqlComponent
            {
                Type = "",
                Pid = Guid.Empty,
                Cid = componentUid.ToString(),
                Uid = interfaceUid.ToString(),
                X00 = interfaceKey,
                X01 = interfaceCounter,
                X02 = interfaceType,
                X03 = interfaceProtocol,
                X04 = interfaceAlias,
                X05 = interfaceIp,
                X06 = interfaceMac,
                X07 = interfaceGw,
                X08 = interfaceSub,
                X09 = interfaceDns1,
                X10 = interfaceDns2,
                X11 = interfaceGroup,
                X12 = interfacePort,
                X13 = interfaceOption,
                X14 = interfaceLogin,
                X15 = interfaceNote,
                X16 = interfaceComment,
                X17 = interfaceMark,
            };
        }

        /// <summary>
        /// Writes the uid and all eighteen strings as attributes of an "itf" element; the parent
        /// and component ids are left out, so the surrounding XML must supply that context on load.
        /// </summary>
        public XElement GetXmlShort()
        {
            // XAttribute rejects a null value, so a property set to null through its public setter
            // makes this call throw.
            return new XElement("itf",
                new XAttribute("uid", interfaceUid),
                new XAttribute("key", interfaceKey),
                new XAttribute("cnt", interfaceCounter),
                new XAttribute("typ", interfaceType),
                new XAttribute("prt", interfaceProtocol),
                new XAttribute("als", interfaceAlias),
                new XAttribute("ip", interfaceIp),
                new XAttribute("mac", interfaceMac),
                new XAttribute("gw", interfaceGw),
                new XAttribute("sub", interfaceSub),
                new XAttribute("d1", interfaceDns1), 
                new XAttribute("d2", interfaceDns2),
                new XAttribute("grp", interfaceGroup), 
                new XAttribute("prn", interfacePort),
                new XAttribute("opt", interfaceOption), 
                new XAttribute("lgn", interfaceLogin),
                new XAttribute("not", interfaceNote),
                new XAttribute("cmt", interfaceComment),
                new XAttribute("mrk", interfaceMark)
            );
        }

        /// <summary>
        /// Overwrites this object's uid and strings from an element written by GetXmlShort;
        /// InterfacePid and ComponentUid keep whatever they held before, and no PropertyChanged
        /// events are raised.
        /// </summary>
        public void SetXmlShort(XElement element)
        {
            // Use the stored uid if valid, otherwise create a new one
            interfaceUid = Guid.TryParse(element.Attribute("uid")?.Value, out var guid) ? guid : Guid.NewGuid();

            // A missing attribute becomes an empty string, so an element missing some attributes
            // still loads with no null fields.
            interfaceKey = element.Attribute("key")?.Value ?? string.Empty;
            // For example an element without cnt leaves InterfaceCounter as "" even though a new
            // object would hold "?".
            interfaceCounter = element.Attribute("cnt")?.Value ?? string.Empty;
            interfaceType = element.Attribute("typ")?.Value ?? string.Empty;
            interfaceProtocol = element.Attribute("prt")?.Value ?? string.Empty;
            interfaceAlias = element.Attribute("als")?.Value ?? string.Empty;
            interfaceIp = element.Attribute("ip")?.Value ?? string.Empty;
            interfaceMac = element.Attribute("mac")?.Value ?? string.Empty;
            interfaceGw = element.Attribute("gw")?.Value ?? string.Empty;
            interfaceSub = element.Attribute("sub")?.Value ?? string.Empty;
            interfaceDns1 = element.Attribute("d1")?.Value ?? string.Empty;
            interfaceDns2 = element.Attribute("d2")?.Value ?? string.Empty;
            interfaceGroup = element.Attribute("grp")?.Value ?? string.Empty;
            interfacePort = element.Attribute("prn")?.Value ?? string.Empty;
            interfaceOption = element.Attribute("opt")?.Value ?? string.Empty;
            interfaceLogin = element.Attribute("lgn")?.Value ?? string.Empty;
            interfaceNote = element.Attribute("not")?.Value ?? string.Empty;
            interfaceComment = element.Attribute("cmt")?.Value ?? string.Empty;
            interfaceMark = element.Attribute("mrk")?.Value ?? string.Empty;
        }

        /// <summary>
        /// Returns an object with the same uid, parent and component, so it stands for the same
        /// record; Component and Temporary are not carried over and stay null on the clone.
        /// </summary>
        public RefInterface Clone()
        {
            // The parameterless constructor first generates a new uid, which the initializer below
            // then replaces with this object's uid.
            return new RefInterface
            {
                interfaceUid = this.InterfaceUid,
                interfacePid = this.interfacePid,
                componentUid = this.componentUid,
                interfaceKey = this.interfaceKey,
                interfaceCounter = this.interfaceCounter,
                interfaceType = this.interfaceType,
                interfaceProtocol = this.interfaceProtocol,
                interfaceAlias = this.interfaceAlias,
                interfaceIp = this.interfaceIp,
                interfaceMac = this.interfaceMac,
                interfaceGw = this.interfaceGw,
                interfaceSub = this.interfaceSub,
                interfaceDns1 = this.interfaceDns1,
                interfaceDns2 = this.interfaceDns2,
                interfaceGroup = this.interfaceGroup,
                interfacePort = this.interfacePort,
                interfaceOption = this.interfaceOption,
                interfaceLogin = this.interfaceLogin,
                interfaceNote = this.interfaceNote,
                interfaceComment = this.interfaceComment, 
                interfaceMark = this.interfaceMark,
            };
        }

        /// <summary>
        /// Duplicates the contents as a new, unattached record: a fresh uid, empty parent and
        /// component ids, and no Component or Temporary.
        /// </summary>
        public RefInterface Copy()
        {
            // Because the uid differs, saving a copy through GetSql adds a row instead of
            // replacing the source row.
            return new RefInterface
            {
                interfaceUid = Guid.NewGuid(),
                interfacePid = Guid.Empty,
                componentUid = Guid.Empty,
                interfaceKey = this.interfaceKey,
                interfaceCounter = this.interfaceCounter,
                interfaceType = this.interfaceType,
                interfaceProtocol = this.interfaceProtocol,
                interfaceAlias = this.interfaceAlias,
                interfaceIp = this.interfaceIp,
                interfaceMac = this.interfaceMac,
                interfaceGw = this.interfaceGw,
                interfaceSub = this.interfaceSub,
                interfaceDns1 = this.interfaceDns1,
                interfaceDns2 = this.interfaceDns2,
                interfaceGroup = this.interfaceGroup,
                interfacePort = this.interfacePort,
                interfaceOption = this.interfaceOption,
                interfaceLogin = this.interfaceLogin,
                interfaceNote = this.interfaceNote,
                interfaceComment = this.interfaceComment, 
                interfaceMark = this.interfaceMark,
            };
        }

        /// <summary>
        /// Hidden from the generated grid and never written by GetSql or GetXmlShort, so whoever
        /// loads the record must set it again.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public RefComponent Component { get; set; }

        /// <summary>
        /// Also hidden and not persisted; it lives only as long as this object.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Temporary { get; set; }

        // Internal Parameter

        private Guid interfaceUid { get; set; }

        /// <summary>
        /// Hidden from the generated grid because it is an identity value rather than a setting.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid InterfaceUid
        {
            get => interfaceUid;
            set
            {
                // The event fires on every assignment, even when the new value equals the old one.
                interfaceUid = value;
                OnInterfacePropertyChanged(nameof(InterfaceUid));
            }
        }

        /// <summary>
        /// Read from the row by the SqlComponent constructor, but GetSql writes Guid.Empty in its
        /// place.
        /// </summary>
        private Guid interfacePid { get; set; }

        [Display(AutoGenerateField = false)]
        public Guid InterfacePid
        {
            get => interfacePid;
            set
            {
                interfacePid = value;
                OnInterfacePropertyChanged(nameof(InterfacePid));
            }
        }

        /// <summary>
        /// Goes to the Cid column in GetSql and is parsed back from it by the SqlComponent
        /// constructor.
        /// </summary>
        private Guid componentUid { get; set; }

        [Display(AutoGenerateField = false)]
        public Guid ComponentUid
        {
            get => componentUid;
            set
            {
                componentUid = value;
                OnInterfacePropertyChanged(nameof(ComponentUid));
            }
        }

        // Configurable Parameter

        private string interfaceKey { get; set; }

        /// <summary>
        /// Category groups the property in the grid; Key and Counter form the Basic group.
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        [System.ComponentModel.Description("Key")]
        public string InterfaceKey
        {
            get => interfaceKey;
            set
            {
                interfaceKey = value;
                OnInterfacePropertyChanged(nameof(InterfaceKey));
            }
        }

        private string interfaceCounter { get; set; }

        /// <summary>
        /// Stored as a string, so the "?" default and any other text are allowed here.
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        [System.ComponentModel.Description("Counter")]
        public string InterfaceCounter
        {
            get => interfaceCounter;
            set
            {
                interfaceCounter = value;
                OnInterfacePropertyChanged(nameof(InterfaceCounter));
            }
        }

        private string interfaceType { get; set; }

        /// <summary>
        /// Type and Protocol form the Configuration group.
        /// </summary>
        [System.ComponentModel.Category("Configuration")]
        public string InterfaceType
        {
            get => interfaceType;
            set
            {
                interfaceType = value;
                OnInterfacePropertyChanged(nameof(InterfaceType));
            }
        }

        private string interfaceProtocol { get; set; }

        [System.ComponentModel.Category("Configuration")]
        public string InterfaceProtocol
        {
            get => interfaceProtocol;
            set
            {
                interfaceProtocol = value;
                OnInterfacePropertyChanged(nameof(InterfaceProtocol));
            }
        }

        private string interfaceAlias { get; set; }

        /// <summary>
        /// Alias through Port form the Network group, nine properties in all.
        /// </summary>
        [System.ComponentModel.Category("Network")]
        public string InterfaceAlias
        {
            get => interfaceAlias;
            set
            {
                interfaceAlias = value;
                OnInterfacePropertyChanged(nameof(InterfaceAlias));
            }
        }

        private string interfaceIp { get; set; }

        /// <summary>
        /// Any text is accepted; the setter does not check the value against an address format.
        /// </summary>
        [System.ComponentModel.Category("Network")]
        public string InterfaceIp
        {
            get => interfaceIp;
            set
            {
                interfaceIp = value;
                OnInterfacePropertyChanged(nameof(InterfaceIp));
            }
        }

        private string interfaceMac { get; set; }

        [System.ComponentModel.Category("Network")]
        public string InterfaceMac
        {
            get => interfaceMac;
            set
            {
                interfaceMac = value;
                OnInterfacePropertyChanged(nameof(InterfaceMac));
            }
        }

        private string interfaceGw { get; set; }

        [System.ComponentModel.Category("Network")]
        public string InterfaceGw
        {
            get => interfaceGw;
            set
            {
                interfaceGw = value;
                OnInterfacePropertyChanged(nameof(InterfaceGw));
            }
        }

        private string interfaceSub { get; set; }

        [System.ComponentModel.Category("Network")]
        public string InterfaceSub
        {
            get => interfaceSub;
            set
            {
                interfaceSub = value;
                OnInterfacePropertyChanged(nameof(InterfaceSub));
            }
        }

        private string interfaceDns1 { get; set; }

        [System.ComponentModel.Category("Network")]
        public string InterfaceDns1
        {
            get => interfaceDns1;
            set
            {
                interfaceDns1 = value;
                OnInterfacePropertyChanged(nameof(InterfaceDns1));
            }
        }

        private string interfaceDns2 { get; set; }

        [System.ComponentModel.Category("Network")]
        public string InterfaceDns2
        {
            get => interfaceDns2;
            set
            {
                interfaceDns2 = value;
                OnInterfacePropertyChanged(nameof(InterfaceDns2));
            }
        }

        private string interfaceGroup { get; set; }

        [System.ComponentModel.Category("Network")]
        public string InterfaceGroup
        {
            get => interfaceGroup;
            set
            {
                interfaceGroup = value;
                OnInterfacePropertyChanged(nameof(InterfaceGroup));
            }
        }

        private string interfacePort { get; set; }

        /// <summary>
        /// Goes to X12 in the row and to the "prn" attribute in XML, not "prt", which holds the
        /// protocol.
        /// </summary>
        [System.ComponentModel.Category("Network")]
        public string InterfacePort
        {
            get => interfacePort;
            set
            {
                interfacePort = value;
                OnInterfacePropertyChanged(nameof(InterfacePort));
            }
        }

        private string interfaceOption { get; set; }

        /// <summary>
        /// Option and Login form the Additional group.
        /// </summary>
        [System.ComponentModel.Category("Additional")]
        public string InterfaceOption
        {
            get => interfaceOption;
            set
            {
                interfaceOption = value;
                OnInterfacePropertyChanged(nameof(InterfaceOption));
            }
        }

        private string interfaceLogin { get; set; }

        [System.ComponentModel.Category("Additional")]
        public string InterfaceLogin
        {
            get => interfaceLogin;
            set
            {
                interfaceLogin = value;
                OnInterfacePropertyChanged(nameof(InterfaceLogin));
            }
        }

        private string interfaceNote { get; set; }

        /// <summary>
        /// Note, Comment and Mark form the Option group, the last three X columns X15 to X17.
        /// </summary>
        [System.ComponentModel.Category("Option")]
        public string InterfaceNote
        {
            get => interfaceNote;
            set
            {
                interfaceNote = value;
                OnInterfacePropertyChanged(nameof(InterfaceNote));
            }
        }

        private string interfaceComment { get; set; }

        [System.ComponentModel.Category("Option")]
        public string InterfaceComment
        {
            get => interfaceComment;
            set
            {
                interfaceComment = value;
                OnInterfacePropertyChanged(nameof(InterfaceComment));
            }
        }

        private string interfaceMark { get; set; }

        [System.ComponentModel.Category("Option")]
        public string InterfaceMark
        {
            get => interfaceMark;
            set
            {
                interfaceMark = value;
                OnInterfacePropertyChanged(nameof(InterfaceMark));
            }
        }
        
        // INotify Property Handling

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every public setter routes its change through here with the property's own name taken
        /// from nameof, so a binding listening for a property name sees changes made through the
        /// setters but not loads from a row, XML, Clone or Copy.
        /// </summary>
        protected void OnInterfacePropertyChanged(string name)
        {
            // With no subscribers the event is null and the null-conditional call skips the invoke
            // instead of throwing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
