/*
 * Nested helpers for the export selection window: a string comparer and two plain holder classes
 * whose properties are all strings. The comparer puts whole numbers first in numeric order. Labels
 * containing '/' or '-' are compared piece by piece, calling itself on each piece. All other
 * strings fall back to ordinary string comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Lógica de interacción para Pop_Export_Select.xaml
    /// </summary>
    public partial class Pop_Export_Select : MahApps.Metro.Controls.MetroWindow, System.ComponentModel.INotifyPropertyChanged
    {
        public class SpecialComparer : IComparer<string>
        {
            public int Compare(string? x, string? y)
            {
                // Equal strings return 0 at once, before any parsing.
                if (x.Equals(y)) return 0;

                int parsedX, parsedY;
                bool isNumberX = int.TryParse(x, out parsedX);
                bool isNumberY = int.TryParse(y, out parsedY);

                if (isNumberX && isNumberY)
                {
                    // Comparing as numbers puts "9" before "10", which plain text order would
                    // reverse.
                    return parsedX.CompareTo(parsedY);
                }
                else if (isNumberX && !isNumberY)
                {
                    // Any whole number sorts before any non-numeric label, so "12" comes before
                    // "A".
                    return -1;
                }
                else if (!isNumberX && isNumberY)
                {
                    return 1;
                }

                // For "4-10" against "4-9", the first pieces 4 and 4 tie, then 10 against 9 is
                // compared numerically, so "4-9" comes first.
                if (x.Any(c => c == '/' || c == '-') || y.Any(c => c == '/' || c == '-'))
                {
                    // Empty pieces are dropped, so "3//1" splits the same as "3/1".
                    var subSegmentsX = x.Split("/-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    var subSegmentsY = y.Split("/-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    int minLength = Math.Min(subSegmentsX.Length, subSegmentsY.Length);
                    int result = 0;
                    for (int i = 0; i < minLength; i++)
                    {
                        if ((result = Compare(subSegmentsX[i], subSegmentsY[i])) != 0)
                            return result;
                    }

                    // If all shared parts match, the label with more parts sorts after the one with
                    // fewer, so "3-1" comes before "3-1-2".
                    if (subSegmentsX.Length != subSegmentsY.Length)
                        return subSegmentsX.Length.CompareTo(subSegmentsY.Length);
                    else
                        return string.CompareOrdinal(x, y);
                }

                // Labels with no number and no separator use the default culture-aware string
                // comparison.
                return x.CompareTo(y);
            }
        }

        public class CALC_ArticleSumDatapoints
        {
            public string CommunicationType { get; set; }
            public string Counter { get; set; }
        }

        public class CALC_ArticleSumWire
        {
            public string Type { get; set; }
            public string Gauge { get; set; }
            /// <summary>
            /// Count is stored as text, not as a number.
            /// </summary>
            public string Count { get; set; }
        }
    }
}
