/*
 * Converts WPF brushes to and from short prefixed strings, and builds darker copies of solid
 * colours. Serialize picks a writer by the brush's runtime type. Deserialize picks the matching
 * reader by the leading "sc:", "lg:" or "rg:" tag, so each writer's layout must match its
 * reader's. In gradients, ':' separates fields, ';' separates coordinates and colour/offset pairs,
 * and '|' separates stops. Numbers use the invariant culture, so the text reads back the same
 * under any locale.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using System.Windows;

namespace BELDANOR.Xml.Helper;

public class BrushSerializer
{
    public static string Serialize(Brush brush)
    {
        // The type checks run in order, and a brush of any other type, or null, reaches the throw.
        if (brush is SolidColorBrush solidColorBrush)
            return SerializeSolidColorBrush(solidColorBrush);

        else if (brush is LinearGradientBrush linearGradientBrush)
            return SerializeLinearGradientBrush(linearGradientBrush);

        else if (brush is RadialGradientBrush radialGradientBrush)
            return SerializeRadialGradientBrush(radialGradientBrush);

        else
            throw new ArgumentException("Unsupported brush type");
    }

    private static string SerializeSolidColorBrush(SolidColorBrush solidColorBrush)
    {
        // Uses Color's own text form, which ColorConverter reads back in
        // DeserializeSolidColorBrush; for example, opaque red gives "sc:#FFFF0000".
        return $"sc:{solidColorBrush.Color}";
    }

    private static string SerializeLinearGradientBrush(LinearGradientBrush linearGradientBrush)
    {
        string startPoint = $"{linearGradientBrush.StartPoint.X.ToString(CultureInfo.InvariantCulture)};{linearGradientBrush.StartPoint.Y.ToString(CultureInfo.InvariantCulture)}";
        string endPoint = $"{linearGradientBrush.EndPoint.X.ToString(CultureInfo.InvariantCulture)};{linearGradientBrush.EndPoint.Y.ToString(CultureInfo.InvariantCulture)}";
        string gradientStops = FormatGradientStops(linearGradientBrush.GradientStops);

        // Example: start (0,0), end (1,1), red at 0 and blue at 1 gives
        // "lg:0;0:1;1:#FFFF0000;0|#FF0000FF;1".
        return $"lg:{startPoint}:{endPoint}:{gradientStops}";
    }

    private static string SerializeRadialGradientBrush(RadialGradientBrush radialGradientBrush)
    {
        string center = $"{radialGradientBrush.Center.X.ToString(CultureInfo.InvariantCulture)};{radialGradientBrush.Center.Y.ToString(CultureInfo.InvariantCulture)}";
        string gradientStops = FormatGradientStops(radialGradientBrush.GradientStops);

        // Only the centre and the stops are written, for example
        // "rg:0.5;0.5:#FFFFFFFF;0|#FF000000;1".
        return $"rg:{center}:{gradientStops}";
    }


    public static Brush Deserialize(string serializedBrush)
    {
        if (serializedBrush.StartsWith("sc:"))
            return DeserializeSolidColorBrush(serializedBrush);
        else if (serializedBrush.StartsWith("lg:"))
            return DeserializeLinearGradientBrush(serializedBrush);
        else if (serializedBrush.StartsWith("rg:"))
            return DeserializeRadialGradientBrush(serializedBrush);
        else
        return Brushes.DarkGray; // Default/fallback brush
    }


    private static Brush DeserializeSolidColorBrush(string serializedBrush)
    {
        var colorString = serializedBrush.Substring("sc:".Length);
        return new SolidColorBrush((Color)ColorConverter.ConvertFromString(colorString));
    }

    private static Brush DeserializeLinearGradientBrush(string serializedBrush)
    {
        // Splitting on ':' yields [tag, start, end, stops]. For the linear example, parts[3] is
        // "#FFFF0000;0|#FF0000FF;1", which splits into two stops.
        var parts = serializedBrush.Split(':');
        var gradientStopsParts = parts[3].Split('|');

        var startPoint = ParsePoint(parts[1]);
        var endPoint = ParsePoint(parts[2]);
        var gradientStops = new GradientStopCollection();

        foreach (var gradientStopPart in gradientStopsParts)
        {
            var colorOffset = gradientStopPart.Split(';');
            var color = (Color)ColorConverter.ConvertFromString(colorOffset[0]);
            var offset = double.Parse(colorOffset[1], CultureInfo.InvariantCulture);
            gradientStops.Add(new GradientStop(color, offset));
        }

        var linearGradientBrush = new LinearGradientBrush(gradientStops, startPoint, endPoint);

        return linearGradientBrush;
    }

    private static Brush DeserializeRadialGradientBrush(string serializedBrush)
    {
        // Splitting yields [tag, center, stops], so the stops sit at index 2 rather than 3.
        var parts = serializedBrush.Split(':');
        var gradientStopsParts = parts[2].Split('|');

        var center = ParsePoint(parts[1]);
        var gradientStops = new GradientStopCollection();

        foreach (var gradientStopPart in gradientStopsParts)
        {
            var colorOffset = gradientStopPart.Split(';');
            var color = (Color)ColorConverter.ConvertFromString(colorOffset[0]);
            var offset = double.Parse(colorOffset[1], CultureInfo.InvariantCulture);
            gradientStops.Add(new GradientStop(color, offset));
        }

        var radialGradientBrush = new RadialGradientBrush(gradientStops)
        {
            Center = center
        };

        return radialGradientBrush;
    }


    /// <summary>
    /// Reads the "x;y" form the writers produce, so "0.5;1" becomes (0.5, 1); input with fewer than
    /// two parts throws IndexOutOfRangeException.
    /// </summary>
    private static Point ParsePoint(string pointString)
    {
        var coordinates = pointString.Split(';');
        return new Point(double.Parse(coordinates[0], CultureInfo.InvariantCulture), double.Parse(coordinates[1], CultureInfo.InvariantCulture));
    }


    private static string FormatGradientStops(GradientStopCollection gradientStops)
    {
        var formattedStops = string.Empty;
        for (int i = 0; i < gradientStops.Count; i++)
        {
            var stop = gradientStops[i];
            var color = ColorToHex(stop.Color);
            // The '|' goes only between entries, so a single stop gets no separator and an empty
            // collection yields an empty string.
            formattedStops += $"{color};{stop.Offset.ToString(CultureInfo.InvariantCulture)}";
            if (i < gradientStops.Count - 1)
            {
                formattedStops += "|";
            }
        }

        return formattedStops;
    }

    private static string ColorToHex(Color color)
    {
        // Each channel becomes two uppercase hex digits in A, R, G, B order, so A=255, R=16, G=32,
        // B=48 gives "#FF102030".
        return $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}";
    }


    /// <summary>
    /// Multiplies R, G and B by darken, truncates each to a byte and keeps alpha; for example,
    /// R=200 with darken 0.5 gives 100. Only SolidColorBrush input is handled.
    /// </summary>
    public static Brush DarkenBrush(Brush brush, double darken)
    {
        if (brush is null)
            throw new ArgumentException("Unsupported brush type");

        Color color = (brush as SolidColorBrush).Color;
        Color shadowColor = Color.FromArgb(color.A, (byte)(color.R * darken), (byte)(color.G * darken), (byte)(color.B * darken));
        return new SolidColorBrush(shadowColor);
    }
}
