using System;
using System.Collections.Generic;

namespace BELDANOR.QUAVOLIA.Sql
{
    /// <summary>
    /// Represents a component with text properties.
    /// </summary>
    public class SqlComponent
    {
        /// <summary>
        /// Every field starts non-null here, so callers can read any text field or add to any child
        /// list right after construction without a null check.
        /// </summary>
        public SqlComponent() {
            InitializeDefaults();
        }

        /// <summary>
        /// All text fields start as empty strings rather than null, so an empty string is the
        /// marker for an unset value.
        /// </summary>
        private void InitializeDefaults()
        {
            // Typ: Type des Eintrags (Component, Datapoint, Text, Setting, Curve, Group, Variable, Table, Interface, Port, OPC, Object, Dictionary, Wiring, Bookmark)
            // Unterschied: Type - Pid
            // Type ist der Type des Eintrags in der Datenbank
            // Pid ist die Parent Id des Eintrags in der Datenbank
            // z.B. Parent Id von einem Configuration Element ist die Parent Id der Config und der Type ist Component
            Type = "";

            // Pid: Parent Id des Eintrags in der Datenbank
            // z.B. Parent Id von einem Config Element ist die Parent Id der Config
            Pid = Guid.Empty;

            // Uid: Unique ID des Eintrags in der Datenbank
            Uid = "";

            // Cid: Component ID des Eintrags 
            Cid = "";

            // Name: Name des Eintrags
            X00 = "";

            // Units: Einheiten
            X01 = "";

            // Type: Block Type
            X02 = "";

            // Value: Value / Current Value 
            X03 = "";

            // DirectAccess: Direct Access (0=direct, 1=queue, 2=blocked)
            // Wert nur im Execute-Modus sichtbar
            X04 = "";

            // RmNote: Comment (User Input)
            X05 = "";

            // RmIgnore: Ignore for Access
            X06 = "";

            // RmAddress: Address
            X07 = "";

            // RmRead: Read Access
            X08 = "";

            // RmWrite: Write Access
            X09 = "";

            // LinkCid: LinkCid
            X10 = "";

            // DefaultValue: Default Value
            X11 = "";

            // Mapping: Mapping
            X12 = "";

            // IsTemp: IsTemp
            X13 = "";

            // IsCold: IsCold
            X14 = "";

            // Root: Root Project | Control File (SPS), Root Folder (SPS)
            // Wert nur bei Control-Dateien vorhanden
            X15 = "";

            // SyscfgFile: System Configuration File (INI) 
            X16 = "";

            // SyscfgFileMem: System Configuration File (in memory)
            X17 = "";

            // NameExtention: NameExtension
            X18 = "";

            // Anleitung:
            X19 = "";

            // Status:
            X20 = "";

            // LibraryVersion:
            X21 = "";

            // MedienBereich Links: 
            // Platzhalter {MBL}
            // Antriebsanbindung - Links
            // WertString: "i:\Bilder_Hutschienenversion\Medien.jpg"
            X22 = "";

            // MedienBereich Rechts:
            // Platzhalter {MBL}
            X23 = "";

            // MedienBereich Vorne:
            X24 = "";

            // MedienBereich Hinten:
            X25 = "";

            // Zeichnung Titel:
            X26 = "";

            // Zeichnung Nummer:
            X27 = "";

            // Index File:
            X28 = "";

            // Sheet Number:
            X29 = "";

            // RmRedundant:
            X30 = "";

            // RmPersistent:
            X31 = "";

            // IsSelected:
            X32 = "";

            // IsModified:
            X33 = "";

            // RT-Version:
            X34 = "";

            // RT-Date:
            X35 = "";

            // Timestamp:
            X36 = "";

            // ConstantVariable:
            // V_ANSTEUERUNGEN_AKTIVIERT
            X37 = "";

            // Setting Type:
            X38 = "";

            // IsInteresting:
            X39 = "";

            // MongoDB File
            X40 = "";

            // X41 through X80 carry no meaning in this class and are only reset to empty here.
            X41 = "";
            X42 = "";
            X43 = "";
            X44 = "";
            X45 = "";
            X46 = "";
            X47 = "";
            X48 = "";
            X49 = "";
            X50 = "";
            X51 = "";
            X52 = "";
            X53 = "";
            X54 = "";
            X55 = "";
            X56 = "";
            X57 = "";
            X58 = "";
            X59 = "";
            X60 = "";
            X61 = "";
            X62 = "";
            X63 = "";
            X64 = "";
            X65 = "";
            X66 = "";
            X67 = "";
            X68 = "";
            X69 = "";
            X70 = "";
            X71 = "";
            X72 = "";
            X73 = "";
            X74 = "";
            X75 = "";
            X76 = "";
            X77 = "";
            X78 = "";
            X79 = "";
            X80 = "";

            // Each child list starts empty and is not shared between instances. A tree built from
            // these lists can nest to any depth, because every list holds further SqlComponent
            // records.
            Datapoints = new List<SqlComponent>();
            Wires = new List<SqlComponent>();
            Interfaces = new List<SqlComponent>();
            Ports = new List<SqlComponent>();
            Articles = new List<SqlComponent>();
            AdditionalArticles = new List<SqlComponent>();
            Overrides = new List<SqlComponent>();
    }

