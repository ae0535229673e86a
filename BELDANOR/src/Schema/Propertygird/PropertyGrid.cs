using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using BELDANOR.Propertygird.Cells;

namespace BELDANOR.Propertygird
{
    /// <summary>
    /// Lists the public properties of SelectedObject, one row each, ordered by the SortOrder of
    /// their PropertyGridOptions. The label is the DisplayName (a LANG.* key looked up in the
    /// resources); the editor is the DataTemplate named by EditorDataTemplateResourceKey when the
    /// resources hold it, else the editor that key names (OpacityEditor a slider, BigTextEditor a
    /// multi-line box, ColorEnumEditor and the Font*Editor keys pick lists of the WPF named
    /// values), a pick list for enums, a check box for bool and a text box otherwise.
    /// "EmptyEditor" rows are spacers.
    /// </summary>
    public class PropertyGrid : ScrollViewer
    {
        private readonly Grid _Grid = new Grid();

        public PropertyGrid()
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            _Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) });
            Content = _Grid;
        }

        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register(
            "SelectedObject", typeof(object), typeof(PropertyGrid), new PropertyMetadata(null, OnSelectedObjectChanged));

        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        /// <summary>
        /// The rows of the current object, in the order they are shown.
        /// </summary>
        public List<PropertyGridCell> Cells { get; private set; } = new List<PropertyGridCell>();

        private static void OnSelectedObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PropertyGrid)d).Build();
        }

        /// <summary>
        /// The cells of an object: every public readable property that is browsable, ordered by
        /// SortOrder (properties without options come last, in declaration order).
        /// </summary>
        public static List<PropertyGridCell> GetCells(object _object)
        {
            var cells = new List<PropertyGridCell>();
            if (_object == null) return cells;

            int declared = 0;
            foreach (PropertyInfo info in _object.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                declared++;
                if (!info.CanRead || info.GetIndexParameters().Length > 0) continue;
                var browsable = info.GetCustomAttribute<BrowsableAttribute>();
                if (browsable != null && !browsable.Browsable) continue;

                var options = info.GetCustomAttribute<PropertyGridOptionsAttribute>();
                var display = info.GetCustomAttribute<DisplayNameAttribute>();
                cells.Add(new PropertyGridCell
                {
                    Property = info,
                    DisplayName = display != null ? display.DisplayName : info.Name,
                    SortOrder = options != null ? options.SortOrder : int.MaxValue,
                    Declared = declared,
                    EditorKey = options?.EditorDataTemplateResourceKey,
                    PropertyType = options?.PropertyType
                });
            }
            return cells.OrderBy(x => x.SortOrder).ThenBy(x => x.Declared).ToList();
        }

        private void Build()
        {
            _Grid.Children.Clear();
            _Grid.RowDefinitions.Clear();
            Cells = GetCells(SelectedObject);

            int row = 0;
            foreach (PropertyGridCell cell in Cells)
            {
                _Grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                if (cell.EditorKey == "EmptyEditor")
                {
                    var spacer = new Border { Height = 8 };
                    Grid.SetRow(spacer, row);
                    Grid.SetColumnSpan(spacer, 2);
                    _Grid.Children.Add(spacer);
                    row++;
                    continue;
                }

                var label = new TextBlock
                {
                    Text = TryFindResource(cell.DisplayName) as string ?? cell.DisplayName,
                    Margin = new Thickness(4, 2, 4, 2),
                    VerticalAlignment = VerticalAlignment.Center,
                    TextTrimming = TextTrimming.CharacterEllipsis
                };
                Grid.SetRow(label, row);
                Grid.SetColumn(label, 0);
                _Grid.Children.Add(label);

                FrameworkElement editor = CreateEditor(cell);
                editor.Margin = new Thickness(2);
                Grid.SetRow(editor, row);
                Grid.SetColumn(editor, 1);
                _Grid.Children.Add(editor);
                row++;
            }
        }

        private FrameworkElement CreateEditor(PropertyGridCell cell)
        {
            Type type = cell.Property.PropertyType;
            bool canWrite = cell.Property.CanWrite && cell.Property.GetSetMethod() != null;
            var binding = new Binding(cell.Property.Name)
            {
                Source = SelectedObject,
                Mode = canWrite ? BindingMode.TwoWay : BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
            };

            // A template from the resources edits the object itself (its DataContext), so it can
            // bind to the property by name like the rest of the program's editors.
            if (!string.IsNullOrEmpty(cell.EditorKey) && TryFindResource(cell.EditorKey) is DataTemplate template)
            {
                return new ContentControl { Content = SelectedObject, ContentTemplate = template };
            }

            // Without such a template the editor the key names is built here.
            switch (cell.EditorKey)
            {
                case "OpacityEditor":
                    {
                        var slider = new Slider { Minimum = 0, Maximum = 1, SmallChange = 0.05, LargeChange = 0.1, IsEnabled = canWrite };
                        slider.SetBinding(Slider.ValueProperty, binding);
                        return slider;
                    }
                case "BigTextEditor":
                    {
                        var big = new TextBox { IsReadOnly = !canWrite, AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinHeight = 60, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
                        big.SetBinding(TextBox.TextProperty, binding);
                        return big;
                    }
                case "ColorEnumEditor":
                    return PickList(typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(x => x.GetValue(null)).Distinct(), binding, canWrite, true);
                case "FontFamilyEditor":
                    return PickList(Fonts.SystemFontFamilies.OrderBy(x => x.Source).Cast<object>(), binding, canWrite, false);
                case "FontStyleEditor":
                    return PickList(typeof(FontStyles).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(x => x.GetValue(null)), binding, canWrite, false);
                case "FontWeightEditor":
                    return PickList(typeof(FontWeights).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(x => x.GetValue(null)).Distinct(), binding, canWrite, false);
                case "FontStretchEditor":
                    return PickList(typeof(FontStretches).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(x => x.GetValue(null)).Distinct(), binding, canWrite, false);
            }

            if (type == typeof(bool))
            {
                var check = new CheckBox { IsEnabled = canWrite, VerticalAlignment = VerticalAlignment.Center };
                check.SetBinding(CheckBox.IsCheckedProperty, binding);
                return check;
            }

            if (type.IsEnum)
            {
                var combo = new ComboBox { IsEnabled = canWrite, ItemsSource = PropertyGridEnumProperty.GetValues(type) };
                combo.SetBinding(ComboBox.SelectedItemProperty, binding);
                return combo;
            }

            var text = new TextBox { IsReadOnly = !canWrite };
            text.SetBinding(TextBox.TextProperty, binding);
            return text;
        }

        /// <summary>
        /// A pick list over the given values; colours show a swatch before their name.
        /// </summary>
        private static ComboBox PickList(IEnumerable<object> _values, Binding _binding, bool _canWrite, bool _swatch)
        {
            var combo = new ComboBox { IsEnabled = _canWrite, ItemsSource = _values.ToList() };
            if (_swatch)
            {
                var panel = new FrameworkElementFactory(typeof(StackPanel));
                panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
                var swatch = new FrameworkElementFactory(typeof(Border));
                swatch.SetValue(Border.WidthProperty, 14.0);
                swatch.SetValue(Border.HeightProperty, 10.0);
                swatch.SetValue(Border.MarginProperty, new Thickness(0, 0, 4, 0));
                swatch.SetValue(Border.BorderBrushProperty, Brushes.Gray);
                swatch.SetValue(Border.BorderThicknessProperty, new Thickness(0.5));
                swatch.SetBinding(Border.BackgroundProperty, new Binding { Converter = new ColorBrushConverter() });
                var name = new FrameworkElementFactory(typeof(TextBlock));
                name.SetBinding(TextBlock.TextProperty, new Binding());
                panel.AppendChild(swatch);
                panel.AppendChild(name);
                combo.ItemTemplate = new DataTemplate { VisualTree = panel };
            }
            combo.SetBinding(ComboBox.SelectedItemProperty, _binding);
            return combo;
        }

        /// <summary>
        /// Colour to brush for the swatches of the colour pick list.
        /// </summary>
        private class ColorBrushConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return value is Color color ? new SolidColorBrush(color) : Brushes.Transparent;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
