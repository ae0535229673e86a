// Stand-in for MahApps.Metro's TextBoxHelper: the attached Watermark (a hint shown in an empty
// TextBox or ComboBox) and UseFloatingWatermark (the hint stays, small, above the entered text).
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Behaviors;

namespace MahApps.Metro.Controls
{
    public static class TextBoxHelper
    {
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.RegisterAttached("Watermark", typeof(string), typeof(TextBoxHelper), new FrameworkPropertyMetadata(string.Empty, OnWatermarkChanged));

        public static readonly DependencyProperty UseFloatingWatermarkProperty =
            DependencyProperty.RegisterAttached("UseFloatingWatermark", typeof(bool), typeof(TextBoxHelper), new FrameworkPropertyMetadata(false, OnWatermarkChanged));

        public static string GetWatermark(DependencyObject obj) => (string)obj.GetValue(WatermarkProperty);

        public static void SetWatermark(DependencyObject obj, string value) => obj.SetValue(WatermarkProperty, value);

        public static bool GetUseFloatingWatermark(DependencyObject obj) => (bool)obj.GetValue(UseFloatingWatermarkProperty);

        public static void SetUseFloatingWatermark(DependencyObject obj, bool value) => obj.SetValue(UseFloatingWatermarkProperty, value);

        private static void OnWatermarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox || d is ComboBox)
            {
                WatermarkAdorner.Attach((Control)d);
            }
        }
    }
}
