namespace BELDANOR.Project.Excel;

/// <summary>
/// Description of ExcelItem.
/// </summary>
public interface ExcelItem {
    #region Properties

    /// <summary>
    /// Gets / Sets Name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets / Sets Template.
    /// </summary>
    string Template { get; set; }

    /// <summary>
    /// Gets / Sets Sheet.
    /// </summary>
    string Sheet { get; set; }

    /// <summary>
    /// Gets / Sets Row.
    /// </summary>
    int Row { get; set; }

    /// <summary>
    /// Gets / Sets OPtimize.
    /// </summary>
    bool Optimize { get; set; }
    
#endregion

    #region Methodes

    /// <summary>
    /// Creates json.
    /// </summary>
    string GetJson();

#endregion
}
