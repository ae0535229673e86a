using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Enums;

namespace BELDANOR.Drawing;

/// <summary>
/// Basis interface voor alle elementen in BELDANOR.
/// </summary>
public interface IElement : ISelect, INotifyPropertyChanged {
    #region Properties

    /// <summary>
    /// Gets or Sets the individuele id.
    /// </summary>
    Guid Uid { get; set; }

    /// <summary>
    /// Gets or Sets the geeral id.
    /// </summary>
    Guid Gid { get; set; }

    /// <summary>
    /// Gets or Sets de naam.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets / Sets of het element geselecteerd is.
    /// </summary>
    bool Selected { get; set; }

    /// <summary>
    /// Gets / Sets of het element gelocked is.
    /// </summary>
    bool Locked { get; set; }

    /// <summary>
    /// Gets / Sets de verf.
    /// </summary>
    Brush Coloring { get; set; }

    /// <summary>
    /// Gets / Sets het type element.
    /// </summary>
    xType Type { get; set; }

    /// <summary>
    /// Gets / Sets het update type.
    /// </summary>
    xUpdateType UpdateType { get; set; }

    /// <summary>
    /// Gets / Sets de sequence.
    /// </summary>
    int Sequence { get; set; }

    /// <summary>
    /// Gets / Sets de punten van het element.
    /// </summary>
    List<Point> Points { get; set; }

    /// <summary>
    /// Gets / Sets het zichtbare deel (UIElement) van het element.
    /// </summary>
    UIElement Visual { get; set; }

    #endregion

    #region Getters

    /// <summary>
    /// Haalt viseul op.
    /// </summary>
    void GetVisual();

    /// <summary>
    /// Haalt path met muisinteractie op.
    /// </summary>
    /// <returns>Path.</returns>
    Path GetMouse();

    /// <summary>
    /// Haalt zichtbare path op.
    /// </summary>
    /// <returns>Path</returns>
    Path GetPath();

    /// <summary>
    /// Haalt host weergave op.
    /// </summary>
    Path GetHost();

    /// <summary>
    /// Haalt rect op.
    /// </summary>
    /// <returns>Rect.</returns>
    Rect GetBounds();

    /// <summary>
    /// Haalt XML element op.
    /// </summary>
    /// <returns>XElement.</returns>
    XElement GetXml();

    /// <summary>
    /// Haalt kort xml element op.
    /// </summary>
    /// <returns>XElement.</returns>
    XElement GetXmlShort();

    /// <summary>
    /// Haal sql op.
    /// </summary>
    /// <returns>SqlElement.</returns>
    Sql.SqlElement GetSql();

    #endregion

    #region Tools
    
    /// <summary>
    /// Voegt element toe aan host.
    /// </summary>
    void Host_Add();

    /// <summary>
    /// Haalt element uit host.
    /// </summary>
    void Host_Remove();

    /// <summary>
    /// Updates element in host.
    /// </summary>
    void Host_Update();

    /// <summary>
    /// Single click op host.
    /// </summary>
    void Host_SingleClick();

    /// <summary>
    /// Double click op host.
    /// </summary>
    void Host_DoubleClick();

    /// <summary>
    /// Voegt positie toe aan host.
    /// </summary>
    void MovePoints_Add();

    /// <summary>
    /// Verwijdert positie uit host.
    /// </summary>
    void MovePoints_Remove();

    /// <summary>
    /// Update vevt positie in host.
    /// </summary>
    void MovePoints_Update();

    /// <summary>
    /// Wist zichzelf.
    /// </summary>
    void Remove();

    #endregion
}
