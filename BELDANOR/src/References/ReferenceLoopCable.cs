/*
 * Describes a loop cable for the property grid and for storage. It covers identity, key and
 * counter, function, type and gauge, and voltage, current and power as text, plus options such as
 * cluster, shield, role, mark and start point. InputSqlElement maps fixed X-columns into these
 * properties, converting shield and role text into enums through LoopHelper. It reads the stored
 * point string twice, once for LoopLocation and once for the full Points list. GetSqlElement
 * writes the same columns back, and UpdateGenerated derives the displayed key from the page and
 * the cable under the name LoopCableKey.
 */
namespace BELDANOR.References
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using BELDANOR.Enums;
    using BELDANOR.Helper;
    using BELDANOR.Propertygrid;
    using BELDANOR.Sql;
    using Point = System.Windows.Point;

    [Editor("LoopKey", typeof(CustomDropDownLoop))]
    [Editor("LoopFunction", typeof(CustomDropDownLoop))]
    [Editor("LoopTrade", typeof(CustomDropDownLoop))]
    [Editor("LoopVoltage", typeof(CustomDropDownLoop))]
    [Editor("LoopIntersectionsText", typeof(CustomDropDownLoop))]
    [Editor("LoopType", typeof(CustomDropDownLoop))]
    [Editor("LoopGauge", typeof(CustomDropDownLoop))]
    [Editor("LoopMark", typeof(CustomDropDownLoop))]
    public class RefLpCable : RefLoop, INotifyPropertyChanged
    {
        /// <summary>
        /// Identity fields are hidden from generated editors and copied directly from the stored
        /// record.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        /// <summary>
        /// Generated is a plain auto property, so unlike the editable properties it raises no
        /// PropertyChanged when UpdateGenerated changes it.
        /// </summary>
        [ReadOnly(true)]
        [Category("Info")]
        public string Generated { get; set; } = "";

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

        private string loopFunction = "";
        [Category("Basic")]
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

        /// <summary>
        /// The backing store starts as null, unlike the other strings that start empty.
        /// </summary>
        private string loopFunctionGroup { get; set; }
        [Category("Override")]
        [Description("Override")]
        public string LoopFunctionGroup
        {
            get { return loopFunctionGroup; }
            set
            {
                // The LoopFunctionGroup setter notifies on every assignment without comparing, so
                // loading X44 always raises an event.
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

        private string loopGauge = "";
        [Category("Configuration")]
        public string LoopGauge
        {
            get { return loopGauge; }
            set
            {
                if (loopGauge != value)
                {
                    loopGauge = value;
                    OnPropertyChanged(nameof(LoopGauge));
                }

            }
        }

        /// <summary>
        /// Voltage, current and power are kept as free text with no numeric parsing, and are stored
        /// in X22, X23 and X24.
        /// </summary>
        private string loopVoltage = "";
        [Category("Power")]
        public string LoopVoltage
        {
            get { return loopVoltage; }
            set
            {
                if (loopVoltage != value)
                {
                    loopVoltage = value;
                    OnPropertyChanged(nameof(LoopVoltage));
                }
            }
        }

        private string loopCurrent = "";
        [Category("Power")]
        public string LoopCurrent
        {
            get { return loopCurrent; }
            set
            {
                if (loopCurrent != value)
                {
                    loopCurrent = value;
                    OnPropertyChanged(nameof(LoopCurrent));
                }
            }
        }

        private string loopPower = "";
        [Category("Power")]
        public string LoopPower
        {
            get { return loopPower; }
            set
            {
                if (loopPower != value)
                {
                    loopPower = value;
                    OnPropertyChanged(nameof(LoopPower));
                }

            }
        }

        /// <summary>
        /// Stored in X25 as invariant-culture digits and read back with Int32.TryParse.
        /// </summary>
        private int loopCluster;
        [Category("Option")]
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

        private string loopIntersectionsText = "";
        [Category("Option")]
        public string LoopIntersectionsText
        {
            get { return loopIntersectionsText; }
            set
            {
                if (loopIntersectionsText != value)
                {
                    loopIntersectionsText = value;
                    OnPropertyChanged(nameof(LoopIntersectionsText));
                }

            }
        }

        /// <summary>
        /// Until a record is loaded, LoopShield and LoopRole hold their enum's zero value. Storage
        /// goes through LoopHelper, to and from the text in X17 and X19.
        /// </summary>
        private LoopShield loopShield;
        [Category("Option")]
        public LoopShield LoopShield
        {
            get { return loopShield; }
            set
            {
                if (loopShield != value)
                {
                    loopShield = value;
                    OnPropertyChanged(nameof(LoopShield));
                }

            }
        }

        private LoopRole loopRole;
        [Category("Option")]
        public LoopRole LoopRole
        {
            get { return loopRole; }
            set
            {
                if (loopRole != value)
                {
                    loopRole = value;
                    OnPropertyChanged(nameof(LoopRole));
                }

            }
        }

        private string loopMark = "";
        [Category("Option")]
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

        /// <summary>
        /// The start point begins as "?" rather than empty. InputSqlElement overwrites it with
        /// whatever X18 holds, including an empty string.
        /// </summary>
        private string loopStartpoint = "?";
        [Category("Option")]
        public string LoopStartpoint
        {
            get { return loopStartpoint; }
            set
            {
                if (loopStartpoint != value)
                {
                    loopStartpoint = value;
                    OnPropertyChanged(nameof(LoopStartpoint));
                }

            }
        }

        /// <summary>
        /// Points holds the full deserialized point list, while LoopLocation comes from
        /// DeserializeMin applied to the same stored string.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get; set; } = new();

        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; }

        /// <summary>
        /// A structured list of intersections. The text stored in X14 is held separately in
        /// LoopIntersectionsText.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public List<RefLpCableIntersection> LoopIntersections { get; set; } = new();

        [Display(AutoGenerateField = false)]
        public PageReference Page { get; set; } = new();

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Loading assigns through the setters, so each changed property raises PropertyChanged.
        /// </summary>
        public void InputSqlElement(SqlElement sql)
        {
            Pid = sql.Pid;
            // Empty Uid text gives Guid.Empty, and malformed text makes the Guid constructor throw
            // before the other fields are read.
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);

            LoopKey = sql.X11;
            LoopCounter = sql.X12;
            LoopFunction = sql.X13;
            LoopIntersectionsText = sql.X14;
            LoopMark = sql.X15;
            LoopShield = LoopHelper.DeserializeShield(sql.X17);
            LoopStartpoint = sql.X18;
            LoopRole = LoopHelper.DeserializeRole(sql.X19);
            LoopType = sql.X20;
            LoopGauge = sql.X21;
            LoopVoltage = sql.X22;
            LoopCurrent = sql.X23;
            LoopPower = sql.X24;
            // The TryParse result is ignored. On failure, cluster is left at 0, so "12" gives 12,
            // while "" or "1.5" give 0.
            Int32.TryParse(sql.X25, out int cluster);
            LoopCluster = cluster;
            LoopFunctionGroup = sql.X44;
            LoopLocation = PointSerializer.DeserializeMin(sql.Points);
            Sequence = sql.Sequence;
            // The same stored string is parsed a second time here to fill the full Points list.
            Points = PointSerializer.Deserialize(sql.Points);
        }

        /// <summary>
        /// Writes the columns InputSqlElement reads, with shield and role converted back to text
        /// through LoopHelper and the cluster as invariant-culture digits.
        /// </summary>
        public SqlElement GetSqlElement()
        {
            return new SqlElement()
            {
                Pid = this.Pid,
                Uid = this.Uid.ToString(),

                X11 = this.LoopKey,
                X12 = this.LoopCounter,
                X13 = this.LoopFunction,
                X14 = this.LoopIntersectionsText,
                X15 = this.LoopMark,
                X17 = LoopHelper.SerializeShield(this.LoopShield),
                X18 = this.LoopStartpoint,
                X19 = LoopHelper.SerializeRole(this.LoopRole),
                X20 = this.LoopType,
                X21 = this.LoopGauge,
                X22 = this.LoopVoltage,
                X23 = this.LoopCurrent,
                X24 = this.LoopPower,
                X25 = this.LoopCluster.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X44 = LoopFunctionGroup,
            };
        }


        /// <summary>
        /// The key is computed from the page and the current cable fields at call time. Edits to
        /// LoopKey, LoopCounter and similar properties do not refresh Generated until this runs
        /// again.
        /// </summary>
        public void UpdateGenerated()
        {
            RefKeyIndex index = new();
            index.InputPage(this.Page);
            index.InputRefLpCable(this);
            this.Generated = "";
            Generated = KeyGenerator.Get("LoopCableKey", index);
        }

        public RefLpCable()
        {

        }
    }

    /// <summary>
    /// A plain holder for one cable intersection: the point names on the start side and the end
    /// side, and a text field.
    /// </summary>
    public class RefLpCableIntersection
    {
        public List<string> LoopStartPointNameIntersections { get; set; } = new();
        public List<string> LoopEndPointNameIntersections { get; set; } = new();
        public string LoopIntersectionsText { get; set; } = "";

        public RefLpCableIntersection()
        {

        }
    }
}
