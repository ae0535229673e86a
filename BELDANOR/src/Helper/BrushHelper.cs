using System;
using System.Windows.Media;

namespace BELDANOR.Helper
{
    public static class BrushHelper
    {
        /// <summary>
        /// Scales each RGB channel toward black; alpha is kept. Example: R=200 with factor 0.25
        /// gives 50. Non-solid brushes come back unchanged.
        /// </summary>
        public static Brush DarkenBrush(Brush inputBrush, double factor)
        {
            if (factor < 0.0 || factor > 1.0)
                throw new ArgumentOutOfRangeException("factor", "Factor must be between 0.0 and 1.0");
            if (inputBrush is SolidColorBrush solidColorBrush)
            {
                Color color = solidColorBrush.Color;
                return new SolidColorBrush(Color.FromArgb(color.A, (byte)(color.R * factor), (byte)(color.G * factor), (byte)(color.B * factor)));
            }
            return inputBrush;
        }
        public static Brush BrightenBrush(Brush inputBrush, double factor)
        {
            if (factor < 0.0 || factor > 1.0)
                throw new ArgumentOutOfRangeException("factor", "Factor must be between 0.0 and 1.0");
            if (inputBrush is SolidColorBrush solidColorBrush)
            {
                Color originalColor = solidColorBrush.Color;
                // Moves each channel toward 255 by the factor: R=100, factor 0.5 gives
                // 100+155*0.5=177.5, cast truncates to 177.
                byte r = (byte)(originalColor.R + (255 - originalColor.R) * factor);
                byte g = (byte)(originalColor.G + (255 - originalColor.G) * factor);
                byte b = (byte)(originalColor.B + (255 - originalColor.B) * factor);

                return new SolidColorBrush(Color.FromArgb(originalColor.A, r, g, b));
            }
            return inputBrush;
        }
    }
}
