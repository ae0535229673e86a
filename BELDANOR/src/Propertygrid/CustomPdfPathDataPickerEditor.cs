using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Win32;
using Spire.Pdf.Exporting.XPS.Schema;
using BELDANOR.Project;
using BELDANOR.Cache;
using BELDANOR.Helper;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Grid editor that stores a PDF's whole contents as a Base64 string in the property, with
    /// buttons to load a file and to clear the value.
    /// </summary>
    public class CustomPdfPathDataPickerEditor : ITypeEditor
    {
        DockPanel panel;
        ButtonAdv buttonadd;
        ButtonAdv buttonclear;
        TextBox textBox;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {

            // Writable properties bind two-way so the Base64 text reaches the property; read-only
            // ones show the value in a disabled box.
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
        /// Attach relies on the text box built here, so Create must run first on the same instance.
        /// </summary>
        public object Create(PropertyInfo propertyInfo)
        {
            textBox = new TextBox();
            textBox.TextWrapping = System.Windows.TextWrapping.NoWrap;
            textBox.BorderThickness = new Thickness(0);
            textBox.IsReadOnly = false;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;
            textBox.Margin = new Thickness(0);
            buttonadd = new ButtonAdv();
            buttonadd.Margin = new Thickness(1);
            buttonadd.ToolTip = "Select";
            buttonadd.Width = 17;
            buttonadd.HorizontalAlignment = HorizontalAlignment.Right;
            buttonadd.VerticalAlignment = VerticalAlignment.Center;
            buttonadd.BorderThickness = new Thickness(0);
            buttonadd.Background = System.Windows.Media.Brushes.Transparent;
            buttonadd.SizeMode = SizeMode.Normal;
            buttonadd.Click += ButtonAdd_Click;
            buttonadd.IconTemplate = PropertygridIconSerializer.IconFileBrowser(12, 15);
            buttonclear = new ButtonAdv();
            // The wider left margin separates the clear button from the load button beside it.
            buttonclear.Margin = new Thickness(5, 1, 1,1);
            buttonclear.ToolTip = "Clear";
            buttonclear.Width = 17;
            buttonclear.HorizontalAlignment = HorizontalAlignment.Right;
            buttonclear.VerticalAlignment = VerticalAlignment.Center;
            buttonclear.BorderThickness = new Thickness(0);
            buttonclear.Background = System.Windows.Media.Brushes.Transparent;
            buttonclear.SizeMode = SizeMode.Normal;
            buttonclear.Click += ButtonClear_Click;
            buttonclear.IconTemplate = PropertygridIconSerializer.IconFileClear(12, 15);
            panel = new DockPanel();
            // Add order sets docking order: load button, then clear button, then the text box
            // filling the remaining space.
            panel.Children.Add(buttonadd);
            panel.Children.Add(buttonclear);
            panel.Children.Add(textBox);
            DockPanel.SetDock(textBox, Dock.Right);
            return panel;
        }
        void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "PDF Document(.pdf)|*.pdf";
            openFileDialog.Title = "Pdf";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == true)
            {
                // Replaced only once the file is read, so a cancelled dialog or a failed read keeps
                // the stored contents.
                try
                {
                    // The entire file is read into memory and encoded; Base64 uses 4 characters
                    // per 3 bytes, so a 3 MB PDF becomes about 4 MB of text in the property.
                    textBox.Text = Convert.ToBase64String(new MemoryStream(File.ReadAllBytes(openFileDialog.FileName)).ToArray());
                }
                catch (Exception ex)
                {
                    // A read or encoding failure is shown to the user and leaves the value as it
                    // was.
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            textBox.Focus();
        }
        void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            // Setting the text, not the property, lets the two-way binding push the empty value
            // through the normal path.
            textBox.Text = "";
            textBox.Focus();
        }

        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        // This method is called when the edit element must be removed. It should be
        // used to unregister events and clear all bindings.
        public void Detach(PropertyViewItem property)
        {
            panel = null;
            buttonadd = null;
            buttonclear = null;
            textBox = null;
        }

        //This method is called to determine if the Key event should be handled by the 
        //PropertyGridControl and show the editor in edit mode.
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up and Down go to the grid for row navigation instead of the text box.
            if (key == Key.Up || key == Key.Down)
            {
                return true;
            }
            return false;
        }
    }

}
