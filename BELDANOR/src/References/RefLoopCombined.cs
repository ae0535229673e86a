using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace BELDANOR.References;

/// <summary>
/// Basis loop info.
/// </summary>
public interface RefLoopCombined {
    #region Properties

    /// <summary>
    /// Gets / Sets het pid (item parent id).
    /// </summary>
    Guid Pid { get; set; }

    /// <summary>
    /// Lijst met ALLE pins (in).
    /// </summary>
    List<RefLpPin> LoopPins { get; set; }

    /// <summary>
    /// Lijst met ALLE port loops (uit).
    /// </summary>
    ObservableCollection<RefLpPort> LoopPorts { get; set; }

    /// <summary>
    /// Location of the combined loop symbol. LoopPins holds the inputs and LoopPorts the outputs,
    /// and only LoopPorts raises collection-change notifications.
    /// </summary>
    Point LoopLocation { get; set; }

#endregion
}
