/*
 * Holds one description record, with its override keys and descriptions for cpu, system,
 * installation, trade and type, and converts it to and from an xDescription (read only), a
 * SqlDescription row, a short XML element and copies of itself. Every constructor first calls
 * InitializeDefaults, so each string starts empty, the Uid is new and the sort is
 * DescSort.Section; it then overwrites whatever the source supplies. Values live in private
 * auto-properties, and the public properties wrap them and raise PropertyChanged on every set.
 * SetXmlShort writes through those public setters, while the constructors and the clone methods
 * assign the private members directly. Attributes tell a property grid which members to show, how
 * to group them and which get a drop-down editor.
 */
using BELDANOR.Drawing.Elements;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Linq;

namespace BELDANOR.References
{
    /// <summary>
    /// Eleven properties are paired with Propertygrid.CustomDropDownEditor, each named through
    /// nameof so that a rename keeps the pairing in step; SystemMacro and FunctionGroup are not
    /// among them.
    /// </summary>
    [Editor(nameof(CpuKey), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(CpuDescription), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(SystemKey), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(SystemDescription), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(SystemName), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(InstallationKey), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(InstallationDescription), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(TradeKey), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(TradeDescription), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(TypeKey), typeof(Propertygrid.CustomDropDownEditor))]
    [Editor(nameof(TypeDescription), typeof(Propertygrid.CustomDropDownEditor))]
    public class RefDescription : INotifyPropertyChanged
    {
        /// <summary>
        /// Yields an empty record that already has its own new Uid, an empty Pid and the Section
        /// sort.
        /// </summary>
        public RefDescription()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Copies the xDescription values over the defaults; descriptionType is not read here, so
        /// it stays the empty string from InitializeDefaults.
        /// </summary>
        public RefDescription(xDescription description)
        {
            InitializeDefaults();
            // InitializeDefaults has already set the Pid to Guid.Empty, so this only restates that
            // a record built from an xDescription starts with no parent.
            descriptionPid = Guid.Empty;
            descriptionUid = description.Uid;
            descriptionSequence = description.Sequence;
            descriptionName = description.DescriptionName;
            descriptionContent = description.DescriptionContent;
            cpukey = description.CpuKey;
            cpudescription = description.CpuDescription;
            systemname = description.SystemName;
            systemdescription = description.SystemDescription;
            systemkey = description.SystemKey;
            systemmacro = description.SystemMacro;
            installationkey = description.InstallationKey;
            installationdescription = description.InstallationDescription;
            tradekey = description.TradeKey;
            tradedescription = description.TradeDescription;
            typekey = description.TypeKey;
            typedescription = description.TypeDescription;
            functionGroup = description.FunctionGroup;
            descriptionSort = description.DescriptionSort;
        }

        /// <summary>
        /// Reads a database row back into a record, using the same X column layout that GetSql
        /// writes, so the two must be changed together.
        /// </summary>
        public RefDescription(SqlDescription sql)
        {
            InitializeDefaults();
            descriptionType = sql.Type;
            descriptionPid = sql.Pid;
            // The Guid string constructor throws on a null or malformed Uid, so a row whose Uid
            // does not parse stops construction instead of getting a new id.
            descriptionUid = new Guid(sql.Uid);
            // X00 holds the sequence as text: "12" gives 12, while an empty or non-numeric value
            // such as "abc" falls back to 0.
            descriptionSequence = int.TryParse(sql.X00, out int seq) ? seq : 0;
            descriptionName = sql.X01;
            descriptionContent = sql.X02;
            cpukey = sql.X08;
            cpudescription = sql.X09;
            systemname = sql.X10;
            systemdescription = sql.X11;
            systemkey = sql.X12;
            systemmacro = sql.X13;
            installationkey = sql.X14;
            installationdescription = sql.X15;
            tradekey = sql.X16;
            tradedescription = sql.X17;
            typekey = sql.X18;
            typedescription = sql.X19;
            functionGroup = sql.X20;
            // X24 holds the sort in the form DescriptionHelper.SortSerialize produces, and GetSql
            // writes it back through that same helper.
            descriptionSort = DescriptionHelper.SortDeserialize(sql.X24);
        }

