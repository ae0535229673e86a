using System;
using System.Collections.Generic;

namespace BELDANOR.QUAVOLIA.Sql
{
    /// <summary>
    /// Description records have thirty text fields, X00 to X29, and no child lists. Their positions
    /// largely follow the first thirty fields of SqlComponent, but X01 here is named Description,
    /// and X22 to X25 and X28 carry placeholder tags.
    /// </summary>
    public class SqlDescription
    {
        /// <summary>
        /// Every field starts non-null, so any text field can be read right after construction
        /// without a null check.
        /// </summary>
        public SqlDescription() {
            InitializeDefaults();
        }

        /// <summary>
        /// All text fields start as empty strings rather than null, so an empty string marks an
        /// unset value.
        /// </summary>
        private void InitializeDefaults()
        {
            // Typ: Type des ObjectCodes (Component, Datapoint, Text, Setting, Curve, Group, Variable, Table, Interface, Port, OPC, Object, Dictionary, Wiring, Bookmark)
            // Unterschied: Type - Pid
            // Type ist der Type des ObjectCodes in der Datenbank
            // Pid ist die Parent Id des ObjectCodes in der Datenbank
            // z.B. Parent Id von einem Configuration Element ist die Parent Id der Config und der Type ist Component
            Type = "";
            // Konfiguration / Schriftfeld / Anleitung / Library / Figure

            // Pid: Parent Id des ObjectCodes in der Datenbank
            // z.B. Parent Id von einem Config Element ist die Parent Id der Config
            Pid = Guid.Empty;

            // Uid: Unique ID des ObjectCodes in der Datenbank
            Uid = "";

            // Cid: Component ID des ObjectCodes 
            Cid = "";

            // Name: Name des ObjectCodes
            X00 = "";

            // Description: Einheiten
            X01 = "";

            // Type: Block Type
            X02 = "";

            // ObjectCode: Value / Current Value 
            X03 = "";

            // DirectAccess: Direct Access (0=direct, 1=queue, 2=blocked)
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


            // EWON ObjectCode
            // MedienBereich Links: 
            // Platzhalter {MBL}
            // Antriebsanbindung - Links
            // ObjectCodetring: "i:\Bilder_Hutschienenversion\Medien.jpg"
            X22 = "";

            // MedienBereich Rechts:
            // Platzhalter {MBR}
            X23 = "";

            // MedienBereich Vorne:
            // Platzhalter {MBV}
            X24 = "";

            // MedienBereich Hinten:
            // Platzhalter {MBH}
            X25 = "";

            // Zeichnung Titel:
            X26 = "";

            // Zeichnung Nummer:
            X27 = "";

            // Index File:
            // Platzhalter: {IN}
            X28 = "";

            // Sheet Number:
            X29 = "";
        }

        /// <summary>
        /// Pid is a Guid, while Uid and Cid are strings, so matching a record to its parent needs a
        /// conversion between the two forms.
        /// </summary>
        public string Type { get; set; }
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
    }
}
