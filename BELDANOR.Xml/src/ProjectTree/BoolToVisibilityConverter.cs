/*
 * Maps only a boxed true to Visible and anything else, null included, to Collapsed; ConvertBack
 * treats Hidden as false.
 */
using System.Globalization;

using System.Windows;

using System.Windows.Data;

namespace BELDANOR.Xml.ProjectTree;

public class BoolToVisibilityConverter : IValueConverter
{
    public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        => value is true ? Visibility.Visible : Visibility.Collapsed;

    public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        => value is Visibility.Visible;
}
