/*
 * Describes a mount's label, size, fill brush, geometry and style, filled from a JSON object with
 * the short keys "Mn", "Mh", "Mw", "Mc", "Mg" and "Ms". Missing text keys become null. Missing or
 * non-numeric sizes become 0.
 */
using System.Windows.Media;
using BELDANOR.Enums;
using BELDANOR.Helper;
using MountStyle = BELDANOR.Enums.MountStyle;

namespace BELDANOR.References;

public class RefLoopMount
{
    public string MountDescription { get; set; } = "";
    public double MountHeight { get; set; } = 0;
    public double MountWidth { get; set; } = 0;
    public Brush MountColor { get; set; } = Brushes.Transparent;
    public string MountGeometry { get; set; } = "";
    public MountStyle MountStyle { get; set; } = MountStyle.Rectangle;

    public void SetJson(Newtonsoft.Json.Linq.JObject json)
    {
        MountDescription = json["Mn"]?.ToString();
        // double.TryParse uses the current culture, so "12.5" reads as 12.5 only where the period
        // is the decimal separator; otherwise it gives another value or 0.
        MountHeight = double.TryParse(json["Mh"]?.ToString(), out double h) ? h : 0;
        MountWidth = double.TryParse(json["Mw"]?.ToString(), out double w) ? w : 0;
        // The brush text, possibly null, is handed straight to BrushSerializer.
        MountColor = BrushSerializer.Deserialize(json["Mc"]?.ToString());
        MountGeometry = json["Mg"]?.ToString();
        MountStyle = LoopHelper.DeserializeMountStyle(json["Ms"]?.ToString());
    }
}
