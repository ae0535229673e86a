namespace BELDANOR.Drawing.Elements;

/// <summary>
/// Linestyles.
/// </summary>
public enum xLineStyle {
    /// <summary>
    /// Direct joins at the nearest point; Curve also uses two points on either side of it.
    /// </summary>
    Direct, // Direct:  dichtsbijzijnde punt.
    Curve     // Curve:   2 punten voor en achter het dichtsbijzjndt punt.
}