        /// <summary>
        /// Sets every backing member to a known value so that no string starts as null; the empty
        /// strings matter later because GetXmlShort cannot write a null attribute value.
        /// </summary>
        private void InitializeDefaults()
        {
            descriptionPid = Guid.Empty;
            // Each new instance gets a fresh identity here; the constructors and Clone that copy a
            // Uid overwrite it afterwards.
            descriptionUid = Guid.NewGuid();
            descriptionSequence = 0;
            descriptionType = "";
            descriptionName = "";
            descriptionContent = "";
            cpukey = "";
            cpudescription = "";
            systemname = "";
            systemdescription = "";
            systemkey = "";
            systemmacro = "";
            installationkey = "";
            installationdescription = "";
            tradekey = "";
            tradedescription = "";
            typekey = "";
            typedescription = "";
            functionGroup = "";
            // The generated keys and labels are only set to empty here; none of the constructors,
            // GetSql, GetXmlShort or the clone methods fill or carry them.
            systemGeneratedKey = "";
            systemGeneratedLabel = "";
            aspGeneratedKey = "";
            aspGeneratedLabel = "";
            descriptionSort = DescSort.Section;
        }

        /// <summary>
        /// Builds the row for storage; each column matches the one the SqlDescription constructor
        /// reads, and the Uid string produced by ToString parses back through new Guid.
        /// </summary>
        public SqlDescription GetSql()
        {
            // Cid is always written as an empty string, and the generated keys, labels and
            // pageReference are not part of the row.
            return new SqlDescription
            {
                Type = descriptionType,
                Pid = descriptionPid,
                Cid = "",
                Uid = descriptionUid.ToString(),
                X00 = descriptionSequence.ToString(),
                X01 = descriptionName,
                X02 = descriptionContent,
                X08 = cpukey,
                X09 = cpudescription,
                X10 = systemname,
                X11 = systemdescription,
                X12 = systemkey,
                X13 = systemmacro,
                X14 = installationkey,
                X15 = installationdescription,
                X16 = tradekey,
                X17 = tradedescription,
                X18 = typekey,
                X19 = typedescription,
                X20 = functionGroup,
                X24 = DescriptionHelper.SortSerialize(descriptionSort),
            };
        }

        /// <summary>
        /// Fills an existing instance from a short desc element that uses the same attribute names
        /// as GetXmlShort; it assigns through the public setters, so one PropertyChanged event
        /// fires per property. Pid is not read.
        /// </summary>
        public void SetXmlShort(XElement element)
        {
            // A missing or unparsable uid gives the record a new Guid instead of failing, unlike
            // the SQL constructor.
            DescriptionUid = Guid.TryParse(element.Attribute("uid")?.Value, out Guid guid) ? guid : Guid.NewGuid();
            DescriptionType = element.Attribute("typ")?.Value ?? string.Empty;
            // A missing seq attribute passes null to TryParse, which fails, so the sequence
            // becomes 0.
            DescriptionSequence = int.TryParse(element.Attribute("seq")?.Value, out int seq) ? seq : 0;
            DescriptionName = element.Attribute("nam")?.Value ?? string.Empty;
            DescriptionContent = element.Attribute("con")?.Value ?? string.Empty;
            // A missing srt attribute sends the empty string to SortDeserialize; the result for
            // that input is decided by DescriptionHelper.
            DescriptionSort = DescriptionHelper.SortDeserialize(element.Attribute("srt")?.Value ?? string.Empty);
            // Each text attribute falls back to the empty string when absent, so no property is
            // set to null from XML.
            CpuKey = element.Attribute("cky")?.Value ?? string.Empty;
            CpuDescription = element.Attribute("cds")?.Value ?? string.Empty;
            SystemName = element.Attribute("sn")?.Value ?? string.Empty;
            SystemDescription = element.Attribute("sds")?.Value ?? string.Empty;
            SystemKey = element.Attribute("sky")?.Value ?? string.Empty;
            SystemMacro = element.Attribute("smc")?.Value ?? string.Empty;
            InstallationKey = element.Attribute("iky")?.Value ?? string.Empty;
            InstallationDescription = element.Attribute("ids")?.Value ?? string.Empty;
            TradeKey = element.Attribute("tky")?.Value ?? string.Empty;
            TradeDescription = element.Attribute("trd")?.Value ?? string.Empty;
            TypeKey = element.Attribute("yky")?.Value ?? string.Empty;
            TypeDescription = element.Attribute("yds")?.Value ?? string.Empty;
            FunctionGroup = element.Attribute("fgp")?.Value ?? string.Empty;
        }

