/*
 * Holds one wire record and converts it between a database row (SqlComponent), a compact XML
 * element and three RefArticle calculation entries. Each public property wraps a private
 * auto-property and raises PropertyChanged on every set. Both constructors first run
 * InitializeDefaults, and the SQL constructor then overwrites the persisted values. GetSql and the
 * SqlComponent constructor read and write the same Xnn columns, and the numbers use the invariant
 * culture so they load back unchanged. Clone keeps the identity, while Copy creates a new identity
 * without parent or component links.
 */
using System;
using BELDANOR.Cache;
using BELDANOR.Sql;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using BELDANOR.Converters;
using System.ComponentModel.DataAnnotations;
using BELDANOR.Propertygrid;

namespace BELDANOR.References
{
    /// <summary>
    /// Pairs each listed property name with an editor type: the nine text properties get
    /// CustomDropDownEditor, and the two double properties WirePower and WireCurrent get
    /// CustomDoubleEditor.
    /// </summary>
    [Editor("WireKey", typeof(CustomDropDownEditor))]
    [Editor("WireCounter", typeof(CustomDropDownEditor))]
    [Editor("WireFunction", typeof(CustomDropDownEditor))]
    [Editor("WireTrade", typeof(CustomDropDownEditor))]
    [Editor("WireType", typeof(CustomDropDownEditor))]
    [Editor("WireGauge", typeof(CustomDropDownEditor))]
    [Editor("WireStart", typeof(CustomDropDownEditor))]
    [Editor("WireVoltage", typeof(CustomDropDownEditor))]
    [Editor("WireNote", typeof(CustomDropDownEditor))]
    [Editor("WireComment", typeof(CustomDropDownEditor))]
    [Editor("WireMark", typeof(CustomDropDownEditor))]
    [Editor("WirePower", typeof(CustomDoubleEditor))]
    [Editor("WireCurrent", typeof(CustomDoubleEditor))]
    public class RefWire : INotifyPropertyChanged
    {
        /// <summary>
        /// Hidden from generated fields. It starts as "" and no method in this class reads or
        /// writes it, and Clone and Copy do not carry it over.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string Temporary { get; set; } = "";

        /// <summary>
        /// Runs only the defaults, so a new wire gets a fresh UID, key "W", counter "?", start "?"
        /// and empty or zero values everywhere else.
        /// </summary>
        public RefWire()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Erzeugt eine Leitung aus einem <see cref="SqlComponent"/>.
        /// </summary>
        /// <param name="sql">Datensatz aus der Datenbank.</param>
        public RefWire(SqlComponent sql)
        {
            // Defaults must run first because the SQL row does not supply wireGeneratedKey or
            // wireGeneratedStart, and these would otherwise stay null.
            InitializeDefaults();
            // new Guid(string) throws a FormatException if Uid or Cid is not a valid GUID string,
            // so a malformed row fails here rather than loading partially.
            this.wireUid = new Guid(sql.Uid);
            this.wirePid = sql.Pid;
            this.componentUid = new Guid(sql.Cid);
            this.wireKey = sql.X00;
            this.wireCounter = sql.X01;
            this.wireFunction = sql.X02;
            this.wireTrade = sql.X03;
            this.wireType = sql.X04;
            this.wireGauge = sql.X05;
            this.wireStart = sql.X06;
            // Only the exact string "1" means consumer. Null, "", "0" or anything else gives
            // false, which matches GetSql writing "1" or "".
            this.wireConsumer = sql.X10 == "1" ? true : false;
            this.wireVoltage = sql.X15;
            // Parsing uses NumberStyles.Float with the invariant culture, so "12.5" becomes 12.5,
            // but "12,5" does not parse (Float does not allow group separators) and falls back to
            // 0. An unparsable value is silently stored as 0.
            this.wireCurrent = double.TryParse(sql.X16, NumberStyles.Float, CultureInfo.InvariantCulture, out double _X16) ? _X16 : 0;
            this.wirePower = double.TryParse(sql.X17, NumberStyles.Float, CultureInfo.InvariantCulture, out double _X17) ? _X17 : 0;
            this.wireDistance = double.TryParse(sql.X20, NumberStyles.Float, CultureInfo.InvariantCulture, out double _X20) ? _X20 : 0;
            // The core count takes an integer only. For example, "3" becomes 3, while "3.0" or an
            // empty column becomes 0.
            this.wireCore = int.TryParse(sql.X21, CultureInfo.InvariantCulture, out int _X21) ? _X21 : 0;
            this.wireNote = sql.X22;
            this.wireComment = sql.X30;
            this.wireMark = sql.X31;
        }

