using System.Windows;
using BELDANOR.Enums;
using BELDANOR.References;

namespace BELDANOR.Drawing;

/// <summary>
/// Loop interface for editable references. 
/// </summary>
public interface ILoopReference {
    #region Properties

    /// <summary>
    /// Visual is nullable; implementers may return a loop reference before any visual exists.
    /// </summary>
    UIElement? Visual { get; set; }
    /// <summary>
    /// Sequence is the order number that GetRefLoop carries into RefLoop.Sequence.
    /// </summary>
    int Sequence { get; set; }

    #endregion

    #region Interface Methodes

    /// <summary>
    /// Creates an object with the current values.
    /// </summary>
    /// <returns>RefLoop object.</returns>
    RefLoop GetRefLoop();

    #endregion
}
