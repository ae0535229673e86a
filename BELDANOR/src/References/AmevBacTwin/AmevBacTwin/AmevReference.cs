namespace BELDANOR.References.AmevBacTwin.AmevBacTwin;

/// <summary>
/// Description of AmevReference.
/// </summary>
public interface AmevReference {
    #region Properties

    /// <summary>
    /// Gets or Sets ObjectType.
    /// </summary>
    string ObjectType { get; set; }

    /// <summary>
    /// Gets or Sets ObjectNumber.
    /// </summary>
    string ObjectNumber { get; set; }

    /// <summary>
    /// Gets or Sets ObjectUid.
    /// </summary>
    string ObjectUid { get; set; }

    /// <summary>
    /// Gets or Sets ObjectTemplate.
    /// </summary>
    string ObjectTemplate { get; set; }

    /// <summary>
    /// Gets or Sets ObjectComment.
    /// </summary>
    string ObjectComment { get; set; }

    /// <summary>
    /// Gets or Sets ObjectName.
    /// </summary>
    string ObjectName { get; set; }

    /// <summary>
    /// Gets or Sets ObjectDescription.
    /// </summary>
    string ObjectDescription { get; set; }

    /// <summary>
    /// Gets or Sets ObjectApplication.
    /// </summary>
    string ObjectApplication { get; set; }

    #endregion

    #region Methodes

    /// <summary>
    /// Creates Sql.
    /// </summary>
    /// <returns>SqlAmevReference.</returns>
    Sql.SqlItem10 GetSql();

    #endregion
}
