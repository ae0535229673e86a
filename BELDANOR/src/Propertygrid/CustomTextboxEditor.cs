/*
 * Provides a PropertyGrid editor that edits a property as text in a TextBox bound to the item's
 * Value. Create stores the box in a field, Attach binds it (two-way when writable, disabled
 * otherwise) and Detach clears it, so Attach needs Create first.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;

namespace BELDANOR.Propertygrid
{
    public class CustomTextBoxEditor : ITypeEditor
    {
        private TextBox textBox;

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
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
            else
            {
                textBox.IsEnabled = false;
                Binding binding = new Binding("Value")
                {
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
        }

        public object Create(PropertyInfo propertyInfo)
        {
            // AcceptsReturn lets Enter insert line breaks, and NoWrap keeps each line unwrapped.
            // The small vertical margin separates the box from the row edges.
            textBox = new TextBox() { TextWrapping = TextWrapping.NoWrap, BorderThickness = new Thickness(0), AcceptsReturn = true, Margin = new Thickness(0, 2, 0, 2) };
            return textBox;
        }

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            // Returns null, so only the PropertyInfo overload produces an editor.
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            textBox = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up and Down are left for the grid to handle; all other keys, Enter included, stay
            // with the text box.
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
