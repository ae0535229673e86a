namespace BELDANOR.Drawing;

/// <summary>
/// Een Loop Group is een list met gerelateerde loops.
/// Dit kan bijvoorbeeld loops zijn die aghankelijk zijn van een loop switch.
/// </summary>
public interface ILoopCluster {
    #region Properties

    /// <summary>
    ///  Gets / Sets toegekend cluster ID (van Clusters.LoopId).
    /// </summary>
    int LoopCluster { get; set; }

    #endregion
}
