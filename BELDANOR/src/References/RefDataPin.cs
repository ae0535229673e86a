/*
 * Holds one data-pin reference loaded from a database row and its point list. The pin's generated
 * key is simply its PinKey, so it does not depend on Page or Parent.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;

namespace BELDANOR.References;

public class RefDataPin : RefLoop
{
    public Guid Pid { get; set; } = Guid.Empty;
    public string Generated { get; set; } = "";
    public string PinKey { get; set; } = "";
    public string PinCounter { get; set; } = "";
    public string PinNote { get; set; } = "";
    public string PinDataKey { get; set; } = "";
    public string PinDataLabel { get; set; } = "";
    public string PinDataInput { get; set; } = "";
    public string PinMark { get; set; } = "";

    public PageReference Page { get; set; } = new();

    /// <summary>
    /// The motor this pin belongs to; InputSqlElement does not set it, so it stays null until other
    /// code assigns it.
    /// </summary>
    public RefMotor Parent { get; set; }

    public int PinCluster { get; set; } = 0;
    public LoopJoin PinJoin { get; set; } = LoopJoin.Internal;

    public int Sequence { get; set; } = 0;
    public System.Windows.Point Location { get; set; } = new();

    public void InputSqlElement(Sql.SqlElement sql)
    {
        Pid = sql.Pid;
        // Pin columns start at X17, unlike the cable layout, which starts at X11.
        PinKey = sql.X17;
        PinCounter = sql.X18;
        PinNote = sql.X19;
        PinDataKey = sql.X22;
        PinDataLabel = sql.X23;
        PinDataInput = sql.X24;
        PinMark = sql.X25;
        // Cluster text that is not an integer, such as "" or "x", becomes 0.
        PinCluster = int.TryParse(sql.X28, out int o) ? o : 0;
        // The X34 text is turned into a LoopJoin by LoopHelper.
        PinJoin = LoopHelper.DeserializeJoin(sql.X34);
        Sequence = sql.Sequence;
        // Only the first deserialized point is used as the pin location.
        Location = PointSerializer.Deserialize(sql.Points)[0];
    }

    public void UpdateGenerated()
    {
        Generated = PinKey;
    }
}
