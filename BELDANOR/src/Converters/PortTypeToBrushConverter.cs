/*
 * Chooses a port brush from five bool binding values checked in a fixed priority: index 4, then 1,
 * 0, 2, 3. The first true value wins, so {true,true,false,false,true} yields #339AF0 from index 4.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace BELDANOR.Converters
{
    public class PortTypeToBrushConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Every value must be a bool and at least five must be bound, since each check casts
            // and indexes directly.
            if ((bool)values[4] == true)
            {
                return (SolidColorBrush)(new BrushConverter().ConvertFrom("#339AF0"));
            }

            // Indices 1 and 0 give the AI/BI color #94D82D, and 2 and 3 give the AO/BO color
            // #FA5252 of DatapointTypeToBrushConverter.
            if ((bool)values[1] == true)
            {
                return (SolidColorBrush)(new BrushConverter().ConvertFrom("#94D82D"));
            }

            if ((bool)values[0] == true)
            {
                return (SolidColorBrush)(new BrushConverter().ConvertFrom("#94D82D"));
            }

            if ((bool)values[2] == true)
            {
                return (SolidColorBrush)(new BrushConverter().ConvertFrom("#FA5252"));
            }

            if ((bool)values[3] == true)
            {
                return (SolidColorBrush)(new BrushConverter().ConvertFrom("#FA5252"));
            }

            // Standard
            return (SolidColorBrush)(new BrushConverter().ConvertFrom("#808080"));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
