/*
 * Holds one cable reference and moves it between a database row and typed properties.
 * InputSqlElement fills the properties from a row's numbered X columns and its point list.
 * GetSqlElement writes the same identifier, text and cluster fields back into a new row.
 * UpdateGenerated combines the cable with its Page to build the displayed key, so Page and the
 * cable fields should be set before it runs.
 */
using org.matheval;
using BELDANOR.Enums;
using BELDANOR.Helper;

namespace BELDANOR.References;

public class RefCable : RefLoop
{
    public Guid Pid { get; set; } = Guid.Empty;
    public Guid Uid { get; set; } = Guid.Empty;
    public string Generated { get; set; } = "";
    public string CableKey { get; set; } = "";
    public string CableCounter { get; set; } = "";
    public string CableFunction { get; set; } = "";
    public string CableType { get; set; } = "";
    public string CableGauge { get; set; } = "";
    public string CableVoltage { get; set; } = "";
    public string CableCurrent { get; set; } = "";
    public string CablePower { get; set; } = "";
    public string CableIntersectionsText { get; set; } = "";
    public string CableMark { get; set; } = "";

    public int CableCluster { get; set; }

    public int Sequence { get; set; }
    public System.Windows.Point Location { get; set; }

    public PageReference Page { get; set; } = new();

    public void InputSqlElement(Sql.SqlElement sql)
    {
        Pid = sql.Pid;
        // An empty Uid column becomes Guid.Empty; any other text must parse as a GUID, or the Guid
        // constructor throws a FormatException.
        Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);
        CableKey = sql.X11;
        CableCounter = sql.X12;
        CableFunction = sql.X13;
        CableIntersectionsText = sql.X14;
        CableMark = sql.X15;
        CableType = sql.X20;
        CableGauge = sql.X21;
        CableVoltage = sql.X22;
        CableCurrent = sql.X23;
        CablePower = sql.X24;
        // Cluster text that does not parse as an integer, such as "" or "A3", falls back to 0
        // instead of failing the load.
        CableCluster = int.TryParse(sql.X25, out int o) ? o : 0;
        // Only the first deserialized point is kept as the cable's location.
        Location = PointSerializer.Deserialize(sql.Points)[0];
    }

    public Sql.SqlElement GetSqlElement()
    {
        // Uses the same X-column numbers that InputSqlElement reads, so a row written here can be
        // read back into the same properties.
        return new()
        {
            Pid = Pid,
            Uid = Uid.ToString(),
            X11 = CableKey,
            X12 = CableCounter,
            X13 = CableFunction,
            X14 = CableIntersectionsText,
            X15 = CableMark,
            X20 = CableType,
            X21 = CableGauge,
            X22 = CableVoltage,
            X23 = CableCurrent,
            X24 = CablePower,
            X25 = CableCluster.ToString()
        };
    }

    public void UpdateGenerated()
    {
        // The key index takes page data first and then this cable's fields; the "CableInternalKey"
        // template is resolved against both.
        var keyIndex = new RefKeyIndex();
        keyIndex.InputPage(Page);
        keyIndex.InputRefCable(this);
        // Generated is cleared before the lookup, so if KeyGenerator.Get throws, no key from an
        // earlier call is left behind.
        Generated = "";

        Generated = KeyGenerator.Get("CableInternalKey", keyIndex);
    }
}
