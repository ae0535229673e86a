/*
 * Four types hold loop data for drawing pages and raise PropertyChanged so a property grid and
 * other bindings can follow edits. Each type loads itself in InputSqlElement: it copies identity,
 * fills text properties from numbered X columns, takes a location from the Points text, and
 * expands the compressed Base64 pin and port XML into RefLpPin and RefLpPort children whose Parent
 * is the owning object. GetSqlElement, where a type has one, writes the same columns back.
 * UpdateGenerated builds a RefKeyIndex from a page and a loop object and stores the string
 * KeyGenerator returns in Generated. Because InputSqlElement appends children, it is meant to run
 * once on a new instance.
 */
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using Syncfusion.UI.Xaml.TreeListView;
using Syncfusion.Windows.Shared;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Security.Policy;
using System.Windows;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace BELDANOR.References
{
    /// <summary>
    /// Module entry in a loop. Each Editor attribute maps the named property to the
    /// CustomDropDownLoop editor in the grid. Scalar values sit in columns X10, X11, X35 to X44,
    /// X46 and X47, and GetSqlElement writes back the columns InputSqlElement reads, so a load and
    /// save keeps those values. The key comes from the "LoopModulKey" template applied to this
    /// module and its Page.
    /// </summary>
    [Editor("LoopKey", typeof(CustomDropDownLoop))]
    [Editor("LoopCounter", typeof(CustomDropDownLoop))]
    [Editor("LoopUnique", typeof(CustomDropDownLoop))]
    [Editor("LoopType", typeof(CustomDropDownLoop))]
    [Editor("LoopFunction", typeof(CustomDropDownLoop))]
    [Editor("LoopInstallation", typeof(CustomDropDownLoop))]
    [Editor("LoopTechnical", typeof(CustomDropDownLoop))]
    [Editor("LoopLabel", typeof(CustomDropDownLoop))]
    [Editor("LoopEngraved", typeof(CustomDropDownLoop))]
    [Editor("LoopSymbol", typeof(CustomDropDownLoop))]
    [Editor("LoopMark", typeof(CustomDropDownLoop))]
    public class RefLpModul : RefLoop, RefLoopBase, RefLoopCombined, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by every notifying setter below, with the property name taken from nameof so
        /// renames stay in step.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Setters compare before calling this, so assigning an equal value raises nothing.
        /// LoopFunctionGroup is the one setter here that skips the comparison.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #region INIT PROPERTIES FROM BASE
        /// <summary>
        /// Copied straight from sql.Pid on load and written back unchanged by GetSqlElement.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        /// <summary>
        /// Guid.Empty when the stored Uid text is empty; see InputSqlElement for how the text is
        /// parsed.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get; set; } = new List<Point>();
        [Display(AutoGenerateField = false)]
        public PageReference Page { get; set; } = new PageReference();
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        /// <summary>
        /// UpdateGenerated writes this backing field directly before it sets Generated, so the
        /// setter's comparison runs against an empty string and not against the old key.
        /// </summary>
        private string generated = "";
        /// <summary>
        /// ReadOnly keeps the grid from editing the key; it changes only through UpdateGenerated or
        /// code that sets the property.
        /// </summary>
        [ReadOnly(true), Category("Info")]
        public string Generated
        {
            get => generated;
            set { if (generated != value) { generated = value; OnPropertyChanged(nameof(Generated)); } }
        }
        private string reference = "";
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get => reference;
            set { if (reference != value) { reference = value; OnPropertyChanged(nameof(Reference)); } }
        }
        #endregion

        #region INIT PROPERTIES
        [Display(AutoGenerateField = false)]
        public string LoopUnique
        {
            get => loopUnique;
            set { if (loopUnique != value) { loopUnique = value; OnPropertyChanged(nameof(LoopUnique)); } }
        }
        private string loopUnique = "";

        [Category("Basic")]
        public string LoopKey
        {
            get => loopKey;
            set { if (loopKey != value) { loopKey = value; OnPropertyChanged(nameof(LoopKey)); } }
        }
        private string loopKey = "";

        [Category("Basic")]
        public string LoopCounter
        {
            get => loopCounter;
            set { if (loopCounter != value) { loopCounter = value; OnPropertyChanged(nameof(LoopCounter)); } }
        }
        private string loopCounter = "";

        [Category("Basic")]
        public string LoopLabel
        {
            get => loopLabel;
            set { if (loopLabel != value) { loopLabel = value; OnPropertyChanged(nameof(LoopLabel)); } }
        }
        private string loopLabel = "";

        /// <summary>
        /// A private auto-property is used as the backing store here, in place of a plain field.
        /// </summary>
        private string loopFunctionGroup { get; set; } = "";
        [Category("Override"), Description("Override")]
        public string LoopFunctionGroup
        {
            get => loopFunctionGroup;
            // No equality check, so every assignment raises PropertyChanged, including the one
            // made while loading in InputSqlElement.
            set { loopFunctionGroup = value; OnPropertyChanged(nameof(LoopFunctionGroup)); }
        }

        [Category("Configuration")]
        public string LoopType
        {
            get => loopType;
            set { if (loopType != value) { loopType = value; OnPropertyChanged(nameof(LoopType)); } }
        }
        private string loopType = "";

        [Category("Configuration")]
        public string LoopFunction
        {
            get => loopFunction;
            set { if (loopFunction != value) { loopFunction = value; OnPropertyChanged(nameof(LoopFunction)); } }
        }
        private string loopFunction = "";

        [Category("Configuration")]
        public string LoopInstallation
        {
            get => loopInstallation;
            set { if (loopInstallation != value) { loopInstallation = value; OnPropertyChanged(nameof(LoopInstallation)); } }
        }
        private string loopInstallation = "";

        [Category("Configuration")]
        public string LoopTechnical
        {
            get => loopTechnical;
            set { if (loopTechnical != value) { loopTechnical = value; OnPropertyChanged(nameof(LoopTechnical)); } }
        }
        private string loopTechnical = "";

        [Category("Configuration")]
        public string LoopEngraved
        {
            get => loopEngraved;
            set { if (loopEngraved != value) { loopEngraved = value; OnPropertyChanged(nameof(LoopEngraved)); } }
        }
        private string loopEngraved = "";

        [Category("Configuration")]
        public string LoopSymbol
        {
            get => loopSymbol;
            set { if (loopSymbol != value) { loopSymbol = value; OnPropertyChanged(nameof(LoopSymbol)); } }
        }
        private string loopSymbol = "";

        /// <summary>
        /// Stored in column X47. It carries no Category attribute of its own.
        /// </summary>
        public string LoopMark
        {
            get => loopMark;
            set { if (loopMark != value) { loopMark = value; OnPropertyChanged(nameof(LoopMark)); } }
        }
        [Category("Option")]
        private string loopMark = "";

        /// <summary>
        /// A plain List, so adding or removing pins raises no collection notification. LoopPorts
        /// below is observable.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<RefLpPin> LoopPins { get; set; } = new List<RefLpPin>();
        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefLpPort> LoopPorts { get; set; } = new ObservableCollection<RefLpPort>();

        [Category("Option")]
        private int loopCluster = new int();
        /// <summary>
        /// Saved to X10 as invariant-culture text and read back with int.TryParse. Text that does
        /// not parse loads as 0.
        /// </summary>
        public int LoopCluster
        {
            get => loopCluster;
            set { if (loopCluster != value) { loopCluster = value; OnPropertyChanged(nameof(LoopCluster)); } }
        }

        [Category("Option")]
        private bool loopBase = new bool();
        /// <summary>
        /// Saved to X11 as "1" for true and an empty string for false. On load only the exact text
        /// "1" counts as true.
        /// </summary>
        public bool LoopBase
        {
            get => loopBase;
            set { if (loopBase != value) { loopBase = value; OnPropertyChanged(nameof(LoopBase)); } }
        }

        /// <summary>
        /// Set from PointSerializer.DeserializeMin on the stored Points text; a single point, not
        /// the Points list.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; } = new Point();

        [Category("Helper")]
        [Display(AutoGenerateField = false)]
        public string Helper { get; set; } = "";
        #endregion

        #region INIT REFERENCE LIST FRO LOOKUPMANAGER
        /// <summary>
        /// An ObservableCollection, so bound views see products added or removed. Nothing in this
        /// class fills it or saves it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefProduct> LoopProducts { get; set; } = new ObservableCollection<RefProduct>();
        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Fills this module from a stored row. The order is identity, X columns, cluster and base
        /// flag, Sequence, location, then child pins and ports. Children are appended to the
        /// existing lists and not replaced, so a second call on the same instance yields duplicate
        /// pins and ports.
        /// </summary>
        public void InputSqlElement(SqlElement sql)
        {
            Pid = sql.Pid;
            // An empty Uid string maps to Guid.Empty. Any other text must be in a Guid format, or
            // the Guid constructor throws. A null value is not caught by the empty-string test.
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);

            LoopUnique = sql.X35;
            LoopKey = sql.X36;
            LoopCounter = sql.X37;
            LoopLabel = sql.X38;
            LoopType = sql.X39;
            LoopFunction = sql.X40;
            LoopInstallation = sql.X41;
            LoopTechnical = sql.X42;
            LoopEngraved = sql.X43;
            LoopFunctionGroup = sql.X44;

            LoopSymbol = sql.X46;
            LoopMark = sql.X47;

            // Example: "3" gives 3, while "", "abc" or a value outside int range gives 0.
            LoopCluster = int.TryParse(sql.X10, out int cluster) ? cluster : 0;
            // Example: "1" gives true; "true", "0" or "" all give false.
            LoopBase = sql.X11 == "1";

            Sequence = sql.Sequence;

            LoopLocation = PointSerializer.DeserializeMin(sql.Points);

            // A blank or whitespace Pins string skips decoding entirely and leaves LoopPins as it
            // was.
            if (!string.IsNullOrWhiteSpace(sql.Pins))
            {
                // The decoded root's child elements are the pins, one element each in short form.
                // The root name itself is not checked here.
                XElement xml_pin = CompressionHelper.CompressedBase64ToXElement(sql.Pins);
                foreach (XElement elm in xml_pin.Elements())
                {
                    SqlElement sqlPin = XmlDrawingDeserializeHelper.FromShortXElementCombine(elm);
                    // Parent is set in the object initializer, so it is already in place when the
                    // pin's own InputSqlElement runs.
                    RefLpPin pin = new() { Parent = this };
                    pin.InputSqlElement(sqlPin);
                    LoopPins.Add(pin);
                }
            }

            // Same decoding steps as for pins, but each element becomes a RefLpPort added to the
            // observable LoopPorts.
            if (!string.IsNullOrWhiteSpace(sql.Ports))
            {
                XElement xml_port = CompressionHelper.CompressedBase64ToXElement(sql.Ports);
                foreach (XElement elm in xml_port.Elements())
                {
                    SqlElement sqlPort = XmlDrawingDeserializeHelper.FromShortXElementCombine(elm);
                    RefLpPort port = new() { Parent = this };
                    port.InputSqlElement(sqlPort);
                    LoopPorts.Add(port);
                }
            }
        }

        /// <summary>
        /// Builds a new SqlElement from the current state. Column numbers match InputSqlElement one
        /// for one, so a value written to X39 here is the value InputSqlElement will put back into
        /// LoopType.
        /// </summary>
        public SqlElement GetSqlElement()
        {
            SqlElement sql = new();

            sql.Pid = Pid;
            // Guid.ToString uses the hyphenated format, and Guid.Empty becomes all-zero digits,
            // not "". Reloading that text still yields Guid.Empty through the Guid constructor.
            sql.Uid = Uid.ToString();

            // Invariant culture keeps the number free of culture-specific formatting; for example,
            // 12 is written as "12".
            sql.X10 = LoopCluster.ToString(CultureInfo.InvariantCulture);
            // False is written as an empty string, not "0"; InputSqlElement reads both as false.
            sql.X11 = LoopBase ? "1" : "";

            sql.X35 = LoopUnique;
            sql.X36 = LoopKey;
            sql.X37 = LoopCounter;
            sql.X38 = LoopLabel;
            sql.X39 = LoopType;
            sql.X40 = LoopFunction;
            sql.X41 = LoopInstallation;
            sql.X42 = LoopTechnical;
            sql.X43 = LoopEngraved;
            sql.X44 = LoopFunctionGroup;

            sql.X46 = LoopSymbol;
            sql.X47 = LoopMark;

            // All pins go under one "x.lpn" root in their short element form, compressed like the
            // ports below.
            XElement xml_pin = new XElement("x.lpn");
            foreach (RefLpPin pin in LoopPins)
                xml_pin.Add(XmlDrawingSerializerHelper.GetShortXElementCombine(pin.GetLppElement()));
            sql.Pins = CompressionHelper.XElementToCompressedBase64(xml_pin);

            // Ports are packed like the pins, under an "x.lpp" root. An empty list still produces
            // a compressed root element, not a blank string, so reloading it decodes a root with
            // no children and adds no ports.
            XElement xml_port = new XElement("x.lpp");
            foreach (RefLpPort port in LoopPorts)
            {
                XElement elm = XmlDrawingSerializerHelper.GetShortXElementCombine(port.GetLppElement());
                xml_port.Add(elm);
            }
            sql.Ports = CompressionHelper.XElementToCompressedBase64(xml_port);

            return sql;
        }

        /// <summary>
        /// The page is entered into the key index before the module itself, then the "LoopModulKey"
        /// template is applied. Example: the old key is "M1" and the new key is also "M1". Clearing
        /// the field first makes the setter see "" versus "M1", so PropertyChanged still fires. If
        /// the new key is empty, the setter sees no change and raises nothing.
        /// </summary>
        public void UpdateGenerated()
        {
            RefKeyIndex refKeys = new();
            refKeys.InputPage(Page);
            refKeys.InputRefLpModul(this);
            generated = "";
            Generated = KeyGenerator.Get("LoopModulKey", refKeys);
        }

        #endregion
    }

    /// <summary>
    /// Reduced loop entry that carries only an identifier, location, sequence and child pins and
    /// ports. Its properties have no editors, its saved form holds only Pid, Uid and X35, and its
    /// Generated value is always reset to empty.
    /// </summary>
    public class RefLpCombined : RefLoop, RefLoopCombined, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #region INIT PROPERTIES FROM BASE
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get; set; } = new List<Point>();
        [Display(AutoGenerateField = false)]
        public PageReference Page { get; set; } = new PageReference();
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        private string generated = "";
        [ReadOnly(true)]
        public string Generated
        {
            get => generated;
            set { if (generated != value) { generated = value; OnPropertyChanged(nameof(Generated)); } }
        }
        private string reference = "";
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get => reference;
            set { if (reference != value) { reference = value; OnPropertyChanged(nameof(Reference)); } }
        }
        #endregion
        #region INIT PROPERTIES
        /// <summary>
        /// A plain auto-property, so edits here raise no PropertyChanged, unlike LoopUnique on
        /// RefLpModul.
        /// </summary>
        public string LoopUnique { get; set; } = "";
        [Display(AutoGenerateField = false)]
        public List<RefLpPin> LoopPins { get; set; } = new List<RefLpPin>();
        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefLpPort> LoopPorts { get; set; } = new ObservableCollection<RefLpPort>();

        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; } = new Point();
        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Follows RefLpModul.InputSqlElement but reads only X35 from the X columns. Pins and ports
        /// decode the same way and are appended, not replaced.
        /// </summary>
        public void InputSqlElement(SqlElement sql)
        {
            Pid = sql.Pid;
            // Same Uid rule as in RefLpModul: an empty string becomes Guid.Empty, and any other
            // text must be in a Guid format.
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);

            LoopUnique = sql.X35;

            Sequence = sql.Sequence;

            LoopLocation = PointSerializer.DeserializeMin(sql.Points);

            if (!string.IsNullOrWhiteSpace(sql.Pins))
            {
                XElement xml_pin = CompressionHelper.CompressedBase64ToXElement(sql.Pins);
                foreach (XElement elm in xml_pin.Elements())
                {
                    SqlElement sqlPin = XmlDrawingDeserializeHelper.FromShortXElementCombine(elm);
                    RefLpPin pin = new() { Parent = this };
                    pin.InputSqlElement(sqlPin);
                    LoopPins.Add(pin);
                }
            }

            if (!string.IsNullOrWhiteSpace(sql.Ports))
            {
                XElement xml_port = CompressionHelper.CompressedBase64ToXElement(sql.Ports);
                foreach (XElement elm in xml_port.Elements())
                {
                    SqlElement sqlPort = XmlDrawingDeserializeHelper.FromShortXElementCombine(elm);
                    RefLpPort port = new() { Parent = this };
                    port.InputSqlElement(sqlPort);
                    LoopPorts.Add(port);
                }
            }
        }

        /// <summary>
        /// Writes identity and X35 only. Sequence, location, pins and ports are not put into the
        /// returned element.
        /// </summary>
        public SqlElement GetSqlElement()
        {
            SqlElement sql = new();

            sql.Pid = Pid;
            sql.Uid = Uid.ToString();

            sql.X35 = LoopUnique;
            return sql;
        }

        /// <summary>
        /// Both the field and the property end up empty. The field is cleared first, so the setter
        /// sees no change and raises no PropertyChanged.
        /// </summary>
        public void UpdateGenerated()
        {
            generated = "";
            Generated = "";
        }
        #endregion
    }

    /// <summary>
    /// Loop entry that points at a RefLpModul through LoopLinkModul and takes its key from that
    /// module. It is read from a stored row but has no GetSqlElement of its own in this file.
    /// </summary>
    public class RefLpModulExt : RefLoop, RefLoopCombined, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #region INIT PROPERTIES FROM BASE
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get; set; } = new List<Point>();
        [Display(AutoGenerateField = false)]
        public PageReference Page { get; set; } = new PageReference();
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        private string generated = "";
        /// <summary>
        /// No ReadOnly attribute here, unlike Generated on the other types.
        /// </summary>
        public string Generated
        {
            get => generated;
            set { if (generated != value) { generated = value; OnPropertyChanged(nameof(Generated)); } }
        }
        private string reference = "";
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get => reference;
            set { if (reference != value) { reference = value; OnPropertyChanged(nameof(Reference)); } }
        }
        #endregion

        #region INIT PROPERTIES
        /// <summary>
        /// Filled from column X11. The same column holds the LoopBase flag on RefLpModul and
        /// RefLpComponent.
        /// </summary>
        public string LoopLink { get; set; } = "";

        [Display(AutoGenerateField = false)]
        public List<RefLpPin> LoopPins { get; set; } = new List<RefLpPin>();
        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefLpPort> LoopPorts { get; set; } = new ObservableCollection<RefLpPort>();

        /// <summary>
        /// Nothing in this file assigns this. While it is null, UpdateGenerated leaves Generated
        /// empty.
        /// </summary>
        public RefLpModul? LoopLinkModul { get; set; } = null;

        /// <summary>
        /// A plain auto-property, so changes raise no PropertyChanged.
        /// </summary>
        public int LoopCluster { get; set; } = 0;

        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; } = new Point();

        /// <summary>
        /// Hidden from the grid by the Display attribute, even though it also carries a category.
        /// It is not read or written by InputSqlElement.
        /// </summary>
        [Category("Helper")]
        [Display(AutoGenerateField = false)]
        public string Helper { get; set; } = "";
        #endregion
        #region FUNCTIONS

        /// <summary>
        /// Same row layout as the other types for identity, location, sequence, pins and ports.
        /// Only X10 (cluster) and X11 (link text) are read from the X columns.
        /// </summary>
        public void InputSqlElement(SqlElement sql)
        {
            Pid = sql.Pid;
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);

            // The same parse-or-zero rule as RefLpModul.LoopCluster; example: "7" gives 7, ""
            // gives 0.
            LoopCluster = int.TryParse(sql.X10, out int cluster) ? cluster : 0;
            LoopLink = sql.X11;

            LoopLocation = PointSerializer.DeserializeMin(sql.Points);

            Sequence = sql.Sequence;

            // Pins and ports decode as in RefLpModul. Each child's Parent is this object, not the
            // linked module.
            if (!string.IsNullOrWhiteSpace(sql.Pins))
            {
                XElement xml_pin = CompressionHelper.CompressedBase64ToXElement(sql.Pins);
                foreach (XElement elm in xml_pin.Elements())
                {
                    SqlElement sqlPin = XmlDrawingDeserializeHelper.FromShortXElementCombine(elm);
                    RefLpPin pin = new() { Parent = this };
                    pin.InputSqlElement(sqlPin);
                    LoopPins.Add(pin);
                }
            }

            if (!string.IsNullOrWhiteSpace(sql.Ports))
            {
                XElement xml_port = CompressionHelper.CompressedBase64ToXElement(sql.Ports);
                foreach (XElement elm in xml_port.Elements())
                {
                    SqlElement sqlPort = XmlDrawingDeserializeHelper.FromShortXElementCombine(elm);
                    RefLpPort port = new() { Parent = this };
                    port.InputSqlElement(sqlPort);
                    LoopPorts.Add(port);
                }
            }
        }

        /// <summary>
        /// Generated is emptied first, so a missing link ends with an empty key instead of a stale
        /// one. With a link, the key uses the linked module's own Page and data and the
        /// "LoopModulKey" template. That is the same input RefLpModul.UpdateGenerated gives the key
        /// generator for that module. This object's Page is not used.
        /// </summary>
        public void UpdateGenerated()
        {
            Generated = "";
            if (LoopLinkModul == null) return;

            RefKeyIndex refKeys = new();
            refKeys.InputPage(LoopLinkModul.Page);
            refKeys.InputRefLpModul(LoopLinkModul);
            Generated = KeyGenerator.Get("LoopModulKey", refKeys);
        }
        #endregion
    }

    /// <summary>
    /// Component entry in a loop, with the same editable properties, drop-down editors and column
    /// layout as RefLpModul. It differs in three ways. Its key uses the "LoopComponentKey"
    /// template. Loading also fills the Points list. Only pins are read and written, so LoopPorts
    /// is not touched by InputSqlElement or GetSqlElement.
    /// </summary>
    [Editor("LoopKey", typeof(CustomDropDownLoop))]
    [Editor("LoopCounter", typeof(CustomDropDownLoop))]
    [Editor("LoopUnique", typeof(CustomDropDownLoop))]
    [Editor("LoopType", typeof(CustomDropDownLoop))]
    [Editor("LoopFunction", typeof(CustomDropDownLoop))]
    [Editor("LoopInstallation", typeof(CustomDropDownLoop))]
    [Editor("LoopTechnical", typeof(CustomDropDownLoop))]
    [Editor("LoopLabel", typeof(CustomDropDownLoop))]
    [Editor("LoopEngraved", typeof(CustomDropDownLoop))]
    [Editor("LoopSymbol", typeof(CustomDropDownLoop))]
    [Editor("LoopMark", typeof(CustomDropDownLoop))]
    public class RefLpComponent : RefLoop, RefLoopBase, RefLoopCombined, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #region INIT PROPERTIES FROM BASE
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get; set; } = new List<Point>();
        [Display(AutoGenerateField = false)]
        public PageReference Page { get; set; } = new PageReference();
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        /// <summary>
        /// Cleared directly by UpdateGenerated before the property is set, with the same reason as
        /// in RefLpModul.
        /// </summary>
        private string generated = "";
        [ReadOnly(true), Category("Info")]
        public string Generated
        {
            get => generated;
            set { if (generated != value) { generated = value; OnPropertyChanged(nameof(Generated)); } }
        }
        private string reference = "";
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get => reference;
            set { if (reference != value) { reference = value; OnPropertyChanged(nameof(Reference)); } }
        }
        #endregion

        #region INIT PROPERTIES
        [Display(AutoGenerateField = false)]
        public string LoopUnique
        {
            get => loopUnique;
            set { if (loopUnique != value) { loopUnique = value; OnPropertyChanged(nameof(LoopUnique)); } }
        }
        private string loopUnique = "";

        [Category("Basic")]
        public string LoopKey
        {
            get => loopKey;
            set { if (loopKey != value) { loopKey = value; OnPropertyChanged(nameof(LoopKey)); } }
        }
        private string loopKey = "";

        [Category("Basic")]
        public string LoopCounter
        {
            get => loopCounter;
            set { if (loopCounter != value) { loopCounter = value; OnPropertyChanged(nameof(LoopCounter)); } }
        }
        private string loopCounter = "";

        [Category("Basic")]
        public string LoopLabel
        {
            get => loopLabel;
            set { if (loopLabel != value) { loopLabel = value; OnPropertyChanged(nameof(LoopLabel)); } }
        }
        private string loopLabel = "";

        /// <summary>
        /// As in RefLpModul, a private auto-property acts as the backing store, and the public
        /// setter below raises PropertyChanged on every assignment.
        /// </summary>
        private string loopFunctionGroup { get; set; } = "";
        [Category("Override"), Description("Override")]
        public string LoopFunctionGroup
        {
            get => loopFunctionGroup;
            set { loopFunctionGroup = value; OnPropertyChanged(nameof(LoopFunctionGroup)); }
        }

        [Category("Configuration")]
        public string LoopType
        {
            get => loopType;
            set { if (loopType != value) { loopType = value; OnPropertyChanged(nameof(LoopType)); } }
        }
        private string loopType = "";

        [Category("Configuration")]
        public string LoopFunction
        {
            get => loopFunction;
            set { if (loopFunction != value) { loopFunction = value; OnPropertyChanged(nameof(LoopFunction)); } }
        }
        private string loopFunction = "";

        [Category("Configuration")]
        public string LoopInstallation
        {
            get => loopInstallation;
            set { if (loopInstallation != value) { loopInstallation = value; OnPropertyChanged(nameof(LoopInstallation)); } }
        }
        private string loopInstallation = "";

        [Category("Configuration")]
        public string LoopTechnical
        {
            get => loopTechnical;
            set { if (loopTechnical != value) { loopTechnical = value; OnPropertyChanged(nameof(LoopTechnical)); } }
        }
        private string loopTechnical = "";

        [Category("Configuration")]
        public string LoopEngraved
        {
            get => loopEngraved;
            set { if (loopEngraved != value) { loopEngraved = value; OnPropertyChanged(nameof(LoopEngraved)); } }
        }
        private string loopEngraved = "";

        [Category("Configuration")]
        public string LoopSymbol
        {
            get => loopSymbol;
            set { if (loopSymbol != value) { loopSymbol = value; OnPropertyChanged(nameof(LoopSymbol)); } }
        }
        private string loopSymbol = "";

        public string LoopMark
        {
            get => loopMark;
            set { if (loopMark != value) { loopMark = value; OnPropertyChanged(nameof(LoopMark)); } }
        }
        [Category("Option")]
        private string loopMark = "";

        [Display(AutoGenerateField = false)]
        public List<RefLpPin> LoopPins { get; set; } = new List<RefLpPin>();

        /// <summary>
        /// Starts empty and stays empty unless other code adds ports. Neither InputSqlElement nor
        /// GetSqlElement uses it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefLpPort> LoopPorts { get; set; } = new ObservableCollection<RefLpPort>();

        [Category("Option")]
        private int loopCluster = new int();
        public int LoopCluster
        {
            get => loopCluster;
            set { if (loopCluster != value) { loopCluster = value; OnPropertyChanged(nameof(LoopCluster)); } }
        }

        [Category("Option")]
        private bool loopBase = new bool();
        /// <summary>
        /// Same "1" or empty-string storage in X11 as RefLpModul.LoopBase.
        /// </summary>
        public bool LoopBase
        {
            get => loopBase;
            set { if (loopBase != value) { loopBase = value; OnPropertyChanged(nameof(LoopBase)); } }
        }

        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; } = new Point();
        #endregion

        #region INIT REFERENCE LIST FRO LOOKUPMANAGER
        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefProduct> LoopProducts { get; set; } = new ObservableCollection<RefProduct>();
        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Same column mapping as RefLpModul.InputSqlElement. It also fills Points and does not
        /// decode sql.Ports. Pins are appended, so this should run once per instance.
        /// </summary>
        public void InputSqlElement(SqlElement sql)
        {
            Pid = sql.Pid;
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);

            LoopUnique = sql.X35;
            LoopKey = sql.X36;
            LoopCounter = sql.X37;
            LoopLabel = sql.X38;
            LoopType = sql.X39;
            LoopFunction = sql.X40;
            LoopInstallation = sql.X41;
            LoopTechnical = sql.X42;
            LoopEngraved = sql.X43;
            LoopFunctionGroup = sql.X44;

            LoopSymbol = sql.X46;
            LoopMark = sql.X47;

            LoopCluster = int.TryParse(sql.X10, out int cluster) ? cluster : 0;
            LoopBase = sql.X11 == "1";

            // LoopLocation and Points are both parsed from the same sql.Points text: one point
            // here and the full list at the Points assignment.
            LoopLocation = PointSerializer.DeserializeMin(sql.Points);

            Sequence = sql.Sequence;

            // Points is replaced, not appended, so unlike the pins it holds no leftovers from an
            // earlier load.
            Points = PointSerializer.Deserialize(sql.Points);

            // A blank Pins string leaves LoopPins untouched. Otherwise each child element of the
            // decoded root becomes one pin whose Parent is this component.
            if (!string.IsNullOrWhiteSpace(sql.Pins))
            {
                XElement xml_pin = CompressionHelper.CompressedBase64ToXElement(sql.Pins);
                foreach (XElement elm in xml_pin.Elements())
                {
                    SqlElement sqlPin = XmlDrawingDeserializeHelper.FromShortXElementCombine(elm);
                    RefLpPin pin = new() { Parent = this };
                    pin.InputSqlElement(sqlPin);
                    LoopPins.Add(pin);
                }
            }
        }

        /// <summary>
        /// Writes the same X columns as RefLpModul.GetSqlElement, so the two classes share one row
        /// layout for these values. Ports are not included.
        /// </summary>
        public SqlElement GetSqlElement()
        {
            SqlElement sql = new();

            sql.Pid = Pid;
            sql.Uid = Uid.ToString();

            // Invariant culture, matching the int.TryParse read in InputSqlElement for plain
            // integers.
            sql.X10 = LoopCluster.ToString(CultureInfo.InvariantCulture);
            sql.X11 = LoopBase ? "1" : "";

            sql.X35 = LoopUnique;
            sql.X36 = LoopKey;
            sql.X37 = LoopCounter;
            sql.X38 = LoopLabel;
            sql.X39 = LoopType;
            sql.X40 = LoopFunction;
            sql.X41 = LoopInstallation;
            sql.X42 = LoopTechnical;
            sql.X43 = LoopEngraved;
            sql.X44 = LoopFunctionGroup;

            sql.X46 = LoopSymbol;
            sql.X47 = LoopMark;

            // Pins are packed as in RefLpModul.GetSqlElement, under one "x.lpn" root.
            XElement xml_pin = new XElement("x.lpn");
            foreach (RefLpPin pin in LoopPins)
                xml_pin.Add(XmlDrawingSerializerHelper.GetShortXElementCombine(pin.GetLppElement()));
            sql.Pins = CompressionHelper.XElementToCompressedBase64(xml_pin);

            return sql;
        }

        /// <summary>
        /// Enters the page first, then this component, and applies the "LoopComponentKey" template.
        /// Clearing the field before setting Generated makes PropertyChanged fire even when the new
        /// key equals the old one.
        /// </summary>
        public void UpdateGenerated()
        {
            RefKeyIndex refKeys = new();
            refKeys.InputPage(Page);
            refKeys.InputRefLpComponent(this);
            generated = "";
            Generated = KeyGenerator.Get("LoopComponentKey", refKeys);
        }

        #endregion
    }
}
