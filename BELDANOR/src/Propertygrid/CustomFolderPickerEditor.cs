/*
 * Provides a property grid editor for a folder path. It shows a borderless text box beside a
 * browse button that opens a single-selection folder dialog and writes the chosen folder into the
 * box. Create builds the controls and must run before Attach, which binds the box's Text to the
 * grid item's Value. That binding is two-way when the property is writable; otherwise the box is
 * disabled. Because Text is bound, text placed in the box by the dialog flows back to the property
 * through that binding.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Win32;
using Spire.Pdf.Exporting.XPS.Schema;
using BELDANOR.Helper;

namespace BELDANOR.Propertygrid
{
    public class CustomFolderPickerEditor : ITypeEditor
    {
        /// <summary>
        /// Set by Create and read by Attach and Button_Click, so calling Attach before Create fails
        /// on a null text box.
        /// </summary>
        DockPanel panel;
        ButtonAdv button;
        TextBox textBox;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {

            if (info.CanWrite)
            {
                // Bind the value of the edit control to the PropertyItem value by
                // creating a two-way binding between the PropertyItem.Value property
                // and the edit control.

                Binding valueBinding = new Binding("Value");
                valueBinding.Mode = BindingMode.TwoWay;
                valueBinding.Source = info;
                // A conversion or setter exception turns into a validation error on the box
                // instead of escaping the binding.
                valueBinding.ValidatesOnExceptions = true;
                valueBinding.ValidatesOnDataErrors = true;
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, valueBinding);
            }
            else
            {
                // A read-only property still shows its value, but the disabled box stops the user
                // from editing it.
                textBox.IsEnabled = false;

                Binding valueBinding = new Binding("Value");
                valueBinding.Source = info;
                valueBinding.ValidatesOnExceptions = true;
                valueBinding.ValidatesOnDataErrors = true;
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, valueBinding);
            }
        }

        public object Create(PropertyInfo propertyInfo)
        {
            textBox = new TextBox();
            textBox.TextWrapping = System.Windows.TextWrapping.NoWrap;
            textBox.BorderThickness = new Thickness(0);
            textBox.IsReadOnly = false;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;
            textBox.Margin = new Thickness(0);
            button = new ButtonAdv();
            button.Margin = new Thickness(1);
            button.ToolTip = "Select";
            button.Width = 20;
            button.HorizontalAlignment = HorizontalAlignment.Right;
            button.VerticalAlignment = VerticalAlignment.Center;
            button.BorderThickness = new Thickness(0);
            button.Background = System.Windows.Media.Brushes.Transparent;
            button.SizeMode = SizeMode.Normal;
            button.Click += Button_Click;
            button.IconTemplate = PropertygridIconSerializer.IconFileBrowser(12, 15);
            panel = new DockPanel();
            panel.Children.Add(button);
            panel.Children.Add(textBox);
            // The text box is the last child, so with the panel's default LastChildFill it takes
            // the space left after the button, which docks at the default left edge.
            DockPanel.SetDock(textBox, Dock.Right);
            return panel;
        }
        void Button_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFolderDialog openFolderDialog = new OpenFolderDialog();
            openFolderDialog.Multiselect = false;
            openFolderDialog.InitialDirectory = "%USERPROFILE%\\Desktop";
            // The box is cleared while the dialog is open; a cancel restores the previous path.
            string previousText = textBox.Text;
            textBox.Text = "";
            // ShowDialog returns a nullable bool, so only an explicit true counts as a chosen
            // folder; false or null restores the previous text.
            if (openFolderDialog.ShowDialog() == true)
            {
                try
                {
                    textBox.Text = openFolderDialog.FolderName;
                }
                catch (Exception ex)
                {
                    // If the assignment throws, the message is shown and the box is left empty
                    // rather than restored.
                    MessageBox.Show("Error: " + ex.Message);
                    textBox.Text = "";
                }
            }
            else
            {
                textBox.Text = previousText;
            }
            // Focus returns to the box after the dialog closes, whichever branch ran.
            textBox.Focus();
        }

        public object Create(PropertyDescriptor propertyDescriptor)
        {
            // No editor is built from a PropertyDescriptor; only the PropertyInfo overload
            // produces controls.
            return null;
        }

        /// <summary>
        /// Nothing is released here, so the controls and the binding set in Attach stay in place.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
        }

        //This method is called to determine if the Key event should be handled by the 
        //PropertyGridControl and show the editor in edit mode.
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Only Up and Down are handed to the grid; every other key returns false.
            if (key == Key.Up || key == Key.Down)
            {
                return true;
            }
            return false;
        }
    }
}
