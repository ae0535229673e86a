/*
 * Provides a PropertyGrid editor for a date or date-and-time held as a string: a text box bound to
 * the item's Value, plus two buttons that insert the current date or the current date and time.
 * Create builds both buttons and the text box inside a DockPanel and keeps them in fields. Attach
 * binds the text box, the click handlers write into it, and Detach clears the fields, so Attach
 * and the handlers rely on Create having run.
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
    public class CustomDateTimeStringPickerEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv buttonDate;
        private ButtonAdv buttonDateTime;
        private TextBox textBox;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Writable items get a two-way binding with validation. Read-only items get a disabled
            // text box and a binding without an explicit Mode.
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

            buttonDate = new ButtonAdv()
            {
                Margin = new Thickness(1),
                ToolTip = "Date",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Small,
            };
            buttonDate.Click += ButtonDate_Click;
            buttonDate.IconTemplate = PropertygridIconSerializer.IconDate(12, 15);

            buttonDateTime = new ButtonAdv()
            {
                Margin = new Thickness(1),
                ToolTip = "Date & Time",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Small,
            };
            buttonDateTime.Click += ButtonDateTime_Click;
            // Each button gets its own icon template from the project's icon helper.
            buttonDateTime.IconTemplate = PropertygridIconSerializer.IconDateTime(12, 15);

            panel = new DockPanel();
            panel.Children.Add(buttonDate);
            panel.Children.Add(buttonDateTime);
            panel.Children.Add(textBox);
            // Both buttons dock left by default, in the order they are added. The text box, added
            // last, fills the remaining width under DockPanel's default LastChildFill.
            DockPanel.SetDock(textBox, Dock.Right);

            return panel;
        }

        void ButtonDate_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first forces a text change even if the box already shows the same date.
            textBox.Text = "";
            textBox.Text = DateTime.Now.ToString("dd.MM.yyyy");
            textBox.Focus();
        }

        void ButtonDateTime_Click(object sender, RoutedEventArgs e)
        {
            textBox.Text = "";
            // Gives the same dot-separated date as the other button, followed by a 24-hour hour
            // and minute. In a custom format, the ':' is replaced by the current culture's time
            // separator.
            textBox.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            textBox.Focus();
        }

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            panel = null;
            buttonDate = null;
            buttonDateTime = null;
            textBox = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up and Down go to the grid; other keys stay with the text box.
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
