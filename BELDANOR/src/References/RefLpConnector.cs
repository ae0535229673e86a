using System.Collections.Generic;
using System.Windows.Media;
using Point = System.Windows.Point;

namespace BELDANOR.References;

/// <summary>
/// A point of the loop evaluation: one loop element (Element: pin, port, cable, linking,
/// definition, corner ...) at its location, with the pins it connects on (LoopPins, eight
/// characters "0"/"1" clockwise from the top). Parent is the combined loop the element belongs to,
/// null for a free element. ConnectorUnique identifies the connector within one evaluation;
/// ConnectorsUnique lists its neighbours. LoopUnique is the id of the line group it lies on, and
/// the LoopDefinition* values come from the definition style of that group.
/// </summary>
public class RefLpConnector
{
    public object Element { get; set; }
    public object Parent { get; set; }
    public Guid Pid { get; set; } = Guid.Empty;
    public Guid Uid { get; set; } = Guid.Empty;
    public Guid CableUid { get; set; } = Guid.Empty;
    public string Generated { get; set; } = "";
    public Point LoopLocation { get; set; }
    public string LoopPins { get; set; } = "00000000";
    public int LoopUnique { get; set; }

    public Guid ConnectorUnique { get; set; } = Guid.NewGuid();
    public List<Guid> ConnectorsUnique { get; set; } = new List<Guid>();

    public string LoopDefinitionGauge { get; set; } = "";
    public string LoopDefinitionDescription { get; set; } = "";
    public int LoopDefinitionPriority { get; set; }
    public Brush LoopDefinitionStroke { get; set; } = Brushes.Black;
}
