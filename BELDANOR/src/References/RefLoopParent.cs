using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace BELDANOR.References;

/// <summary>
/// Basis loop info.
/// </summary>
public interface RefLoopParent {
    #region Properties

    /// <summary>
    /// Het pid (item parent id).
    /// </summary>
    Guid Pid { get; set; }

    /// <summary>
    /// Lijst met ALLE pins (in).
    /// </summary>
    /// <remarks>
    /// Moet dezelfde informatie bevatten als RefLoopCombined.LoopPorts().
    /// </remarks>
    List<RefLpPin> LoopPins { get; set; }

    /// <summary>
    /// Lijst met ALLE port loops (uit).
    /// </summary>
    ObservableCollection<RefLpPort> LoopPorts { get; set; }

    /// <summary>
    /// Location of the parent loop symbol. LoopPins should stay in step with RefLoopCombined's pins
    /// and ports, so change both together.
    /// </summary>
    Point LoopLocation { get; set; }

#endregion
}
