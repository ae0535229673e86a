/*
 * Converts WPF brushes to and from "R,G,B,A" text and scales a brush's colour darker. Serialize
 * and Deserialize reverse each other for solid brushes, and any other brush type is written as
 * opaque black.
 */
using System;
using System.Linq;
using System.Windows.Media;


namespace BELDANOR.Xml.Helper
{
    public class BrushSerializer
    {
        public static string Serialize(Brush brush)
        {
            SolidColorBrush solidBrush;
            // Gradient, image and other non-solid brushes have no single colour, so they are
            // written as black, "0,0,0,255".
            if (brush is not SolidColorBrush)
            {
                solidBrush = new SolidColorBrush(Colors.Black);
            }
            else
            {
                solidBrush = (SolidColorBrush)brush;
            }

            return $"{solidBrush.Color.R},{solidBrush.Color.G},{solidBrush.Color.B},{solidBrush.Color.A}";
        }

        public static Brush Deserialize(string serializedBrush)
        {
            var split = serializedBrush.Split(',').Select(byte.Parse).ToArray();
            // The text order is R,G,B,A but FromArgb takes alpha first, so "10,20,30,255" gives
            // opaque R10 G20 B30. Each part must parse as a byte from 0 to 255.
            return new SolidColorBrush(Color.FromArgb(split[3], split[0], split[1], split[2]));
        }
        
        public static Brush DarkenBrush(Brush brush, double darken)
        {
            if (brush is SolidColorBrush solidBrush)
            {
                var color = solidBrush.Color;
                // Alpha is kept. The cast truncates, so a factor of 0.5 turns R 201 into 100.
                color.R = (byte)(color.R * darken);
                color.G = (byte)(color.G * darken);
                color.B = (byte)(color.B * darken);
                return new SolidColorBrush(color);
            }
            else
            {
                // A non-solid brush is returned as the same instance, not darkened.
                return brush;
            }
        }
    }
}
