using System.Windows;
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;

namespace BELDANOR.Drawing;

/// <summary>
/// Loop interface for editable references. 
/// </summary>
public interface ILoopSave {
    #region Properties

    /// <summary>
    /// Same members as ILoopReference, declared as a separate interface, so a type must implement
    /// each one on its own.
    /// </summary>
    UIElement? Visual { get; set; }
    /// <summary>
    /// Sequence is the order number carried into RefLoop.Sequence.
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
