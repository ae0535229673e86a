/*
 * Maps a datapoint protocol name to the Fill of the matching entry in the cached Dpcoms list, so
 * each protocol shows in its configured color. Anything unmatched gets a fresh #808080 brush.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using BELDANOR.Cache;
using BELDANOR.Enums;

namespace BELDANOR.Converters
{
    public class DatapointProtocolToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Eingangswert "string" überprüfen
            string portProtocol = value as string;
            // A non-string value also ends here, because 'as' gives null.
            if (string.IsNullOrEmpty(portProtocol))
            {
                return (SolidColorBrush)(new BrushConverter().ConvertFrom("#808080"));
            }

            //Passendes DPCOM Objekt raussuchen
            if ((from x in G_CacheResources.G.xItemResourceDpcom.Dpcoms
                 where x.Name == portProtocol
                 select x).Any() == true) //falls Objekt gefunden wird
            {
                // Matching uses string ==, which is ordinal and case-sensitive, so "abc" won't
                // find "ABC"; with duplicate names the earlier entry wins.
                Brush brush = (from x in G_CacheResources.G.xItemResourceDpcom.Dpcoms
                               where x.Name == portProtocol
                               select x.Fill).First(); //erstes gefundenes Objekt raussuchen

                return brush;
            }

            return (SolidColorBrush)(new BrushConverter().ConvertFrom("#808080"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
