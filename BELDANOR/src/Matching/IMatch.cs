using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using BELDANOR.Enums;

namespace BELDANOR.Matching;

/// <summary>
/// Description of IMatch.
/// </summary>
public interface IMatch : INotifyPropertyChanged {
    #region Properties
    
    /// <summary>
    /// Gets / Sets moduleName
    /// </summary>
    string Name { get; set; }

    //------------------------------------------------------------------------------------------------------------------
    
    /// <summary>
    /// Gets / Sets _item.
    /// </summary>
    IMatch? Parent { get; set; }

    /// <summary>
    /// Gets / Sets _children.
    /// </summary>
    ObservableCollection<IMatch> Children { get; set; }

    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets IsExpanded.
    /// </summary>
    bool IsExpanded { get; set; }
    
    /// <summary>
    /// Gets / Sets IsSelected.
    /// </summary>
    bool IsSelected { get; set; }

    //------------------------------------------------------------------------------------------------------------------
    
    /// <summary>
    /// Gets / Sets Type.
    /// </summary>
    mItem Type { get; set; }

    #endregion
}
