/*
 * Provides a PropertyGrid editor for a text property shown in a TextBox bound to the item's Value,
 * with a wire-icon button beside it. Create builds the button and text box inside a DockPanel and
 * keeps them in fields. Attach binds the text box, the button only focuses it, and Detach clears
 * the fields, so Attach and the click handler rely on fields set by Create.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using BELDANOR.Helper;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Propertygrid
{
    public class CustomWireEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv button;
        private TextBox textBox;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Writable items bind two-way with validation so that edits reach Value; read-only
            // items get a disabled text box.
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
            // Stretches vertically with no margin, so the box fills the row height beside the
            // button.
            textBox = new TextBox() { TextWrapping = TextWrapping.NoWrap, BorderThickness = new Thickness(0), VerticalAlignment = VerticalAlignment.Stretch, Margin = new Thickness(0) };

            button = new ButtonAdv()
            {
                Margin = new Thickness(1),
                ToolTip = "Wire",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Small
            };
            button.Click += Button_Click;
            button.IconTemplate = PropertygridIconSerializer.IconWire(12, 15);

            panel = new DockPanel();
            panel.Children.Add(button);
            panel.Children.Add(textBox);
            // The button docks left by default; the text box, added last, fills the rest under
            // DockPanel's default LastChildFill.
            DockPanel.SetDock(textBox, Dock.Right);

            return panel;
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            // The click changes no value; it only moves keyboard focus into the text box.
            textBox.Focus();
        }

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            // Clears all three fields, so Create must run again before the editor is attached
            // anew.
            panel = null;
            button = null;
            textBox = null;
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
