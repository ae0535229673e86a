/*
 * Orders strings so that whole numbers sort numerically and ahead of text, and strings containing
 * slashes or hyphens sort segment by segment, with each segment compared by these same rules
 * through recursion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using BELDANOR.DragDrop;


namespace BELDANOR.Docks
{
    public partial class Articledatabase : Page, System.ComponentModel.INotifyPropertyChanged, IDropTarget
    {
        public class SpecialComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                if (x.Equals(y)) return 0;


                int yint, xint;
                // Only a string that parses entirely as an int counts here, so "-5" takes the
                // numeric path rather than being split on its hyphen.
                Boolean xcontainsint = int.TryParse(x, out xint);
                Boolean ycontainsint = int.TryParse(y, out yint);
                if (xcontainsint && ycontainsint)
                {

                    // For example, "9" against "10" returns a negative result here, whereas text
                    // ordering would place "10" first.
                    return xint.CompareTo(yint);
                }
                if (xcontainsint && !ycontainsint) { return -1; }
                if (!xcontainsint && ycontainsint) { return 1; }

                if (x.Any(c => c == '/' || c == '-') || y.Any(c => c == '/' || c == '-'))
                {
                    // Split the strings by hyphen and slash
                    string[] xParts = x.Split("/-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    string[] yParts = y.Split("/-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);


                    // Compare each part
                    int minLength = Math.Min(xParts.Length, yParts.Length);
                    int result = 0;
                    for (int i = 0; i < minLength; i++)
                    {

                        // Recursing lets "10/2" sort after "9/3", because the segment "10" beats
                        // "9" numerically.
                        if ((result = Compare(xParts[i], yParts[i])) != 0)
                            return result;
                    }
                    // if all compared parts are equal, the one with more parts comes last

                    if (xParts.Length != yParts.Length)
                        return xParts.Length.CompareTo(yParts.Length);
                    else return string.CompareOrdinal(x, y);
                }
                else
                {
                    // Compare the entire strings.
                    return x.CompareTo(y);
                }
            }

        }

    }
}
