using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using Point = System.Windows.Point;

namespace BELDANOR.References;

/// <summary>
/// Loop port (output of a combined loop, with the datapoint it carries). Reads and writes the slots
/// of the drawn port cxLpPort: X16 pins, X17 key, X18 counter, X19 name, X20 to X26 data key,
/// label, input, signal, unit, scale and reference, X27 mark, X28 cluster, X30 text orientation,
/// X33 look. Parent is the combined loop that owns the port.
/// </summary>
public class RefLpPort : RefLoop, INotifyPropertyChanged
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
    public string LoopKey { get => loopKey; set { if (loopKey != value) { loopKey = value; OnPropertyChanged(nameof(LoopKey)); } } }
    private string loopCounter = "";
    [Category("Basic")]
    public string LoopCounter { get => loopCounter; set { if (loopCounter != value) { loopCounter = value; OnPropertyChanged(nameof(LoopCounter)); } } }
    private string loopName = "";
    [Category("Basic")]
    public string LoopName { get => loopName; set { if (loopName != value) { loopName = value; OnPropertyChanged(nameof(LoopName)); } } }

    private string dataKey = "";
    [Category("Data")]
    public string DataKey { get => dataKey; set { if (dataKey != value) { dataKey = value; OnPropertyChanged(nameof(DataKey)); } } }
    private string dataLabel = "";
    [Category("Data")]
    public string DataLabel { get => dataLabel; set { if (dataLabel != value) { dataLabel = value; OnPropertyChanged(nameof(DataLabel)); } } }
    private string dataInput = "";
    [Category("Data")]
    public string DataInput { get => dataInput; set { if (dataInput != value) { dataInput = value; OnPropertyChanged(nameof(DataInput)); } } }
    private string dataSignal = "";
    [Category("Data")]
    public string DataSignal { get => dataSignal; set { if (dataSignal != value) { dataSignal = value; OnPropertyChanged(nameof(DataSignal)); } } }
    private string dataUnit = "";
    [Category("Data")]
    public string DataUnit { get => dataUnit; set { if (dataUnit != value) { dataUnit = value; OnPropertyChanged(nameof(DataUnit)); } } }
    private string dataScale = "";
    [Category("Data")]
    public string DataScale { get => dataScale; set { if (dataScale != value) { dataScale = value; OnPropertyChanged(nameof(DataScale)); } } }
    private string dataReference = "";
    [Category("Data")]
    public string DataReference { get => dataReference; set { if (dataReference != value) { dataReference = value; OnPropertyChanged(nameof(DataReference)); } } }

    private string loopMark = "";
    [Category("Option")]
    public string LoopMark { get => loopMark; set { if (loopMark != value) { loopMark = value; OnPropertyChanged(nameof(LoopMark)); } } }

    /// <summary>
    /// Kept as text like the drawn port ("0" when new).
    /// </summary>
    [Display(AutoGenerateField = false)]
    public string LoopCluster { get; set; } = "0";
    [Display(AutoGenerateField = false)]
    public string LoopPortTextOrientation { get; set; } = "";
    [Display(AutoGenerateField = false)]
    public LoopPinStyle LoopLook { get; set; } = LoopPinStyle.Circle;
    [Display(AutoGenerateField = false)]
    public string LoopPins { get; set; } = "00000000";
    [Display(AutoGenerateField = false)]
    public Point LoopLocation { get; set; }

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
        LoopName = sql.X19;
        DataKey = sql.X20;
        DataLabel = sql.X21;
        DataInput = sql.X22;
        DataSignal = sql.X23;
        DataUnit = sql.X24;
        DataScale = sql.X25;
        DataReference = sql.X26;
        LoopMark = sql.X27;
        LoopCluster = sql.X28;
        LoopPortTextOrientation = sql.X30;
        LoopLook = LoopHelper.DeserializeStyle(sql.X33);
        LoopLocation = PointSerializer.DeserializeMin(sql.Points);
        Sequence = sql.Sequence;
    }

    /// <summary>
    /// The port as an "x.lpp" element of its combined loop (RefLpModul.GetSqlElement packs these
    /// into Ports), in the slot layout InputSqlElement reads back.
    /// </summary>
    public SqlElement GetLppElement()
    {
        return new SqlElement
        {
            Type = xType.xLpPort,
            Pid = Pid,
            Uid = Uid.ToString(),
            Points = PointSerializer.Serialize(new List<Point> { LoopLocation }),
            X16 = LoopPins,
            X17 = LoopKey,
            X18 = LoopCounter,
            X19 = LoopName,
            X20 = DataKey,
            X21 = DataLabel,
            X22 = DataInput,
            X23 = DataSignal,
            X24 = DataUnit,
            X25 = DataScale,
            X26 = DataReference,
            X27 = LoopMark,
            X28 = LoopCluster,
            X30 = LoopPortTextOrientation,
            X33 = LoopHelper.SerializeStyle(LoopLook)
        };
    }

    /// <summary>
    /// A port is named by its own loop name; the loop key belongs to its parent.
    /// </summary>
    public void UpdateGenerated()
    {
        Generated = LoopName;
    }
}
