using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Drawing;

/// <summary>
/// Let op: dit zijn extenties in BELDANOR.Drawing(.Elements) op InterfacesLoop.cs.
/// </summary>
public interface ILoop {
    #region Properties

    //------------------------------------------------------------------------------------------------------------------
    // ILoop
    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets de unieke loop ID.
    /// </summary>
    int LoopUnique { get; set; }

    /// <summary>
    /// Gets / Sets de locatie van het loop symbool.
    /// </summary>
    Point LoopLocation { get; set; }

    /// <summary>
    /// Gets Of the loop pins.
    /// </summary>
    string LoopPins { get; set; }

    /// <summary>
    /// Both Points and points are part of the contract, as two separately named members; an
    /// implementer must supply each one.
    /// </summary>
    List<Point> Points { get; set; }

    /// <summary>
    /// The two differ only in letter case, so a call that gets the casing wrong binds to the other
    /// list.
    /// </summary>
    List<Point> points { get; set; }

    /// <summary>
    /// Visual is nullable here, so a loop may have no visual part yet; check for null before
    /// drawing.
    /// </summary>
    UIElement? Visual { get; set; }

    #endregion

    #region Interface methodes

    /// <summary>
    /// Standaard sets de loop definition.
    /// </summary>
    void LoopSetDefault();

    /// <summary>
    /// Definieerd de loop configuratie.
    /// </summary>
    /// <param name="loopDefinition">Uitgelezen loop definition.</param>
    void LoopSetDefinition(Elements.xLpDefinition loopDefinition);

    #endregion
}