        /// <summary>
        /// Writes the record as one desc element with short attribute names, which SetXmlShort
        /// reads back; Pid, the generated keys and labels and pageReference are left out.
        /// </summary>
        public XElement GetXmlShort()
        {
            // XAttribute refuses a null value, so every string property must be non-null when this
            // runs; the defaults and SetXmlShort keep them empty strings rather than null.
            return new XElement("desc",
                new XAttribute("uid", DescriptionUid),
                new XAttribute("typ", DescriptionType),
                new XAttribute("seq", DescriptionSequence),
                new XAttribute("nam", DescriptionName),
                new XAttribute("con", DescriptionContent),
                new XAttribute("srt", DescriptionHelper.SortSerialize(DescriptionSort)),
                new XAttribute("cky", CpuKey),
                new XAttribute("cds", CpuDescription),
                new XAttribute("sn", SystemName),
                new XAttribute("sds", SystemDescription),
                new XAttribute("sky", SystemKey),
                new XAttribute("smc", SystemMacro),
                new XAttribute("iky", InstallationKey),
                new XAttribute("ids", InstallationDescription),
                new XAttribute("tky", TradeKey),
                new XAttribute("trd", TradeDescription),
                new XAttribute("yky", TypeKey),
                new XAttribute("yds", TypeDescription),
                new XAttribute("fgp", FunctionGroup));
        }

        /// <summary>
        /// Produces a second instance with the same Pid and Uid, so the copy still refers to the
        /// same stored record.
        /// </summary>
        public RefDescription Clone()
        {
            // The initializer assigns the private members after the parameterless constructor has
            // run, so the Uid it generated is replaced and no PropertyChanged fires. Members not
            // listed, such as descriptionType, the generated keys and labels and pageReference,
            // keep the defaults from InitializeDefaults.
            var clone = new RefDescription()
            {
                descriptionPid = descriptionPid,
                descriptionUid = descriptionUid,
                descriptionSequence = descriptionSequence,
                descriptionName = descriptionName,
                descriptionContent = descriptionContent,
                cpukey = cpukey,
                cpudescription = cpudescription,
                systemname = systemname,
                systemdescription = systemdescription,
                systemkey = systemkey,
                systemmacro = systemmacro,
                installationkey = installationkey,
                installationdescription = installationdescription,
                tradekey = tradekey,
                tradedescription = tradedescription,
                typekey = typekey,
                typedescription = typedescription,
                functionGroup = functionGroup,
                descriptionSort = descriptionSort,
            };
            return clone;
        }

        /// <summary>
        /// Unlike Clone, this yields a detached duplicate: an empty Pid and a new Uid, with the
        /// same content and override values.
        /// </summary>
        public RefDescription Copy()
        {
            // The same member list as Clone, except for the two ids, so a member added to one list
            // usually belongs in the other as well.
            var copy = new RefDescription()
            {
                descriptionPid = Guid.Empty,
                descriptionUid = Guid.NewGuid(),
                descriptionSequence = descriptionSequence,
                descriptionName = descriptionName,
                descriptionContent = descriptionContent,
                cpukey = cpukey,
                cpudescription = cpudescription,
                systemname = systemname,
                systemdescription = systemdescription,
                systemkey = systemkey,
                systemmacro = systemmacro,
                installationkey = installationkey,
                installationdescription = installationdescription,
                tradekey = tradekey,
                tradedescription = tradedescription,
                typekey = typekey,
                typedescription = typedescription,
                functionGroup = functionGroup,
                descriptionSort = descriptionSort,
            };
            return copy;
        }

        /// <summary>
        /// Not set by any constructor, by the clone methods or by the XML and SQL mappings in this
        /// class, so it stays null until outside code assigns it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public PageReference pageReference { get; set; }

