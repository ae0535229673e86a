using BELDANOR.Enums;
using System.Windows;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Gives the WPF decoration for a stored DecorationCustom; None gives null (no decoration),
    /// as StringToTextDecorationConverter does for the names.
    /// </summary>
    public static class TextDecorationConverter
    {
        public static TextDecorationCollection Convert(DecorationCustom decoration)
        {
            switch (decoration)
            {
                case DecorationCustom.Baseline:
                    return TextDecorations.Baseline;
                case DecorationCustom.Underline:
                    return TextDecorations.Underline;
                case DecorationCustom.OverLine:
                    return TextDecorations.OverLine;
                case DecorationCustom.Strikethrough:
                    return TextDecorations.Strikethrough;
            }
            return null;
        }
    }
}