        /// <summary>
        /// Setzt alle Eigenschaften auf ihre Standardwerte zurueck.
        /// Erzeugt eine neue UID und setzt alle Felder auf leere Werte.
        /// </summary>
        private void InitializeDefaults()
        {
            // A new GUID is created on every call, including the calls from Clone and Copy, and
            // their object initializers then replace it.
            wireUid = Guid.NewGuid();
            wirePid = Guid.Empty;
            componentUid = Guid.Empty;

            // "?" in the counter and start marks a value that is not yet assigned, and Copy uses
            // the same marker when it resets the counter.
            wireKey = "W";
            wireCounter = "?";
            wireFunction = "";
            wireTrade = "";
            wireType = "";
            wireGauge = "";
            wireStart = "?";
            wireConsumer = false;
            wireVoltage = "";
            wireCurrent = 0;
            wirePower = 0;
            wireDistance = 0;
            wireCore = 0;
            wireNote = "";
            wireComment = "";
            wireMark = "";

            // These two fields are set only here and through their public setters. They are never
            // persisted to SQL, so a wire loaded from the database always starts with "" in both.
            wireGeneratedKey = "";
            wireGeneratedStart = "";
        }

        /// <summary>
        /// Erzeugt ein SQL Datenbank-Eintrag
        /// </summary>
        /// <returns>Datenbank-Eintrag (SqlComponent)</returns>
        public SqlComponent GetSql()
        {
            // Type is always written as "". A false consumer flag is written as "" and not "0",
            // and the constructor still reads that back as false. Doubles and the core count use
            // the invariant culture, so 12.5 is written as "12.5" and parses back exactly. The
            // generated key and start and the Component reference are not part of the row.
            SqlComponent sql = new()
            {
                Type = "",
                Pid = wirePid,
                Cid = componentUid.ToString(),
                Uid = wireUid.ToString(),
                X00 = wireKey,
                X01 = wireCounter,
                X02 = wireFunction,
                X03 = wireTrade,
                X04 = wireType,
                X05 = wireGauge,
                X06 = wireStart,
                X10 = wireConsumer ? "1" : "",
                X15 = wireVoltage,
                X16 = wireCurrent.ToString(CultureInfo.InvariantCulture),
                X17 = wirePower.ToString(CultureInfo.InvariantCulture),
                X20 = wireDistance.ToString(CultureInfo.InvariantCulture),
                X21 = wireCore.ToString(CultureInfo.InvariantCulture),
                X22 = wireNote,
                X30 = wireComment,
                X31 = wireMark
            };
            return sql;
        }

