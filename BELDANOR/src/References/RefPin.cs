/*
 * Holds one pin reference and moves it between a database row and typed properties.
 * InputSqlElement reads the pin columns, cluster, join kind, sequence and first point.
 * GetSqlElement writes the identifiers, text fields, cluster and serialized join back.
 * UpdateGenerated builds the displayed key, and PinJoin decides whether that key comes from a
 * page-based template or is the raw PinKey.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;

namespace BELDANOR.References;

public class RefPin : RefLoop
{
    public Guid Pid { get; set; } = Guid.Empty;
    public Guid Uid { get; set; } = Guid.Empty;
    public string Generated { get; set; } = "";
    public string PinKey { get; set; } = "";
    public string PinCounter { get; set; } = "";
    public string PinVoltage { get; set; } = "";
    public string PinNote { get; set; } = "";
    public string PinMark { get; set; } = "";

    public PageReference Page { get; set; } = new();

    public RefMotor Parent { get; set; }

    public int PinCluster { get; set; } = 0;
    public LoopJoin PinJoin { get; set; } = LoopJoin.Internal;
    public string Helper { get; set; } = "";

    public int Sequence { get; set; } = 0;
    public System.Windows.Point Location { get; set; } = new();

    public void InputSqlElement(Sql.SqlElement sql)
    {
        Pid = sql.Pid;
        // An empty Uid column becomes Guid.Empty; other text must be a valid GUID, or the
        // constructor throws.
        Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);
        PinKey = sql.X17;
        PinCounter = sql.X18;
        PinVoltage = sql.X19;
        PinNote = sql.X20;
        PinMark = sql.X25;
        // Non-integer cluster text, such as "" or "B", falls back to 0.
        PinCluster = int.TryParse(sql.X28, out int o) ? o : 0;
        PinJoin = LoopHelper.DeserializeJoin(sql.X34);
        Sequence = sql.Sequence;
        Location = PointSerializer.Deserialize(sql.Points)[0];
    }

    public Sql.SqlElement GetSqlElement()
    {
        // X34 is written with SerializeJoin, which pairs with DeserializeJoin on load so the join
        // kind survives a save and reload.
        return new()
        {
            Pid = Pid,
            Uid = Uid.ToString(),

            X17 = PinKey,
            X18 = PinCounter,
            X19 = PinVoltage,
            X20 = PinNote,
            X25 = PinMark,
            X28 = PinCluster.ToString(),
            X34 = LoopHelper.SerializeJoin(PinJoin)
        };
    }

    public void UpdateGenerated()
    {
        // The key index holds both page and pin data because the Internal and InternalExternal
        // templates draw on both.
        var keyIndex = new RefKeyIndex();
        keyIndex.InputPage(Page);
        keyIndex.InputRefPin(this);
        // Reset first so that a join value matched by no case below leaves an empty key rather
        // than a stale one.
        Generated = "";

        switch (PinJoin)
        {
            case LoopJoin.Internal:
                Generated = KeyGenerator.Get("PinInternalKey", keyIndex);
                break;
            case LoopJoin.InternalExternal:
                Generated = KeyGenerator.Get("PinInternalExternalKey", keyIndex);
                break;
            // External and Component pins skip the templates and use PinKey unchanged, for example
            // "X1" stays "X1" whatever the page.
            case LoopJoin.External:
                Generated = PinKey;
                break;
            case LoopJoin.Component:
                Generated = PinKey;
                break;
        }
    }
}
