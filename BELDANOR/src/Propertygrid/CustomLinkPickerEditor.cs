using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using BELDANOR.Helper;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.Diagnostics;
namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Property grid editor for a link or document path that can be typed in and opened with the
    /// shell.
    /// </summary>
    public class CustomLinkPickerEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv button;
        private TextBox textBox;

        /// <summary>
        /// Attaches the text box binding.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="info">The information.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            Binding textBinding;
            // A writable property binds two-way to the text box. The binding is also placed on the
            // button, using the text box's TextProperty.
            if (info.CanWrite)
            {
                textBinding = new Binding("Value")
                {
                    Mode = System.Windows.Data.BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, textBinding);
                BindingOperations.SetBinding(button, TextBox.TextProperty, textBinding);
                return;
            }
            // A read-only property gets the default mode and a disabled text box. The Open button
            // stays enabled.
            textBox.IsEnabled = false;
            Binding readOnlyBinding = new Binding("Value");
            readOnlyBinding.Source = info;
            readOnlyBinding.ValidatesOnExceptions = true;
            readOnlyBinding.ValidatesOnDataErrors = true;
            BindingOperations.SetBinding(textBox, TextBox.TextProperty, readOnlyBinding);
        }

        /// <summary>
        /// Creates the text box editor.
        /// </summary>
        /// <param name="propertyInfo">The property information.</param>
        /// <returns></returns>
        public object Create(PropertyInfo propertyInfo)
        {
            textBox = new TextBox();
            textBox.TextWrapping = System.Windows.TextWrapping.NoWrap;
            textBox.BorderThickness = new Thickness(0.0);
            textBox.MaxHeight = 20;
            // Unlike the picker editors, this text box can be edited, so the user can type a link
            // directly.
            textBox.IsReadOnly = false;
            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;

            // Open Button
            button = new ButtonAdv();
            button.Margin = new Thickness(1, 1, 1, 1);
            button.ToolTip = "Open";
            button.Width = 20;
            button.HorizontalAlignment = HorizontalAlignment.Right;
            button.VerticalAlignment = VerticalAlignment.Center;
            button.BorderThickness = new Thickness(0);
            button.Background = Brushes.Transparent;
            button.SizeMode = SizeMode.Normal;
            button.Click += Button_Click;
            button.IconTemplate = PropertygridIconSerializer.IconFileOpen(12, 15);
            panel = new DockPanel();
            panel.Children.Add(button);
            panel.Children.Add(textBox);

            // The text box is the last child and docks right, so the DockPanel fills its remaining
            // space with it. The button takes the left edge.
            DockPanel.SetDock(textBox, Dock.Right);

            return panel;
        }

        /// <summary>
        /// Opens the link or file given in the text box.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute passes the text to the shell, which opens a URL or file with its
            // default handler. Any failure, such as empty text or an unknown path, is swallowed
            // without a message.
            try
            {
                Process proc = new Process()
                {
                    StartInfo = new ProcessStartInfo(textBox.Text)
                    {
                        UseShellExecute = true
                    }
                };
                proc.Start();
            }
            catch 
            { }
        }

        /// <summary>
        /// Creates the property descriptor.
        /// </summary>
        /// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> instance containing the event data.</param>
        /// <returns></returns>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        /// <summary>
        /// Detaches the specified property view item.
        /// </summary>
        /// <param name="property">The property view item.</param>
        public void Detach(PropertyViewItem property)
        {
            // Dropping these fields lets the grid discard the controls.
            panel = null;
            button = null;
            textBox = null;
        }

        /// <summary>
        /// Handles the KeyDown event of the CustomLinkPickerEditor control.
        /// </summary>
        /// <param name="key">The <see cref="Key"/> instance containing the event data.</param>
        /// <returns>true if the property grid should handle the key else false.</returns>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
                return true;
            return false;
        }
    }
}