        /// <summary>
        /// Each private auto-property acts as the backing store for its public wrapper; the
        /// conversion methods write to these directly to avoid raising change events.
        /// </summary>
        private Guid descriptionPid { get; set; }

        /// <summary>
        /// Hidden from automatically generated fields, like the other id and bookkeeping properties
        /// marked the same way.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid DescriptionPid
        {
            get
            {
                return descriptionPid;
            }

            set
            {
                // The setter raises PropertyChanged even when the new value equals the old one,
                // and every wrapper below follows the same pattern.
                this.descriptionPid = value;
                this.OnComponentPropertyChanged("DescriptionPid");
            }
        }

        private Guid descriptionUid { get; set; }

        [Display(AutoGenerateField = false)]
        public Guid DescriptionUid
        {
            get
            {
                return descriptionUid;
            }

            set
            {
                this.descriptionUid = value;
                this.OnComponentPropertyChanged("DescriptionUid");
            }
        }

        private string descriptionType { get; set; }

        [Display(AutoGenerateField = false)]
        public string DescriptionType
        {
            get
            {
                return descriptionType;
            }

            set
            {
                this.descriptionType = value;
                this.OnComponentPropertyChanged("DescriptionType");
            }
        }

        private int descriptionSequence { get; set; }

        [Display(AutoGenerateField = false)]
        public int DescriptionSequence
        {
            get
            {
                return descriptionSequence;
            }

            set
            {
                this.descriptionSequence = value;
                this.OnComponentPropertyChanged("DescriptionSequence");
            }
        }

        private string descriptionName { get; set; }

        /// <summary>
        /// DescriptionName is the only member shown under the Description category, and it carries
        /// the Label text; DescriptionContent is hidden.
        /// </summary>
        [Category("Description")]
        [Description("Label")]
        public string DescriptionName
        {
            get
            {
                return descriptionName;
            }

            set
            {
                this.descriptionName = value;
                this.OnComponentPropertyChanged("DescriptionName");
            }
        }

        private string descriptionContent { get; set; }

        [Display(AutoGenerateField = false)]
        public string DescriptionContent
        {
            get
            {
                return descriptionContent;
            }

            set
            {
                this.descriptionContent = value;
                this.OnComponentPropertyChanged("DescriptionContent");
            }
        }

        private string cpukey { get; set; }

        /// <summary>
        /// The Override category gathers the cpu, system, installation, trade and type keys and
        /// descriptions, the macro and the function group in one group of the property grid.
        /// </summary>
        [Category("Override")]
        public string CpuKey
        {
            get
            {
                return cpukey;
            }

            set
            {
                this.cpukey = value;
                this.OnComponentPropertyChanged("CpuKey");
            }
        }

        private string cpudescription { get; set; }

        [Category("Override")]
        public string CpuDescription
        {
            get
            {
                return cpudescription;
            }

            set
            {
                this.cpudescription = value;
                this.OnComponentPropertyChanged("CpuDescription");
            }
        }

        private string systemname { get; set; }

        [Category("Override")]
        public string SystemName
        {
            get
            {
                return systemname;
            }

            set
            {
                this.systemname = value;
                this.OnComponentPropertyChanged("SystemName");
            }
        }

        private string systemdescription { get; set; }

        [Category("Override")]
        public string SystemDescription
        {
            get
            {
                return systemdescription;
            }

            set
            {
                this.systemdescription = value;
                this.OnComponentPropertyChanged("SystemDescription");
            }
        }

        private string systemkey { get; set; }

        [Category("Override")]
        public string SystemKey
        {
            get
            {
                return systemkey;
            }

            set
            {
                this.systemkey = value;
                this.OnComponentPropertyChanged("SystemKey");
            }
        }

        private string systemmacro { get; set; }

        [Category("Override")]
        public string SystemMacro
        {
            get
            {
                return systemmacro;
            }

            set
            {
                this.systemmacro = value;
                this.OnComponentPropertyChanged("SystemMacro");
            }
        }

        private string installationkey { get; set; }

        [Category("Override")]
        public string InstallationKey
        {
            get
            {
                return installationkey;
            }

            set
            {
                this.installationkey = value;
                this.OnComponentPropertyChanged("InstallationKey");
            }
        }

