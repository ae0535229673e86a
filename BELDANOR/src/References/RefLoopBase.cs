using System;
using System.Collections.ObjectModel;
using BELDANOR.Enums;
using BELDANOR.Sql;
using SD = System.Data;

namespace BELDANOR.References;

/// <summary>
/// Geparent referentie info voor ILoopReference op tekengebeid.
/// </summary>
public interface RefLoopBase {
    #region Properties

    /// <summary>
    /// Gets / Sets het unieke guid.
    /// </summary>
    Guid Uid { get; set; }

    /// <summary>
    /// Gets / Sets generated tekst.
    /// </summary>
    string Generated { get; set; }

    /// <summary>
    /// Referentie naar de pagina.
    /// </summary>
    PageReference? Page { get; set; }

    /// <summary>
    /// Gets / Sets de loop producten.
    /// </summary>
    ObservableCollection<RefProduct>? LoopProducts { get; set; }

    #endregion
}
