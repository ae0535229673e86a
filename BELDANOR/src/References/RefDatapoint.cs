/*
 * Holds one datapoint record as string, Guid and bool values and moves it between three forms:
 * SqlComponent rows (the SqlComponent constructor and GetSql), short XML elements (SetXmlShort and
 * GetXmlShort), and editable properties shown in a property grid. Each public property wraps a
 * private auto-property and raises PropertyChanged when set. The constructors, SetXmlShort, Clone
 * and Copy write the private members directly and raise no events. Clone keeps the identity Guids,
 * while Copy gives a fresh Uid and clears the parent and component links. The GetArticle methods
 * turn the protocol, type, signal and lvb values into RefArticle entries of the calculation type.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Linq;
using BELDANOR.Cache;
using BELDANOR.Converters;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;

namespace BELDANOR.References
{
    #region RefDatapoint

    /// <summary>
    /// Each Editor attribute pairs a property name with the drop-down editor used for it.
    /// DatapointMacro is the only one bound to CustomDropDownMacroEditor. Properties without an
    /// entry, such as DatapointCounter, DatapointUnique or the Fx values, get no drop-down editor
    /// from these attributes.
    /// </summary>
    [Editor("DatapointKey", typeof(CustomDropDownEditor))]
    [Editor("DatapointType", typeof(CustomDropDownEditor))]
    [Editor("DatapointProtocol", typeof(CustomDropDownEditor))]
    [Editor("DatapointSignal", typeof(CustomDropDownEditor))]
    [Editor("DatapointScale", typeof(CustomDropDownEditor))]
    [Editor("DatapointUnit", typeof(CustomDropDownEditor))]
    [Editor("DatapointLvb", typeof(CustomDropDownEditor))]
    [Editor("DatapointExtra", typeof(CustomDropDownEditor))]
    [Editor("DatapointFunction", typeof(CustomDropDownEditor))]
    [Editor("DatapointFunctionS", typeof(CustomDropDownEditor))]
    [Editor("DatapointFunctionL", typeof(CustomDropDownEditor))]
    [Editor("DatapointMacro", typeof(CustomDropDownMacroEditor))]
    [Editor("DatapointVdi", typeof(CustomDropDownEditor))]
    [Editor("DatapointVdiComment", typeof(CustomDropDownEditor))]
    [Editor("DatapointNote", typeof(CustomDropDownEditor))]
    [Editor("DatapointComment", typeof(CustomDropDownEditor))]
    [Editor("DatapointOption", typeof(CustomDropDownEditor))]
    [Editor("DatapointMark", typeof(CustomDropDownEditor))]
    public class RefDatapoint : INotifyPropertyChanged
    {
        #region Constructor

        /// <summary>
        /// Creates an unsaved datapoint with a fresh Uid, empty Pid and ComponentUid, and the
        /// defaults set by InitializeDefaults.
        /// </summary>
        public RefDatapoint()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Builds a datapoint from a stored row by copying each mapped X column into its field.
        /// </summary>
        public RefDatapoint(SqlComponent sql)
        {
            #region InitializeDefaults

            // Defaults run first because no column feeds the generated key and label, so those two
            // start empty. Every other field is overwritten by the lines below.
            InitializeDefaults();

            #endregion

            #region DatapointUid

            // The Guid string constructor throws FormatException on text that is not a Guid, so a
            // row with a blank or malformed Uid cannot be loaded.
            datapointUid = new Guid(sql.Uid);

            #endregion

            #region DatapointPid

            // Pid is assigned as a Guid value with no parsing, unlike Uid and Cid.
            datapointPid = sql.Pid;

            #endregion

            #region ComponentUid

            // Cid is held as text in the row and parsed back into ComponentUid here. GetSql writes
            // it with Guid.ToString, whose output this parse accepts.
            componentUid = new Guid(sql.Cid);

            #endregion

            #region DatapointKey

            datapointKey = sql.X02;

            #endregion

            #region DatapointCounter

            datapointCounter = sql.X03;

            #endregion

            #region DatapointUnique

            datapointUnique = sql.X04;

            #endregion

            #region DatapointType

            datapointType = sql.X05;

            #endregion

            #region DatapointProtocol

            datapointProtocol = sql.X06;

            #endregion

            #region DatapointSignal

            datapointSignal = sql.X07;

            #endregion

            #region DatapointScale

            datapointScale = sql.X08;

            #endregion

            #region DatapointUnit

            datapointUnit = sql.X09;

            #endregion

            #region DatapointLvb

            datapointLvb = sql.X10;

            #endregion

            #region DatapointExtra

            datapointExtra = sql.X11;

            #endregion

            #region DatapointFunction

            datapointFunction = sql.X12;

            #endregion

            #region DatapointFunctionS

            datapointFunctionS = sql.X13;

            #endregion

            #region DatapointFunctionL

            datapointFunctionL = sql.X14;

            #endregion

            #region DatapointMacro

            datapointMacro = sql.X15;

            #endregion

            #region DatapointVdi

            // The mapping goes from X15 straight to X17, and later from X18 to X20 and from X24 to
            // X30. This constructor reads no X16, X19 or X25 to X29.
            datapointVdi = sql.X17;

            #endregion

            #region DatapointVdiComment

            datapointVdiComment = sql.X18;

            #endregion

            #region DatapointFx1

            datapointFx1 = sql.X20;

            #endregion

            #region DatapointFx2

            datapointFx2 = sql.X21;

            #endregion

            #region DatapointFx3

            datapointFx3 = sql.X22;

            #endregion

            #region DatapointFx4

            datapointFx4 = sql.X23;

            #endregion

            #region DatapointFx5

            datapointFx5 = sql.X24;

            #endregion

            #region DatapointNote

            datapointNote = sql.X30;

            #endregion

            #region DatapointComment

            datapointComment = sql.X31;

            #endregion

            #region DatapointOption

            datapointOption = sql.X32;

            #endregion

            #region DatapointHidden

            // Only the exact text "1" sets the flag. Any other value, including "true", "0", an
            // empty string or null, yields false. GetSql writes the reverse mapping, so true
            // round-trips as "1" and false as an empty string.
            datapointHidden = sql.X33 == "1" ? true : false;

            #endregion

            #region DatapointMark

            datapointMark = sql.X34;

            #endregion
        }

        #endregion

        #region IntializeDefaults

        /// <summary>
        /// Gives every field a non-null starting value, so GetSql, GetXmlShort and the article
        /// builders can use the fields without null checks. Both constructors call it before
        /// anything else.
        /// </summary>
        private void InitializeDefaults()
        {
            #region Guid

            // Each instance gets a new Guid, so two datapoints created one after the other never
            // share a Uid unless a loader overwrites it. Pid and ComponentUid stay Guid.Empty
            // until they are set.
            datapointUid = Guid.NewGuid();
            datapointPid = Guid.Empty;
            componentUid = Guid.Empty;

            #endregion

            #region String

            datapointKey = "";
            // The counter alone defaults to "?" rather than empty. Copy writes the same "?" when
            // it resets a counter, whereas SetXmlShort writes an empty string when the cnt
            // attribute is missing.
            datapointCounter = "?";
            datapointUnique = "";
            datapointType = "";
            datapointProtocol = "";
            datapointSignal = "";
            datapointScale = "";
            datapointUnit = "";
            datapointLvb = "";
            datapointExtra = "";
            datapointFunction = "";
            datapointFunctionS = "";
            datapointFunctionL = "";
            datapointMacro = "";
            datapointVdi = "";
            datapointVdiComment = "";
            datapointFx1 = "";
            datapointFx2 = "";
            datapointFx3 = "";
            datapointFx4 = "";
            datapointFx5 = "";
            datapointNote = "";
            datapointComment = "";
            datapointOption = "";
            datapointMark = "";

            #endregion

            #region Bool

            datapointHidden = false;

            #endregion

            #region Generated values

            // The generated key and label change only through their public setters. No load path
            // in this class reads them, so they start empty here.
            datapointGeneratedKey = "";
            datapointGeneratedLabel = "";

            #endregion
        }

        #endregion

        #region GetSql

        /// <summary>
        /// Packs the datapoint into a SqlComponent using the same X-column layout the SqlComponent
        /// constructor reads. Type and X16 are always empty, Pid is always Guid.Empty whatever
        /// DatapointPid holds, and the generated key and label are not stored. Example:
        /// DatapointHidden true and DatapointKey "K1" give X33 = "1" and X02 = "K1". Loading that
        /// row back restores both values, but DatapointPid comes back as Guid.Empty.
        /// </summary>
        public SqlComponent GetSql()
        {
            return new SqlComponent()
            {
                Type = "",
                Pid = Guid.Empty,
                Cid = componentUid.ToString(),
                Uid = datapointUid.ToString(),
                X02 = datapointKey,
                X03 = datapointCounter,
                X04 = datapointUnique,
                X05 = datapointType,
                X06 = datapointProtocol,
                X07 = datapointSignal,
                X08 = datapointScale,
                X09 = datapointUnit,
                X10 = datapointLvb,
                X11 = datapointExtra,
                X12 = datapointFunction,
                X13 = datapointFunctionS,
                X14 = datapointFunctionL,
                X15 = datapointMacro,
                X16 = "",
                X17 = datapointVdi,
                X18 = datapointVdiComment,
                X20 = datapointFx1,
                X21 = datapointFx2,
                X22 = datapointFx3,
                X23 = datapointFx4,
                X24 = datapointFx5,
                X30 = datapointNote,
                X31 = datapointComment,
                X32 = datapointOption,
                X33 = datapointHidden ? "1" : "",
                X34 = datapointMark,
            };
        }

        #endregion

        #region SetXmlShort

        /// <summary>
        /// Overwrites this datapoint from a short-form XML element and reads the attributes
        /// GetXmlShort writes, apart from g.ky and g.lb. Each missing attribute becomes an empty
        /// string. An element carrying only uid and key therefore leaves every other string empty,
        /// including the counter, which then differs from the "?" default. Pid, ComponentUid, the
        /// generated key and label, Component and Temporary are left as they were. No
        /// PropertyChanged event fires, so bound views are not told about the new values.
        /// </summary>
        public void SetXmlShort(XElement element)
        {
            #region DatapointUid

            // A missing or unparsable uid attribute yields a fresh Guid instead of an exception.
            // Repeated loads of such an element give the datapoint a different identity each time.
            datapointUid = Guid.TryParse(element.Attribute("uid")?.Value, out Guid uid) ? uid : Guid.NewGuid();

            #endregion

            #region DatapointKey

            datapointKey = element.Attribute("key")?.Value ?? string.Empty;

            #endregion

            #region DatapointCounter

            datapointCounter = element.Attribute("cnt")?.Value ?? string.Empty;

            #endregion

            #region DatapointUnique

            datapointUnique = element.Attribute("unq")?.Value ?? string.Empty;

            #endregion

            #region DatapointType

            datapointType = element.Attribute("typ")?.Value ?? string.Empty;

            #endregion

            #region DatapointProtocol

            datapointProtocol = element.Attribute("prt")?.Value ?? string.Empty;

            #endregion

            #region DatapointSignal

            datapointSignal = element.Attribute("sig")?.Value ?? string.Empty;

            #endregion

            #region DatapointScale

            datapointScale = element.Attribute("scl")?.Value ?? string.Empty;

            #endregion

            #region DatapointUnit

            datapointUnit = element.Attribute("unt")?.Value ?? string.Empty;

            #endregion

            #region DatapointLvb

            datapointLvb = element.Attribute("lvb")?.Value ?? string.Empty;

            #endregion

            #region DatapointExtra

            datapointExtra = element.Attribute("ext")?.Value ?? string.Empty;

            #endregion

            #region DatapointFunction

            datapointFunction = element.Attribute("fnc")?.Value ?? string.Empty;

            #endregion

            #region DatapointFunctionS

            datapointFunctionS = element.Attribute("fns")?.Value ?? string.Empty;

            #endregion

            #region DatapointFunctionL

            datapointFunctionL = element.Attribute("fnl")?.Value ?? string.Empty;

            #endregion

            #region DatapointMacro

            datapointMacro = element.Attribute("mac")?.Value ?? string.Empty;

            #endregion

            #region DatapointVdi

            datapointVdi = element.Attribute("vdi")?.Value ?? string.Empty;

            #endregion

            #region DatapointVdiComment

            datapointVdiComment = element.Attribute("vdc")?.Value ?? string.Empty;

            #endregion

            #region DatapointFx1

            datapointFx1 = element.Attribute("fx1")?.Value ?? string.Empty;

            #endregion

            #region DatapointFx2

            datapointFx2 = element.Attribute("fx2")?.Value ?? string.Empty;

            #endregion

            #region DatapointFx3

            datapointFx3 = element.Attribute("fx3")?.Value ?? string.Empty;

            #endregion

            #region DatapointFx4

            datapointFx4 = element.Attribute("fx4")?.Value ?? string.Empty;

            #endregion

            #region DatapointFx5

            datapointFx5 = element.Attribute("fx5")?.Value ?? string.Empty;

            #endregion

            #region DatapointNote

            datapointNote = element.Attribute("not")?.Value ?? string.Empty;

            #endregion

            #region DatapointComment

            datapointComment = element.Attribute("cmt")?.Value ?? string.Empty;

            #endregion

            #region DatapointOption

            datapointOption = element.Attribute("opt")?.Value ?? string.Empty;

            #endregion

            #region DatapointHidden

            // Only "1" sets the flag. A missing attribute gives null, which compares unequal and
            // yields false.
            datapointHidden = element.Attribute("hid")?.Value == "1";

            #endregion

            #region DatapointMark

            datapointMark = element.Attribute("mrk")?.Value ?? string.Empty;

            #endregion
        }

        #endregion

        #region GetXmlShort

        /// <summary>
        /// Writes the Uid, every string field and the hidden flag as attributes of a dpt element,
        /// in the form SetXmlShort reads. The g.ky and g.lb attributes carry the generated key and
        /// label out, but SetXmlShort does not read them back. Pid and ComponentUid are not written
        /// at all.
        /// </summary>
        public XElement GetXmlShort()
        {
            return new XElement("dpt",
                new XAttribute("uid", datapointUid),
                
                new XAttribute("g.ky", datapointGeneratedKey),
                new XAttribute("g.lb", datapointGeneratedLabel),
                
                new XAttribute("key", datapointKey),
                new XAttribute("cnt", datapointCounter),
                new XAttribute("unq", datapointUnique),
                new XAttribute("typ", datapointType),
                new XAttribute("prt", datapointProtocol),
                new XAttribute("sig", datapointSignal),
                new XAttribute("scl", datapointScale),
                new XAttribute("unt", datapointUnit),
                new XAttribute("lvb", datapointLvb),
                new XAttribute("ext", datapointExtra),
                new XAttribute("fnc", datapointFunction),
                new XAttribute("fns", datapointFunctionS),
                new XAttribute("fnl", datapointFunctionL),
                new XAttribute("mac", datapointMacro),
                new XAttribute("vdi", datapointVdi),
                new XAttribute("vdc", datapointVdiComment),
                new XAttribute("fx1", datapointFx1),
                new XAttribute("fx2", datapointFx2),
                new XAttribute("fx3", datapointFx3),
                new XAttribute("fx4", datapointFx4),
                new XAttribute("fx5", datapointFx5),
                new XAttribute("not", datapointNote),
                new XAttribute("cmt", datapointComment),
                new XAttribute("opt", datapointOption),
                new XAttribute("hid", datapointHidden ? "1" : ""),
                new XAttribute("mrk", datapointMark));
        }

        #endregion

        #region Clone

        /// <summary>
        /// Returns a second instance with the same Uid, Pid, ComponentUid and stored values. The
        /// object initializer runs after the default constructor, so the fresh Guid that
        /// constructor creates is replaced by this Uid. The generated key and label stay empty, and
        /// Component and Temporary stay unset, because the initializer does not list them. These
        /// values go through the private members, so none of them raises PropertyChanged.
        /// </summary>
        public RefDatapoint Clone()
        {
            return new RefDatapoint()
            {
                datapointUid = datapointUid,
                datapointPid = datapointPid,
                componentUid = componentUid,
                datapointKey = datapointKey,
                datapointCounter = datapointCounter,
                datapointUnique = datapointUnique,
                datapointType = datapointType,
                datapointProtocol = datapointProtocol,
                datapointSignal = datapointSignal,
                datapointScale = datapointScale,
                datapointUnit = datapointUnit,
                datapointLvb = datapointLvb,
                datapointExtra = datapointExtra,
                datapointFunction = datapointFunction,
                datapointFunctionS = datapointFunctionS,
                datapointFunctionL = datapointFunctionL,
                datapointMacro = datapointMacro,
                datapointVdi = datapointVdi,
                datapointVdiComment = datapointVdiComment,
                datapointFx1 = datapointFx1,
                datapointFx2 = datapointFx2,
                datapointFx3 = datapointFx3,
                datapointFx4 = datapointFx4,
                datapointFx5 = datapointFx5,
                datapointNote = datapointNote,
                datapointComment = datapointComment,
                datapointOption = datapointOption,
                datapointHidden = datapointHidden,
                datapointMark = datapointMark,
            };
        }

        #endregion

        #region Copy

        /// <summary>
        /// Returns a duplicate with a new identity: a fresh Uid, empty Pid and ComponentUid, and
        /// the same stored values otherwise. The counter is kept only when ResetCounter is false
        /// and the shared QuestionDisabled setting is true; in the other three combinations it
        /// becomes "?". Example: ResetCounter false with QuestionDisabled false still gives "?",
        /// while ResetCounter false with QuestionDisabled true keeps a counter of "12". Like Clone,
        /// it leaves the generated values empty and does not copy Component or Temporary.
        /// </summary>
        public RefDatapoint Copy(bool ResetCounter)
        {
            return new RefDatapoint()
            {
                datapointUid = Guid.NewGuid(),
                datapointPid = Guid.Empty,
                componentUid = Guid.Empty,
                datapointKey = datapointKey,
                datapointCounter = (ResetCounter || !G_CacheResources.G.xItemResourceParameter.QuestionDisabled) ? "?" : datapointCounter,
                datapointUnique = datapointUnique,
                datapointType = datapointType,
                datapointProtocol = datapointProtocol,
                datapointSignal = datapointSignal,
                datapointScale = datapointScale,
                datapointUnit = datapointUnit,
                datapointLvb = datapointLvb,
                datapointExtra = datapointExtra,
                datapointFunction = datapointFunction,
                datapointFunctionS = datapointFunctionS,
                datapointFunctionL = datapointFunctionL,
                datapointMacro = datapointMacro,
                datapointVdi = datapointVdi,
                datapointVdiComment = datapointVdiComment,
                datapointFx1 = datapointFx1,
                datapointFx2 = datapointFx2,
                datapointFx3 = datapointFx3,
                datapointFx4 = datapointFx4,
                datapointFx5 = datapointFx5,
                datapointNote = datapointNote,
                datapointComment = datapointComment,
                datapointOption = datapointOption,
                datapointHidden = datapointHidden,
                datapointMark = datapointMark,
            };
        }

        #endregion





        #region ArticleManagement protocol, protocol | type, protocol | type | signal, protocol | type | lvb

        /// <summary>
        /// Builds a one-unit calculation article named after the protocol alone, with its group and
        /// type labels passed through LanguageConverter.ConvertInCode. The four GetArticle methods
        /// differ only in the fields joined into the name, the labels joined into the group, and
        /// the ArticleManufacturerL code. An empty protocol gives an empty article name.
        /// </summary>
        public RefArticle GetArticleProtocol()
        {
            return new RefArticle()
            {
                ArticleName = datapointProtocol,
                ArticleDescription = "",
                ArticleGroup = LanguageConverter.ConvertInCode("DatapointProtocol"),
                ArticleType = LanguageConverter.ConvertInCode("Calculation"),
                ArticleUnit = "-",
                Temporary = "Z",
                ArticleQuantity = 1d,
                ArticleManufacturerL = "BELDANOR-DP-P",
                ArticleManufacturerS = "BELDANOR"
            };
        }
        /// <summary>
        /// Joins protocol and type with " | ": protocol "A" and type "B" give the name "A | B", and
        /// the group joins the converted protocol and type labels the same way. Empty fields keep
        /// their separators, so two empty values yield " | ".
        /// </summary>
        public RefArticle GetArticleProtocolType()
        {
            return new RefArticle()
            {
                ArticleName = datapointProtocol + " | " + datapointType,
                ArticleDescription = "",
                ArticleGroup = LanguageConverter.ConvertInCode("DatapointProtocol") + " | " + LanguageConverter.ConvertInCode("DatapointType"),
                ArticleType = LanguageConverter.ConvertInCode("Calculation"),
                ArticleUnit = "-",
                Temporary = "Z",
                ArticleQuantity = 1d,
                ArticleManufacturerL = "BELDANOR-DP-PT",
                ArticleManufacturerS = "BELDANOR"
            };
        }
        /// <summary>
        /// Adds the signal as a third part of the name, so "A", "B" and "C" give "A | B | C".
        /// ArticleManufacturerL ends in PTS, which differs from the other three variants.
        /// </summary>
        public RefArticle GetArticleProtocolTypeSignal()
        {
            return new RefArticle()
            {
                ArticleName = datapointProtocol + " | " + datapointType + " | " + datapointSignal,
                ArticleDescription = "",
                ArticleGroup = LanguageConverter.ConvertInCode("DatapointProtocol") + " | " + LanguageConverter.ConvertInCode("DatapointType") + " | " + LanguageConverter.ConvertInCode("DatapointSignal"),
                ArticleType = LanguageConverter.ConvertInCode("Calculation"),
                ArticleUnit = "-",
                Temporary = "Z",
                ArticleQuantity = 1d,
                ArticleManufacturerL = "BELDANOR-DP-PTS",
                ArticleManufacturerS = "BELDANOR"
            };
        }
        /// <summary>
        /// Has the same three-part shape as the signal variant, with the lvb value in third place.
        /// If signal and lvb hold equal text, the two variants give the same name and differ only
        /// in group and ArticleManufacturerL.
        /// </summary>
        public RefArticle GetArticleProtocolTypeLvb()
        {
            return new RefArticle()
            {
                ArticleName = datapointProtocol + " | " + datapointType + " | " + datapointLvb,
                ArticleDescription = "",
                ArticleGroup = LanguageConverter.ConvertInCode("DatapointProtocol") + " | " + LanguageConverter.ConvertInCode("DatapointType") + " | " + LanguageConverter.ConvertInCode("DatapointLvb"),
                ArticleType = LanguageConverter.ConvertInCode("Calculation"),
                ArticleUnit = "-",
                Temporary = "Z",
                ArticleQuantity = 1d,
                ArticleManufacturerL = "BELDANOR-DP-PTLVB",
                ArticleManufacturerS = "BELDANOR"
            };
        }

        #endregion





        #region Nested

        [Display(AutoGenerateField = false)]
        public RefComponent Component { get; set; }

        [Display(AutoGenerateField = false)]
        public string Temporary { get; set; }

        #endregion

        #region Guid

        /// <summary>
        /// Each public property is backed by a private auto-property with a lowercase name. The
        /// class's own methods write these members directly, which skips change notification. The
        /// public setter always raises PropertyChanged, even when the value is unchanged.
        /// </summary>
        private Guid datapointUid { get; set; }
        [Display(AutoGenerateField = false)]
        public Guid DatapointUid { get => datapointUid; set { datapointUid = value; OnDatapointPropertyChanged("DatapointUid"); } }

        private Guid datapointPid { get; set; }
        [Display(AutoGenerateField = false)]
        public Guid DatapointPid { get => datapointPid; set { datapointPid = value; OnDatapointPropertyChanged("DatapointPid"); } }

        private Guid componentUid { get; set; }
        [Display(AutoGenerateField = false)]
        public Guid ComponentUid { get => componentUid; set { componentUid = value; OnDatapointPropertyChanged("ComponentUid"); } }

        #endregion

        #region String

        /// <summary>
        /// Category groups the property in the grid and Description supplies its description text.
        /// Properties in the same category, such as Basic here, are listed together.
        /// </summary>
        private string datapointKey { get; set; }
        [Category("Basic"), Description("Key")]
        public string DatapointKey { get => datapointKey; set { datapointKey = value; OnDatapointPropertyChanged("DatapointKey"); } }

        /// <summary>
        /// The counter is a string rather than a number, so it can hold "?" as a value. No parsing
        /// or range check happens here.
        /// </summary>
        private string datapointCounter { get; set; }
        [Category("Basic"), Description("Counter")]
        public string DatapointCounter { get => datapointCounter; set { datapointCounter = value; OnDatapointPropertyChanged("DatapointCounter"); } }

        private string datapointUnique { get; set; }
        [Category("Basic")]
        public string DatapointUnique { get => datapointUnique; set { datapointUnique = value; OnDatapointPropertyChanged("DatapointUnique"); } }

        private string datapointType { get; set; }
        [Category("Configuration")]
        public string DatapointType { get => datapointType; set { datapointType = value; OnDatapointPropertyChanged("DatapointType"); } }

        private string datapointProtocol { get; set; }
        [Category("Configuration")]
        public string DatapointProtocol { get => datapointProtocol; set { datapointProtocol = value; OnDatapointPropertyChanged("DatapointProtocol"); } }

        private string datapointSignal { get; set; }
        [Category("Configuration")]
        public string DatapointSignal { get => datapointSignal; set { datapointSignal = value; OnDatapointPropertyChanged("DatapointSignal"); } }

        private string datapointScale { get; set; }
        [Category("Configuration")]
        public string DatapointScale { get => datapointScale; set { datapointScale = value; OnDatapointPropertyChanged("DatapointScale"); } }

        private string datapointUnit { get; set; }
        [Category("Configuration")]
        public string DatapointUnit { get => datapointUnit; set { datapointUnit = value; OnDatapointPropertyChanged("DatapointUnit"); } }

        private string datapointLvb { get; set; }
        [Category("Configuration")]
        public string DatapointLvb { get => datapointLvb; set { datapointLvb = value; OnDatapointPropertyChanged("DatapointLvb"); } }

        private string datapointExtra { get; set; }
        [Category("Configuration")]
        public string DatapointExtra { get => datapointExtra; set { datapointExtra = value; OnDatapointPropertyChanged("DatapointExtra"); } }

        private string datapointFunction { get; set; }
        [Category("Function"), Description("Label")]
        public string DatapointFunction { get => datapointFunction; set { datapointFunction = value; OnDatapointPropertyChanged("DatapointFunction"); } }

        private string datapointFunctionS { get; set; }
        [Category("Function"), Description("Label")]
        public string DatapointFunctionS { get => datapointFunctionS; set { datapointFunctionS = value; OnDatapointPropertyChanged("DatapointFunctionS"); } }

        private string datapointFunctionL { get; set; }
        [Category("Function"), Description("Label")]
        public string DatapointFunctionL { get => datapointFunctionL; set { datapointFunctionL = value; OnDatapointPropertyChanged("DatapointFunctionL"); } }

        private string datapointVdi { get; set; }
        [Category("Vdi")]
        public string DatapointVdi { get => datapointVdi; set { datapointVdi = value; OnDatapointPropertyChanged("DatapointVdi"); } }

        private string datapointVdiComment { get; set; }
        [Category("Vdi")]
        public string DatapointVdiComment { get => datapointVdiComment; set { datapointVdiComment = value; OnDatapointPropertyChanged("DatapointVdiComment"); } }

        private string datapointFx1 { get; set; }
        [Category("Fx")]
        public string DatapointFx1 { get => datapointFx1; set { datapointFx1 = value; OnDatapointPropertyChanged("DatapointFx1"); } }

        private string datapointFx2 { get; set; }
        [Category("Fx")]
        public string DatapointFx2 { get => datapointFx2; set { datapointFx2 = value; OnDatapointPropertyChanged("DatapointFx2"); } }

        private string datapointFx3 { get; set; }
        [Category("Fx")]
        public string DatapointFx3 { get => datapointFx3; set { datapointFx3 = value; OnDatapointPropertyChanged("DatapointFx3"); } }

        private string datapointFx4 { get; set; }
        [Category("Fx")]
        public string DatapointFx4 { get => datapointFx4; set { datapointFx4 = value; OnDatapointPropertyChanged("DatapointFx4"); } }

        private string datapointFx5 { get; set; }
        [Category("Fx")]
        public string DatapointFx5 { get => datapointFx5; set { datapointFx5 = value; OnDatapointPropertyChanged("DatapointFx5"); } }

        /// <summary>
        /// Macro is listed in the Option category although its stored column, X15, sits between the
        /// FunctionL and Vdi columns. The class attributes give it the macro drop-down editor.
        /// </summary>
        private string datapointMacro { get; set; }
        [Category("Option"), Description("Label")]
        public string DatapointMacro { get => datapointMacro; set { datapointMacro = value; OnDatapointPropertyChanged("DatapointMacro"); } }

        private string datapointNote { get; set; }
        [Category("Option")]
        public string DatapointNote { get => datapointNote; set { datapointNote = value; OnDatapointPropertyChanged("DatapointNote"); } }

        private string datapointComment { get; set; }
        [Category("Option")]
        public string DatapointComment { get => datapointComment; set { datapointComment = value; OnDatapointPropertyChanged("DatapointComment"); } }

        private string datapointOption { get; set; }
        [Category("Option")]
        public string DatapointOption { get => datapointOption; set { datapointOption = value; OnDatapointPropertyChanged("DatapointOption"); } }

        private string datapointMark { get; set; }
        [Category("Option")]
        public string DatapointMark { get => datapointMark; set { datapointMark = value; OnDatapointPropertyChanged("DatapointMark"); } }

        #endregion

        #region Bool

        /// <summary>
        /// The only bool value. Both storage forms encode it as "1" for true and an empty string
        /// for false.
        /// </summary>
        private bool datapointHidden { get; set; }
        [Category("Option")]
        public bool DatapointHidden { get => datapointHidden; set { datapointHidden = value; OnDatapointPropertyChanged("DatapointHidden"); } }

        #endregion

        #region Generated values

        private string datapointGeneratedKey { get; set; }
        [Display(AutoGenerateField = false), Category("Info")]
        public string DatapointGeneratedKey { get => datapointGeneratedKey; set { datapointGeneratedKey = value; OnDatapointPropertyChanged("DatapointGeneratedKey"); } }

        private string datapointGeneratedLabel { get; set; }
        [Display(AutoGenerateField = false), Category("Info")]
        public string DatapointGeneratedLabel { get => datapointGeneratedLabel; set { datapointGeneratedLabel = value; OnDatapointPropertyChanged("DatapointGeneratedLabel"); } }

        #endregion

        #region OnPropertyChanged

        /// <summary>
        /// Raised by every public setter with that property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the handler through a null-conditional call, so nothing happens when no handler
        /// is subscribed. The name passed must match the property name for bindings to refresh.
        /// </summary>
        protected void OnDatapointPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }

    #endregion
}