        private string installationdescription { get; set; }

        [Category("Override")]
        public string InstallationDescription
        {
            get
            {
                return installationdescription;
            }

            set
            {
                this.installationdescription = value;
                this.OnComponentPropertyChanged("InstallationDescription");
            }
        }

        private string tradekey { get; set; }

        [Category("Override")]
        public string TradeKey
        {
            get
            {
                return tradekey;
            }

            set
            {
                this.tradekey = value;
                this.OnComponentPropertyChanged("TradeKey");
            }
        }

        private string tradedescription { get; set; }

        [Category("Override")]
        public string TradeDescription
        {
            get
            {
                return tradedescription;
            }

            set
            {
                this.tradedescription = value;
                this.OnComponentPropertyChanged("TradeDescription");
            }
        }

        private string typekey { get; set; }

        [Category("Override")]
        public string TypeKey
        {
            get
            {
                return typekey;
            }

            set
            {
                this.typekey = value;
                this.OnComponentPropertyChanged("TypeKey");
            }
        }

        private string typedescription { get; set; }

        [Category("Override")]
        public string TypeDescription
        {
            get
            {
                return typedescription;
            }

            set
            {
                this.typedescription = value;
                this.OnComponentPropertyChanged("TypeDescription");
            }
        }

        private string functionGroup { get; set; }

        /// <summary>
        /// FunctionGroup is shown under Override but has no drop-down editor entry at the top of
        /// the class.
        /// </summary>
        [Category("Override")]
        public string FunctionGroup
        {
            get
            {
                return functionGroup;
            }
            set
            {
                this.functionGroup = value;
                this.OnComponentPropertyChanged("FunctionGroup");
            }
        }

        /// <summary>
        /// Although marked with the Info category, this member is also hidden from automatically
        /// generated fields, so the category only matters where hidden fields are still shown.
        /// </summary>
        private string systemGeneratedKey { get; set; }

        [Display(AutoGenerateField = false)]
        [Category("Info")]
        public string SystemGeneratedKey
        {
            get
            {
                return systemGeneratedKey;
            }
            set
            {
                this.systemGeneratedKey = value;
                this.OnComponentPropertyChanged("SystemGeneratedKey");
            }
        }

        private string systemGeneratedLabel { get; set; }

        [Display(AutoGenerateField = false)]
        [Category("Info")]
        public string SystemGeneratedLabel
        {
            get
            {
                return systemGeneratedLabel;
            }
            set
            {
                this.systemGeneratedLabel = value;
                this.OnComponentPropertyChanged("SystemGeneratedLabel");
            }
        }

        private string aspGeneratedKey { get; set; }

        [Display(AutoGenerateField = false)]
        [Category("Info")]
        public string AspGeneratedKey
        {
            get
            {
                return aspGeneratedKey;
            }
            set
            {
                this.aspGeneratedKey = value;
                this.OnComponentPropertyChanged("AspGeneratedKey");
            }
        }

        private string aspGeneratedLabel { get; set; }

        /// <summary>
        /// Unlike the other three generated members, this one carries no Info category.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string AspGeneratedLabel
        {
            get
            {
                return aspGeneratedLabel;
            }
            set
            {
                this.aspGeneratedLabel = value;
                this.OnComponentPropertyChanged("AspGeneratedLabel");
            }
        }

        /// <summary>
        /// Starts as DescSort.Section and is stored as text through DescriptionHelper in both the
        /// SQL and the XML forms.
        /// </summary>
        private DescSort descriptionSort { get; set; }

        /// <summary>
        /// DescriptionSort is the only member in the Option category.
        /// </summary>
        [Category("Option")]
        public DescSort DescriptionSort
        {
            get
            {
                return descriptionSort;
            }
            set
            {
                this.descriptionSort = value;
                this.OnComponentPropertyChanged("DescriptionSort");
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the given name. The names are passed as literal strings, so
        /// renaming a property without updating its string would notify listeners under the old
        /// name.
        /// </summary>
        protected void OnComponentPropertyChanged(string name)
        {
            // The null-conditional call makes this a no-op while no handler is attached, for
            // example during construction.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// The INotifyPropertyChanged event that every public setter raises with its own property
        /// name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
