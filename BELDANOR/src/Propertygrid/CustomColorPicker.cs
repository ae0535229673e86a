/*
 * Provides a Syncfusion PropertyGrid type editor that edits a brush-valued property with a
 * ColorPicker. Create builds the picker and stores it in a field, Attach binds the picker's Brush
 * to the grid item's Value, and Detach clears the field, so Attach must run after Create on the
 * same instance.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;

namespace BELDANOR.Propertygrid
{
    public class CustomColorPicker : ITypeEditor
    {
        /// <summary>
        /// Shared by Create, Attach and Detach. It is null before Create and after Detach, and
        /// Attach would then fail when it dereferences it.
        /// </summary>
        private ColorPicker picker;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            if (info.CanWrite)
            {
                // Two-way so that brushes chosen in the picker are written back to Value.
                // Exceptions thrown by that write, and IDataErrorInfo errors on the source, show
                // as validation errors.
                Binding binding = new Binding("Value")
                {
                    Mode = BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(picker, ColorPicker.BrushProperty, binding);
            }
            else
            {
                // Read-only items still show the current brush, but the disabled picker cannot
                // change it.
                picker.IsEnabled = false;
                Binding binding = new Binding("Value")
                {
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(picker, ColorPicker.BrushProperty, binding);

            }
        }

        public object Create(PropertyInfo propertyInfo)
        {
            picker = new ColorPicker() { IsColorPaletteVisible = true, IsGradientPropertyEnabled = true, IsAlphaVisible = true, GradientBrushDisplayMode = Syncfusion.Windows.Tools.GradientBrushDisplayMode.Preview, HorizontalAlignment = HorizontalAlignment.Stretch, BorderThickness = new Thickness(1), VerticalAlignment = VerticalAlignment.Stretch };
            return picker;
        }

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            picker = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if ((key == Key.Up) || (key == Key.Down))
            {
                // Only Up and Down are handed to the grid.
                return true;
            }
            return false;
        }
    }
}
