/*
 * Turns a datapoint type code into a vector icon by parsing WPF path markup into a new Geometry on
 * every call. The type codes match those of DatapointTypeToBrushConverter, so icon and color can
 * be bound to the same string. AI and AO parse identical markup, as do BI and BO; ZE has its own,
 * and null, empty, non-string or unknown codes share one fallback path. Nothing is cached, so each
 * bound element gets its own Geometry.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace BELDANOR.Converters
{
    public class DatapointTypeToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only strings are accepted; 'as' turns any other type into null, which takes the
            // fallback below.
            string datapointType = value as string;

            if (string.IsNullOrEmpty(datapointType))
            {
                // Same markup as the default case, so an empty code and an unknown code look
                // alike. Path markup uses M to move, L for lines, C for cubic Béziers (two control
                // points then an end point) and Z to close the figure.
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
                                      + "6 32.992188 0.792969 26.59375 0.09375 C 26.09375 -0.0078125 25.5 0 25 0 Z");
            }

            // Invariant upper-casing makes "ai", "Ai" and "AI" equal; the case order has no effect
            // since every label is distinct.
            switch (datapointType.ToUpperInvariant())
            {
                case "AI":
                    {
                        // Lower-case commands here are relative to the current point, and a second
                        // dot starts a new number, so "-.3.4" reads as -0.3 then 0.4. The s
                        // command mirrors the previous control point. Any syntax error makes
                        // Geometry.Parse throw.
                        return Geometry.Parse("M35,15c-5.6,0-8.2,3.5-10.6,6.5-.3.4-.6.8-.9,1.2-.3.4-.6.8-.9,1.2-2,2.6-3.9,5.1-7.5,5.1s-5.5-2.5-7.5-5.1c-.3-.4-.6-.8-.9-1.2-.3-.4-.6-.8-.9-1.2-.8-1-1.6-2.1-2.6-3.1v6.2c.1.2.3.4.4.6.3.4.6.7.9,1.1,2.2,2.8,5.1,6.6,10.7,6.6s8.5-3.8,10.7-6.6c.3-.4.6-.7.9-1.1.3-.4.7-.8,1-1.3,2.1-2.8,3.8-5,7.4-5s5.3,2.2,7.4,5c.3.4.7.9,1,1.3,1.1,1.4,2.2,2.6,3.6,3.5v-5.5c-.1-.2-.3-.3-.4-.5-.3-.4-.6-.8-.9-1.2-2.4-3.1-5-6.5-10.6-6.5Z");
                    }

                case "BI":
                    {
                        // Arcs are written A rx ry rotation large-arc sweep x y. For example, "A
                        // 2.0002 2.0002 0 0 0 12 5" draws an arc of radius 2.0002 with no
                        // rotation, and its flags 0 0 pick the small arc swept counter-clockwise,
                        // ending at (12, 5).
                        return Geometry.Parse("M 14 3 A 2.0002 2.0002 0 0 0 12 5 L 12 43 L 2 43 A 2.0002 2.0002 0 1 0 2 " +
                                              "47 L 14 47 A 2.0002 2.0002 0 0 0 16 45 L 16 7 L 34 7 L 34 45 A 2.0002 2.0002 0 0 0 36 47 L 48 47 A 2.0002 2.0002 0 1 0 48 43 L 38 43 L 38 5 A 2.0002 2.0002 0 0 0 36 3 L 14 3 z");
                    }

                case "ZE":
                    {
                        // Several figures, each opened by M and closed by Z. Without an F1 prefix
                        // the markup's fill rule is EvenOdd, so any figure lying inside another is
                        // left unfilled.
                        return Geometry.Parse("M 2 8 L 2 24 L 31 24 L 31 8 Z M 4 10 L 11 10 L 11 22 L 4 22 Z M 13 " +
                                              "10 L 20 10 L 20 22 L 13 22 Z M 22 10 L 29 10 L 29 22 L 22 22 Z M 23 " +
                                              "11 L 23 12.5 C 23 13.878906 24.121094 15 25.5 15 C 26.878906 15 28 13.878906 28 12.5 C 28 11.933594 27.816406 " +
                                              "11.417969 27.5 11 Z M 7.5 12 C 6.132813 12 5 13.132813 5 14.5 L 5 17.5 C 5 18.867188 6.132813 20 7.5 20 " +
                                              "C 8.867188 20 10 18.867188 10 17.5 L 10 14.5 C 10 13.132813 8.867188 12 7.5 12 Z M 16.5 " +
                                              "12 C 15.132813 12 14 13.132813 14 14.5 L 14 17.5 C 14 18.867188 15.132813 20 16.5 20 C 17.867188 " +
                                              "20 19 18.867188 19 17.5 L 19 14.5 C 19 13.132813 17.867188 12 16.5 12 Z M 25.5 12 C 25.777344 " +
                                              "12 26 12.222656 26 12.5 C 26 12.777344 25.777344 13 25.5 13 C 25.222656 13 25 12.777344 25 12.5 C 25 " +
                                              "12.222656 25.222656 12 25.5 12 Z M 7.5 14 C 7.785156 14 8 14.214844 8 14.5 L 8 17.5 C 8 17.785156 7.785156 " +
                                              "18 7.5 18 C 7.214844 18 7 17.785156 7 17.5 L 7 14.5 C 7 14.214844 7.214844 14 7.5 " +
                                              "14 Z M 16.5 14 C 16.785156 14 17 14.214844 17 14.5 L 17 17.5 C 17 17.785156 16.785156 18 16.5 18 C 16.214844 " +
                                              "18 16 17.785156 16 17.5 L 16 14.5 C 16 14.214844 16.214844 14 16.5 14 Z M 23 " +
                                              "16 L 23 18 L 25.5625 18 C 25.195313 18.71875 24.730469 19.769531 24.40625 21 L 26.5 21 C 27.039063 " +
                                              "19.28125 27.832031 18.082031 27.84375 18.0625 L 28 17.8125 L 28 16 Z");
                    }

                case "BO":
                    {
                        // Same markup as BI, so BI and BO differ only in the color
                        // DatapointTypeToBrushConverter gives them.
                        return Geometry.Parse("M 14 3 A 2.0002 2.0002 0 0 0 12 5 L 12 43 L 2 43 A 2.0002 2.0002 0 1 0 2 " +
                                              "47 L 14 47 A 2.0002 2.0002 0 0 0 16 45 L 16 7 L 34 7 L 34 45 A 2.0002 2.0002 0 0 0 36 47 L 48 47 A 2.0002 2.0002 0 1 0 48 43 L 38 43 L 38 5 A 2.0002 2.0002 0 0 0 36 3 L 14 3 z");
                    }

                case "AO":
                    {
                        // Same markup as AI; AI and AO are told apart only by color.
                        return Geometry.Parse("M35,15c-5.6,0-8.2,3.5-10.6,6.5-.3.4-.6.8-.9,1.2-.3.4-.6.8-.9,1.2-2,2.6-3.9,5.1-7.5,5.1s-5.5-2.5-7.5-5.1c-.3-.4-.6-.8-.9-1.2-.3-.4-.6-.8-.9-1.2-.8-1-1.6-2.1-2.6-3.1v6.2c.1.2.3.4.4.6.3.4.6.7.9,1.1,2.2,2.8,5.1,6.6,10.7,6.6s8.5-3.8,10.7-6.6c.3-.4.6-.7.9-1.1.3-.4.7-.8,1-1.3,2.1-2.8,3.8-5,7.4-5s5.3,2.2,7.4,5c.3.4.7.9,1,1.3,1.1,1.4,2.2,2.6,3.6,3.5v-5.5c-.1-.2-.3-.3-.4-.5-.3-.4-.6-.8-.9-1.2-2.4-3.1-5-6.5-10.6-6.5Z");
                    }

                default:
                    {
                        // Reached by any code not listed above, e.g. "DI" or " AI" with a leading
                        // space.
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
                                              + "6 32.992188 0.792969 26.59375 0.09375 C 26.09375 -0.0078125 25.5 0 25 0 Z");
                    }
            }
        }

        /// <summary>
        /// Only one-way use is possible: a binding that pushes values back throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
