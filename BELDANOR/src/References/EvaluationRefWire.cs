/*
 * Represents a wire entry edited in a property grid and persisted as a SqlComponent row with its
 * own Uid, a parent id and a component id. Both constructors run InitializeDefaults first. The
 * SqlComponent constructor then overwrites the ids and stored fields from columns Uid, Pid, Cid,
 * X00 to X06, X10, X15 to X17, X20 to X22 and X30 to X31, which GetSql writes back in the same
 * places. Clone duplicates an entry with the same identity, while Copy makes a new entry with a
 * fresh Uid and cleared ids and counter. Every public setter stores its value and raises
 * PropertyChanged through OnWirePropertyChanged.
 */
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BELDANOR.References;

/// <summary>
/// Eleven Editor attributes pair property names with CustomDropDownEditor; WireConsumer,
/// WireCurrent, WirePower, WireDistance, WireCore and WireGeneratedKey are not among them.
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
public class EvaluationRefWire : INotifyPropertyChanged
{
    public EvaluationRefWire()
    {
        InitializeDefaults();
    }

    public EvaluationRefWire(SqlComponent sql)
    {
        // Defaults run first so that wireGeneratedKey, which no column supplies, still starts as
        // an empty string rather than null.
        InitializeDefaults();

        // new Guid(string) throws on a null or malformed Uid or Cid, so a row lacking either
        // cannot be loaded.
        wireUid = new Guid(sql.Uid);
        // The parent id is loaded here and written back by GetSql.
        wirePid = sql.Pid;
        componentUid = new Guid(sql.Cid);

        wireKey = sql.X00;
        wireCounter = sql.X01;
        wireFunction = sql.X02;
        wireTrade = sql.X03;
        wireType = sql.X04;
        wireGauge = sql.X05;
        wireStart  = sql.X06;
        // Only the exact string "1" gives true; null, empty or any other text gives false. This
        // matches GetSql, which writes "1" or an empty string.
        wireConsumer = sql.X10 == "1" ? true : false;

        wireVoltage = sql.X15;
        wireCurrent = sql.X16;
        wirePower = sql.X17;

        wireDistance = sql.X20;
        wireCore = sql.X21;
        wireNote = sql.X22;

        wireComment = sql.X30;
        wireMark = sql.X31;
    }

    /// <summary>
    /// Gives every new entry a fresh random Uid, empty parent and component ids, key "W", counter
    /// and start "?", voltage "230V" and empty strings elsewhere.
    /// </summary>
    private void InitializeDefaults()
    {
        wireUid = Guid.NewGuid();
        wirePid = Guid.Empty;
        componentUid = Guid.Empty;

        wireKey = "W";
        wireCounter = "?";
        wireFunction = "";
        wireTrade = "";
        wireType = "";
        wireGauge = "";
        wireStart = "?";
        wireConsumer = false;

        // Voltage is the only power field given a non-empty default.
        wireVoltage = "230V";
        wireCurrent = "";
        wirePower = "";

        wireDistance = "";
        wireCore = "";
        wireNote = "";

        wireComment = "";
        wireMark = "";

        wireGeneratedKey = "";
    }

