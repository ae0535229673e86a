/*
 * Converts WPF text-formatting values, plus the project's decoration and orientation values, into
 * short numeric string codes and back. Each Serialize method is paired with a Deserialize method
 * that reads the same code table; all of them are static and share no state. The codes are
 * assigned per method and do not follow the underlying enum numbers, so changing one side of a
 * pair without the other breaks the round trip. An unmatched value or code falls back to a default
 * instead of throwing, and the font family fallback catches constructor exceptions.
 */
using BELDANOR.Enums;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Helper
{
    public class FontSerializer
    {
        /// <summary>
        /// The fallback to Arial runs only when the FontFamily constructor throws, for example on a
        /// null name. Any name the constructor accepts is returned as given, whether or not a
        /// matching font is installed.
        /// </summary>
        public static FontFamily FontFamilyDeserialize(string style)
        {
            try
            {
                return new FontFamily(style);
            }
            catch
            {
                return new FontFamily("Arial");
            }
        }
        /// <summary>
        /// FontStyle is a struct whose named values are static properties, not constants, so they
        /// cannot be switch patterns and are compared with == instead. Any style other than the
        /// three named ones becomes "0" and reads back as Normal.
        /// </summary>
        public static string StyleSerialize(FontStyle style)
        {
            if (style == FontStyles.Normal)
                return "0";
            else if (style == FontStyles.Italic)
                return "1";
            else if (style == FontStyles.Oblique)
                return "2";
            else
                return "0";
        }
        public static FontStyle StyleDeserialize(string style)
        {
            return style switch
            {
                "0" => FontStyles.Normal,
                "1" => FontStyles.Italic,
                "2" => FontStyles.Oblique,
                _ => FontStyles.Normal
            };
        }

        /// <summary>
        /// All four TextAlignment members have a code here, so the final else only catches values
        /// outside the enum, which become "0" (Left).
        /// </summary>
        public static string TextAlignmentSerialize(TextAlignment style)
        {
            if (style == TextAlignment.Left)
                return "0";
            else if (style == TextAlignment.Right)
                return "1";
            else if (style == TextAlignment.Center)
                return "2";
            else if (style == TextAlignment.Justify)
                return "3";
            else
                return "0";
        }
        public static TextAlignment TextAlignmentDeserialize(string style)
        {
            return style switch
            {
                "0" => TextAlignment.Left,
                "1" => TextAlignment.Right,
                "2" => TextAlignment.Center,
                "3" => TextAlignment.Justify,
                _ => TextAlignment.Left
            };
        }

        /// <summary>
        /// FontWeight equality compares the numeric weight, and several named weights share a
        /// number, so the first matching branch wins. Regular equals Normal (400) and gives "0";
        /// Heavy equals Black (900) and gives "2"; SemiBold equals DemiBold (600) and gives "3";
        /// UltraBlack gives "4", UltraBold gives "5" and UltraLight gives "6" through their Extra
        /// twins. As a result the codes "7", "10", "11", "13", "14" and "15" are never written, and
        /// a weight that matches no branch, such as 350, becomes "0".
        /// </summary>
        public static string WeightSerialize(FontWeight style)
        {
            if (style == FontWeights.Normal)
                return "0";
            else if (style == FontWeights.Bold)
                return "1";
            else if (style == FontWeights.Black)
                return "2";
            else if (style == FontWeights.DemiBold)
                return "3";
            else if (style == FontWeights.ExtraBlack)
                return "4";
            else if (style == FontWeights.ExtraBold)
                return "5";
            else if (style == FontWeights.ExtraLight)
                return "6";
            else if (style == FontWeights.Heavy)
                return "7";
            else if (style == FontWeights.Light)
                return "8";
            else if (style == FontWeights.Medium)
                return "9";
            else if (style == FontWeights.Regular)
                return "10";
            else if (style == FontWeights.SemiBold)
                return "11";
            else if (style == FontWeights.Thin)
                return "12";
            else if (style == FontWeights.UltraBlack)
                return "13";
            else if (style == FontWeights.UltraBold)
                return "14";
            else if (style == FontWeights.UltraLight)
                return "15";
            else
                return "0";
        }
        /// <summary>
        /// Every code from "0" to "15" is accepted. Because of the shared weights, "10" and "0"
        /// both produce weight 400, and "7" and "2" both produce 900.
        /// </summary>
        public static FontWeight WeightDeserialize(string style)
        {
            return style switch
            {
                "0" => FontWeights.Normal,
                "1" => FontWeights.Bold,
                "2" => FontWeights.Black,
                "3" => FontWeights.DemiBold,
                "4" => FontWeights.ExtraBlack,
                "5" => FontWeights.ExtraBold,
                "6" => FontWeights.ExtraLight,
                "7" => FontWeights.Heavy,
                "8" => FontWeights.Light,
                "9" => FontWeights.Medium,
                "10" => FontWeights.Regular,
                "11" => FontWeights.SemiBold,
                "12" => FontWeights.Thin,
                "13" => FontWeights.UltraBlack,
                "14" => FontWeights.UltraBold,
                "15" => FontWeights.UltraLight,
                _ => FontWeights.Normal
            };
        }

        /// <summary>
        /// Medium has the same stretch value as Normal, so it serializes as "0" and "3" is never
        /// written. ExtraCondensed and ExtraExpanded have no branch, so they also become "0" and
        /// read back as Normal.
        /// </summary>
        public static string StretchSerialize(FontStretch style)
        {
            if (style == FontStretches.Normal)
                return "0";
            else if (style == FontStretches.Condensed)
                return "1";
            else if (style == FontStretches.Expanded)
                return "2";
            else if (style == FontStretches.Medium)
                return "3";
            else if (style == FontStretches.SemiCondensed)
                return "4";
            else if (style == FontStretches.SemiExpanded)
                return "5";
            else if (style == FontStretches.UltraCondensed)
                return "6";
            else if (style == FontStretches.UltraExpanded)
                return "7";
            else
                return "0";
        }
        public static FontStretch StretchDeserialize(string style)
        {
            return style switch
            {
                "0" => FontStretches.Normal,
                "1" => FontStretches.Condensed,
                "2" => FontStretches.Expanded,
                "3" => FontStretches.Medium,
                "4" => FontStretches.SemiCondensed,
                "5" => FontStretches.SemiExpanded,
                "6" => FontStretches.UltraCondensed,
                "7" => FontStretches.UltraExpanded,
                _ => FontStretches.Normal
            };
        }

        /// <summary>
        /// The codes differ from the enum's own numbering, where Center is 1 and Right is 2, so
        /// reading a code as the enum number would swap Right and Center.
        /// </summary>
        public static string HorizontalAlignmentSerialize(HorizontalAlignment input)
        {
            if (input == HorizontalAlignment.Left)
                return "0";
            else if (input == HorizontalAlignment.Right)
                return "1";
            else if (input == HorizontalAlignment.Center)
                return "2";
            else if (input == HorizontalAlignment.Stretch)
                return "3";
            else
                return "0";
        }
        public static HorizontalAlignment HorizontalAlignmentDeserialize(string style)
        {
            return style switch
            {
                "0" => HorizontalAlignment.Left,
                "1" => HorizontalAlignment.Right,
                "2" => HorizontalAlignment.Center,
                "3" => HorizontalAlignment.Stretch,
                _ => HorizontalAlignment.Left
            };
        }

        /// <summary>
        /// Here the codes follow the enum's declared order: Top, Center, Bottom, Stretch.
        /// </summary>
        public static string VerticalAlignmentSerialize(VerticalAlignment input)
        {
            if (input == VerticalAlignment.Top)
                return "0";
            else if (input == VerticalAlignment.Center)
                return "1";
            else if (input == VerticalAlignment.Bottom)
                return "2";
            else if (input == VerticalAlignment.Stretch)
                return "3";
            else
                return "0";
        }
        public static VerticalAlignment VerticalAlignmentDeserialize(string style)
        {
            return style switch
            {
                "0" => VerticalAlignment.Top,
                "1" => VerticalAlignment.Center,
                "2" => VerticalAlignment.Bottom,
                "3" => VerticalAlignment.Stretch,
                _ => VerticalAlignment.Top
            };
        }
        /// <summary>
        /// DecorationCustom values other than the five listed become "0" and read back as None.
        /// </summary>
        public static string DecorationSerialize(DecorationCustom input)
        {
            if (input == DecorationCustom.None)
                return "0";
            else if (input == DecorationCustom.Baseline)
                return "1";
            else if (input == DecorationCustom.Underline)
                return "2";
            else if (input == DecorationCustom.OverLine)
                return "3";
            else if (input == DecorationCustom.Strikethrough)
                return "4";
            else
                return "0";
        }
        public static DecorationCustom DecorationDeserialize(string style)
        {
            return style switch
            {
                "0" => DecorationCustom.None,
                "1" => DecorationCustom.Baseline,
                "2" => DecorationCustom.Underline,
                "3" => DecorationCustom.OverLine,
                "4" => DecorationCustom.Strikethrough,
                _ => DecorationCustom.None
            };
        }

        /// <summary>
        /// The codes do not match the enum numbering, which starts with WrapWithOverflow, so only
        /// this method and TextWrappingDeserialize can interpret them.
        /// </summary>
        public static string TextWrappingSerialize(TextWrapping input)
        {
            if (input == TextWrapping.NoWrap)
                return "0";
            else if (input == TextWrapping.Wrap)
                return "1";
            else if (input == TextWrapping.WrapWithOverflow)
                return "2";
            else
                return "0";
        }
        public static TextWrapping TextWrappingDeserialize(string style)
        {
            return style switch
            {
                "0" => TextWrapping.NoWrap,
                "1" => TextWrapping.Wrap,
                "2" => TextWrapping.WrapWithOverflow,
                _ => TextWrapping.NoWrap
            };
        }
        /// <summary>
        /// The nine positions are coded row by row, top to bottom, and each row runs middle, left,
        /// right. An unmatched orientation is written as "0", which reads back as Top.
        /// </summary>
        public static string TextDockSerialize(TextOrientation input)
        {
            if (input == TextOrientation.Top)
                return "0";
            else if (input == TextOrientation.TopLeft)
                return "1";
            else if (input == TextOrientation.TopRight)
                return "2";
            else if (input == TextOrientation.Center)
                return "3";
            else if (input == TextOrientation.CenterLeft)
                return "4";
            else if (input == TextOrientation.CenterRight)
                return "5";
            else if (input == TextOrientation.Bottom)
                return "6";
            else if (input == TextOrientation.BottomLeft)
                return "7";
            else if (input == TextOrientation.BottomRight)
                return "8";
            else
                return "0";
        }
        /// <summary>
        /// An unknown code falls back to Center, not Top as on the serializing side. So an empty or
        /// unexpected string gives Center, while an unmatched orientation that is written and read
        /// back returns as Top.
        /// </summary>
        public static TextOrientation TextDockDeserialize(string style)
        {
            return style switch
            {
                "0" => TextOrientation.Top,
                "1" => TextOrientation.TopLeft,
                "2" => TextOrientation.TopRight,
                "3" => TextOrientation.Center,
                "4" => TextOrientation.CenterLeft,
                "5" => TextOrientation.CenterRight,
                "6" => TextOrientation.Bottom,
                "7" => TextOrientation.BottomLeft,
                "8" => TextOrientation.BottomRight,
                _ => TextOrientation.Center
            };
        }
    }
}
