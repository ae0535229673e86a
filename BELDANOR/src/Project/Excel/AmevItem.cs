using System;
using System.ComponentModel;
using System.Xml.Linq;
using BELDANOR.Enums;

namespace BELDANOR.Project.Excel;

/// <summary>
/// Description of AmevItem.
/// </summary>
public interface AmevItem : INotifyPropertyChanged {
    #region Properties

    /// <summary>
    /// Gets / Sets Uid.
    /// </summary>
    Guid Uid { get; set; }

    /// <summary>
    /// Gets / Sets Name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets / Sets Type.
    /// </summary>
    AmevType Type { get; set; }

    #endregion

    #region Methodes

    /// <summary>
    /// Haalt xml op.
    /// </summary>
    /// <returns>XElement.</returns>
    XElement GetXml();

    /// <summary>
    /// Haalt sql op.
    /// </summary>
    /// <returns>SqlItem10.</returns>
    Sql.SqlItem10 GetSql();

    #endregion
}
