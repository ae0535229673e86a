using System.ComponentModel;

namespace BELDANOR.References;

/// <summary>
/// Name is the only property; Copy may return null, so check the result before using it.
/// </summary>
public interface ITextOrientations : INotifyPropertyChanged {
    #region Properties

    /// <summary>
    /// De kleur van de inkt oid.
    /// </summary>
    string Name { get; set; }

    #endregion
    
    #region Methodes
    /// <summary>
    /// Creeert object.
    /// </summary>
    /// <returns>SqlTextOrientations.</returns>
    Sql.SqlItem10 GetSql();

    /// <summary>
    /// Maakt copy.
    /// </summary>
    /// <returns>TextOrientations.</returns>
    ITextOrientations? Copy();
    #endregion
}