    /// <summary>
    /// Type is always written as an empty string. wireGeneratedKey, Component and Temporary are not
    /// part of the row, so after a save and reload WireGeneratedKey is empty again.
    /// </summary>
    public SqlComponent GetSql()
    {
        return new SqlComponent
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
            X16 = wireCurrent,
            X17 = wirePower,

            X20 = wireDistance,
            X21 = wireCore,
            X22 = wireNote,

            X30 = wireComment,
            X31 = wireMark
        };
    }

    /// <summary>
    /// The object initializer runs after the parameterless constructor, so the Uid generated by
    /// InitializeDefaults is replaced by this entry's Uid, keeping the same identity. Fields are
    /// set through the private backing stores, so the clone raises no PropertyChanged events.
    /// Component, Temporary and wireGeneratedKey are not carried over and keep their defaults of
    /// null, null and an empty string.
    /// </summary>
    public EvaluationRefWire Clone()
    {
        return new EvaluationRefWire
        {
            wireUid = this.wireUid,
            wirePid = this.wirePid,
            componentUid = this.componentUid,

            wireKey = this.wireKey,
            wireCounter = this.wireCounter,
            wireFunction = this.wireFunction,
            wireTrade = this.wireTrade,
            wireType = this.wireType,
            wireGauge = this.wireGauge,
            wireStart = this.wireStart,
            wireConsumer = this.wireConsumer,
            wireVoltage = this.wireVoltage,
            wireCurrent = this.wireCurrent,
            wirePower = this.wirePower,
            wireDistance = this.wireDistance,
            wireCore = this.wireCore,
            wireNote = this.wireNote,
            wireComment = this.wireComment,
            wireMark = this.wireMark
        };
    }

    /// <summary>
    /// Unlike Clone, the copy gets a new Uid, an empty parent and component id, and its counter
    /// reset to "?" as for a new entry. Every descriptive and power field is taken from this entry.
    /// </summary>
    public EvaluationRefWire Copy()
    {
        return new EvaluationRefWire
        {
            wireUid = Guid.NewGuid(),
            wirePid = Guid.Empty,
            componentUid = Guid.Empty,

            wireKey = this.wireKey,
            wireCounter = "?",
            wireFunction = this.wireFunction,
            wireTrade = this.wireTrade,
            wireType = this.wireType,
            wireGauge = this.wireGauge,
            wireStart = this.wireStart,
            wireConsumer = this.wireConsumer,
            wireVoltage = this.wireVoltage,
            wireCurrent = this.wireCurrent,
            wirePower = this.wirePower,
            wireDistance = this.wireDistance,
            wireCore = this.wireCore,
            wireNote = this.wireNote,
            wireComment = this.wireComment,
            wireMark = this.wireMark
        };
    }
    
    /// <summary>
    /// Component and Temporary are plain auto-properties: they raise no notification, are not saved
    /// by GetSql, are not copied by Clone or Copy, and are hidden from generated fields.
    /// </summary>
    [Display(AutoGenerateField = false)]
    public RefComponent Component { get; set; }

    [Display(AutoGenerateField = false)]
    public string Temporary { get; set; }

    /// <summary>
    /// The three ids are hidden from generated fields but still notify on change; setting WireUid
    /// changes the Uid that GetSql writes.
    /// </summary>
    private Guid wireUid { get; set; }
    [Display(AutoGenerateField = false)]
    public Guid WireUid
    {
        get { return wireUid; }
        set { 
            wireUid = value;
            OnWirePropertyChanged("WireUid");
        }
    }

    private Guid wirePid { get; set; }
    [Display(AutoGenerateField = false)]
    public Guid WirePid
    {
        get { return wirePid; }
        set { 
            wirePid = value;
            OnWirePropertyChanged("WirePid");
        }
    }

    private Guid componentUid { get; set; }
    [Display(AutoGenerateField = false)]
    public Guid ComponentUid
    {
        get { return componentUid; }
        set { 
            componentUid = value;
            OnWirePropertyChanged("ComponentUid");
        }
    }

    private string wireKey { get; set; }
    [Category("01. Basic")]
    [Description("Key")]
    public string WireKey
    {
        get { return wireKey; }
        set
        {
            wireKey = value;
            OnWirePropertyChanged("WireKey");
        }
    }

    private string wireCounter { get; set; }
    [Category("01. Basic")]
    [Description("Counter")]
    public string WireCounter
    {
        get { return wireCounter; }
        set
        {
            wireCounter = value;
            OnWirePropertyChanged("WireCounter");
        }
    }

    private string wireFunction { get; set; }
    [Category("01. Basic")]
    [Description("Label")]
    public string WireFunction
    {
        get { return wireFunction; }
        set
        {
            wireFunction = value;
            OnWirePropertyChanged("WireFunction");
        }
    }

    private string wireTrade { get; set; }
    [Category("01. Basic")]
    [Description("Label")]
    public string WireTrade
    {
        get { return wireTrade; }
        set
        {
            wireTrade = value;
            OnWirePropertyChanged("WireTrade");
        }
    }

    private string wireType { get; set; }
    [Category("02. Configuration")]
    [Description("Label")]
    public string WireType
    {
        get { return wireType; }
        set
        {
            wireType = value;
            OnWirePropertyChanged("WireType");
        }
    }

    private string wireGauge { get; set; }
    [Category("02. Configuration")]
    [Description("Label")]
    public string WireGauge
    {
        get { return wireGauge; }
        set
        {
            wireGauge = value;
            OnWirePropertyChanged("WireGauge");
        }
    }

    private string wireStart { get; set; }
    [Category("02. Configuration")]
    public string WireStart
    {
        get { return wireStart; }
        set
        {
            wireStart = value;
            OnWirePropertyChanged("WireStart");
        }
    }

    /// <summary>
    /// Stored as a bool here, but as "1" or an empty string in column X10.
    /// </summary>
    private bool wireConsumer { get; set; }
    [Category("02. Configuration")]
    public bool WireConsumer
    {
        get { return wireConsumer; }
        set
        {
            wireConsumer = value;
            OnWirePropertyChanged("WireConsumer");
        }
    }

    private string wireVoltage { get; set; }
    [Category("03. Power")]
    public string WireVoltage
    {
        get { return wireVoltage; }
        set
        {
            wireVoltage = value;
            OnWirePropertyChanged("WireVoltage");
        }
    }

    private string wireCurrent { get; set; }
    [Category("03. Power")]
    public string WireCurrent
    {
        get { return wireCurrent; }
        set
        {
            wireCurrent = value;
            OnWirePropertyChanged("WireCurrent");
        }
    }

    private string wirePower { get; set; }
    [Category("03. Power")]
    public string WirePower
    {
        get { return wirePower; }
        set
        {
            wirePower = value;
            OnWirePropertyChanged("WirePower");
        }
    }

    private string wireDistance { get; set; }
    [Category("04. Additional")]
    public string WireDistance
    {
        get { return wireDistance; }
        set
        {
            wireDistance = value;
            OnWirePropertyChanged("WireDistance");
        }
    }

    private string wireCore { get; set; }
    [Category("04. Additional")]
    public string WireCore
    {
        get { return wireCore; }
        set
        {
            wireCore = value;
            OnWirePropertyChanged("WireCore");
        }
    }

    private string wireNote { get; set; }
    [Category("05$Option")]
    public string WireNote
    {
        get { return wireNote; }
        set
        {
            wireNote = value;
            OnWirePropertyChanged("WireNote");
        }
    }

    private string wireComment { get; set; }
    [Category("05$Option")]
    public string WireComment
    {
        get { return wireComment; }
        set
        {
            wireComment = value;
            OnWirePropertyChanged("WireComment");
        }
    }

    private string wireMark { get; set; }
    [Category("05$Option")]
    public string WireMark
    {
        get { return wireMark; }
        set
        {
            wireMark = value;
            OnWirePropertyChanged("WireMark");
        }
    }

    /// <summary>
    /// WireGeneratedKey is hidden and never loaded from or written to the SqlComponent row; it
    /// holds only what is set at run time, starting as an empty string.
    /// </summary>
    private string wireGeneratedKey { get; set; }
    [Display(Order = 150, AutoGenerateField = false)]
    [Category("10$Info")]
    public string WireGeneratedKey
    {
        get { return wireGeneratedKey; }
        set
        {
            wireGeneratedKey = value;
            OnWirePropertyChanged("WireGeneratedKey");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged with the given property name; with no subscriber the null-conditional
    /// call does nothing.
    /// </summary>
    protected void OnWirePropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
