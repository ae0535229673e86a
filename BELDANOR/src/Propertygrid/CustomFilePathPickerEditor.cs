using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using BELDANOR.Helper;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.PropertyGrid;
namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Property grid editor for a file path. The path can be typed in or picked from a dialog.
    /// </summary>
    public class CustomFilePathPickerEditor : ITypeEditor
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
            // Only a writable property gets a two-way binding. A read-only one still shows its
            // value, but the text box is disabled.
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
                return;
            }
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
            textBox.IsReadOnly = false;
            textBox.VerticalAlignment=VerticalAlignment.Stretch;
            textBox.Margin = new Thickness(0,0,0,0);

            // Open Button
            button = new ButtonAdv();
            button.Margin = new Thickness(1,1,1,1);
            button.ToolTip = "Select";
            button.Width = 20;
            button.HorizontalAlignment = HorizontalAlignment.Right;
            button.VerticalAlignment = VerticalAlignment.Center;
            button.BorderThickness = new Thickness(0);
            button.Background = Brushes.Transparent;
            button.SizeMode = SizeMode.Normal;
            button.Click += Button_Click;
            button.IconTemplate = PropertygridIconSerializer.IconFileBrowser(12, 15);
            panel = new DockPanel();
            panel.Children.Add(button);
            panel.Children.Add(textBox);

            // The text box is the last child and docks right, so the DockPanel fills its remaining
            // space with it. The select button takes the left edge.
            DockPanel.SetDock(textBox, Dock.Right);

            return panel;
        }

        /// <summary>
        /// Lets the user select a file and shows its path.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "PDF Document(.pdf)|*.pdf|Word Document(.docx)|*.docx|Excel Spreadsheet(.xlsx)|*.xlsx|PowerPoint Presentation(.pptx)|*.pptx|Text File(.txt)|*.txt|Image Files(.jpg, .jpeg, .png, .bmp)|*.jpg;*.jpeg;*.png;*.bmp|All Files(*.*)|*.*";
            open.Title = "File";
            // Filter 1 is PDF, so the dialog opens on PDF files. The last filter allows any file.
            open.FilterIndex = 1;
            open.RestoreDirectory = true;
            // The path is cleared before the dialog opens, and cancelling restores the previous
            // path.
            string previousText = textBox.Text;
            textBox.Text = "";
            if (open.ShowDialog() == true)
            {
                try
                {
                    // Only the full path is stored. The file itself is never read here.
                    textBox.Text = open.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                    textBox.Text = "";
                }
            }
            else
            {
                textBox.Text = previousText;
            }
            textBox.Focus();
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
            panel = null;
            button = null;
            textBox = null;
        }

        /// <summary>
        /// Handles the KeyDown event of the CustomFilePathPickerEditor control.
        /// </summary>
        /// <param name="key">The <see cref="Key"/> instance containing the event data.</param>
        /// <returns>true if the property grid should handle the key else false.</returns>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up and Down go back to the grid for moving between rows. All other keys stay in the
            // text box.
            if (key == Key.Up || key == Key.Down)
                return true;
            return false;
        }
    }
}
