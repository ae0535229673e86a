using BELDANOR.Enums;

namespace BELDANOR.Helper;

/// <summary>
/// These codes are stored as text and must match in both directions. Unknown values fall back to
/// None or Right, which are code "0".
/// </summary>
public static class EdgeSerializer
{
    /// <summary>
    /// Do not renumber the codes. Saved diagrams load by these digits, and the text-align codes do
    /// not follow the enum order.
    /// </summary>
    public static string StyleSerialize(EdgeStyle type)
    {
        if (type == EdgeStyle.None) { return "0"; }
        if (type == EdgeStyle.Point) { return "1"; }
        if (type == EdgeStyle.Ellipse) { return "2"; }
        if (type == EdgeStyle.Diamond) { return "3"; }
        if (type == EdgeStyle.Arrow_Right) { return "4"; }
        if (type == EdgeStyle.Arrow_Left) { return "5"; }
        if (type == EdgeStyle.Arrow_Top) { return "6"; }
        if (type == EdgeStyle.Arrow_Bottom) { return "7"; }
        if (type == EdgeStyle.Angle) { return "8"; }
        if (type == EdgeStyle.Curve) { return "9"; }

        return "0";
    }
    public static EdgeStyle StyleDeserialize(string type)
    {
        if (type == "0") { return EdgeStyle.None; }
        if (type == "1") { return EdgeStyle.Point; }
        if (type == "2") { return EdgeStyle.Ellipse; }
        if (type == "3") { return EdgeStyle.Diamond; }
        if (type == "4") { return EdgeStyle.Arrow_Right; }
        if (type == "5") { return EdgeStyle.Arrow_Left; }
        if (type == "6") { return EdgeStyle.Arrow_Top; }
        if (type == "7") { return EdgeStyle.Arrow_Bottom; }
        if (type == "8") { return EdgeStyle.Angle; }
        if (type == "9") { return EdgeStyle.Curve; }
        return EdgeStyle.None;
    }

    /// <summary>
    /// Code "0" means Right, both on saving and as the fallback for unknown values.
    /// </summary>
    public static string TextAlignSerialize(EdgeTextAlign align) 
    {
        if (align == EdgeTextAlign.Right) { return "0"; }
        if (align == EdgeTextAlign.Left) { return "1"; }
        if (align == EdgeTextAlign.Bottom) { return "2"; }
        if (align == EdgeTextAlign.Top) { return "3"; }

        return "0";
    }
    public static EdgeTextAlign TextAlignDeserialize(string align) 
    {
        if (align == "0") { return EdgeTextAlign.Right; }
        if (align == "1") { return EdgeTextAlign.Left; }
        if (align == "2") { return EdgeTextAlign.Bottom; }
        if (align == "3") { return EdgeTextAlign.Top; }
        return EdgeTextAlign.Right;
    }
}
