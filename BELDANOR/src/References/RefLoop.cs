using System;
using BELDANOR.Enums;
using BELDANOR.Sql;

namespace BELDANOR.References;

/// <summary>
/// Basis loop info.
/// </summary>
public interface RefLoop {
    #region Properties

    /// <summary>
    /// Het pid (item parent id).
    /// </summary>
    Guid Pid { get; set; }

    /// <summary>
    /// Generated LoopKey.
    /// </summary>
    string Generated { get; set; }

    /// <summary>
    /// Het volgnummer.
    /// </summary>
    int Sequence { get; set; }

    /// <summary>
    /// Referentie naar de pagina.
    /// </summary>
    PageReference? Page { get; set; }

    #endregion

    #region Methodes

    /// <summary>
    /// Fills this loop from a stored SqlElement.
    /// </summary>
    void InputSqlElement(SqlElement sql);

    /// <summary>
    /// Rebuilds the Generated loop key from the current values; call it after changing them.
    /// </summary>
    void UpdateGenerated();

    #endregion
}
