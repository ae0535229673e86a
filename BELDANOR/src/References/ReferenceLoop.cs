/*
 * Models loop devices and their extension elements for the property grid and for storage as
 * SqlElement records. RefLpDevice carries editable key, counter, label and configuration strings
 * with change notification, plus lists of pins, ports, contacts and products. Its InputSqlElement
 * fills scalars from fixed X-columns, contacts from a JSON array and pins from a compressed XML
 * block, and GetSqlElement writes the scalar columns back. RefLpDeviceExt has no configuration
 * strings of its own. It reads a cluster, a link text, location and pins, and takes its displayed
 * key from the RefLpDevice placed in LoopLinkDevice. Both build that key with RefKeyIndex and
 * KeyGenerator under the name LoopDeviceKey.
 */
namespace BELDANOR.References
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Linq;
    using Newtonsoft.Json.Linq;
    using BELDANOR.Enums;
    using BELDANOR.Helper;
    using BELDANOR.Propertygrid;
    using BELDANOR.Sql;
    using Point = System.Windows.Point;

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
    public class RefLpDevice : RefLoop, RefLoopBase, RefLoopCombined, INotifyPropertyChanged
    {
        /// <summary>
        /// Identity fields are hidden from generated editors. Pid and Uid come straight from the
        /// stored record in InputSqlElement.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        /// <summary>
        /// Generated is shown read-only under Info and is only meaningfully filled by
        /// UpdateGenerated. Its setter raises PropertyChanged only when the text differs.
        /// </summary>
        private string generated = "";
        [ReadOnly(true)]
        [Category("Info")]
        public string Generated
        {
            get { return generated; }
            set
            {
                if (generated != value)
                {
                    generated = value;
                    OnPropertyChanged(nameof(Generated));
                }
            }
        }

        private string reference = "";
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get { return reference; }
            set
            {
                if (reference != value)
                {
                    reference = value;
                    OnPropertyChanged(nameof(Reference));
                }
            }
        }

        /// <summary>
        /// Unlike the int LoopUnique on definitions and links, this one is a string, stored as-is
        /// in X35.
        /// </summary>
        private string loopUnique = "";
        [Display(AutoGenerateField = false)]
        public string LoopUnique
        {
            get { return loopUnique; }
            set
            {
                if (loopUnique != value)
                {
                    loopUnique = value;
                    OnPropertyChanged(nameof(LoopUnique));
                }
            }
        }

        private string loopKey = "";
        [Category("Basic")]
        public string LoopKey
        {
            get { return loopKey; }
            set
            {
                if (loopKey != value)
                {
                    loopKey = value;
                    OnPropertyChanged(nameof(LoopKey));
                }
            }
        }

        private string loopCounter = "";
        [Category("Basic")]
        public string LoopCounter
        {
            get { return loopCounter; }
            set
            {
                if (loopCounter != value)
                {
                    loopCounter = value;
                    OnPropertyChanged(nameof(LoopCounter));
                }
            }
        }

        private string loopLabel = "";
        [Category("Basic")]
        public string LoopLabel
        {
            get { return loopLabel; }
            set
            {
                if (loopLabel != value)
                {
                    loopLabel = value;
                    OnPropertyChanged(nameof(LoopLabel));
                }

            }
        }

        /// <summary>
        /// The backing store is an auto property that starts as null, while the other string fields
        /// here start empty.
        /// </summary>
        private string loopFunctionGroup { get; set; }
        [Category("Override")]
        [Description("Override")]
        public string LoopFunctionGroup
        {
            get { return loopFunctionGroup; }
            // This setter raises PropertyChanged on every assignment, even when the value is
            // unchanged. Every other setter in the class compares first.
            set
            {
                loopFunctionGroup = value;
                OnPropertyChanged(nameof(LoopFunctionGroup));
            }
        }

        private string loopType = "";
        [Category("Configuration")]
        public string LoopType
        {
            get { return loopType; }
            set
            {
                if (loopType != value)
                {
                    loopType = value;
                    OnPropertyChanged(nameof(LoopType));
                }
            }
        }

        private string loopFunction = "";
        [Category("Configuration")]
        public string LoopFunction
        {
            get { return loopFunction; }
            set
            {
                if (loopFunction != value)
                {
                    loopFunction = value;
                    OnPropertyChanged(nameof(LoopFunction));
                }
            }
        }

        private string loopInstallation = "";
        [Category("Configuration")]
        public string LoopInstallation
        {
            get { return loopInstallation; }
            set
            {
                if (loopInstallation != value)
                {
                    loopInstallation = value;
                    OnPropertyChanged(nameof(LoopInstallation));
                }

            }
        }

        private string loopTechnical = "";
        [Category("Configuration")]
        public string LoopTechnical
        {
            get { return loopTechnical; }
            set
            {
                if (loopTechnical != value)
                {
                    loopTechnical = value;
                    OnPropertyChanged(nameof(LoopTechnical));
                }

            }
        }

        private string loopEngraved = "";
        [Category("Configuration")]
        public string LoopEngraved
        {
            get { return loopEngraved; }
            set
            {
                if (loopEngraved != value)
                {
                    loopEngraved = value;
                    OnPropertyChanged(nameof(LoopEngraved));
                }
            }
        }

        private string loopSymbol = "";
        [Category("Configuration")]
        public string LoopSymbol
        {
            get { return loopSymbol; }
            set
            {
                if (loopSymbol != value)
                {
                    loopSymbol = value;
                    OnPropertyChanged(nameof(LoopSymbol));
                }
            }
        }

        [Category("Option")]
        private string loopMark = "";
        public string LoopMark
        {
            get { return loopMark; }
            set
            {
                if (loopMark != value)
                {
                    loopMark = value;
                    OnPropertyChanged(nameof(LoopMark));
                }
            }
        }

        [Category("Option")]
        private int loopCluster;
        /// <summary>
        /// LoopCluster is stored in X10 as invariant-culture digits and parsed back with
        /// int.TryParse.
        /// </summary>
        public int LoopCluster
        {
            get { return loopCluster; }
            set
            {
                if (loopCluster != value)
                {
                    loopCluster = value;
                    OnPropertyChanged(nameof(LoopCluster));
                }
            }
        }

        [Category("Option")]
        private bool loopBase;
        /// <summary>
        /// LoopBase round-trips through X11 as "1" for true and an empty string for false. Any
        /// other stored text reads as false.
        /// </summary>
        public bool LoopBase
        {
            get { return loopBase; }
            set
            {
                if (loopBase != value)
                {
                    loopBase = value;
                    OnPropertyChanged(nameof(LoopBase));
                }
            }
        }

        [Display(AutoGenerateField = false)]
        public List<Point> Points { get; set; } = new();

        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; }

        /// <summary>
        /// Pins are built by InputSqlElement from sql.Pins, and each RefLpPin gets this device as
        /// Parent.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<RefLpPin> LoopPins { get; set; } = new();

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefLpPort> LoopPorts { get; set; } = new();

        /// <summary>
        /// Contacts come from the JSON array in X24, and each has this device as Parent.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<RefLpContact> LoopContacts { get; set; } = new();

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefProduct> LoopProducts { get; set; } = new();

        [Category("Helper")]
        [Display(AutoGenerateField = false)]
        public string Helper { get; set; } = "";
        [Display(AutoGenerateField = false)]
        public PageReference Page { get; set; } = new();


        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Copies one stored record into this device: scalar fields first, then contacts, then
        /// pins. Every setter call may raise PropertyChanged. Contacts and pins are appended to the
        /// existing lists rather than replacing them, so a second call on the same instance adds a
        /// second set.
        /// </summary>
        public void InputSqlElement(SqlElement sql)
        {
            this.Pid = sql.Pid;
            // Unlike the other loop elements, an empty Uid here produces a new random Guid. A
            // record stored without a Uid therefore gets a different identity on each load, and
            // GetSqlElement writes that new value out.
            this.Uid = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
            this.LoopUnique = sql.X35;
            this.LoopKey = sql.X36;
            this.LoopCounter = sql.X37;
            this.LoopLabel = sql.X38;
            this.LoopType = sql.X39;
            this.LoopFunction = sql.X40;
            this.LoopInstallation = sql.X41;
            this.LoopTechnical = sql.X42;
            this.LoopEngraved = sql.X43;
            LoopFunctionGroup = sql.X44;
            this.LoopSymbol = sql.X46;
            this.LoopMark = sql.X47;

            // A non-numeric or empty X10 yields cluster 0. For example, "3" gives 3, while "" or
            // "x" gives 0.
            int loop = int.TryParse(sql.X10, out loop) ? loop : 0;
            this.LoopCluster = loop;

            this.LoopBase = sql.X11 == "1";
            this.LoopLocation = PointSerializer.DeserializeMin(sql.Points);
            this.Sequence = sql.Sequence;

            // Each array element is cast to JObject by the foreach. Any exception while parsing or
            // reading contacts is caught: contacts added before it stay in the list, and pin
            // loading below still runs.
            try
            {
                if (!string.IsNullOrEmpty(sql.X24))
                {
                    JArray jsonArray = JArray.Parse(sql.X24);

                    foreach (JObject jsonObject in jsonArray)
                    {
                        RefLpContact contact = new RefLpContact();
                        // SetJson runs before Parent is assigned, so the contact's data is read
                        // while Parent is still unset.
                        contact.SetJson(jsonObject);
                        contact.Parent = this;
                        this.LoopContacts.Add(contact);
                    }
                }
            }
            catch { }


            // Whitespace-only or empty Pins text means no pins. Otherwise the text is a compressed
            // Base64 XML block whose root holds one child element per pin.
            if (!string.IsNullOrWhiteSpace(sql.Pins))
            {
                XElement xePins = CompressionHelper.CompressedBase64ToXElement(sql.Pins);

                foreach (XElement xePin in xePins.Elements())
                {
                    // Each child element becomes a SqlElement and then a RefLpPin.
                    SqlElement sqlPin = XmlDrawingDeserializeHelper.FromShortXElementCombine(xePin);

                    // Parent is assigned in the initializer, so it is already set when the pin's
                    // InputSqlElement runs.
                    RefLpPin pin = new RefLpPin()
                    {
                        Parent = this
                    };
                    pin.InputSqlElement(sqlPin);

                    this.LoopPins.Add(pin);
                }
            }
        }

        /// <summary>
        /// Writes the scalar fields to the same X-columns InputSqlElement reads them from. The
        /// cluster is written as invariant-culture digits and the base flag as "1" or empty.
        /// </summary>
        public SqlElement GetSqlElement()
        {
            return new SqlElement()
            {
                Pid = this.Pid,
                Uid = this.Uid.ToString(),

                X10 = this.LoopCluster.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X11 = this.LoopBase ? "1" : "",
                X35 = this.LoopUnique,
                X36 = this.LoopKey,
                X37 = this.LoopCounter,
                X38 = this.LoopLabel,
                X39 = this.LoopType,
                X40 = this.LoopFunction,
                X41 = this.LoopInstallation,
                X42 = this.LoopTechnical,
                X43 = this.LoopEngraved,
                X44 = LoopFunctionGroup,
                X46 = this.LoopSymbol,
                X47 = this.LoopMark
            };
        }

        /// <summary>
        /// Builds a key index from the page and then this device, and asks KeyGenerator for the
        /// LoopDeviceKey text. The backing field is cleared first so the setter's equality check
        /// never suppresses the event. For example, old "A1" and new "A1" become "" then "A1", and
        /// PropertyChanged fires. An empty result raises no event.
        /// </summary>
        public void UpdateGenerated()
        {
            RefKeyIndex index = new();
            index.InputPage(this.Page);
            index.InputRefLpDevice(this);
            generated = "";
            Generated = KeyGenerator.Get("LoopDeviceKey", index);
        }

        public RefLpDevice()
        {

        }
    }

    /// <summary>
    /// A device extension that borrows its displayed key from the RefLpDevice in LoopLinkDevice. It
    /// keeps its own identity, cluster, location and pins.
    /// </summary>
    public class RefLpDeviceExt : RefLoop, RefLoopCombined, INotifyPropertyChanged
    {
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        private string generated = "";
        public string Generated
        {
            get { return generated; }
            set
            {
                if (generated != value)
                {
                    generated = value;
                    OnPropertyChanged(nameof(Generated));
                }
            }
        }

        private string reference = "";
        [Display(AutoGenerateField = false)]
        public string Reference
        {
            get { return reference; }
            set
            {
                if (reference != value)
                {
                    reference = value;
                    OnPropertyChanged(nameof(Reference));
                }
            }
        }

        /// <summary>
        /// LoopLink is plain text read from X11. LoopLinkDevice is not assigned by this class and
        /// must be set by the caller before UpdateGenerated can produce a key.
        /// </summary>
        public string LoopLink { get; set; } = "";

        public RefLpDevice LoopLinkDevice { get; set; }
        public int LoopCluster { get; set; }

        [Display(AutoGenerateField = false)]
        public List<Point> Points { get; set; } = new();

        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; }

        [Display(AutoGenerateField = false)]
        public List<RefLpPin> LoopPins { get; set; } = new();

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefLpPort> LoopPorts { get; set; } = new();

        [Display(AutoGenerateField = false)]
        public PageReference Page { get; set; } = new();

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void InputSqlElement(SqlElement sql)
        {
            this.Pid = sql.Pid;
            // Here an empty Uid gives Guid.Empty, unlike RefLpDevice, which creates a new Guid.
            this.Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);

            // Same cluster rule as the device: unparsable or empty X10 gives 0.
            int loop = int.TryParse(sql.X10, out loop) ? loop : 0;
            this.LoopCluster = loop;

            this.LoopLink = sql.X11;
            this.LoopLocation = PointSerializer.DeserializeMin(sql.Points);
            this.Sequence = sql.Sequence;

            // Pins are decoded exactly as in RefLpDevice, but each pin's Parent is this extension
            // rather than a device.
            if (!string.IsNullOrWhiteSpace(sql.Pins))
            {
                XElement xePins = CompressionHelper.CompressedBase64ToXElement(sql.Pins);

                foreach (XElement xePin in xePins.Elements())
                {
                    SqlElement sqlPin = XmlDrawingDeserializeHelper.FromShortXElementCombine(xePin);

                    RefLpPin pin = new RefLpPin()
                    {
                        Parent = this
                    };
                    pin.InputSqlElement(sqlPin);

                    this.LoopPins.Add(pin);
                }
            }
        }

        /// <summary>
        /// Generated is cleared first, so with no linked device it ends up empty. Otherwise the key
        /// is built from the linked device's page and fields, the same inputs that device's own
        /// UpdateGenerated uses. When a previous key existed, two PropertyChanged events fire: one
        /// for the clear and one for the new text.
        /// </summary>
        public void UpdateGenerated()
        {
            this.Generated = "";
            if (LoopLinkDevice == null) return;

            RefKeyIndex index = new();
            index.InputPage(this.LoopLinkDevice.Page);
            index.InputRefLpDevice(this.LoopLinkDevice);
            this.Generated = KeyGenerator.Get("LoopDeviceKey", index);
        }
    }
}
