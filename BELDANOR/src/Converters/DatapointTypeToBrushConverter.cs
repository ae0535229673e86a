/*
 * Gives a datapoint type code its color: AI, BI and ZE get #94D82D, and AO and BO get #FA5252.
 * Anything else, including null, empty and non-string values, gets #808080. Every call builds a
 * new brush.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace BELDANOR.Converters
{
    public class DatapointTypeToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string datapointType = value as string;

            if (string.IsNullOrEmpty(datapointType))
            {
                return (SolidColorBrush)(new BrushConverter().ConvertFrom("#808080"));
            }

            // Invariant upper-casing makes the match case-insensitive, so "ai" hits the AI case,
            // but spaces aren't trimmed and " AI" falls to default.
            switch (datapointType.ToUpperInvariant())
            {
                case "AI":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#94D82D"));
                case "BI":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#94D82D"));
                case "AO":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#FA5252"));
                case "BO":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#FA5252"));
                case "ZE":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#94D82D"));
                default:
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#808080"));
            }
        }

        /// <summary>
        /// Any binding that writes back through this converter throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
