using System.ComponentModel.DataAnnotations;
using BELDANOR.Helper;
using BELDANOR.Sql;
using Point = System.Windows.Point;

namespace BELDANOR.References;

/// <summary>
/// Corner of a loop line (xLpCorner): a bend that only passes the line on (X16 pins, first point).
/// The evaluation treats corners, angles and linkings as technical points.
/// </summary>
public class RefLpCorner : RefLoop
{
    [Display(AutoGenerateField = false)]
    public Guid Pid { get; set; } = Guid.Empty;
    [Display(AutoGenerateField = false)]
    public Guid Uid { get; set; } = Guid.Empty;
    [Display(AutoGenerateField = false)]
    public int Sequence { get; set; }
    [Display(AutoGenerateField = false)]
    public string Generated { get; set; } = "";
    [Display(AutoGenerateField = false)]
    public PageReference Page { get; set; } = new();
    [Display(AutoGenerateField = false)]
    public string LoopPins { get; set; } = "00000000";
    [Display(AutoGenerateField = false)]
    public Point LoopLocation { get; set; }

    public void InputSqlElement(SqlElement sql)
    {
        Pid = sql.Pid;
        Uid = string.IsNullOrEmpty(sql.Uid) ? Guid.Empty : new Guid(sql.Uid);
        LoopPins = sql.X16;
        LoopLocation = PointSerializer.DeserializeMin(sql.Points);
        Sequence = sql.Sequence;
    }

    /// <summary>
    /// A corner has no key of its own.
    /// </summary>
    public void UpdateGenerated()
    {
        Generated = "";
    }
}

/// <summary>
/// Angle of a loop line (xLpAngle): like a corner, a point that only passes the line on.
/// </summary>
public class RefLpAngle : RefLpCorner
{
}

/// <summary>
/// Empty loop element (xLpEmpty): a placeholder point with pins and no key.
/// </summary>
public class RefLpEmpty : RefLpCorner
{
}
