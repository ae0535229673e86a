namespace BELDANOR.Project.Items.Evaluations;

/// <summary>
/// Description of EvaluationItem.
/// </summary>
public interface EvaluationItem {
    #region Properties

    /// <summary>
    /// Gets / Sets Name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets / Sets Sheet.
    /// </summary>
    string Sheet { get; set; }

    /// <summary>
    /// Gets / Sets Row.
    /// </summary>
    int Rows { get; set; }

#endregion

    #region Methodes

    /// <summary>
    /// Creates json.
    /// </summary>
    string GetJson();

#endregion
}
