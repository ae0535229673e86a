using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using BELDANOR.Enums;

namespace BELDANOR.Drawing;

/// <summary>
/// Line element interface.
/// </summary>
public interface ILpMount : ISelect, INotifyPropertyChanged {
    #region Properties

    /// <summary>
    /// Gets / Sets of er bij mounting op standaard snap mode mag worden aangesloten op een rail.
    /// </summary>
    bool RailSnap { get; set; }

    /// <summary>
    /// Gets / Sets of er bij mounting op standaard snap mode mag worden aangesloten op een part.
    /// </summary>
    bool PartSnap { get; set; }

    //--------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets xType.
    /// </summary>
    xType Type { get; set; }

    /// <summary>
    /// Gets / Sets the points.
    /// </summary>
    List<Point> Points { get; set; }

    #endregion

    #region Interface Methods

    /// <summary>
    /// Haalt de Rect (boundingbox) op van alle punten in Points.
    /// </summary>
    /// <returns>Rect.</returns>
    Rect GetBounds();

    #endregion
}
