/*
 * Provides a PropertyGrid editor for a date held as a string: a text box bound to the item's
 * Value, with a button that fills in today's date. Create builds the button and text box inside a
 * DockPanel and keeps all three in fields. Attach binds the text box, the click handler writes
 * into it, and Detach clears the fields, so Attach and the handler both rely on Create having run.
 */
using System;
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

    public class CustomDateStringPickerEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv button;
        private TextBox textBox;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // On writable items, edits flow back to Value through a two-way binding; read-only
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
            textBox = new TextBox() { TextWrapping = TextWrapping.NoWrap, BorderThickness = new Thickness(0), IsReadOnly = false, VerticalAlignment = VerticalAlignment.Center };

            button = new ButtonAdv()
            {
                Margin = new Thickness(1),
                ToolTip = "Now",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Small,
            };
            button.Click += Button_Click;
            button.IconTemplate = PropertygridIconSerializer.IconDate(12, 15);

            panel = new DockPanel();
            panel.Children.Add(button);
            panel.Children.Add(textBox);
            // The text box is added last, so with DockPanel's default LastChildFill it takes the
            // width left after the button, which docks left by default.
            DockPanel.SetDock(textBox, Dock.Right);

            return panel;
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first makes the text change even when the box already holds today's date,
            // so the new value still raises a text change.
            textBox.Text = "";
            // The format gives a two-digit day and month and a four-digit year separated by dots,
            // taken from the local clock.
            textBox.Text = DateTime.Now.ToString("dd.MM.yyyy");
            // Focusing the text box lets the user keep editing. With the text box's default update
            // trigger, the binding writes to Value when focus leaves it.
            textBox.Focus();
        }

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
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
