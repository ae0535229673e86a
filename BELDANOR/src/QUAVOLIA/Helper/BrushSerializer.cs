using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.QUAVOLIA.Helper
{
    /// <summary>
    /// Brush text starts with "sc:", "lg:" or "rg:" to pick the brush type; Deserialize dispatches
    /// on the same prefixes.
    /// </summary>
    public class BrushSerializer
    {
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
                // Other brush types, and null, end here because no pattern matches.
                throw new ArgumentException("Unsupported brush type");
            }
        }
        private static string SerializeSolidColorBrush(SolidColorBrush solidColorBrush)
        {
            // Color's own text form is "#AARRGGBB", which ColorConverter parses back in
            // DeserializeSolidColorBrush.
            return $"sc:{solidColorBrush.Color}";
        }
        private static string SerializeLinearGradientBrush(LinearGradientBrush linearGradientBrush)
        {
            // Invariant culture keeps '.' as the decimal mark, so a comma from another culture
            // never mixes with the ';' and ':' separators. Example: start (0, 0.5) becomes
            // "0;0.5".
            string start = linearGradientBrush.StartPoint.X.ToString(CultureInfo.InvariantCulture) + ";" + linearGradientBrush.StartPoint.Y.ToString(CultureInfo.InvariantCulture);
            string end = linearGradientBrush.EndPoint.X.ToString(CultureInfo.InvariantCulture) + ";" + linearGradientBrush.EndPoint.Y.ToString(CultureInfo.InvariantCulture);
            string gradientStops = FormatGradientStops(linearGradientBrush.GradientStops);
            // Example: "lg:0;0:1;1:#FFFF0000;0|#FF0000FF;1" for red at offset 0 and blue at offset
            // 1.
            return $"lg:{start}:{end}:{gradientStops}";
        }
        private static string SerializeRadialGradientBrush(RadialGradientBrush radialGradientBrush)
        {
            string center = radialGradientBrush.Center.X.ToString(CultureInfo.InvariantCulture) + ";" + radialGradientBrush.Center.Y.ToString(CultureInfo.InvariantCulture);
            string gradientStops = FormatGradientStops(radialGradientBrush.GradientStops);
            // Only the centre is written, so a radial brush keeps just its centre and stops across
            // a save and load.
            return $"rg:{center}:{gradientStops}";
        }
        public static Brush Deserialize(string serializedBrush)
        {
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
                // A string is only recognised by its exact lower-case prefix.
                throw new ArgumentException("Invalid serialized brush format");
            }
        }
        private static Brush DeserializeSolidColorBrush(string serializedBrush)
        {
            // Everything after "sc:" is handed to ColorConverter, so any colour text it accepts
            // loads here.
            var color = (Color)ColorConverter.ConvertFromString(serializedBrush.Substring("sc:".Length));
            return new SolidColorBrush(color);
        }
        private static Brush DeserializeLinearGradientBrush(string serializedBrush)
        {
            // Fields split on ':' are prefix, start "x;y", end "x;y" and stops, so stops are index
            // 3. Hex colours and invariant numbers hold no ':', which keeps this split
            // unambiguous.
            var tempStr = serializedBrush.Split(':');
            // Stops are separated by '|' and each stop is "colour;offset", as written by
            // FormatGradientStops.
            var gradientStopsStr = tempStr[3].Split('|');
            Point startPoint = ParsePoint(tempStr[1]);
            Point endPoint = ParsePoint(tempStr[2]);
            GradientStopCollection gradientStops = new GradientStopCollection();
            for (int i = 0; i < gradientStopsStr.Length; i++)
            {
                var temp1 = gradientStopsStr[i].Split(';');
                var color = (Color)ColorConverter.ConvertFromString(temp1[0]);
                double offset = double.Parse(temp1[1], CultureInfo.InvariantCulture);
                gradientStops.Add(new GradientStop(color, offset));
            }
            return new LinearGradientBrush(gradientStops, startPoint, endPoint);
        }
        private static Brush DeserializeRadialGradientBrush(string serializedBrush)
        {
            // Radial layout is prefix, centre and stops, so stops are index 2 here, not 3 as in
            // the linear form.
            var tempStr = serializedBrush.Split(':');
            var gradientStopsStr = tempStr[2].Split('|');
            Point center = ParsePoint(tempStr[1]);
            GradientStopCollection gradientStops = new GradientStopCollection();
            for (int i = 0; i < gradientStopsStr.Length; i++)
            {
                var temp1 = gradientStopsStr[i].Split(';');
                var color = (Color)ColorConverter.ConvertFromString(temp1[0]);
                double offset = double.Parse(temp1[1], CultureInfo.InvariantCulture);
                gradientStops.Add(new GradientStop(color, offset));
            }
            // Only Center is read back; every other radial setting takes the RadialGradientBrush
            // defaults.
            return new RadialGradientBrush(gradientStops)
            {
                Center = center
            };
        }
        /// <summary>
        /// Expects "x;y" in invariant culture, as written by the gradient serializers.
        /// </summary>
        private static Point ParsePoint(string pointString)
        {
            var tempStr = pointString.Split(';');
            return new Point(double.Parse(tempStr[0], CultureInfo.InvariantCulture), double.Parse(tempStr[1], CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Stops are joined by '|' with none after the last one; an empty collection gives an empty
        /// string.
        /// </summary>
        private static string FormatGradientStops(GradientStopCollection gradientStops)
        {
            string result = string.Empty;
            for (int i = 0; i < gradientStops.Count; i++)
            {
                GradientStop stop = gradientStops[i];
                string colorStr = ColorToHex(stop.Color);
                result += $"{colorStr};{stop.Offset.ToString(CultureInfo.InvariantCulture)}";
                if (i < gradientStops.Count - 1)
                {
                    result += "|";
                }
            }
            return result;
        }
        private static string ColorToHex(Color color)
        {
            // Two hex digits per channel in ARGB order, so alpha is kept. Example: opaque red
            // gives "#FFFF0000".
            return $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}";
        }
        /// <summary>
        /// Scales R, G and B by darken and keeps alpha. The byte cast truncates, so 201 * 0.5 =
        /// 100.5 becomes 100.
        /// </summary>
        public static Brush DarkenBrush(Brush brush, double darken)
        {
            if (brush != null)
            {
                // Only a SolidColorBrush has a single Color to scale here.
                Color color = (brush as SolidColorBrush).Color;
                return new SolidColorBrush(Color.FromArgb(color.A, (byte)(color.R * darken), (byte)(color.G * darken), (byte)(color.B * darken)));
            }
            else
            {
                throw new ArgumentException("Unsupported brush type");
            }
        }
    }

    /// <summary>
    /// Each pair maps a value to a short numeric string and back. Codes are stored in saved
    /// designs, so an existing code must never be renumbered. Values without a code fall back to
    /// the first entry.
    /// </summary>
    public class FontSerializer
    {
        //font style
        public static string StyleSerialize(FontStyle style)
        {
            if (style == FontStyles.Normal) return "0";
            if (style == FontStyles.Italic) return "1";
            if (style == FontStyles.Oblique) return "2";
            return "0";
        }
        public static FontStyle StyleDeserialize(string style)
        {
            if (style == "0") return FontStyles.Normal;
            if (style == "1") return FontStyles.Italic;
            if (style == "2") return FontStyles.Oblique;
            return FontStyles.Normal;
        }
        /// <summary>
        /// Takes the designer's own TextAlign enum, while the reverse method returns WPF's
        /// TextAlignment. The codes "0" to "2" must mean the same thing on both sides.
        /// </summary>
        public static string TextAlignmentSerialize(Enums.TextAlign style)
        {
            if (style == Enums.TextAlign.Left) return "0";
            if (style == Enums.TextAlign.Right) return "1";
            if (style == Enums.TextAlign.Center) return "2";
            return "0";
        }
        /// <summary>
        /// "3" (Justify) is read back although TextAlignmentSerialize never writes it. Unknown
        /// codes fall back to Left.
        /// </summary>
        public static TextAlignment TextAlignmentDeserialize(string style)
        {
            if (style == "0") return TextAlignment.Left;
            if (style == "1") return TextAlignment.Right;
            if (style == "2") return TextAlignment.Center;
            if (style == "3") return TextAlignment.Justify;
            return TextAlignment.Left;
        }

        //Font Weight
        public static string WeightSerialize(FontWeight style)
        {
            if (style == FontWeights.Normal) return "0";
            if (style == FontWeights.Bold) return "1";
            if (style == FontWeights.Black) return "2";
            if (style == FontWeights.DemiBold) return "3";
            if (style == FontWeights.ExtraBlack) return "4";
            if (style == FontWeights.ExtraBold) return "5";
            if (style == FontWeights.ExtraLight) return "6";
            if (style == FontWeights.Heavy) return "7";
            if (style == FontWeights.Light) return "8";
            if (style == FontWeights.Medium) return "9";
            // In WPF, Regular has the same weight as Normal, so Normal's "0" is matched first and
            // "10" is never written. Likewise, the later duplicate names below lose to the first
            // one with the same weight.
            if (style == FontWeights.Regular) return "10";
            if (style == FontWeights.SemiBold) return "11";
            if (style == FontWeights.Thin) return "12";
            if (style == FontWeights.UltraBlack) return "13";
            if (style == FontWeights.UltraBold) return "14";
            if (style == FontWeights.UltraLight) return "15";
            return "0";
        }
        public static FontWeight WeightDeserialize(string style)
        {
            if (style == "0") return FontWeights.Normal;
            if (style == "1") return FontWeights.Bold;
            if (style == "2") return FontWeights.Black;
            if (style == "3") return FontWeights.DemiBold;
            if (style == "4") return FontWeights.ExtraBlack;
            if (style == "5") return FontWeights.ExtraBold;
            if (style == "6") return FontWeights.ExtraLight;
            if (style == "7") return FontWeights.Heavy;
            if (style == "8") return FontWeights.Light;
            if (style == "9") return FontWeights.Medium;
            if (style == "10") return FontWeights.Regular;
            if (style == "11") return FontWeights.SemiBold;
            if (style == "12") return FontWeights.Thin;
            if (style == "13") return FontWeights.UltraBlack;
            if (style == "14") return FontWeights.UltraBold;
            if (style == "15") return FontWeights.UltraLight;
            return FontWeights.Normal;
        }

        //Font Stretch
        public static string StretchSerialize(FontStretch style)
        {
            if (style == FontStretches.Normal) return "0";
            if (style == FontStretches.Condensed) return "1";
            if (style == FontStretches.Expanded) return "2";
            // Medium has the same stretch as Normal, so it is written as "0".
            if (style == FontStretches.Medium) return "3";
            if (style == FontStretches.SemiCondensed) return "4";
            if (style == FontStretches.SemiExpanded) return "5";
            if (style == FontStretches.UltraCondensed) return "6";
            if (style == FontStretches.UltraExpanded) return "7";
            return "0";
        }
        public static FontStretch StretchDeserialize(string style)
        {
            if (style == "0") return FontStretches.Normal;
            if (style == "1") return FontStretches.Condensed;
            if (style == "2") return FontStretches.Expanded;
            if (style == "3") return FontStretches.Medium;
            if (style == "4") return FontStretches.SemiCondensed;
            if (style == "5") return FontStretches.SemiExpanded;
            if (style == "6") return FontStretches.UltraCondensed;
            if (style == "7") return FontStretches.UltraExpanded;
            return FontStretches.Normal;
        }
        //Alignment
        public static string HorizontalAlignmentSerialize(HorizontalAlignment input)
        {
            if (input == HorizontalAlignment.Left) return "0";
            if (input == HorizontalAlignment.Right) return "1";
            if (input == HorizontalAlignment.Center) return "2";
            if (input == HorizontalAlignment.Stretch) return "3";
            return "0";
        }
        public static HorizontalAlignment HorizontalAlignmentDeserialize(string style)
        {
            if (style == "0") return HorizontalAlignment.Left;
            if (style == "1") return HorizontalAlignment.Right;
            if (style == "2") return HorizontalAlignment.Center;
            if (style == "3") return HorizontalAlignment.Stretch;
            return HorizontalAlignment.Left;
        }
        public static string VerticalAlignmentSerialize(VerticalAlignment input)
        {
            if (input == VerticalAlignment.Top) return "0";
            if (input == VerticalAlignment.Center) return "1";
            if (input == VerticalAlignment.Bottom) return "2";
            if (input == VerticalAlignment.Stretch) return "3";
            return "0";
        }
        public static VerticalAlignment VerticalAlignmentDeserialize(string style)
        {
            if (style == "0") return VerticalAlignment.Top;
            if (style == "1") return VerticalAlignment.Center;
            if (style == "2") return VerticalAlignment.Bottom;
            if (style == "3") return VerticalAlignment.Stretch;
            return VerticalAlignment.Top;
        }
        //Decoration
        public static string DecorationSerialize(DecorationCustom input)
        {
            if (input == DecorationCustom.None) return "0";
            if (input == DecorationCustom.Baseline) return "1";
            if (input == DecorationCustom.Underline) return "2";
            if (input == DecorationCustom.OverLine) return "3";
            if (input == DecorationCustom.Strikethrough) return "4";
            return "0";
        }
        /// <summary>
        /// Uses the same codes as the DecorationCustom overload so both write into one format.
        /// </summary>
        public static string DecorationSerialize(TextDecorationCollection input)
        {
            // These checks compare against the shared TextDecorations collections, so a collection
            // built elsewhere with the same lines gives "0".
            if (input == TextDecorations.Underline) return "2";
            if (input == TextDecorations.Strikethrough) return "4";
            if (input == TextDecorations.Baseline) return "1";
            if (input == TextDecorations.OverLine) return "3";
            return "0";
        }
        public static DecorationCustom DecorationDeserialize(string style)
        {
            if (style == "0") return DecorationCustom.None;
            if (style == "1") return DecorationCustom.Baseline;
            if (style == "2") return DecorationCustom.Underline;
            if (style == "3") return DecorationCustom.OverLine;
            if (style == "4") return DecorationCustom.Strikethrough;
            return DecorationCustom.None;
        }
        //Wrapping
        public static string TextWrappingSerialize(TextWrapping input)
        {
            if (input == TextWrapping.NoWrap) return "0";
            if (input == TextWrapping.Wrap) return "1";
            if (input == TextWrapping.WrapWithOverflow) return "2";
            return "0";
        }
        public static TextWrapping TextWrappingDeserialize(string style)
        {
            if (style == "0") return TextWrapping.NoWrap;
            if (style == "1") return TextWrapping.Wrap;
            if (style == "2") return TextWrapping.WrapWithOverflow;
            return TextWrapping.NoWrap;
        }
        //TextDockPosition
        public static string TextDockSerialize(Enums.DockingPosition input)
        {
            if (input == Enums.DockingPosition.Top_Center) return "0";
            if (input == Enums.DockingPosition.Top_Left) return "1";
            if (input == Enums.DockingPosition.Top_Right) return "2";
            if (input == Enums.DockingPosition.Center_Center) return "3";
            if (input == Enums.DockingPosition.Center_Left) return "4";
            if (input == Enums.DockingPosition.Center_Right) return "5";
            if (input == Enums.DockingPosition.Bottom_Center) return "6";
            if (input == Enums.DockingPosition.Bottom_Left) return "7";
            if (input == Enums.DockingPosition.Bottom_Right) return "8";
            return "0";
        }
        public static TextOrientation TextDockDeserialize(string style)
        {
            if (style == "0") return TextOrientation.Top;
            if (style == "1") return TextOrientation.TopLeft;
            if (style == "2") return TextOrientation.TopRight;
            if (style == "3") return TextOrientation.Center;
            if (style == "4") return TextOrientation.CenterLeft;
            if (style == "5") return TextOrientation.CenterRight;
            if (style == "6") return TextOrientation.Bottom;
            if (style == "7") return TextOrientation.BottomLeft;
            if (style == "8") return TextOrientation.BottomRight;
            // An unknown code gives Center here, while an unknown input to TextDockSerialize gives
            // "0", which reads back as Top.
            return TextOrientation.Center;
        }

    }
    /// <summary>
    /// Codes are write-only here; the reader must use the same numbering, with "0" also standing
    /// for unknown values.
    /// </summary>
    public class OrientationSerializer
    {
        //DockCombOrientation
        public static string DockOrientationSerialize(Enums.DockCombOrientation orientation)
        {
            if (orientation == Enums.DockCombOrientation.Hidden) return "0";
            if (orientation == Enums.DockCombOrientation.Top) return "1";
            if (orientation == Enums.DockCombOrientation.Left) return "2";
            if (orientation == Enums.DockCombOrientation.Right) return "3";
            if (orientation == Enums.DockCombOrientation.Bottom) return "4";
            return "0";
        }
        //DockInfoOrientation
        public static string InfoOrientationSerialize(Enums.DockInfoOrientation orientation)
        {
            if (orientation == Enums.DockInfoOrientation.Auto) return "0";
            if (orientation == Enums.DockInfoOrientation.Top_Left) return "1";
            if (orientation == Enums.DockInfoOrientation.Top_Right) return "2";
            if (orientation == Enums.DockInfoOrientation.Bottom_Left) return "3";
            if (orientation == Enums.DockInfoOrientation.Bottom_Right) return "4";
            // Hidden is "5" here but "0" in DockOrientationSerialize, so the two codes must not be
            // swapped.
            if (orientation == Enums.DockInfoOrientation.Hidden) return "5";
            return "0";
        }
    }
}
