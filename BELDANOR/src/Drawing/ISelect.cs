namespace BELDANOR.Drawing;

/// <summary>
/// Common lock and selection state, with the individual Uid and the general Gid, shared by elements
/// and mount lines.
/// </summary>
public interface ISelect {
    #region Properties

    /// <summary>
    /// Of het object gelocked is.
    /// </summary>
    bool Locked { get; set; }

    /// <summary>
    /// Of het object geselecteerd is.
    /// </summary>
    bool Selected { get; set; }

    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets de individuele id.
    /// </summary>
    Guid Uid { get; set; }

    /// <summary>
    /// Gets / Sets de geeral id.
    /// </summary>
    Guid Gid { get; set; }

    #endregion
}
