/*
 * Edits a string property that holds SVG data as Base64 text. Create builds a vertical stack of
 * search and clear buttons beside a zero-width read-only text box, and Attach then binds that box
 * to the property's Value, two-way when the property is writable. The search button encodes either
 * the bytes of a chosen .svg file or the first page of a chosen PDF, converted to SVG through a
 * temporary file. It writes the result into the box, and the binding carries it to the property.
 * The clear button empties the box. Attach must follow Create, because it uses the fields Create
 * fills.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using BELDANOR.Helper;
using Microsoft.Win32;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Media;
using Spire.Pdf.Graphics;
namespace BELDANOR.Propertygrid
{
    public class CustomSvgPickerEditor : ITypeEditor
    {
        private DockPanel panel;
        private StackPanel stack;
        private ButtonAdv button_search;
        private ButtonAdv button_clear;
        /// <summary>
        /// Holds the Base64 SVG text and is the only control bound to the property; the buttons
        /// change the value only by writing to it.
        /// </summary>
        private TextBox textBox;
        private Image image;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // A writable property gets a two-way binding so imported or cleared text reaches the
            // property; a read-only one disables the box and binds without setting a mode.
            if (info.CanWrite)
            {
                Binding textBinding = new Binding("Value")
                {
                    Mode = System.Windows.Data.BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                System.Windows.Data.BindingOperations.SetBinding(textBox, System.Windows.Controls.TextBox.TextProperty, textBinding);
                return;
            }
            textBox.IsEnabled = false;
            Binding readOnlyBinding = new Binding("Value");
            readOnlyBinding.Source = info;
            readOnlyBinding.ValidatesOnExceptions = true;
            readOnlyBinding.ValidatesOnDataErrors = true;
            System.Windows.Data.BindingOperations.SetBinding(textBox, System.Windows.Controls.TextBox.TextProperty, readOnlyBinding);
        }

        public object Create(PropertyInfo propertyInfo)
        {
            // TextBox
            textBox = new TextBox();
            textBox.TextWrapping = TextWrapping.NoWrap;
            textBox.BorderThickness = new Thickness(0);
            textBox.MaxHeight = 20;
            textBox.IsReadOnly = true;
            // Zero width keeps the Base64 text out of view, and read-only stops typing, so the
            // value changes only through the buttons.
            textBox.Width = 0;

            // Search Button
            button_search = new ButtonAdv();
            button_search.MaxHeight = 25;
            button_search.Margin = new Thickness(1);
            button_search.ToolTip = "Search";
            button_search.SizeMode = SizeMode.Normal;
            button_search.HorizontalAlignment = HorizontalAlignment.Right;
            button_search.Click += ButtonSearch_Click;
            button_search.BorderThickness = new Thickness(0);
            button_search.IconTemplate = PropertygridIconSerializer.IconFileBrowser(12, 15);
            button_search.IconStretch = Stretch.Fill;
            button_search.Background = Brushes.Transparent;

            // Clear Button
            button_clear = new ButtonAdv();
            button_clear.MaxHeight = 25;
            button_clear.Margin = new Thickness(1);
            button_clear.ToolTip = "Clear";
            button_clear.SizeMode = SizeMode.Normal;
            button_clear.HorizontalAlignment = HorizontalAlignment.Right;
            button_clear.Click += ButtonClear_Click;
            button_clear.BorderThickness = new Thickness(0);
            button_clear.IconTemplate = PropertygridIconSerializer.IconFileClear(12, 15);
            button_clear.IconStretch = Stretch.Fill;
            button_clear.Background = Brushes.Transparent;

            // StackPanel for Buttons
            stack = new StackPanel();
            stack.Children.Add(button_search);
            stack.Children.Add(button_clear);
            stack.Orientation = System.Windows.Controls.Orientation.Vertical;

            // Image
            image = new System.Windows.Controls.Image();
            image.MaxHeight = 100;
            image.Stretch = System.Windows.Media.Stretch.Uniform;
            image.VerticalAlignment = VerticalAlignment.Stretch;

            // Main Panel
            panel = new DockPanel();
            panel.Children.Add(stack);
            panel.Children.Add(textBox);
            panel.Children.Add(image);
            // The stack and the text box dock left by default; the image is the last child and
            // fills the remaining space under DockPanel's default last-child fill.
            DockPanel.SetDock(image, Dock.Right);

            return panel;
        }


        private void ButtonSearch_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            // FilterIndex is 1-based, and after the dialog closes it holds the filter the user
            // left selected; that value picks the branch below, 1 for SVG and 2 for PDF.
            open.Filter = "Scalable Vector Graphics (.svg)|*.svg|PDF Document(.pdf)|*.pdf";
            open.Title = "Import";
            open.FilterIndex = 1;
            open.RestoreDirectory = true;
            if (open.ShowDialog() == true)
            {
                // Replaced only once the file is read, so cancelling or a failed read keeps the
                // stored value.
                try
                {
                    if (open.FilterIndex == 1) // SVG
                    {
                        // The file bytes are stored as read, without parsing them.
                        textBox.Text = Convert.ToBase64String(new MemoryStream(File.ReadAllBytes(open.FileName)).ToArray());
                    }
                    else if (open.FilterIndex == 2) // PDF
                    {
                        Spire.Pdf.PdfDocument doc = new Spire.Pdf.PdfDocument();
                        doc.LoadFromFile(open.FileName);
                        MemoryStream ms = new MemoryStream();
                        // The first page is written as SVG to a temporary file, read back and
                        // the file removed.
                        string svgPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".svg");
                        // Page indices 0 to 0 convert only the first page, and the GUID name keeps
                        // the temporary file from clashing with existing files in the temp folder.
                        doc.SaveToFile(svgPath, 0, 0, Spire.Pdf.FileFormat.SVG);  // Save as SVG first
                        var svgBytes = File.ReadAllBytes(svgPath);
                        File.Delete(svgPath);
                        var svgData = new MemoryStream(svgBytes).ToArray();
                        // The encoding matches the SVG branch, so the property holds SVG bytes
                        // whichever source was chosen.
                        textBox.Text = Convert.ToBase64String(svgData);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including in the PDF branch, ends here and leaves the value
                    // as it was.
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            // Focus returns to the text box after success, cancel or failure.
            textBox.Focus();
        }

        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            // Empty text clears the property through the binding.
            textBox.Text = "";
            textBox.Focus();
        }

        /// <summary>
        /// Only the PropertyInfo overload builds controls; this one returns null.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        /// <summary>
        /// Drops the control references; Create must run again before Attach uses them.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            panel = null;
            stack = null;
            button_search = null;
            button_clear = null;
            textBox = null;
            image = null;
        }

        /// <summary>
        /// Returns true only for Up and Down, which passes those keys to the grid; every other key
        /// stays with the editor.
        /// </summary>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
                return true;
            return false;
        }
    }

}
