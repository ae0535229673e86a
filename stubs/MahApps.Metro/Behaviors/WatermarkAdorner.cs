// Part of the stand-in for MahApps.Metro: draws the TextBoxHelper watermark over a TextBox or
// ComboBox while its text is empty (and, with UseFloatingWatermark, small above the text).
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using MahApps.Metro.Controls;

namespace MahApps.Metro.Behaviors
{
    internal sealed class WatermarkAdorner : Adorner
    {
        private WatermarkAdorner(Control control)
            : base(control)
        {
            IsHitTestVisible = false;
        }

        /// <summary>
        /// Adds the adorner once the control is in a window (an adorner layer exists only then)
        /// and redraws it whenever the text changes.
        /// </summary>
        internal static void Attach(Control control)
        {
            if (control.IsLoaded)
            {
                Add(control);
            }
            else
            {
                control.Loaded -= Control_Loaded;
                control.Loaded += Control_Loaded;
            }
        }

        private static void Control_Loaded(object sender, RoutedEventArgs e)
        {
            var control = (Control)sender;
            control.Loaded -= Control_Loaded;
            Add(control);
        }

        private static void Add(Control control)
        {
            var layer = AdornerLayer.GetAdornerLayer(control);
            if (layer == null)
            {
                return;
            }
            var existing = layer.GetAdorners(control)?.OfType<WatermarkAdorner>().FirstOrDefault();
            if (existing != null)
            {
                existing.InvalidateVisual();
                return;
            }
            var adorner = new WatermarkAdorner(control);
            layer.Add(adorner);
            var textProperty = control is ComboBox ? ComboBox.TextProperty : TextBox.TextProperty;
            DependencyPropertyDescriptor.FromProperty(textProperty, control.GetType()).AddValueChanged(control, (s, a) => adorner.InvalidateVisual());
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var control = (Control)AdornedElement;
            string watermark = TextBoxHelper.GetWatermark(control);
            if (string.IsNullOrEmpty(watermark))
            {
                return;
            }
            string text = control is ComboBox comboBox ? comboBox.Text : ((TextBox)control).Text;
            bool empty = string.IsNullOrEmpty(text);
            if (!empty && !TextBoxHelper.GetUseFloatingWatermark(control))
            {
                return;
            }

            double fontSize = empty ? control.FontSize : control.FontSize * 0.7;
            var formatted = new FormattedText(watermark, CultureInfo.CurrentUICulture, control.FlowDirection,
                new Typeface(control.FontFamily, control.FontStyle, control.FontWeight, control.FontStretch),
                fontSize, Brushes.Gray, VisualTreeHelper.GetDpi(control).PixelsPerDip);
            double left = control.BorderThickness.Left + control.Padding.Left + 2;
            double top = empty ? (control.ActualHeight - formatted.Height) / 2 : 0;
            drawingContext.DrawText(formatted, new Point(left, top));
        }
    }
}