        /// <summary>
        /// Pid is a Guid, while Uid and Cid are strings, so matching a child to its parent by
        /// comparing Pid with Uid requires converting between the two forms.
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// A Pid of Guid.Empty is the starting value, so a record whose Pid was never set cannot be
        /// told apart from one given an empty Guid on purpose.
        /// </summary>
        public Guid Pid { get; set; }
        public string Uid { get; set; }
        public string Cid { get; set; }
        public string X00 { get; set; }
        public string X01 { get; set; }
        public string X02 { get; set; }
        public string X03 { get; set; }
        public string X04 { get; set; }
        public string X05 { get; set; }
        public string X06 { get; set; }
        public string X07 { get; set; }
        public string X08 { get; set; }
        public string X09 { get; set; }
        public string X10 { get; set; }
        public string X11 { get; set; }
        public string X12 { get; set; }
        public string X13 { get; set; }
        public string X14 { get; set; }
        public string X15 { get; set; }
        public string X16 { get; set; }
        public string X17 { get; set; }
        public string X18 { get; set; }
        public string X19 { get; set; }
        public string X20 { get; set; }
        public string X21 { get; set; }
        public string X22 { get; set; }
        public string X23 { get; set; }
        public string X24 { get; set; }
        public string X25 { get; set; }
        public string X26 { get; set; }
        public string X27 { get; set; }
        public string X28 { get; set; }
        public string X29 { get; set; }
        public string X30 { get; set; }
        public string X31 { get; set; }
        public string X32 { get; set; }
        public string X33 { get; set; }
        public string X34 { get; set; }
        public string X35 { get; set; }
        public string X36 { get; set; }
        public string X37 { get; set; }
        public string X38 { get; set; }
        public string X39 { get; set; }
        public string X40 { get; set; }
        public string X41 { get; set; }
        public string X42 { get; set; }
        public string X43 { get; set; }
        public string X44 { get; set; }
        public string X45 { get; set; }
        public string X46 { get; set; }
        public string X47 { get; set; }
        public string X48 { get; set; }
        public string X49 { get; set; }
        public string X50 { get; set; }
        public string X51 { get; set; }
        public string X52 { get; set; }
        public string X53 { get; set; }
        public string X54 { get; set; }
        public string X55 { get; set; }
        public string X56 { get; set; }
        public string X57 { get; set; }
        public string X58 { get; set; }
        public string X59 { get; set; }
        public string X60 { get; set; }
        public string X61 { get; set; }
        public string X62 { get; set; }
        public string X63 { get; set; }
        public string X64 { get; set; }
        public string X65 { get; set; }
        public string X66 { get; set; }
        public string X67 { get; set; }
        public string X68 { get; set; }
        public string X69 { get; set; }
        public string X70 { get; set; }
        public string X71 { get; set; }
        public string X72 { get; set; }
        public string X73 { get; set; }
        public string X74 { get; set; }
        public string X75 { get; set; }
        public string X76 { get; set; }
        public string X77 { get; set; }
        public string X78 { get; set; }
        public string X79 { get; set; }
        public string X80 { get; set; }
        /// <summary>
        /// These setters can replace a list with null, after which the guarantee from the
        /// constructor that the list exists no longer holds.
        /// </summary>
        public List<SqlComponent> Datapoints { get; set; }
        public List<SqlComponent> Wires { get; set; }
        public List<SqlComponent> Interfaces { get; set; }
        public List<SqlComponent> Ports { get; set; }

        public List<SqlComponent> Articles { get; set; }
        public List<SqlComponent> AdditionalArticles { get; set; }
        public List<SqlComponent> Overrides { get; set; }
    }
}
