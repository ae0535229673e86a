/*
 * Picks a brush for a RefComponent from its datapoints. Each datapoint's protocol name is looked
 * up in the cached Dpcoms list, and the Fill of the last datapoint whose entry has type software
 * wins. Transparent is returned when no datapoint qualifies, and #808080 only when the value is
 * not a RefComponent or has no datapoint list.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.References;
using System.Windows.Media;

namespace BELDANOR.Converters
{
    public class ComponentProtocolToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Standardfarbe initialisieren
            SolidColorBrush standardReturn = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#808080"));

            RefComponent refComponent = value as RefComponent;
            if (refComponent != null && refComponent.ComponentDatapoints != null)
            {
                //Wenn ein Comp software DP hat, dann mit dessen Farbe hinterlegen
                Brush brush = Brushes.Transparent;
                // No break: later matches overwrite earlier ones, so for datapoints A then B, both
                // software, B's Fill is returned.
                foreach (RefDatapoint datapoint in refComponent.ComponentDatapoints)
                {
                    if (G_CacheResources.G.xItemResourceDpcom.Dpcoms.Any(x => x.Name == datapoint.DatapointProtocol) == true)
                    {
                        // Names compare with ordinal ==; with duplicate names only the first
                        // entry's type is checked.
                        DpcomReference dpcom = G_CacheResources.G.xItemResourceDpcom.Dpcoms.First(x => x.Name == datapoint.DatapointProtocol);

                        if (dpcom.Type == DatapointCommunicationType.software)
                        {
                            brush = dpcom.Fill;
                        }
                    }
                }
                
                return brush;
            }

            return standardReturn;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
