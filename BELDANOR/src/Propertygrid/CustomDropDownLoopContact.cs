/*
 * Supplies a property grid editor for LoopContactType values that shows each choice in a read-only
 * combo box as a small drawn symbol instead of text. The static GeometryMap ties each contact type
 * to a frozen geometry and decides which types are offered. Attach binds the combo's SelectedItem
 * to the property value, and each item's template Path gets its drawing from
 * LoopContactTypeToGeometryConverter, which reads the same map through TryGetGeometry. Create must
 * run before Attach, and Detach clears bindings and items and drops the combo field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using BELDANOR.Enums;
using Syncfusion.Windows.PropertyGrid;

namespace BELDANOR.Propertygrid
{
    public class CustomDropDownLoopContact : BaseTypeEditor
    {
        ComboBox combo;

        /// <summary>
        /// Each geometry is parsed once and frozen so the same read-only instance can be shared by
        /// every item Path in every combo.
        /// </summary>
        private static readonly Geometry SwitchGeometry = Freeze(Geometry.Parse("M0,0L5,0 M0,9L5,9 5,4 M19,0L14,0 3,6"));
        private static readonly Geometry CloseGeometry = Freeze(Geometry.Parse("M0,0L5,0 M20,0L15,0 4,6"));
        private static readonly Geometry OpenGeometry = Freeze(Geometry.Parse("M0,0L5,0 5,5 M20,0L15,0 3,4"));
        private static readonly Geometry CloseLoadGeometry = Freeze(Geometry.Parse("M0,0L5,0 M20,0L15,0 4,6 M0,0C0,0,2.5,5,5,0"));
        private static readonly Geometry OpenLoadGeometry = Freeze(Geometry.Parse("M0,0L5,0 M20,0L15,0 1,4 M0,0C0,0,2.5,5,5,0"));
        private static readonly Geometry CoilGeometry = Freeze(Geometry.Parse("M2.5,5L7.5,5 M7.5,0L12.5,0 12.5,10 7.5,10 7.5,0z M12.5,5L17.5,5"));

        /// <summary>
        /// Static initializers run in declaration order, so the geometry fields above must stay
        /// before this map or it would store nulls.
        /// </summary>
        private static readonly Dictionary<LoopContactType, Geometry> GeometryMap = new()
        {
            { LoopContactType.Switch, SwitchGeometry },
            { LoopContactType.Close, CloseGeometry },
            { LoopContactType.Open, OpenGeometry },
            { LoopContactType.CloseLoad, CloseLoadGeometry },
            { LoopContactType.OpenLoad, OpenLoadGeometry },
            { LoopContactType.Coil, CoilGeometry }
        };

        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            if (combo is null) return;

            // Enum values without a map entry are left out, so a new contact type stays hidden
            // until a geometry is mapped for it.
            combo.ItemsSource = Enum.GetValues(typeof(LoopContactType))
                .Cast<LoopContactType>()
                .Where(x => GeometryMap.ContainsKey(x))
                .ToList();

            // A read-only property gets OneWay so a selection never writes back; PropertyChanged
            // pushes each new pick at once instead of waiting for focus loss.
            var binding = new Binding("Value")
            {
                Source = info,
                Mode = info.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            BindingOperations.SetBinding(combo, Selector.SelectedItemProperty, binding);
        }

        public override object Create(PropertyInfo propertyInfo)
        {
            CreateCombo();
            return combo;
        }

        public override object Create(PropertyDescriptor propertyDescriptor)
        {
            CreateCombo();
            return combo;
        }

        public override void Detach(PropertyViewItem property)
        {
            // ItemsSource is cleared before Items.Clear because WPF rejects direct changes to
            // Items while a source is set.
            if (combo is not null)
            {
                BindingOperations.ClearAllBindings(combo);
                combo.ItemsSource = null;
                combo.Items.Clear();
                combo = null;
            }
        }

        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Only Up, Down and Tab return true, the same set as the text drop-down editor.
            return key switch
            {
                Key.Up or Key.Down or Key.Tab => true,
                _ => false
            };
        }

        private ComboBox CreateCombo()
        {
            // Not editable, so only listed contact types can be chosen, each drawn by the
            // template.
            var combo = new ComboBox
            {
                BorderThickness = new Thickness(0),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(0),
                IsEditable = false,
                ItemTemplate = CreatePathTemplate()
            };

            this.combo = combo;
            DockPanel.SetDock(combo, Dock.Right);
            return combo;
        }

        private DataTemplate CreatePathTemplate()
        {
            // The Viewbox fixes each symbol to 32 by 16 and scales the path uniformly to fit,
            // keeping its proportions.
            var viewbox = new FrameworkElementFactory(typeof(Viewbox));
            viewbox.SetValue(FrameworkElement.WidthProperty, 32.0);
            viewbox.SetValue(FrameworkElement.HeightProperty, 16.0);
            viewbox.SetValue(Viewbox.StretchProperty, Stretch.Uniform);

            var path = new FrameworkElementFactory(typeof(Path));
            // The "." path binds to the item itself, a LoopContactType, which the converter turns
            // into its geometry.
            path.SetBinding(Path.DataProperty, new Binding(".") { Converter = new LoopContactTypeToGeometryConverter() });
            path.SetValue(Path.StrokeProperty, Brushes.Black);
            path.SetValue(Path.FillProperty, Brushes.Transparent);
            path.SetValue(Path.StrokeThicknessProperty, 1.0);

            path.SetValue(Path.SnapsToDevicePixelsProperty, true);

            viewbox.AppendChild(path);

            return new DataTemplate { VisualTree = viewbox };
        }

        /// <summary>
        /// Freeze throws on a Freezable that cannot be frozen, so CanFreeze is checked first and
        /// such a geometry is returned as is.
        /// </summary>
        private static Geometry Freeze(Geometry geometry)
        {
            if (geometry.CanFreeze)
            {
                geometry.Freeze();
            }
            return geometry;
        }

        /// <summary>
        /// Attempts to get the geometry for a specific LoopContactType
        /// </summary>
        /// <param name="type">The electrical contact type</param>
        /// <param name="geometry">The geometry for the specified type</param>
        /// <returns>True if geometry exists for the type, false otherwise</returns>
        internal static bool TryGetGeometry(LoopContactType type, out Geometry geometry)
        {
            // Gives the converter read access to the private map.
            return GeometryMap.TryGetValue(type, out geometry);
        }
    }

    public class LoopContactTypeToGeometryConverter : IValueConverter
    {
        /// <summary>
        /// Converts a LoopContactType value to its corresponding geometry.
        /// </summary>
        /// <param name="value">The LoopContactType value to convert.</param>
        /// <param name="targetType">The target type of the binding.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture information.</param>
        /// <returns>Path geometry for the specified contact type, or Empty geometry if type is not found.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-enum value, or a type with no map entry, yields Geometry.Empty so the
            // Path draws nothing.
            if (value is LoopContactType type && CustomDropDownLoopContact.TryGetGeometry(type, out var geometry))
            {
                return geometry;
            }
            return Geometry.Empty;
        }

        /// <summary>
        /// Converting a geometry back to LoopContactType is not supported.
        /// </summary>
        /// <param name="value">The geometry value to convert back.</param>
        /// <param name="targetType">The target type of the binding.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture information.</param>
        /// <exception cref="NotSupportedException">Always thrown as conversion back is not supported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
