using System.Collections.Generic;
using Point = System.Windows.Point;

namespace BELDANOR.References;

/// <summary>
/// A straight line between two loop connectors found by LoopEvaluationHelper.Loops_Update, with
/// the group id (LoopUnique) it joins and the points where other lines cross it.
/// </summary>
public class RefLpLine
{
    public RefLpLine(Point start, Point end)
    {
        Start = start;
        End = end;
    }

    public Point Start { get; set; }
    public Point End { get; set; }
    public int LoopUnique { get; set; }
    public List<Point> Intersections { get; set; } = new List<Point>();
}
