using System.Windows.Media;
using Point = System.Windows.Point;

namespace BELDANOR.References;

/// <summary>
/// One edge of the loop evaluation between two connectors, with the line group it belongs to, the
/// cable drawn over it (if any) and the definition style of the group.
/// </summary>
public class RefLpConnection
{
    public Guid ConnectionUnique { get; set; } = Guid.NewGuid();
    public Guid Pid { get; set; } = Guid.Empty;
    public RefLpConnector Start { get; set; }
    public RefLpConnector End { get; set; }
    public Guid StartUnique => Start?.ConnectorUnique ?? Guid.Empty;
    public Guid EndUnique => End?.ConnectorUnique ?? Guid.Empty;
    public int LoopUnique { get; set; }

    public Guid CableUid { get; set; } = Guid.Empty;
    public RefLpCable Cable { get; set; }
    public string CableIntersectionGenerated { get; set; } = "";
    public Guid CableIntersectionPid { get; set; } = Guid.Empty;
    public Point CableIntersectionLocation { get; set; }

    public bool CollapsedFromPassThrough { get; set; }
    public bool CollapsedWithComponentConnector { get; set; }

    public string LoopDefinitionGauge { get; set; } = "";
    public string LoopDefinitionDescription { get; set; } = "";
    public int LoopDefinitionPriority { get; set; }
    public Brush LoopDefinitionStroke { get; set; } = Brushes.Black;
}
