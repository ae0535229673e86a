using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.References;

namespace BELDANOR.Project;

/// <summary>
/// Description of IItem.
/// </summary>
public interface IItem : INotifyPropertyChanged {
    #region Properties

    /// <summary>
    /// Gets / Sets pid.
    /// </summary>
    Guid Pid { get; set; }

    /// <summary>
    /// Gets / Sets uid.
    /// </summary>
    Guid Uid { get; set; }

    /// <summary>
    /// Gets / Sets name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets / Sets description.
    /// </summary>
    string Description { get; set; }

    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets locked.
    /// </summary>
    bool Locked { get; set; }

    /// <summary>
    /// Gets / Sets dragable.
    /// </summary>
    bool Dragable { get; set; }

    /// <summary>
    /// Scan mapfile filter op Plotten?
    /// </summary>
    bool Printing { get; set; }

    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets parent.
    /// </summary>
    IItem Parent { get; set; }

    /// <summary>
    /// Gets / Sets the children.
    /// </summary>
    ObservableCollection<IItem> Children { get; set; }

    /// <summary>
    /// Gets / Sets toegestane children.
    /// </summary>
    List<Type> AllowedChildren { get; set; }

    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets IsExpanded.
    /// </summary>
    bool IsExpanded { get; set; }

    /// <summary>
    /// Gets / Sets IsSelected.
    /// </summary>
    bool IsSelected { get; set; }

    /// <summary>
    /// Gets / Sets IsOpened.
    /// </summary>
    bool IsOpened { get; set; }

    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets Type.
    /// </summary>
    xItem Type { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Haalt xml op.
    /// </summary>
    /// <returns>XElement.</returns>
    XElement GetXml(
        bool includeSubItems);

    /// <summary>
    /// Haalt microsoft sql Item data op.
    /// </summary>
    /// <returns>SqlItem.</returns>
    Sql.SqlItem GetSql();

    #endregion
}
