using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace BELDANOR.Helper;

public static class DxfStyleHelper
{
    // Einfache AutoCAD Color Index (ACI) Map
    private static readonly Dictionary<int, Color> ColorIndexMap = new()
    {
        { 1, Colors.Red },
        { 2, Colors.Yellow },
        { 3, Colors.Green },
        { 4, Colors.Cyan },
        { 5, Colors.Blue },
        { 6, Colors.Magenta },
        { 7, Colors.White },
        { 150, Color.FromRgb(0xFF, 0x66, 0x00) } 
    };

    /// <summary>
    /// ACI codes are turned into brushes. A blank code or a code missing from the map gives Gray,
    /// and "ByLayer" gives Black, whatever its case.
    /// </summary>
    public static SolidColorBrush GetColorBrush(string colorIndex)
    {
        // Returns gray if missing
        if (string.IsNullOrWhiteSpace(colorIndex))
            return new SolidColorBrush(Colors.Gray);

        if (colorIndex.Equals("ByLayer", StringComparison.OrdinalIgnoreCase))
            return new SolidColorBrush(Colors.Black); 

        // A text that is not a number and a number that is not in the map both end in the gray
        // fallback.
        if (int.TryParse(colorIndex, out int aci) && ColorIndexMap.TryGetValue(aci, out Color c))
        {
            return new SolidColorBrush(c);
        }

        // Fallback for unmapped ACI
        return new SolidColorBrush(Colors.Gray);
    }

    /// <summary>
    /// Converts a lineweight string (e.g. "W25") to WPF Thickness double (0.25mm)
    /// </summary>
    public static double GetLineweightThickness(string lineweightString)
    {
        if (!string.IsNullOrWhiteSpace(lineweightString) && lineweightString.StartsWith("W"))
        {
            // The text after "W" is read as hundredths of a millimetre, so "W25" gives 0.25. The
            // prefix check is case-sensitive, so "w25" gets the default.
            if (double.TryParse(lineweightString.Substring(1), out double lw))
            {
                return lw / 100.0; // 100 = 1mm
            }
        }
        return 0.25; // Default line weight
    }
}
