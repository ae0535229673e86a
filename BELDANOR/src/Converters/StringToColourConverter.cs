using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BELDANOR.Converters
{
    /// <summary>
    /// Colour of a tree node's name from its Mark (the values the MarkChange handlers write), in
    /// the colours the remarks use for the same states. No mark, or an unknown one, leaves the
    /// text in its normal colour.
    /// </summary>
    public class StringToColourConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "Approval":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#94D82D"));
                case "Conflict":
                case "Medium_Priority":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#FCC419"));
                case "Error":
                case "High_Priority":
                    return Brushes.Red;
                case "Edit":
                case "Hand":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF8B00"));
                case "New":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#CC5DE8"));
                case "Pin":
                    return (SolidColorBrush)(new BrushConverter().ConvertFrom("#339AF0"));
            }
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
