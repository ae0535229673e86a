using System.Windows;
using BELDANOR.Enums;

namespace BELDANOR.Drawing;

/// <summary>
/// Interface voor loops die als groep getekend worden (zie cxCombine).
/// </summary>
public interface ILoopCombined {
    #region Properties

    /// <summary>
    /// UIElement (Path of Canvas) van loop.
    /// </summary>
    UIElement Visual { get; }

    /// <summary>
    /// De samengestelde list met loops van de container.
    /// </summary>
    Elements.cxCombine cxCombine { get; }

    #endregion

    #region Interface Methodes

    /// <summary>
    /// De samengestelde rect body van de container.
    /// </summary>
    /// <returns>Rect.</returns>
    Rect GetBounds();

    #endregion
}
