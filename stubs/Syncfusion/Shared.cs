// Stand-in for Syncfusion.Windows.Shared (not served here): ChromelessWindow as a plain WPF Window,
// VisualUtils.EnumChildrenOfType walking the visual tree,
// DoubleTextBox as a TextBox that parses and formats a double Value, ColorPicker as an editable
// ComboBox of the named WPF colours that holds the picked Color and Brush.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Syncfusion.Windows.Tools
{
    public enum GradientBrushDisplayMode { Default, Preview }
}

namespace Syncfusion.Windows.Shared
{
    public static class VisualUtils
    {
        /// <summary>All visual descendants of the element that are of the type (or derive from it), depth first.</summary>
        public static System.Collections.Generic.IEnumerable<DependencyObject> EnumChildrenOfType(this DependencyObject element, Type type)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (type.IsInstanceOfType(child)) yield return child;
                foreach (DependencyObject inner in EnumChildrenOfType(child, type)) yield return inner;
            }
        }
    }

    /// <summary>Syncfusion's chrome-less window: here a normal WPF window.</summary>
    public class ChromelessWindow : Window
    {
        /// <summary>Colour of the window's frame: the window's own border.</summary>
        public Brush ResizeBorderBrush
        {
            get => BorderBrush;
            set
            {
                BorderBrush = value;
                if (BorderThickness == default(Thickness)) BorderThickness = new Thickness(1);
            }
        }
    }

    /// <summary>A TextBox for a double: Value is parsed from the text and shown with NumberDecimalDigits decimals.</summary>
    public class DoubleTextBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double?), typeof(DoubleTextBox),
                new PropertyMetadata(null, (d, e) => ((DoubleTextBox)d).ShowValue()));

        private bool updating;
        private int numberDecimalDigits = -1;

        public double? Value
        {
            get => (double?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>Decimals shown; -1 shows the value as it is.</summary>
        public int NumberDecimalDigits
        {
            get => numberDecimalDigits;
            set { numberDecimalDigits = value; ShowValue(); }
        }

        /// <summary>Mouse-wheel stepping: the plain TextBox has none, so there is nothing to wrap.</summary>
        public bool IsScrollingOnCircle { get; set; }

        private void ShowValue()
        {
            if (updating) return;
            updating = true;
            Text = Value == null ? "" : NumberDecimalDigits >= 0 ? Value.Value.ToString("F" + NumberDecimalDigits, CultureInfo.CurrentCulture) : Value.Value.ToString(CultureInfo.CurrentCulture);
            updating = false;
        }

        private void TakeText()
        {
            if (updating) return;
            updating = true;
            if (string.IsNullOrWhiteSpace(Text)) Value = null;
            else if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double value)) Value = value;
            updating = false;
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            TakeText();
            ShowValue();
            base.OnLostKeyboardFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter) { TakeText(); ShowValue(); }
            base.OnKeyDown(e);
        }
    }

    /// <summary>Picks a colour: an editable ComboBox of the named colours; typed "#AARRGGBB" text is taken too.</summary>
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register(nameof(Color), typeof(Color), typeof(ColorPicker),
                new PropertyMetadata(Colors.Transparent, (d, e) => ((ColorPicker)d).OnColorChanged()));

        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register(nameof(Brush), typeof(Brush), typeof(ColorPicker),
                new PropertyMetadata(null, (d, e) => ((ColorPicker)d).OnBrushChanged()));

        private bool syncing;

        public ColorPicker()
        {
            IsEditable = true;
            ItemsSource = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(p => p.Name).ToList();
            ItemTemplate = SwatchTemplate();
        }

        internal static DataTemplate SwatchTemplate()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            FrameworkElementFactory swatch = new FrameworkElementFactory(typeof(Border));
            swatch.SetValue(FrameworkElement.WidthProperty, 14.0);
            swatch.SetValue(FrameworkElement.HeightProperty, 14.0);
            swatch.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 4, 0));
            swatch.SetValue(Border.BorderBrushProperty, Brushes.Gray);
            swatch.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            swatch.SetBinding(Border.BackgroundProperty, new Binding());
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding());
            panel.AppendChild(swatch);
            panel.AppendChild(text);
            return new DataTemplate { VisualTree = panel };
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public Brush Brush
        {
            get => (Brush)GetValue(BrushProperty);
            set => SetValue(BrushProperty, value);
        }

        public bool IsColorPaletteVisible { get; set; } = true;
        public bool IsGradientPropertyEnabled { get; set; }
        public bool IsAlphaVisible { get; set; } = true;
        public Syncfusion.Windows.Tools.GradientBrushDisplayMode GradientBrushDisplayMode { get; set; }

        private void OnColorChanged()
        {
            if (syncing) return;
            syncing = true;
            Brush = new SolidColorBrush(Color);
            Text = ColorText(Color);
            syncing = false;
        }

        private void OnBrushChanged()
        {
            if (syncing) return;
            syncing = true;
            if (Brush is SolidColorBrush solid) Color = solid.Color;
            Text = Brush is SolidColorBrush s ? ColorText(s.Color) : Brush?.ToString() ?? "";
            syncing = false;
        }

        internal static string ColorText(Color color)
        {
            PropertyInfo named = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(p => (Color)p.GetValue(null) == color);
            return named != null ? named.Name : color.ToString();
        }

        internal static Color? ParseColor(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            try { return (Color)ColorConverter.ConvertFromString(text.Trim()); } catch (Exception ex) when (ex is FormatException || ex is NotSupportedException) { return null; }
        }

        private void TakeText()
        {
            if (syncing) return;
            Color? color = ParseColor(SelectedItem as string ?? Text);
            if (color != null) Color = color.Value;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            TakeText();
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            TakeText();
            base.OnLostKeyboardFocus(e);
        }
    }
}
