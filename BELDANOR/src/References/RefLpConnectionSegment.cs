using System.Collections.Generic;
using System.Windows.Media;

namespace BELDANOR.References;

/// <summary>
/// A run of connections between evaluation points (pins, cable ends), built by
/// LoopEvaluationHelper.BuildConnectionSegments: its ordered points, the connections it is made of,
/// their names joined in PointsText and the definition style that wins by priority.
/// </summary>
public class RefLpConnectionSegment
{
    public Guid SegmentUnique { get; set; } = Guid.NewGuid();
    public Guid Pid { get; set; } = Guid.Empty;
    public List<RefLpConnector> Points { get; set; } = new List<RefLpConnector>();
    public List<RefLpConnection> Connections { get; set; } = new List<RefLpConnection>();
    public string PointsText { get; set; } = "";

    public string LoopDefinitionGauge { get; set; } = "";
    public string LoopDefinitionDescription { get; set; } = "";
    public int LoopDefinitionPriority { get; set; }
    public Brush LoopDefinitionStroke { get; set; } = Brushes.Black;
}
