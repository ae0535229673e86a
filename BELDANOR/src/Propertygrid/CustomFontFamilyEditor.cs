/*
 * Provides a PropertyGrid editor that lets a property be picked from the system's installed font
 * families in a ComboBox bound through its Text. Create stores the combo box in a field, Attach
 * binds it and Detach clears it, so Attach needs Create first.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.PropertyGrid;

namespace BELDANOR.Propertygrid
{
    public class CustomFontFamilyEditor : ITypeEditor
    {
        private ComboBox comboBox;
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            if (info.CanWrite)
            {
                Binding binding = new Binding("Value")
                {
                    Mode = BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                // Binding Text rather than SelectedItem exchanges Value as a string, which the
                // combo box matches against its items' text.
                BindingOperations.SetBinding(comboBox, ComboBox.TextProperty, binding);
            }
            else
            {
                // Read-only items get a disabled combo box, so the shown font cannot be changed.
                comboBox.IsEnabled = false;
                Binding binding = new Binding("Value")
                {
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(comboBox, ComboBox.TextProperty, binding);
            }
        }

        public object Create(PropertyInfo propertyInfo)
        {
            // Fonts.SystemFontFamilies supplies the installed families as FontFamily objects, and
            // the combo box shows each one's text.
            comboBox = new ComboBox() { BorderThickness = new Thickness(0), ItemsSource = Fonts.SystemFontFamilies };
            return comboBox;
        }

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            comboBox = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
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
