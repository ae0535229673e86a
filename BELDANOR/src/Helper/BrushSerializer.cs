using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Text format: "sc:&lt;color&gt;", "lg:x;y:x;y:&lt;stops&gt;", "rg:x;y:&lt;stops&gt;", stops
    /// as "#AARRGGBB;offset" joined by "|". Numbers use invariant culture so ";" and ":" stay
    /// unambiguous.
    /// </summary>
    public class BrushSerializer
    {
        // Serialisiert eine Brush zu einer String-Darstellung
        public static string Serialize(Brush brush)
        {
            if (brush is SolidColorBrush solidColorBrush)
            {
                return SerializeSolidColorBrush(solidColorBrush);
            }
            else if (brush is LinearGradientBrush linearGradientBrush)
            {
                return SerializeLinearGradientBrush(linearGradientBrush);
            }
            else if (brush is RadialGradientBrush radialGradientBrush)
            {
                return SerializeRadialGradientBrush(radialGradientBrush);
            }
            else
            {
                // Other brush types, including null, cannot be stored.
                throw new ArgumentException("Unsupported brush type");
            }
        }

        // Serialisiert eine SolidColorBrush
        private static string SerializeSolidColorBrush(SolidColorBrush solidColorBrush)
        {
            return $"sc:{solidColorBrush.Color.ToString()}";
        }

        // Serialisiert eine LinearGradientBrush
        private static string SerializeLinearGradientBrush(LinearGradientBrush linearGradientBrush)
        {
            string startPoint = linearGradientBrush.StartPoint.X.ToString(CultureInfo.InvariantCulture) + ";" + linearGradientBrush.StartPoint.Y.ToString(CultureInfo.InvariantCulture);
            string endPoint = linearGradientBrush.EndPoint.X.ToString(CultureInfo.InvariantCulture) + ";" + linearGradientBrush.EndPoint.Y.ToString(CultureInfo.InvariantCulture);
            string gradientStops = FormatGradientStops(linearGradientBrush.GradientStops);

            return $"lg:{startPoint}:{endPoint}:{gradientStops}";
        }

        // Serialisiert eine RadialGradientBrush
        private static string SerializeRadialGradientBrush(RadialGradientBrush radialGradientBrush)
        {
            string center = radialGradientBrush.Center.X.ToString(CultureInfo.InvariantCulture) + ";" + radialGradientBrush.Center.Y.ToString(CultureInfo.InvariantCulture);
            string gradientStops = FormatGradientStops(radialGradientBrush.GradientStops);

            // Only the center is written; radius, origin and other radial settings are not kept.
            return $"rg:" + center + ":" + gradientStops;
        }

        // Deserialisiert eine Brush aus einer String-Darstellung
        public static Brush Deserialize(string serializedBrush)
        {
            // A null input throws here; unknown prefixes fall back to dark gray instead of
            // failing.
            if (serializedBrush.StartsWith("sc:"))
            {
                return DeserializeSolidColorBrush(serializedBrush);
            }
            else if (serializedBrush.StartsWith("lg:"))
            {
                return DeserializeLinearGradientBrush(serializedBrush);
            }
            else if (serializedBrush.StartsWith("rg:"))
            {
                return DeserializeRadialGradientBrush(serializedBrush);
            }
            else
            {
                // Behandle unbekannte Typen oder gib einen Standardwert zurück
                return Brushes.DarkGray;
            }
        }

        // Deserialisiert eine SolidColorBrush
        private static Brush DeserializeSolidColorBrush(string serializedBrush)
        {
            string colorData = serializedBrush.Substring("sc:".Length);
            Color color = (Color)ColorConverter.ConvertFromString(colorData);
            return new SolidColorBrush(color);
        }

        // Deserialisiert eine LinearGradientBrush
        private static Brush DeserializeLinearGradientBrush(string serializedBrush)
        {
            // Splitting on ":" relies on hex colors and invariant numbers containing no colon.
            // Indexes 1, 2 and 3 are start, end and stops.
            string[] parts = serializedBrush.Split(':');
            string[] gradientPoints = parts[3].Split('|');

            // Parse Start- und Endpunkte
            Point startPoint = ParsePoint(parts[1]);
            Point endPoint = ParsePoint(parts[2]);

            // Parse GradientStops
            GradientStopCollection gradientStops = new GradientStopCollection();
            // An empty stop string splits into one empty entry, so parsing it throws; a serialized
            // brush with no stops does not round-trip.
            for (int i = 0; i < gradientPoints.Length; i++)
            {
                var colorAndOffset = gradientPoints[i].Split(';');
                Color color = (Color)ColorConverter.ConvertFromString(colorAndOffset[0]);
                double offset = double.Parse(colorAndOffset[1], CultureInfo.InvariantCulture); // Use double for offset
                gradientStops.Add(new GradientStop(color, offset));
            }

            return new LinearGradientBrush(gradientStops, startPoint, endPoint);
        }

        // Deserialisiert eine RadialGradientBrush
        private static Brush DeserializeRadialGradientBrush(string serializedBrush)
        {
            string[] parts = serializedBrush.Split(':');
            string[] gradientPoints = parts[2].Split('|');

            // Parse Center
            Point center = ParsePoint(parts[1]);

            // Parse GradientStops
            GradientStopCollection gradientStops = new GradientStopCollection();
            for (int i = 0; i < gradientPoints.Length; i++)
            {
                var colorAndOffset = gradientPoints[i].Split(';');
                Color color = (Color)ColorConverter.ConvertFromString(colorAndOffset[0]);
                double offset = double.Parse(colorAndOffset[1], CultureInfo.InvariantCulture); // Use double for offset
                gradientStops.Add(new GradientStop(color, offset));
            }

            return new RadialGradientBrush(gradientStops) { Center = center };
        }

        // Hilfsfunktion, um ein Point-Objekt aus einer String-Darstellung zu erstellen
        private static Point ParsePoint(string pointString)
        {
            string[] coords = pointString.Split(';');
            return new Point(
                double.Parse(coords[0], CultureInfo.InvariantCulture),
                double.Parse(coords[1], CultureInfo.InvariantCulture)
            );
        }

        // Hilfsfunktion zum Formatieren der GradientStops in eine String-Darstellung
        private static string FormatGradientStops(GradientStopCollection gradientStops)
        {
            string result = string.Empty;
            for (int i = 0; i < gradientStops.Count; i++)
            {
                GradientStop stop = gradientStops[i];
                string colorHex = ColorToHex(stop.Color);
                result += $"{colorHex};{stop.Offset.ToString(CultureInfo.InvariantCulture)}";
                if (i < gradientStops.Count - 1)
                {
                    result += "|";
                }
            }
            return result;
        }

        // Hilfsfunktion, um eine Color in einen Hex-String zu konvertieren
        private static string ColorToHex(Color color)
        {
            // Writing alpha first matches the #AARRGGBB form that ColorConverter reads back.
            return $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        
        /// <summary>
        /// Only works for SolidColorBrush; another non-null brush makes the cast yield null and
        /// reading Color throws. Factor is not range-checked, so values above 1 can exceed 255
        /// before the byte cast.
        /// </summary>
        public static Brush DarkenBrush(Brush brush, double darken)
        {
            if (brush is not null)
            {
                Color color = (brush as SolidColorBrush).Color; 
                return new SolidColorBrush(Color.FromArgb(color.A, (byte)(color.R * darken), (byte)(color.G * darken), (byte)(color.B * darken)));
            }
            else
            {
                throw new ArgumentException("Unsupported brush type");
            }
        }
    }
}