        /// <summary>
        /// Erzeugt ein XML Element
        /// </summary>
        /// <returns>XML Element</returns>
        public XElement GetXmlShort()
        {
            // Writes two derived attributes for convenience: kct joins key and counter (key "W"
            // and counter "12" give "W12"), and tpg joins type and gauge with a space (type "A"
            // and gauge "3x1.5" give "A 3x1.5"). Pid and component UID are not included. g.ky is
            // written, but SetXmlShort does not read g.ky, kct or tpg back.
            XElement element = new XElement("wir",
                new XAttribute("uid", wireUid),
                new XAttribute("g.ky", wireGeneratedKey),
                new XAttribute("key", wireKey),
                new XAttribute("cnt", wireCounter),
                new XAttribute("kct", wireKey + wireCounter),
                new XAttribute("fnc", wireFunction),
                new XAttribute("trd", wireTrade),    // Gewerk
                new XAttribute("typ", wireType),
                new XAttribute("gge", wireGauge),
                new XAttribute("tpg", wireType + " " + wireGauge),
                new XAttribute("sta", wireStart),
                new XAttribute("cns", wireConsumer ? "1" : ""),
                new XAttribute("vlt", wireVoltage),
                new XAttribute("cur", wireCurrent.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("pwr", wirePower.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("dst", wireDistance.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("cor", wireCore.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("not", wireNote),
                new XAttribute("cmt", wireComment),
                new XAttribute("mrk", wireMark));
            return element;
        }

        /// <summary>
        /// Setzt die Eigenschaften aus einem XML-Element der Sicherung.
        /// </summary>
        public void SetXmlShort(XElement element)
        {
            // A missing or invalid uid attribute gives the wire a new GUID instead of failing, so
            // loading the same broken element twice produces two different identities.
            this.wireUid = Guid.TryParse(element.Attribute("uid")?.Value, out var guidUid) ? guidUid : Guid.NewGuid();
            // A missing attribute becomes an empty string and not the constructor defaults, so an
            // element without key loads with WireKey "" and not "W".
            this.wireKey = element.Attribute("key")?.Value ?? string.Empty;
            this.wireCounter = element.Attribute("cnt")?.Value ?? string.Empty;
            this.wireFunction = element.Attribute("fnc")?.Value ?? string.Empty;
            this.wireTrade = element.Attribute("trd")?.Value ?? string.Empty;
            this.wireType = element.Attribute("typ")?.Value ?? string.Empty;
            this.wireGauge = element.Attribute("gge")?.Value ?? string.Empty;
            this.wireStart = element.Attribute("sta")?.Value ?? string.Empty;
            // The consumer flag is true only for the exact value "1". A missing attribute gives
            // false.
            this.wireConsumer = element.Attribute("cns")?.Value == "1";
            this.wireVoltage = element.Attribute("vlt")?.Value ?? string.Empty;
            // This overload parses with the invariant culture, so "0.25" becomes 0.25, and a
            // missing or unparsable value becomes 0. Pid, ComponentUid and the generated fields
            // keep whatever values they had before this call.
            this.wireCurrent = double.TryParse(element.Attribute("cur")?.Value, CultureInfo.InvariantCulture, out var doubleCurrent) ? doubleCurrent : 0;
            this.wirePower = double.TryParse(element.Attribute("pwr")?.Value, CultureInfo.InvariantCulture, out var doublePower) ? doublePower : 0;
            this.wireDistance = double.TryParse(element.Attribute("dst")?.Value, CultureInfo.InvariantCulture, out var doubleDistance) ? doubleDistance : 0;
            this.wireCore = int.TryParse(element.Attribute("cor")?.Value, CultureInfo.InvariantCulture, out var intCore) ? intCore : 0;
            this.wireNote = element.Attribute("not")?.Value ?? string.Empty;
            this.wireComment = element.Attribute("cmt")?.Value ?? string.Empty;
            this.wireMark = element.Attribute("mrk")?.Value ?? string.Empty;
        }

        /// <summary>
        /// Makes a field copy with the same UID, parent ID and component UID, so the copy counts as
        /// the same record in SQL and XML.
        /// </summary>
        public RefWire Clone()
        {
            // The parameterless constructor runs before the initializer, so the generated key and
            // start end up as "" and not as copies. Component and Temporary are not copied either.
            // The initializer writes the private members, so no PropertyChanged fires.
            var container = new RefWire
            {
                wireUid = wireUid,
                wirePid = wirePid,
                componentUid = componentUid,

                wireKey = wireKey,
                wireCounter = wireCounter,
                wireFunction = wireFunction,
                wireTrade = wireTrade,
                wireType = wireType,
                wireGauge = wireGauge,
                wireStart = wireStart,
                wireConsumer = wireConsumer,
                wireVoltage = wireVoltage,
                wireCurrent = wireCurrent,
                wirePower = wirePower,
                wireDistance = wireDistance,
                wireCore = wireCore,
                wireNote = wireNote,
                wireComment = wireComment,
                wireMark = wireMark,
            };
            return container;
        }

        /// <summary>
        /// Erstellt ein neues Objekt ohne die Parent ID
        /// </summary>
        /// <returns>Das neue Objekt</returns>
        public RefWire Copy(bool ResetCounter)
        {
            // Makes a new, unlinked wire: a new UID, and an empty parent ID and component UID. The
            // counter is kept only when ResetCounter is false and the global QuestionDisabled is
            // true. For example, ResetCounter false with QuestionDisabled false still gives "?".
            // Every other field is copied.
            var container = new RefWire
            {
                wireUid = Guid.NewGuid(),
                wirePid = Guid.Empty,
                componentUid = Guid.Empty,

                wireKey = wireKey,
                wireCounter = (ResetCounter) || (!G_CacheResources.G.xItemResourceParameter.QuestionDisabled) ? "?" : wireCounter,
                wireFunction = wireFunction,
                wireTrade = wireTrade,
                wireType = wireType,
                wireGauge = wireGauge,
                wireStart = wireStart,
                wireConsumer = wireConsumer,
                wireVoltage = wireVoltage,
                wireCurrent = wireCurrent,
                wirePower = wirePower,
                wireDistance = wireDistance,
                wireCore = wireCore,
                wireNote = wireNote,
                wireComment = wireComment,
                wireMark = wireMark,
            };
            return container;
        }

        /// <summary>
        /// Erzeugt eine Abstands-Liste.
        /// </summary>
        public RefArticle GetArticleDistance()
        {
            // Builds a calculation entry for wire length, named by type and gauge. The group and
            // type text come from LanguageConverter, so the entry is in the current language.
            RefArticle article = new RefArticle();
            article.ArticleName = wireType + " " + wireGauge;
            article.ArticleDescription = "";
            article.ArticleGroup = LanguageConverter.ConvertInCode("WireDistance");
            // The long manufacturer code ends in D here, P for the core entry and C for the
            // connection entry, which tells the three generated entry kinds apart. All three set
            // Temporary to "Z".
            article.ArticleManufacturerL = "BELDANOR-W-D";
            article.ArticleManufacturerS = "BELDANOR";
            article.ArticleType = LanguageConverter.ConvertInCode("Calculation");
            article.ArticleUnit = "m";
            article.Temporary = "Z";
            // Both branches give a quantity equal to wireDistance. A wire with distance 12.5 gives
            // 12.5 m, and one with no distance gives 0.
            if (wireDistance == 0)
            {
                article.ArticleQuantity = 0;
            }
            else
            {
                article.ArticleQuantity = wireDistance;
            }
            return article;
        }

        /// <summary>
        /// Erzeugt eine Adern-Anzahl-Liste.
        /// </summary>
        public RefArticle GetArticlePoints()
        {
            // Same construction as the distance entry, but the quantity counts cores with unit "-"
            // and the group comes from the WireCore text.
            RefArticle article = new RefArticle();
            article.ArticleName = wireType + " " + wireGauge;
            article.ArticleDescription = "";
            article.ArticleGroup = LanguageConverter.ConvertInCode("WireCore");
            article.ArticleManufacturerL = "BELDANOR-W-P";
            article.ArticleManufacturerS = "BELDANOR";
            article.ArticleType = LanguageConverter.ConvertInCode("Calculation");
            article.ArticleUnit = "-";
            article.Temporary = "Z";
            // The int core count is stored as the quantity. For example, 5 cores give quantity 5,
            // and an unset count gives 0.
            if (wireCore == 0)
            {
                article.ArticleQuantity = 0;
            }
            else
            {
                article.ArticleQuantity = wireCore;
            }
            return article;
        }

        /// <summary>
        /// Erzeugt einen Verbindungs-Eintrag mit der Menge 1.
        /// </summary>
        public RefArticle GetArticleConnections()
        {
            // Always gives quantity 1 regardless of distance or cores, so each wire contributes
            // exactly one connection under its type and gauge name.
            RefArticle article = new RefArticle();
            article.ArticleName = wireType + " " + wireGauge;
            article.ArticleDescription = "";
            article.ArticleGroup = LanguageConverter.ConvertInCode("WireConnections");
            article.ArticleManufacturerL = "BELDANOR-W-C";
            article.ArticleManufacturerS = "BELDANOR";
            article.ArticleType = LanguageConverter.ConvertInCode("Calculation");
            article.ArticleUnit = "-";
            article.Temporary = "Z";
            article.ArticleQuantity = 1;
            return article;
        }

        //--------------------------------
        //         Struktur
        //--------------------------------

        /// <summary>Referenz auf die zugehoerige Komponente.</summary>
        [Display(AutoGenerateField = false)]
        public RefComponent Component { get; set; }

        //---------------------------------
        //        Property
        //---------------------------------

        private Guid wireUid { get; set; } // Z
        /// <summary>
        /// The identity written as Uid to SQL and uid to XML. Clone keeps it, and Copy replaces it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid WireUid
        {
            get
            {
                return wireUid;
            }
            set
            {
                wireUid = value;
                OnWirePropertyChanged("WireUid");
            }
        }

        private Guid wirePid { get; set; } // 0
        /// <summary>
        /// The parent ID comes straight from the SQL row and goes back into it. It is not part of
        /// the XML form, and Copy clears it to Guid.Empty.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid WirePid
        {
            get
            {
                return wirePid;
            }
            set
            {
                wirePid = value;
                OnWirePropertyChanged("WirePid");
            }
        }

        private Guid componentUid { get; set; } // 0
        /// <summary>
        /// Links the wire to its component by ID in SQL (the Cid column). It is separate from the
        /// Component object reference, and none of the shown methods sets it from the other.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid ComponentUid
        {
            get
            {
                return componentUid;
            }
            set
            {
                componentUid = value;
                OnWirePropertyChanged("ComponentUid");
            }
        }

        //---------------: basic :----------------

        private string wireKey { get; set; } // 00
        /// <summary>
        /// Like every property here, the setter raises PropertyChanged even when the new value
        /// equals the old one.
        /// </summary>
        [Category("Basic")]
        [Description("Key")]
        public string WireKey
        {
            get
            {
                return wireKey;
            }
            set
            {
                wireKey = value;
                OnWirePropertyChanged("WireKey");
            }
        }

        private string wireCounter { get; set; } // 01
        /// <summary>
        /// Holds "?" until a real counter is assigned. GetXmlShort joins it to the key as the kct
        /// attribute.
        /// </summary>
        [Category("Basic")]
        [Description("Counter")]
        public string WireCounter
        {
            get
            {
                return wireCounter;
            }
            set
            {
                wireCounter = value;
                OnWirePropertyChanged("WireCounter");
            }
        }

        private string wireFunction { get; set; } // 02
        [Category("Basic")]
        [Description("Label")]
        public string WireFunction
        {
            get
            {
                return wireFunction;
            }
            set
            {
                wireFunction = value;
                OnWirePropertyChanged("WireFunction");
            }
        }

        private string wireTrade { get; set; } // 03
        [Category("Basic")]
        [Description("Label")]
        public string WireTrade
        {
            get
            {
                return wireTrade;
            }
            set
            {
                wireTrade = value;
                OnWirePropertyChanged("WireTrade");
            }
        }

        //---------------: configuration :----------------

        private string wireType { get; set; } // 04
        [Category("Configuration")]
        [Description("Label")]
        public string WireType
        {
            get
            {
                return wireType;
            }
            set
            {
                wireType = value;
                OnWirePropertyChanged("WireType");
            }
        }

        private string wireGauge { get; set; } // 05
        /// <summary>
        /// The gauge and type together form the article name used by all three RefArticle builders,
        /// so changing either one renames the generated entries.
        /// </summary>
        [Category("Configuration")]
        [Description("Label")]
        public string WireGauge
        {
            get
            {
                return wireGauge;
            }
            set
            {
                wireGauge = value;
                OnWirePropertyChanged("WireGauge");
            }
        }

        private string wireStart { get; set; } // 06
        [Category("Configuration")]
        public string WireStart
        {
            get
            {
                return wireStart;
            }
            set
            {
                wireStart = value;
                OnWirePropertyChanged("WireStart");
            }
        }

        private bool wireConsumer { get; set; } // 10
        /// <summary>
        /// Stored as "1" or "" in both the SQL row and the XML element.
        /// </summary>
        [Category("Configuration")]
        public bool WireConsumer
        {
            get
            {
                return wireConsumer;
            }
            set
            {
                wireConsumer = value;
                OnWirePropertyChanged("WireConsumer");
            }
        }

        //---------------: power :----------------

        private string wireVoltage { get; set; } // 15
        [Category("Power")]
        public string WireVoltage
        {
            get
            {
                return wireVoltage;
            }
            set
            {
                wireVoltage = value;
                OnWirePropertyChanged("WireVoltage");
            }
        }

        private double wireCurrent { get; set; } // 16
        /// <summary>
        /// Edited through CustomDoubleEditor according to the class attributes, and persisted as an
        /// invariant-culture string in X16 and cur.
        /// </summary>
        [Category("Power")]
        public double WireCurrent
        {
            get
            {
                return wireCurrent;
            }
            set
            {
                wireCurrent = value;
                OnWirePropertyChanged("WireCurrent");
            }
        }

        private double wirePower { get; set; } // 17
        [Category("Power")]
        public double WirePower
        {
            get
            {
                return wirePower;
            }
            set
            {
                wirePower = value;
                OnWirePropertyChanged("WirePower");
            }
        }

        //---------------: additional :----------------

        private double wireDistance { get; set; } // 20
        [Category("Additional")]
        public double WireDistance
        {
            get
            {
                return wireDistance;
            }
            set
            {
                wireDistance = value;
                OnWirePropertyChanged("WireDistance");
            }
        }

        private int wireCore { get; set; } // 21
        /// <summary>
        /// Feeds the quantity of GetArticlePoints directly.
        /// </summary>
        [Category("Additional")]
        public int WireCore
        {
            get
            {
                return wireCore;
            }
            set
            {
                wireCore = value;
                OnWirePropertyChanged("WireCore");
            }
        }

        //---------------: option :----------------

        private string wireNote { get; set; } // 22
        [Category("Option")]
        public string WireNote
        {
            get
            {
                return wireNote;
            }
            set
            {
                wireNote = value;
                OnWirePropertyChanged("WireNote");
            }
        }

        private string wireComment { get; set; } // 30
        [Category("Option")]
        public string WireComment
        {
            get
            {
                return wireComment;
            }
            set
            {
                wireComment = value;
                OnWirePropertyChanged("WireComment");
            }
        }

        private string wireMark { get; set; } // 31
        /// <summary>
        /// The last persisted column (X31). Everything below it is held in memory only.
        /// </summary>
        [Category("Option")]
        public string WireMark
        {
            get
            {
                return wireMark;
            }
            set
            {
                wireMark = value;
                OnWirePropertyChanged("WireMark");
            }
        }

        //---------------: hide :----------------

        private string wireGeneratedKey { get; set; }
        /// <summary>
        /// Hidden from the generated fields and never stored in SQL. It is written to XML as g.ky
        /// but not restored by SetXmlShort.
        /// </summary>
        [Display(Order = 150, AutoGenerateField = false)]
        [Category("Info")]
        public string WireGeneratedKey
        {
            get
            {
                return wireGeneratedKey;
            }
            set
            {
                wireGeneratedKey = value;
                OnWirePropertyChanged("WireGeneratedKey");
            }
        }

        private string wireGeneratedStart { get; set; }
        /// <summary>
        /// Hidden like the generated key. It is not written to SQL or XML, so it exists only while
        /// the object lives.
        /// </summary>
        [Display(Order = 151, AutoGenerateField = false)]
        [Category("Info")]
        public string WireGeneratedStart
        {
            get
            {
                return wireGeneratedStart;
            }
            set
            {
                wireGeneratedStart = value;
                OnWirePropertyChanged("WireGeneratedStart");
            }
        }

        //---------------------------------
        //        Property Changed
        //---------------------------------

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached, so setting properties on an object
        /// without subscribers just stores the value.
        /// </summary>
        protected void OnWirePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
