using System;
using System.Collections.Generic;

namespace BELDANOR.QUAVOLIA.Sql
{
    /// <summary>
    /// Structure elements carry a Group id, a Name, Points and two sort keys, Sequence and
    /// SequenceOld, in addition to fifty-one text fields, X00 to X50. They nest through
    /// SubElements.
    /// </summary>
    public class SqlElement
    {
        /// <summary>
        /// Every field starts non-null, so text fields and SubElements can be used right after
        /// construction.
        /// </summary>
        public SqlElement()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Sequence starts at 0 and SequenceOld at 1, so a new element always reports a differing
        /// old and new order until one of the two is assigned.
        /// </summary>
        private void InitializeDefaults()
        {
            // Type des Elements
            // SPS-Bibliothek, Strukturelement, Control-Datei...
            Type = "";

            // Parent ID des Elements
            // z.B. Parent Id von einem Config Element ist die Parent Id der Config
            Pid = Guid.Empty;

            // Unique ID des Elements
            // Uid also Guid des Elements
            Uid = "";

            // ID der Komponente / ComponentId der SPS-Elemente
            Cid = "";

            // ID der Gruppe
            Gid = "";

            // Name des Elements
            Name = "";

            // Punkte des Elements - wenn unterelement
            Points = "";

            // Sequence des Elements
            // Sortierung der Elemente in der Datei
            Sequence = 0;

            // Old Sequence des Elements
            // Sortierung der Elemente in der Datei
            SequenceOld = 1;

            // Antrieb XX
            // FU_01
            X00 = "";

            // Eingänge (X1) | Soll (Xn)
            // Component or Datapoint
            X01 = "";

            // Ausgänge (X2) | Ist (Wn)
            // Component or Datapoint
            X02 = "";

            // Parameter (X3)
            // Component or Datapoint
            X03 = "";

            // Kommunikation (X4)
            // Component or Datapoint
            X04 = "";

            // Status (X5)
            // Component or Datapoint
            X05 = "";

            // Meldungen (X6)
            // Component or Datapoint
            X06 = "";

            // XML-Tag
            X07 = "";

            // Seite
            X08 = "";

            // X09 is reset to empty like the rest but has no stated meaning.
            X09 = "";

            // Antrieb Anbindung
            X10 = "";

            // Anzeige Uid
            X11 = "";

            // Anzeige Text
            X12 = "";

            // Anzeige Plausibilität
            X13 = "";

            // Antriebsanbindung - Links - LINKS-oben
            X14 = "";

            // Antriebsanbindung - Links - LINKS-unten
            X15 = "";

            // Antriebsanbindung - Links - RECHTS-oben
            X16 = "";

            // Antriebsanbindung - Links - RECHTS-unten
            X17 = "";

            // Antriebsanbindung - Links - Symbol-Componente
            X18 = "";

            // Antriebsanbindung - Links - Symbol-Datapoint
            X19 = "";

            // Antriebsanbindung - Links - Symbol-Tag
            X20 = "";

            // X21 is reset to empty like the rest but has no stated meaning.
            X21 = "";

            // Antrieb
            X22 = "";

            // Eingänge (X1)
            X23 = "";

            // Ausgänge (X2)
            X24 = "";

            // Parameter (X3)
            X25 = "";

            // Kommunikation (X4)
            X26 = "";

            // Status (X5)
            X27 = "";

            // Meldungen (X6)
            // Component or Datapoint
            X28 = "";

            // Backup - Für die Aktivierung der RHN-Variable verwendet
            X29 = "";

            // Variablen-Backup
            X30 = "";

            // HTML-ComponentId
            X31 = "";

            // XML-Datei-Nummer
            X32 = "";

            // Baugruppenteilenummer
            X33 = "";

            // Syscfg-Value
            X34 = "";

            // CompID
            X35 = "";

            // Grid - Type
            X36 = "";

            // Grid - Auto
            X37 = "";

            // Letzter Schritt
            X38 = "";

            // Nächster Schritt
            X39 = "";

            // Szene Up
            X40 = "";

            // Szene Down
            X41 = "";

            // Szene Left
            X42 = "";

            // Szene Right
            X43 = "";

            // Szene Titel
            X44 = "";

            // Szene Nr
            X45 = "";

            // Szenen Anbindung 
            X46 = "";

            // Szene ID
            X47 = "";

            // Szene ID
            X48 = "";

            // Szene ID
            X49 = "";

            // Szene ID
            X50 = "";

            // The list starts empty for each instance. Elements nest to any depth through this
            // list.
            SubElements = new List<SqlElement>();
        }

        public string Type { get; set; }
        public Guid Pid { get; set; }
        public string Uid { get; set; }
        public string Cid { get; set; }
        public string Gid { get; set; }
        public string Name { get; set; }
        public string Points { get; set; }
        /// <summary>
        /// Sequence orders elements within the file; as an int it defaults to 0 rather than an
        /// empty string.
        /// </summary>
        public int Sequence { get; set; }
        /// <summary>
        /// SequenceOld starts at 1, not 0, so comparing it with Sequence on a new element shows a
        /// difference.
        /// </summary>
        public int SequenceOld { get; set; }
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
        /// <summary>
        /// This setter can replace the list with null, which removes the guarantee from the
        /// constructor that the list exists.
        /// </summary>
        public List<SqlElement> SubElements { get; set; }
    }
}
