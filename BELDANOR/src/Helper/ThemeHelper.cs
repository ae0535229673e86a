using System;
using BELDANOR.Enums;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Maps ThemeStyle values to style names and to the numeric text codes kept in settings; every
    /// theme here must appear in all three switches.
    /// </summary>
    public class ThemeHelper
    {
        /// <summary>
        /// Returns the style name used to apply the theme; unlike Serialize, a value with no case
        /// throws ArgumentException instead of falling back.
        /// </summary>
        public static string Get(ThemeStyle style)
        {
            switch(style)
            {
                case ThemeStyle.Office2019Black:
                    return "Office2019Black";
                case ThemeStyle.Office2019White:
                    return "Office2019White";
                case ThemeStyle.Office2019DarkGray:
                    return "Office2019DarkGray";
                case ThemeStyle.Windows11Light:
                    return "Windows11Light";
                case ThemeStyle.Windows11Dark:
                    return "Windows11Dark";
                case ThemeStyle.FluentLight:
                    return "FluentLight";
                case ThemeStyle.FluentDark:
                    return "FluentDark";
                case ThemeStyle.Material3Light:
                    return "Material3Light";
                case ThemeStyle.Material3Dark:
                    return "Material3Dark";
                case ThemeStyle.MaterialLight:
                    return "MaterialLight";
                case ThemeStyle.MaterialDark:
                    return "MaterialDark";
                case ThemeStyle.MaterialLightBlue:
                    return "MaterialLightBlue";
                default:
                    throw new ArgumentException("Unsupported theme");
            }
        }

        /// <summary>
        /// Codes run "0" to "11" in case order; Deserialize must read each code back to the same
        /// theme, so codes already stored must never be renumbered.
        /// </summary>
        public static string Serialize(ThemeStyle style)
        {
            switch(style)
            {
                case ThemeStyle.Office2019Black:
                    return "0";
                case ThemeStyle.Office2019White:
                    return "1";
                case ThemeStyle.Office2019DarkGray:
                    return "2";
                case ThemeStyle.Windows11Light:
                    return "3";
                case ThemeStyle.Windows11Dark:
                    return "4";
                case ThemeStyle.FluentLight:
                    return "5";
                case ThemeStyle.FluentDark:
                    return "6";
                case ThemeStyle.Material3Light:
                    return "7";
                case ThemeStyle.Material3Dark:
                    return "8";
                case ThemeStyle.MaterialLight:
                    return "9";
                case ThemeStyle.MaterialDark:
                    return "10";
                case ThemeStyle.MaterialLightBlue:
                    return "11";
                // Any theme without a case is stored as "0" and so reloads as Office2019Black.
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "01", " 1" or null all fall to the default.
        /// </summary>
        public static ThemeStyle Deserialize(string style)
        {
            switch(style)
            {
                case "0":
                    return ThemeStyle.Office2019Black;
                case "1":
                    return ThemeStyle.Office2019White;
                case "2":
                    return ThemeStyle.Office2019DarkGray;
                case "3":
                    return ThemeStyle.Windows11Light;
                case "4":
                    return ThemeStyle.Windows11Dark;
                case "5":
                    return ThemeStyle.FluentLight;
                case "6":
                    return ThemeStyle.FluentDark;
                case "7":
                    return ThemeStyle.Material3Light;
                case "8":
                    return ThemeStyle.Material3Dark;
                case "9":
                    return ThemeStyle.MaterialLight;
                case "10":
                    return ThemeStyle.MaterialDark;
                case "11":
                    return ThemeStyle.MaterialLightBlue;
                // Unknown or missing codes load as Office2019Black, the same theme that code "0"
                // gives.
                default:
                    return ThemeStyle.Office2019Black;
            }
        }
    }
}
