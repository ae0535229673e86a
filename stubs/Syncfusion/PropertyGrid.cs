// Stand-in for Syncfusion's WPF PropertyGrid (Syncfusion.Windows.PropertyGrid, not served here): a plain
// WPF control that lists the public properties of its SelectedObject by reflection (grouped by
// CategoryAttribute, named by DisplayNameAttribute), builds a default editor per value type (TextBox,
// CheckBox, ComboBox for enums, a CollectionEditor window for lists) and opens the ITypeEditor types
// registered through [Editor("PropertyName", typeof(SomeEditor))] on the class or the property.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Syncfusion.Windows.PropertyGrid
{
    /// <summary>Editor contract: Create builds the control, Attach binds it to the item, Detach releases it.</summary>
    public interface ITypeEditor
    {
        void Attach(PropertyViewItem property, PropertyItem info);
        object Create(PropertyInfo propertyInfo);
        object Create(PropertyDescriptor propertyDescriptor);
        void Detach(PropertyViewItem property);
        bool ShouldPropertyGridTryToHandleKeyDown(Key key);
    }

    /// <summary>Base for editors; CreatePropertyInfoBinding binds a control to the item's Value.</summary>
    public abstract class BaseTypeEditor : ITypeEditor
    {
        public abstract void Attach(PropertyViewItem property, PropertyItem info);
        public abstract object Create(PropertyInfo propertyInfo);
        public virtual object Create(PropertyDescriptor propertyDescriptor) { return null; }
        public abstract void Detach(PropertyViewItem property);
        public virtual bool ShouldPropertyGridTryToHandleKeyDown(Key key) { return true; }

        public virtual Binding CreatePropertyInfoBinding(PropertyItem info, object control)
        {
            return new Binding(nameof(PropertyItem.Value))
            {
                Source = info,
                Mode = info.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay,
                ValidatesOnExceptions = true,
                ValidatesOnDataErrors = true
            };
        }
    }

    /// <summary>A property as the ValueChanged event names it.</summary>
    public class Property : INotifyPropertyChanged
    {
        public string Name { get; protected set; }
        public string DisplayName { get; set; }
        public string Category { get; set; }
        public Type PropertyType { get; protected set; }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>One row of the grid: reads and writes the property on the selected object.</summary>
    public class PropertyItem : Property
    {
        private readonly PropertyGrid owner;
        internal object SelectedObject { get; }
        internal PropertyInfo PropertyInfo { get; }
        /// <summary>The grid that shows this row.</summary>
        public PropertyGrid PropertyGrid => owner;
        public bool CanWrite { get; internal set; }
        /// <summary>The editor control shown for this row.</summary>
        public object PropertyEditor { get; internal set; }

        internal PropertyItem(PropertyGrid owner, object selectedObject, PropertyInfo info, bool readOnly)
        {
            this.owner = owner;
            SelectedObject = selectedObject;
            PropertyInfo = info;
            Name = info.Name;
            PropertyType = info.PropertyType;
            CanWrite = info.CanWrite && info.GetSetMethod() != null && !readOnly;
        }

        public object Value
        {
            get => PropertyInfo.GetValue(SelectedObject);
            set
            {
                if (!CanWrite) return;
                object old = PropertyInfo.GetValue(SelectedObject);
                object converted = ConvertTo(value, PropertyType);
                if (Equals(old, converted)) return;
                PropertyInfo.SetValue(SelectedObject, converted);
                OnPropertyChanged(nameof(Value));
                owner?.RaiseValueChanged(this, converted);
            }
        }

        internal void Refresh() => OnPropertyChanged(nameof(Value));

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string s)
            {
                if (s.Length == 0 && (Nullable.GetUnderlyingType(type) != null || !target.IsValueType)) return null;
                TypeConverter converter = TypeDescriptor.GetConverter(target);
                if (converter.CanConvertFrom(typeof(string))) return converter.ConvertFromString(null, System.Globalization.CultureInfo.CurrentCulture, s);
            }
            if (target == typeof(string)) return value.ToString();
            TypeConverter from = TypeDescriptor.GetConverter(value.GetType());
            if (from.CanConvertTo(target)) return from.ConvertTo(value, target);
            return System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.CurrentCulture);
        }
    }

    /// <summary>A category with its rows (PropertyGrid.Properties lists these).</summary>
    public class PropertyCategoryViewItem
    {
        public string Name { get; internal set; }
        public List<PropertyItem> Properties { get; } = new List<PropertyItem>();
    }

    /// <summary>The visual row: Header is the PropertyItem, Content the editor control.</summary>
    public class PropertyViewItem : HeaderedContentControl
    {
        public PropertyViewItem()
        {
            // shows the editor only; the label column shows the name
            Template = new ControlTemplate(typeof(PropertyViewItem)) { VisualTree = new FrameworkElementFactory(typeof(ContentPresenter)) };
        }

        public PropertyItem PropertyItem => Header as PropertyItem;
        /// <summary>Expanded state of the row (rows here have no nested sub-properties to show).</summary>
        public bool IsExpanded { get; set; }
    }

    /// <summary>A property listed explicitly when AutoGenerateItems is false.</summary>
    public class PropertyGridItem
    {
        public string PropertyName { get; set; }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public Property Property { get; }
        public object NewValue { get; }
        public ValueChangedEventArgs(Property property, object newValue) { Property = property; NewValue = newValue; }
    }

    public class AutoGeneratingPropertyGridItemEventArgs : EventArgs
    {
        public string DisplayName { get; set; }
        public string Category { get; set; }
        public bool ReadOnly { get; set; }
        public bool Cancel { get; set; }
    }

    public class CollectionEditorOpeningEventArgs : EventArgs
    {
        public object Collection { get; internal set; }
        public PropertyItem Property { get; internal set; }
        public bool Cancel { get; set; }
    }

    /// <summary>The window that edits a list property: the items on the left, a PropertyGrid for the picked one.</summary>
    public class CollectionEditor : Window
    {
        private readonly IList list;
        private readonly ListBox listBox = new ListBox { MinWidth = 180 };

        public CollectionEditor(IList list, Type itemType)
        {
            this.list = list;
            Title = itemType != null ? itemType.Name : "Collection";
            Width = 640; Height = 420;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            PropertyGrid grid = new PropertyGrid();
            listBox.ItemsSource = list as IEnumerable;
            listBox.SelectionChanged += (s, e) => grid.SelectedObject = listBox.SelectedItem;

            Button add = new Button { Content = "+", Width = 28, Margin = new Thickness(2), IsEnabled = itemType != null && !list.IsFixedSize && itemType.GetConstructor(Type.EmptyTypes) != null };
            add.Click += (s, e) => { list.Add(Activator.CreateInstance(itemType)); listBox.Items.Refresh(); };
            Button remove = new Button { Content = "-", Width = 28, Margin = new Thickness(2), IsEnabled = !list.IsFixedSize };
            remove.Click += (s, e) => { if (listBox.SelectedItem != null) { list.Remove(listBox.SelectedItem); listBox.Items.Refresh(); } };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(add);
            buttons.Children.Add(remove);
            DockPanel left = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            left.Children.Add(buttons);
            left.Children.Add(listBox);

            System.Windows.Controls.Grid root = new System.Windows.Controls.Grid();
            root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            root.ColumnDefinitions.Add(new ColumnDefinition());
            System.Windows.Controls.Grid.SetColumn(grid, 1);
            root.Children.Add(left);
            root.Children.Add(grid);
            Content = root;
        }
    }

    /// <summary>The property grid: one label and one editor per property of SelectedObject.</summary>
    public class PropertyGrid : ContentControl
    {
        public static readonly DependencyProperty SelectedObjectProperty =
            DependencyProperty.Register(nameof(SelectedObject), typeof(object), typeof(PropertyGrid),
                new PropertyMetadata(null, (d, e) => ((PropertyGrid)d).OnSelectedObjectChanged(e.OldValue, e.NewValue)));

        public static readonly DependencyProperty AutoGenerateItemsProperty =
            DependencyProperty.Register(nameof(AutoGenerateItems), typeof(bool), typeof(PropertyGrid),
                new PropertyMetadata(true, (d, e) => ((PropertyGrid)d).Rebuild()));

        private readonly System.Windows.Controls.Grid table = new System.Windows.Controls.Grid();
        private readonly List<(ITypeEditor Editor, PropertyViewItem View)> attached = new List<(ITypeEditor, PropertyViewItem)>();
        private readonly Dictionary<PropertyItem, Border> rows = new Dictionary<PropertyItem, Border>();
        private PropertyItem selectedPropertyItem;

        public PropertyGrid()
        {
            table.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            table.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            Content = new ScrollViewer { Content = table, VerticalScrollBarVisibility = ScrollBarVisibility.Auto, HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled };
            Items.CollectionChanged += (s, e) => Rebuild();
        }

        public object SelectedObject
        {
            get => GetValue(SelectedObjectProperty);
            set => SetValue(SelectedObjectProperty, value);
        }

        public bool AutoGenerateItems
        {
            get => (bool)GetValue(AutoGenerateItemsProperty);
            set => SetValue(AutoGenerateItemsProperty, value);
        }

        /// <summary>The properties shown when AutoGenerateItems is false.</summary>
        public ObservableCollection<PropertyGridItem> Items { get; } = new ObservableCollection<PropertyGridItem>();

        /// <summary>The categories built for the current object, each with its PropertyItem rows.</summary>
        public ObservableCollection<PropertyCategoryViewItem> Properties { get; } = new ObservableCollection<PropertyCategoryViewItem>();

        public PropertyItem SelectedPropertyItem
        {
            get => selectedPropertyItem;
            set
            {
                if (selectedPropertyItem != null && rows.TryGetValue(selectedPropertyItem, out Border oldRow)) oldRow.Background = Brushes.Transparent;
                selectedPropertyItem = value;
                if (value != null && rows.TryGetValue(value, out Border row))
                {
                    row.Background = SystemColors.HighlightBrush.Clone();
                    row.Background.Opacity = 0.25;
                    row.BringIntoView();
                }
            }
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        public event EventHandler<AutoGeneratingPropertyGridItemEventArgs> AutoGeneratingPropertyGridItem;
        public event EventHandler<CollectionEditorOpeningEventArgs> CollectionEditorOpening;

        internal void RaiseValueChanged(PropertyItem item, object newValue)
            => ValueChanged?.Invoke(this, new ValueChangedEventArgs(item, newValue));

        private void OnSelectedObjectChanged(object oldValue, object newValue)
        {
            if (oldValue is INotifyPropertyChanged oldNotify) oldNotify.PropertyChanged -= SelectedObject_PropertyChanged;
            if (newValue is INotifyPropertyChanged newNotify) newNotify.PropertyChanged += SelectedObject_PropertyChanged;
            Rebuild();
        }

        private void SelectedObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            foreach (PropertyItem item in Properties.SelectMany(c => c.Properties))
                if (string.IsNullOrEmpty(e.PropertyName) || item.Name == e.PropertyName) item.Refresh();
        }

        private void Rebuild()
        {
            foreach (var (editor, view) in attached) editor.Detach(view);
            attached.Clear();
            rows.Clear();
            selectedPropertyItem = null;
            Properties.Clear();
            table.Children.Clear();
            table.RowDefinitions.Clear();

            object obj = SelectedObject;
            if (obj == null) return;

            Dictionary<string, Type> editors = EditorsOf(obj.GetType());
            IEnumerable<PropertyInfo> infos = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name).Select(g => g.First());
            if (!AutoGenerateItems)
            {
                List<PropertyInfo> all = infos.ToList();
                infos = Items.Select(i => all.FirstOrDefault(p => p.Name == i.PropertyName)).Where(p => p != null);
            }

            Dictionary<PropertyItem, PropertyViewItem> views = new Dictionary<PropertyItem, PropertyViewItem>();
            foreach (PropertyInfo info in infos)
            {
                if (info.GetCustomAttribute<BrowsableAttribute>()?.Browsable == false) continue;
                AutoGeneratingPropertyGridItemEventArgs args = new AutoGeneratingPropertyGridItemEventArgs
                {
                    DisplayName = info.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? info.Name,
                    Category = info.GetCustomAttribute<CategoryAttribute>()?.Category ?? "Misc",
                    ReadOnly = info.GetCustomAttribute<ReadOnlyAttribute>()?.IsReadOnly == true
                };
                AutoGeneratingPropertyGridItem?.Invoke(this, args);
                if (args.Cancel) continue;

                PropertyItem item = new PropertyItem(this, obj, info, args.ReadOnly) { DisplayName = args.DisplayName, Category = args.Category };
                PropertyCategoryViewItem category = Properties.FirstOrDefault(c => c.Name == args.Category);
                if (category == null)
                {
                    category = new PropertyCategoryViewItem { Name = args.Category };
                    Properties.Add(category);
                }
                category.Properties.Add(item);

                PropertyViewItem view = new PropertyViewItem { Header = item, Focusable = false };
                view.Content = item.PropertyEditor = CreateEditor(item, info, view, editors);
                view.GotKeyboardFocus += (s, e) => SelectedPropertyItem = item;
                views[item] = view;
            }

            // rows: a header band per category, then label and editor per property
            foreach (PropertyCategoryViewItem category in Properties)
            {
                AddRow(new TextBlock { Text = category.Name, FontWeight = FontWeights.Bold, Margin = new Thickness(2, 4, 2, 2) }, null, null);
                foreach (PropertyItem item in category.Properties)
                {
                    PropertyViewItem view = views[item];
                    AddRow(new TextBlock { Text = item.DisplayName, Margin = new Thickness(8, 2, 4, 2), VerticalAlignment = VerticalAlignment.Center, TextTrimming = TextTrimming.CharacterEllipsis, ToolTip = item.DisplayName }, view, item);
                }
            }
        }

        private void AddRow(TextBlock label, PropertyViewItem view, PropertyItem item)
        {
            table.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            int index = table.RowDefinitions.Count - 1;
            Border band = new Border { Background = Brushes.Transparent, BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0, 0, 0, 1) };
            System.Windows.Controls.Grid.SetRow(band, index);
            System.Windows.Controls.Grid.SetColumnSpan(band, 2);
            table.Children.Add(band);
            System.Windows.Controls.Grid.SetRow(label, index);
            if (view == null) System.Windows.Controls.Grid.SetColumnSpan(label, 2);
            table.Children.Add(label);
            if (view != null)
            {
                System.Windows.Controls.Grid.SetRow(view, index);
                System.Windows.Controls.Grid.SetColumn(view, 1);
                table.Children.Add(view);
                rows[item] = band;
                label.MouseLeftButtonDown += (s, e) => { SelectedPropertyItem = item; (item.PropertyEditor as UIElement)?.Focus(); };
            }
        }

        /// <summary>[Editor("PropertyName", typeof(EditorType))] on the class, one per property.</summary>
        private static Dictionary<string, Type> EditorsOf(Type type)
        {
            Dictionary<string, Type> map = new Dictionary<string, Type>();
            foreach (EditorAttribute attribute in type.GetCustomAttributes<EditorAttribute>(true))
            {
                Type editor = EditorType(attribute);
                if (editor != null && attribute.EditorTypeName != null && !map.ContainsKey(attribute.EditorTypeName)) map[attribute.EditorTypeName] = editor;
            }
            return map;
        }

        private static Type EditorType(EditorAttribute attribute)
        {
            foreach (string name in new[] { attribute.EditorBaseTypeName, attribute.EditorTypeName })
            {
                Type t = string.IsNullOrEmpty(name) ? null : Type.GetType(name, false);
                if (t != null && typeof(ITypeEditor).IsAssignableFrom(t) && !t.IsAbstract) return t;
            }
            return null;
        }

        private object CreateEditor(PropertyItem item, PropertyInfo info, PropertyViewItem view, Dictionary<string, Type> editors)
        {
            Type editorType = info.GetCustomAttributes<EditorAttribute>(true).Select(EditorType).FirstOrDefault(t => t != null);
            if (editorType == null) editors.TryGetValue(info.Name, out editorType);
            if (editorType != null)
            {
                ITypeEditor editor = (ITypeEditor)Activator.CreateInstance(editorType);
                object control = editor.Create(info);
                if (control != null)
                {
                    view.Content = control;
                    item.PropertyEditor = control;
                    editor.Attach(view, item);
                    attached.Add((editor, view));
                    return control;
                }
            }
            return DefaultEditor(item);
        }

        private FrameworkElement DefaultEditor(PropertyItem item)
        {
            Type type = Nullable.GetUnderlyingType(item.PropertyType) ?? item.PropertyType;
            Binding binding = new Binding(nameof(PropertyItem.Value)) { Source = item, Mode = item.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay, ValidatesOnExceptions = true };
            if (type == typeof(bool))
            {
                CheckBox check = new CheckBox { IsEnabled = item.CanWrite, VerticalAlignment = VerticalAlignment.Center };
                check.SetBinding(CheckBox.IsCheckedProperty, binding);
                return check;
            }
            if (type.IsEnum)
            {
                ComboBox combo = new ComboBox { ItemsSource = Enum.GetValues(type), IsEnabled = item.CanWrite, BorderThickness = new Thickness(0) };
                combo.SetBinding(ComboBox.SelectedItemProperty, binding);
                return combo;
            }
            if (type != typeof(string) && typeof(IList).IsAssignableFrom(type))
            {
                Button open = new Button { Content = "(" + type.Name + ")", HorizontalContentAlignment = HorizontalAlignment.Left };
                open.Click += (s, e) => OpenCollectionEditor(item);
                return open;
            }
            // a value with no conversion from text is shown but not typed in
            bool typeable = type == typeof(string) || type == typeof(object) || TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string));
            TextBox text = new TextBox { IsReadOnly = !item.CanWrite || !typeable, BorderThickness = new Thickness(0), VerticalContentAlignment = VerticalAlignment.Center };
            text.SetBinding(TextBox.TextProperty, binding);
            text.KeyDown += (s, e) => { if (e.Key == Key.Enter) text.GetBindingExpression(TextBox.TextProperty)?.UpdateSource(); };
            return text;
        }

        private void OpenCollectionEditor(PropertyItem item)
        {
            if (!(item.Value is IList list)) return;
            Type itemType = list.GetType().IsArray ? list.GetType().GetElementType()
                : list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                    .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
            CollectionEditor window = new CollectionEditor(list, itemType) { Owner = Window.GetWindow(this) };
            CollectionEditorOpeningEventArgs args = new CollectionEditorOpeningEventArgs { Collection = list, Property = item };
            CollectionEditorOpening?.Invoke(this, args);
            if (args.Cancel) { window.Close(); return; }
            window.ShowDialog();
            RaiseValueChanged(item, list);
        }

        /// <summary>Up/Down move to the neighbouring row when the row's editor hands the key to the grid.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || (e.Key != Key.Up && e.Key != Key.Down) || selectedPropertyItem == null) return;
            var pair = attached.FirstOrDefault(a => a.View.Header == selectedPropertyItem);
            if (pair.Editor != null && !pair.Editor.ShouldPropertyGridTryToHandleKeyDown(e.Key)) return;
            List<PropertyItem> all = Properties.SelectMany(c => c.Properties).ToList();
            int index = all.IndexOf(selectedPropertyItem) + (e.Key == Key.Down ? 1 : -1);
            if (index < 0 || index >= all.Count) return;
            SelectedPropertyItem = all[index];
            (all[index].PropertyEditor as UIElement)?.Focus();
            e.Handled = true;
        }
    }
}

namespace Syncfusion.Windows.PropertyGrid.Internal { internal static class NamespaceAnchor { } }
namespace Syncfusion.Windows.PropertyGrid.UndoRedo { internal static class NamespaceAnchor { } }
namespace Syncfusion.Windows.PropertyGridInternal { internal static class NamespaceAnchor { } }
