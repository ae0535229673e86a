/*
 * Holds one wire record for editing and storage. The SqlComponent constructor and GetSql map each
 * field to and from a generic row of X-numbered string slots, and parse or format numbers with the
 * invariant culture so values survive the round trip. Both constructors call InitializeDefaults
 * first, so every field has a value before anything is copied in. Public properties raise
 * PropertyChanged and carry Display and Category attributes for generated editors. Clone keeps the
 * identity Guids, while Copy makes a detached duplicate with a fresh uid.
 */
using BELDANOR.Sql;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace BELDANOR.QUAVOLIA.References
{
    // RefWire 类，实现了通知属性更改的接口 INotifyPropertyChanged
    public class RefWire : INotifyPropertyChanged
    {
        // 无参默认构造函数
        public RefWire()
        {
            InitializeDefaults();
        }

        // 从数据库中的 SqlComponent 实例创建 RefWire 实例
        public RefWire(SqlComponent sql)
        {
            // Defaults run first, so any field this constructor does not map keeps its default;
            // here that is only wireGeneratedKey, which stays empty.
            InitializeDefaults();

            // 使用数据库中的字段值来初始化 RefWire 实例
            wireUid = new Guid(sql.Uid);
            wirePid = sql.Pid;
            componentUid = new Guid(sql.Cid);
            wireKey = sql.X00;
            wireCounter = sql.X01;
            wireFunction = sql.X02;
            wireTrade = sql.X03;
            wireType = sql.X04;
            wireGauge = sql.X05;
            wireStart = sql.X06;
            // Only the exact string "1" means true; anything else, including "true" or "yes",
            // gives false. GetSql writes "1" or "", so this reading round-trips.
            wireConsumer = sql.X10 == "1" ? true : false;
            wireVoltage = sql.X15;
            // A parse failure silently becomes 0. For example, "2.5" gives 2.5, but "2,5", empty
            // or null gives 0, because the culture is invariant and the Float style accepts no
            // group separators.
            wireCurrent = double.TryParse(sql.X16, NumberStyles.Float, CultureInfo.InvariantCulture, out var currentValue) ? currentValue : 0;
            wirePower = double.TryParse(sql.X17, NumberStyles.Float, CultureInfo.InvariantCulture, out var powerValue) ? powerValue : 0;
            wireDistance = sql.X20;
            wireCore = sql.X21;
            wireNote = sql.X22;
            wireComment = sql.X30;
            wireMark = sql.X31;
        }

        // 在无参默认构造函数之外，初始化或设置默认值的逻辑
        private void InitializeDefaults()
        {
            // A new random Guid is produced on every default construction; the SqlComponent
            // constructor, Clone and Copy then overwrite it.
            wireUid = Guid.NewGuid();
            wirePid = Guid.Empty;
            componentUid = Guid.Empty;
            wireKey = "W";
            // The "?" counter placeholder is the same value Copy writes when it resets the
            // counter.
            wireCounter = "?";
            wireFunction = "";
            wireTrade = "";
            wireType = "";
            wireGauge = "";
            wireStart = "?";
            wireConsumer = false;
            wireVoltage = "230V";
            wireCurrent = 0;
            wirePower = 0;
            wireDistance = "";
            wireCore = "";
            wireNote = "";
            wireComment = "";
            wireMark = "";
            wireGeneratedKey = ""; // 自定义属性
        }

        // 将当前 RefWire 实例转换为数据库中的 SqlComponent 实例
        public SqlComponent GetSql()
        {
            // Type is always written as an empty string, and WireGeneratedKey, Component and
            // Temporary are not written at all, so they are lost when a wire is saved and
            // reloaded.
            return new SqlComponent
            {
                Type = "",      // Wire 特有
                Pid = wirePid,       // Wire 特有
                Cid = componentUid.ToString(),      // Wire 特有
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
                X20 = wireDistance,
                X21 = wireCore,
                X22 = wireNote,
                X30 = wireComment,
                X31 = wireMark
            };
        }

        // 克隆当前 RefWire 实例，创建新的副本，保持uid和pid不变
        public RefWire Clone()
        {
            // The parameterless constructor runs first, then the initializer assigns the private
            // backing members directly, so no PropertyChanged is raised. Fields left out of the
            // list keep their defaults: WireGeneratedKey becomes empty, and Component and
            // Temporary stay null.
            return new RefWire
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
                wireMark = wireMark
            };
        }

        // 复制当前 RefWire 实例，创建新的副本，并重置uid为新生成的Guid，pid为Guid.Empty
        public RefWire Copy()
        {
            // Copy clears the parent and component Guids, so the copy is attached to nothing. It
            // also resets the counter to "?", while every descriptive field is carried over.
            return new RefWire
            {
                wireUid = Guid.NewGuid(),
                wirePid = Guid.Empty,
                componentUid = Guid.Empty,
                wireKey = wireKey,
                wireCounter = "?",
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
                wireMark = wireMark
            };
        }

        [Display(AutoGenerateField = false)]
        public RefComponent? Component { get; set; }

        /// <summary>
        /// Temporary is hidden from generated editors, and nothing in this class reads, persists or
        /// copies it.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string? Temporary { get; set; }

        // 属性和字段用于数据项的处理
        private Guid wireUid { get; set; }

        /// <summary>
        /// The public property wraps a private auto-property. Code inside the class that assigns
        /// the lowercase member, as the constructors, Clone and Copy do, bypasses change
        /// notification.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid WireUid
        {
            get => wireUid;
            // The event fires on every assignment, even when the new value equals the old one.
            set { wireUid = value; OnWirePropertyChanged(nameof(WireUid)); }
        }

        private Guid wirePid { get; set; }

        [Display(AutoGenerateField = false)]
        public Guid WirePid
        {
            get => wirePid;
            set { wirePid = value; OnWirePropertyChanged(nameof(WirePid)); }
        }

        private Guid componentUid { get; set; }

        [Display(AutoGenerateField = false)]
        public Guid ComponentUid
        {
            get => componentUid;
            set { componentUid = value; OnWirePropertyChanged(nameof(ComponentUid)); }
        }

        private string wireKey { get; set; }

        /// <summary>
        /// The Category text is passed to the attribute as it stands, including its number and "$"
        /// prefix; this class does not interpret it.
        /// </summary>
        [Display(Order = 32), Category("01$Basic"), Description("Key"),]
        public string WireKey
        {
            get => wireKey;
            set { wireKey = value; OnWirePropertyChanged(nameof(WireKey)); }
        }

        private string wireCounter { get; set; }

        [Display(Order = 33), Category("01$Basic"), Description("Counter"),]
        public string WireCounter
        {
            get => wireCounter;
            set { wireCounter = value; OnWirePropertyChanged(nameof(WireCounter)); }
        }

        private string wireFunction { get; set; }

        [Display(Order = 34), Category("01$Basic"), Description("Label"),]
        public string WireFunction
        {
            get => wireFunction;
            set { wireFunction = value; OnWirePropertyChanged(nameof(WireFunction)); }
        }
        private string wireTrade { get; set; }

        /// <summary>
        /// WireTrade repeats the Display order and Description of WireFunction, so editors that
        /// sort by Order cannot tell the two apart by order alone.
        /// </summary>
        [Display(Order = 34), Category("01$Basic"), Description("Label"),]
        public string WireTrade
        {
            get => wireTrade;
            set { wireTrade = value; OnWirePropertyChanged(nameof(WireTrade)); }
        }

        private string wireType { get; set; }

        [Display(Order = 35), Category("02$Configuration"), Description("Label"),]
        public string WireType
        {
            get => wireType;
            set { wireType = value; OnWirePropertyChanged(nameof(WireType)); }
        }

        private string wireGauge { get; set; }

        [Display(Order = 35), Category("02$Configuration"), Description("Label"),]
        public string WireGauge
        {
            get => wireGauge;
            set { wireGauge = value; OnWirePropertyChanged(nameof(WireGauge)); }
        }

        private string wireStart { get; set; }

        [Display(Order = 35), Category("02$Configuration")]
        public string WireStart
        {
            get => wireStart;
            set { wireStart = value; OnWirePropertyChanged(nameof(WireStart)); }
        }

        private bool wireConsumer { get; set; }

        [Display(Order = 35), Category("02$Configuration")]
        public bool WireConsumer
        {
            get => wireConsumer;
            set { wireConsumer = value; OnWirePropertyChanged(nameof(WireConsumer)); }
        }

        private string wireVoltage { get; set; }

        /// <summary>
        /// WireVoltage is free text with a default of "230V". It is stored unparsed in X15, unlike
        /// current and power, which are doubles.
        /// </summary>
        [Display(Order = 35), Category("03$Power")]
        public string WireVoltage
        {
            get => wireVoltage;
            set { wireVoltage = value; OnWirePropertyChanged(nameof(WireVoltage)); }
        }

        private double wireCurrent { get; set; }

        /// <summary>
        /// These doubles are persisted through X16 and X17 as invariant-culture strings and read
        /// back with TryParse, falling back to 0.
        /// </summary>
        [Category("Power")]
        public double WireCurrent
        {
            get => wireCurrent;
            set { wireCurrent = value; OnWirePropertyChanged(nameof(WireCurrent)); }
        }

        private double wirePower { get; set; }

        [Category("Power")]
        public double WirePower
        {
            get => wirePower;
            set { wirePower = value; OnWirePropertyChanged(nameof(WirePower)); }
        }

        private string wireDistance { get; set; }

        /// <summary>
        /// Distance and core are kept as raw strings and written to X20 and X21 unchanged.
        /// </summary>
        [Display(Order = 35), Category("04$Additional")]
        public string WireDistance
        {
            get => wireDistance;
            set { wireDistance = value; OnWirePropertyChanged(nameof(WireDistance)); }
        }

        private string wireCore { get; set; }

        [Display(Order = 35), Category("04$Additional")]
        public string WireCore
        {
            get => wireCore;
            set { wireCore = value; OnWirePropertyChanged(nameof(WireCore)); }
        }

        private string wireNote { get; set; }

        [Display(Order = 35), Category("05$Option")]
        public string WireNote
        {
            get => wireNote;
            set { wireNote = value; OnWirePropertyChanged(nameof(WireNote)); }
        }

        private string wireComment { get; set; }

        [Display(Order = 35), Category("05$Option")]
        public string WireComment
        {
            get => wireComment;
            set { wireComment = value; OnWirePropertyChanged(nameof(WireComment)); }
        }

        private string wireMark { get; set; }

        [Display(Order = 35), Category("05$Option")]
        public string WireMark
        {
            get => wireMark;
            set { wireMark = value; OnWirePropertyChanged(nameof(WireMark)); }
        }

        // 自定义属性，生成Wire标记
        private string wireGeneratedKey { get; set; }

        /// <summary>
        /// Nothing in this class derives this value. It starts empty and changes only through its
        /// setter, and it is neither persisted nor copied.
        /// </summary>
        [Display(Order = 150, AutoGenerateField = false), Category("10$Info"),]
        public string WireGeneratedKey
        {
            get => wireGeneratedKey;
            set { wireGeneratedKey = value; OnWirePropertyChanged(nameof(WireGeneratedKey)); }
        }

        // PropertyChanged事件及其处理逻辑
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Every public setter calls this with its own property name. The null-conditional call
        /// makes a raise with no subscribers a no-op, and handlers run synchronously on the thread
        /// that set the property.
        /// </summary>
        protected void OnWirePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
