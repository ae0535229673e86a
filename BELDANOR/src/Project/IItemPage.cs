using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BELDANOR.Project;

/// <summary>
/// Page interface.
/// </summary>
public interface IItemPage : INotifyPropertyChanged {
    #region Properties

    /// <summary>
    /// Gets / Sets de componenten van de pagina.
    /// </summary>
    ObservableCollection<References.RefComponent> Components { get; set; }

    /// <summary>
    /// Gets / Sets referentie naar dit blad.
    /// </summary>
    References.PageReference PageReference { get; set; }

    /// <summary>
    /// Gets / Sets uid van de page.
    /// Hetzelfde als {Item}.Uid.
    /// </summary>
    Guid Uid { get; set; }


    //------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Gets / Sets naam van de pagina.
    /// Hetzelfde als {Item}.Name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets / Sets IsOpened.
    /// </summary>
    bool IsOpened { get; set; }

    #endregion
}
