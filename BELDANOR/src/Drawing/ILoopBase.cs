using BELDANOR.References;

namespace BELDANOR.Drawing;

/// <summary>
/// Loop label data; LoopSymbol is one of "O", "I" or "-". LoopProducts is nullable, so a loop may
/// have no product list at all.
/// </summary>
public interface ILoopBase {
    #region Properties

    /// <summary>
    /// Het generated loop uid.
    /// </summary>
    Guid Uid { get; set; }

    /// <summary>
    /// Gets / Sets het generated label.
    /// </summary>
    string LoopKey { get; set; }

    /// <summary>
    /// Gets / Sets het generated counter.
    /// </summary>
    string LoopCounter { get; set; }

    /// <summary>
    /// Gets / Sets het generated label.
    /// </summary>
    string LoopLabel { get; set; }

    /// <summary>
    /// Gets / Sets het generate type.
    /// </summary>
    string LoopType { get; set; }

    /// <summary>
    /// Gets / Sets de generated functie.
    /// </summary>
    string LoopFunction { get; set; }

    /// <summary>
    /// Gets / Sets de generated installatie.
    /// </summary>
    string LoopInstallation { get; set; }

    /// <summary>
    /// Gets / Sets de generated techniek.
    /// </summary>
    string LoopTechnical { get; set; }

    /// <summary>
    /// Gets / Sets of de loop geengraveerd moet worden.
    /// </summary>
    string LoopEngraved { get; set; }

    //------------------------------------------------------------------------------------------------------------------
    // RefLoopBase
    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Het type symbool: "O", "I" of "-".
    /// </summary>
    string LoopSymbol { get; set; }

    /// <summary>
    /// Markering van meegerekende loops.
    /// </summary>
    string LoopMark { get; set; }

    /// <summary>
    /// Gets / Sets alle products.
    /// </summary>
    System.Collections.ObjectModel.ObservableCollection<RefProduct>? LoopProducts { get; set; }

    #endregion
}
