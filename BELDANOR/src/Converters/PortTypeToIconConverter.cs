/*
 * Chooses a port icon from five bool binding values with the same priority as
 * PortTypeToBrushConverter (index 4, then 1, 0, 2, 3), so icon and color agree when both are bound
 * to the same values in the same order. The first true value returns a newly parsed Geometry; when
 * all are false, a fallback path is returned. Indices 1, 0, 2 and 3 reuse the AI, BI, BO and AO
 * markup of DatapointTypeToIconConverter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace BELDANOR.Converters
{
    public class PortTypeToIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Checked first, so index 4 overrides every other flag. Like each check, it needs at
            // least five bound values, each a bool.
            if ((bool)values[4] == true)
            {
                // Path markup unique to this converter: one figure closed by Z, then several
                // smaller figures each started by M. Under the default EvenOdd fill rule, any
                // figure lying inside another is left unfilled.
                return Geometry.Parse("M 48.8125 13.769531 C 47.859375 12.644531 46.46875 12 44.996094 12 L 5.003906 12 C 3.53125 12 2.140625 12.644531 1.1875 13.769531 C 0.234375 14.894531 -0.171875 16.371094 0.0703125 17.824219 L 2.738281 33.824219 C 3.140625 36.242188 5.21875 38 7.675781 38 L 42.324219 38 C 44.78125 38 46.855469 36.242188 47.261719 33.824219 L 49.933594 17.820313 C 50.175781 16.371094 49.765625 14.894531 48.8125 13.769531 Z M 7 21 C 7 19.894531 7.894531 19 9 19 C 10.105469 19 11 19.894531 11 21 C 11 22.105469 10.105469 23 9 23 C 7.894531 23 7 22.105469 7 21 Z M 13 31 C 11.894531 31 11 30.105469 11 29 C 11 27.894531 11.894531 27 13 27 C 14.105469 27 15 27.894531 15 29 C 15 30.105469 14.105469 31 13 31 Z M 15 21 C 15 19.894531 15.894531 19 17 19 C 18.105469 19 19 19.894531 19 21 C 19 22.105469 18.105469 23 17 23 C 15.894531 23 15 22.105469 15 21 Z M 21 31 C 19.894531 31 19 30.105469 19 29 C 19 27.894531 19.894531 27 21 27 C 22.105469 27 23 27.894531 23 29 C 23 30.105469 22.105469 31 21 31 Z M 23 21 C 23 19.894531 23.894531 19 25 19 C 26.105469 19 27 19.894531 27 21 C 27 22.105469 26.105469 23 25 23 C 23.894531 23 23 22.105469 23 21 Z M 29 31 C 27.894531 31 27 30.105469 27 29 C 27 27.894531 27.894531 27 29 27 C 30.105469 27 31 27.894531 31 29 C 31 30.105469 30.105469 31 29 31 Z M 31 21 C 31 19.894531 31.894531 19 33 19 C 34.105469 19 35 19.894531 35 21 C 35 22.105469 34.105469 23 33 23 C 31.894531 23 31 22.105469 31 21 Z M 37 31 C 35.894531 31 35 30.105469 35 29 C 35 27.894531 35.894531 27 37 27 C 38.105469 27 39 27.894531 39 29 C 39 30.105469 38.105469 31 37 31 Z M 41 23 C 39.894531 23 39 22.105469 39 21 C 39 19.894531 39.894531 19 41 19 C 42.105469 19 43 19.894531 43 21 C 43 22.105469 42.105469 23 41 23 Z");
            }

            // Tested before index 0, so with {true,true,false,false,false} the AI-style markup of
            // index 1 wins over the BI-style one.
            if ((bool)values[1] == true)
            {
                return Geometry.Parse("M35,15c-5.6,0-8.2,3.5-10.6,6.5-.3.4-.6.8-.9,1.2-.3.4-.6.8-.9,1.2-2,2.6-3.9,5.1-7.5,5.1s-5.5-2.5-7.5-5.1c-.3-.4-.6-.8-.9-1.2-.3-.4-.6-.8-.9-1.2-.8-1-1.6-2.1-2.6-3.1v6.2c.1.2.3.4.4.6.3.4.6.7.9,1.1,2.2,2.8,5.1,6.6,10.7,6.6s8.5-3.8,10.7-6.6c.3-.4.6-.7.9-1.1.3-.4.7-.8,1-1.3,2.1-2.8,3.8-5,7.4-5s5.3,2.2,7.4,5c.3.4.7.9,1,1.3,1.1,1.4,2.2,2.6,3.6,3.5v-5.5c-.1-.2-.3-.3-.4-.5-.3-.4-.6-.8-.9-1.2-2.4-3.1-5-6.5-10.6-6.5Z");
            }

            // Same markup as index 2; the two differ only in the brush from
            // PortTypeToBrushConverter.
            if ((bool)values[0] == true)
            {
                return Geometry.Parse("M 14 3 A 2.0002 2.0002 0 0 0 12 5 L 12 43 L 2 43 A 2.0002 2.0002 0 1 0 2 " +
                                        "47 L 14 47 A 2.0002 2.0002 0 0 0 16 45 L 16 7 L 34 7 L 34 45 A 2.0002 2.0002 0 0 0 36 47 L 48 47 A 2.0002 2.0002 0 1 0 48 43 L 38 43 L 38 5 A 2.0002 2.0002 0 0 0 36 3 L 14 3 z");
            }

            // Reached only when indices 4, 1 and 0 are all false.
            if ((bool)values[2] == true)
            {
                return Geometry.Parse("M 14 3 A 2.0002 2.0002 0 0 0 12 5 L 12 43 L 2 43 A 2.0002 2.0002 0 1 0 2 " +
                                        "47 L 14 47 A 2.0002 2.0002 0 0 0 16 45 L 16 7 L 34 7 L 34 45 A 2.0002 2.0002 0 0 0 36 47 L 48 47 A 2.0002 2.0002 0 1 0 48 43 L 38 43 L 38 5 A 2.0002 2.0002 0 0 0 36 3 L 14 3 z");
            }

            // Same markup as index 1, mirroring AI and AO in DatapointTypeToIconConverter.
            if ((bool)values[3] == true)
            {
                return Geometry.Parse("M35,15c-5.6,0-8.2,3.5-10.6,6.5-.3.4-.6.8-.9,1.2-.3.4-.6.8-.9,1.2-2,2.6-3.9,5.1-7.5,5.1s-5.5-2.5-7.5-5.1c-.3-.4-.6-.8-.9-1.2-.3-.4-.6-.8-.9-1.2-.8-1-1.6-2.1-2.6-3.1v6.2c.1.2.3.4.4.6.3.4.6.7.9,1.1,2.2,2.8,5.1,6.6,10.7,6.6s8.5-3.8,10.7-6.6c.3-.4.6-.7.9-1.1.3-.4.7-.8,1-1.3,2.1-2.8,3.8-5,7.4-5s5.3,2.2,7.4,5c.3.4.7.9,1,1.3,1.1,1.4,2.2,2.6,3.6,3.5v-5.5c-.1-.2-.3-.3-.4-.5-.3-.4-.6-.8-.9-1.2-2.4-3.1-5-6.5-10.6-6.5Z");
            }

            // Reached only when all five values are false. The markup repeats the fallback of
            // DatapointTypeToIconConverter and appends one more figure after its Z, starting "M 23
            // 44", so the two fallbacks differ by that figure.
            return Geometry.Parse("M 25 0 C 21.5 0 18.195313 1.292969 15.59375 3.59375 C "
                                  + "12.695313 6.195313 11 10 11 14 C 11 15.101563 11.898438 16 13 16 "
                                  + "L 15 16 C 16.101563 16 17 15.101563 17 14 C 17 11.699219 17.988281 "
                                  + "9.601563 19.6875 8 C 21.1875 6.699219 23 6 25 6 C 25.300781 6 25.605469 "
                                  + "5.992188 25.90625 6.09375 C 29.605469 6.492188 32.507813 9.492188 32.90625 "
                                  + "13.09375 C 33.304688 16.394531 31.585938 19.492188 28.6875 21.09375 C 24.488281 "
                                  + "23.292969 21.90625 27.492188 21.90625 32.09375 L 21.90625 38 C 21.90625 39.101563 "
                                  + "22.804688 40 23.90625 40 L 25.90625 40 C 27.007813 40 27.90625 39.101563 "
                                  + "27.90625 38 L 27.90625 32.09375 C 27.90625 29.792969 29.300781 27.605469 "
                                  + "31.5 26.40625 C 36.601563 23.707031 39.511719 18.199219 38.8125 12.5 C 38.210938 "
                                  + "6 32.992188 0.792969 26.59375 0.09375 C 26.09375 -0.0078125 25.5 0 25 0 Z M 23 44 "
                                  + "C 22.449219 44 22 44.445313 22 45 L 22 49 C 22 49.554688 22.449219 50 23 50 L 27 50 "
                                  + "C 27.554688 50 28 49.554688 28 49 L 28 45 C 28 44.445313 27.554688 44 27 44 Z");
        }

        /// <summary>
        /// Not supported; a binding that pushes values back throws here.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
