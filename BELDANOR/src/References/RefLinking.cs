/*
 * Holds one linking reference read from a database row, whose generated key is its LinkingKey.
 */
using System.Windows;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;

namespace BELDANOR.References;

public class RefLinking : RefLoop
{
    public Guid Pid { get; set; } = Guid.Empty;
    public string Generated { get; set; } = "";
    public string LinkingKey { get; set; } = "";
    public bool LinkingBase { get; set; } = false;
    public int Sequence { get; set; } = 0;
    public Point Location { get; set; }
    public PageReference Page { get; set; } = new();

    public void InputSqlElement(SqlElement sql)
    {
        Pid = sql.Pid;
        LinkingKey = sql.X17;
        // Only the exact text "1" marks a base link; "0", "", "true" or any other value gives
        // false.
        LinkingBase = sql.X18 == "1";
        // Keeps only the first point from the serialized point list.
        Location = PointSerializer.Deserialize(sql.Points)[0];
    }

    public void UpdateGenerated()
    {
        Generated = LinkingKey;
    }
}
