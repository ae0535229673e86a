/*
 * A one-way binding converter: true or null gives Visible, and false or any other value gives
 * Collapsed. Converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;

namespace BELDANOR.Xml.ProjectTree;

public class BoolToVisibilityConverter : System.Windows.Data.IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // A non-bool value such as the string "true" falls to Collapsed.
        if (value is true || value is null)
        {
            return Visibility.Visible;
        }
        else
        {
            return Visibility.Collapsed;
        }
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
