using BELDANOR.Enums;

namespace BELDANOR.Helper;

/// <summary>
/// Hilfsklasse um DescSort Enums in Strings zu übersetzen
/// </summary>
public static class DescriptionHelper
{
    /// <summary>
    /// DescSort Enum in String umwandeln
    /// </summary>
    /// <param name="type"> Input ist ein DescSort Enum</param>
    public static string SortSerialize(DescSort type)
    {
        // Any unmapped value is saved as Text ("0").
        if (type == DescSort.Text) { return "0"; }
        if (type == DescSort.Section) { return "1"; }
        return "0";
    }

    /// <summary>
    /// String in DescSort Enum umwandeln
    /// </summary>
    /// <param name="type"> Input ist ein DescSort als String </param>
    public static DescSort SortDeserialize(string type)
    {
        if (type == "0") { return DescSort.Text; }
        if (type == "1") { return DescSort.Section; }
        // An unknown or null code loads as Section, while an unmapped value is saved as Text, so
        // the two directions do not fall back the same way.
        return DescSort.Section;
    }
}
