using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using Point = System.Windows.Point;

namespace BELDANOR.References;

/// <summary>
/// Loop pin (input of a loop element, or a free pin on the page). Reads the same slots that the
/// drawn pin cxLpPin writes: X16 pins, X17 key, X18 counter, X19 potential, X20 name, X25 mark,
/// X27 processing, X28 order, X30 text orientation, X33 look. Parent is the combined loop that owns
/// the pin, or null for a free pin.
/// </summary>
public class RefLpPin : RefLoop, INotifyPropertyChanged
{
    [Display(AutoGenerateField = false)]
    public Guid Pid { get; set; } = Guid.Empty;
    [Display(AutoGenerateField = false)]
    public Guid Uid { get; set; } = Guid.Empty;
    [Display(AutoGenerateField = false)]
    public int Sequence { get; set; }
    [Display(AutoGenerateField = false)]
    public PageReference Page { get; set; } = new();
    [Display(AutoGenerateField = false)]
    public RefLoopCombined Parent { get; set; }

    private string generated = "";
    [ReadOnly(true), Category("Info")]
    public string Generated
    {
        get => generated;
        set { if (generated != value) { generated = value; OnPropertyChanged(nameof(Generated)); } }
    }

    private string loopKey = "";
    [Category("Basic")]
    public string LoopKey
    {
        get => loopKey;
        set { if (loopKey != value) { loopKey = value; OnPropertyChanged(nameof(LoopKey)); } }
    }

    private string loopCounter = "";
    [Category("Basic")]
    public string LoopCounter
    {
        get => loopCounter;
        set { if (loopCounter != value) { loopCounter = value; OnPropertyChanged(nameof(LoopCounter)); } }
    }

    private string loopName = "";
    [Category("Basic")]
    public string LoopName
    {
        get => loopName;
        set { if (loopName != value) { loopName = value; OnPropertyChanged(nameof(LoopName)); } }
    }

    private string loopPotential = "";
    [Category("Basic")]
    public string LoopPotential
    {
        get => loopPotential;
        set { if (loopPotential != value) { loopPotential = value; OnPropertyChanged(nameof(LoopPotential)); } }
    }

    private string loopMark = "";
    [Category("Option")]
    public string LoopMark
    {
        get => loopMark;
        set { if (loopMark != value) { loopMark = value; OnPropertyChanged(nameof(LoopMark)); } }
    }

    [Display(AutoGenerateField = false)]
    public string LoopFunctionGroup { get; set; } = "";
    [Display(AutoGenerateField = false)]
    public LoopProcessings LoopProcessing { get; set; }
    [Display(AutoGenerateField = false)]
    public string LoopOrder { get; set; } = "";
    [Display(AutoGenerateField = false)]
    public string LoopPinTextOrientation { get; set; } = "";
    [Display(AutoGenerateField = false)]
    public LoopPinStyle LoopLook { get; set; } = LoopPinStyle.Circle;
    [Display(AutoGenerateField = false)]
    public string LoopPins { get; set; } = "00000000";
    [Display(AutoGenerateField = false)]
    public Point LoopLocation { get; set; }

    [Category("Helper")]
    [Display(AutoGenerateField = false)]
    public string Helper { get; set; } = "";

    public event PropertyChangedEventHandler PropertyChanged;
    private void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public void InputSqlElement(SqlElement sql)
    {
        Pid = sql.Pid;
        Uid = string.IsNullOrEmpty(sql.Uid) ? Guid.Empty : new Guid(sql.Uid);
        LoopPins = sql.X16;
        LoopKey = sql.X17;
        LoopCounter = sql.X18;
        LoopPotential = sql.X19;
        LoopName = sql.X20;
        LoopMark = sql.X25;
        LoopProcessing = LoopHelper.DeserializeLoopProcessing(sql.X27);
        LoopOrder = sql.X28;
        LoopPinTextOrientation = sql.X30;
        LoopLook = LoopHelper.DeserializeStyle(sql.X33);
        LoopLocation = PointSerializer.DeserializeMin(sql.Points);
        Sequence = sql.Sequence;
    }

    /// <summary>
    /// The pin as an "x.lpn" element of its combined loop (RefLpModul.GetSqlElement packs these
    /// into Pins), in the slot layout InputSqlElement reads back.
    /// </summary>
    public SqlElement GetLppElement()
    {
        return new SqlElement
        {
            Type = xType.xLpPin,
            Pid = Pid,
            Uid = Uid.ToString(),
            Points = PointSerializer.Serialize(new List<Point> { LoopLocation }),
            X16 = LoopPins,
            X17 = LoopKey,
            X18 = LoopCounter,
            X19 = LoopPotential,
            X20 = LoopName,
            X25 = LoopMark,
            X27 = LoopHelper.SerializeDisplays(LoopProcessing),
            X28 = LoopOrder,
            X30 = LoopPinTextOrientation,
            X33 = LoopHelper.SerializeStyle(LoopLook)
        };
    }

    public void UpdateGenerated()
    {
        RefKeyIndex index = new();
        index.InputPage(Page);
        index.InputRefLpPin(this);
        generated = "";
        Generated = KeyGenerator.Get("LoopPinKey", index);
    }
}
