using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BELDANOR.Propertygird.Cells;

namespace BELDANOR.Propertygird
{
    /// <summary>
    /// Lists the public properties of SelectedObject, one row each, ordered by the SortOrder of
    /// their PropertyGridOptions. The label is the DisplayName (a LANG.* key looked up in the
    /// resources); the editor is the DataTemplate named by EditorDataTemplateResourceKey when the
    /// resources hold it, a pick list for enums and PropertyGridEnumProperty, a check box for bool
    /// and a text box otherwise. "EmptyEditor" rows are spacers.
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
    }
}
