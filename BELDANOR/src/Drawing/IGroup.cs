namespace BELDANOR.Drawing;

/// <summary>
/// Basis interface voor alle groepen.
/// </summary>
public interface IGroup {
    #region Properties

    /// <summary>
    /// Gets / Sets locked.
    /// </summary>
    bool Locked { get; set; }

    /// <summary>
    /// Gets / Sets selected.
    /// </summary>
    bool Selected { get; set; }

    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets de individuele id.
    /// </summary>
    Guid Uid { get; }

    /// <summary>
    /// Gets / Sets de geeral id.
    /// </summary>
    Guid Gid { get; set; }

    #endregion
}
