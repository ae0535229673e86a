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
using BELDANOR.Helper;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Grid editor for a string property holding a PDF file path: a text box plus a browse button
    /// that fills the box with the chosen path.
    /// </summary>
    public class CustomPdfPathPickerEditor : ITypeEditor
    {
        DockPanel panel;
        ButtonAdv button;
        TextBox textBox;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // A writable property gets a two-way binding so typing or browsing writes back to the
            // property; a read-only one gets a default-mode binding and a disabled box.
            if (info.CanWrite)
            {
                // Bind the value of the edit control to the PropertyItem value by
                // creating a two-way binding between the PropertyItem.Value property
                // and the edit control.

                Binding valueBinding = new Binding("Value");
                valueBinding.Mode = BindingMode.TwoWay;
                valueBinding.Source = info;
                valueBinding.ValidatesOnExceptions = true;
                valueBinding.ValidatesOnDataErrors = true;
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, valueBinding);
            }
            else
            {
                textBox.IsEnabled = false;

                Binding valueBinding = new Binding("Value");
                valueBinding.Source = info;
                valueBinding.ValidatesOnExceptions = true;
                valueBinding.ValidatesOnDataErrors = true;
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, valueBinding);
            }
        }

        /// <summary>
        /// Attach uses the controls built here, so Create must run before Attach for the same
        /// instance.
        /// </summary>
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
            // DockPanel docks children in the order added, so the button is added first to take
            // its slot before the text box fills the rest.
            panel.Children.Add(button);
            panel.Children.Add(textBox);
            DockPanel.SetDock(textBox, Dock.Right);
            return panel;
        }
        void Button_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "PDF Document(.pdf)|*.pdf";
            openFileDialog.Title = "Pdf";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == true)
            {
                // The box is cleared only once a file is chosen, so cancelling keeps the previous
                // path.
                textBox.Text = "";
                try
                {
                    textBox.Text = openFileDialog.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                    textBox.Text = "";
                }
            }
            // Returning focus to the box lets the binding see the new text as an edit in progress
            // within the grid.
            textBox.Focus();
        }

        /// <summary>
        /// Only the PropertyInfo overload builds an editor; this one returns null.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        // This method is called when the edit element must be removed. It should be
        // used to unregister events and clear all bindings.
        public void Detach(PropertyViewItem property)
        {
            panel = null;
            button = null;
            textBox = null;
        }

        //This method is called to determine if the Key event should be handled by the 
        //PropertyGridControl and show the editor in edit mode.
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up and Down go to the grid so arrow keys move between rows instead of being consumed
            // by the text box.
            if (key == Key.Up || key == Key.Down)
            {
                return true;
            }
            return false;
        }
    }
}
