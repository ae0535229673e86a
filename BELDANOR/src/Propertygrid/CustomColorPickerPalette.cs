/*
 * Provides a Syncfusion PropertyGrid type editor that edits a brush-valued property with a
 * ColorPickerPalette bound through SelectedBrush. Create stores the new palette in a field that
 * Attach binds and Detach clears, so Attach depends on Create having run first.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Propertygrid
{
    public class CustomColorPickerPalette : ITypeEditor
    {
        private ColorPickerPalette picker;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Writable items bind two-way so that a palette choice updates Value. Read-only items
            // get a disabled palette and a binding without an explicit Mode.
            if (info.CanWrite)
            {
                Binding binding = new Binding("Value")
                {
                    Mode = BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(picker, ColorPickerPalette.SelectedBrushProperty, binding);
            }
            else
            {
                picker.IsEnabled = false;
                Binding binding = new Binding("Value")
                {
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(picker, ColorPickerPalette.SelectedBrushProperty, binding);
            }
        }

        public object Create(PropertyInfo propertyInfo)
        {
            // Shows both the more-colors option and the no-color option, and stretches to fill the
            // grid cell.
            picker = new ColorPickerPalette() { MoreColorOptionVisibility = Visibility.Visible, NoColorVisibility = Visibility.Visible, HorizontalAlignment = HorizontalAlignment.Stretch, BorderThickness = new Thickness(1), VerticalAlignment = VerticalAlignment.Stretch };
            return picker;
        }

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            // Returning null means the descriptor-based path yields no editor control; only the
            // PropertyInfo overload builds one.
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            picker = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up and Down are handed to the grid; the palette keeps all other keys.
            if ((key == Key.Up) || (key == Key.Down))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
