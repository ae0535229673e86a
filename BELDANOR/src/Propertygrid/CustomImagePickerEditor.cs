/*
 * Edits a string property that holds a picture as Base64 text and shows a preview of it. Create
 * builds the controls: a vertical stack of search, clear and save buttons, a zero-width read-only
 * text box, and an image docked right. Attach then binds that text box to the property's Value, so
 * Attach must run after Create. Importing writes Base64 into the text box, and the binding carries
 * it to the property. UpdateImage decodes the same text into the preview, and export decodes it
 * again to write a PNG or a one-page PDF.
 */
using Microsoft.Win32;
using Spire.Pdf.Graphics;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using BELDANOR.Helper;
using System.Windows.Media;
using System.Windows.Media.Imaging;
namespace BELDANOR.Propertygrid
{
    public class CustomImagePickerEditor : ITypeEditor
    {
        private DockPanel panel;
        private StackPanel stack;
        private ButtonAdv button_search;
        private ButtonAdv button_clear;
        private ButtonAdv button_save;
        /// <summary>
        /// Holds the Base64 text and is the only control bound to the property; the preview and the
        /// export both read their data from it.
        /// </summary>
        private TextBox textBox;
        /// <summary>
        /// Preview filled by UpdateImage; its source is null when the text is empty or cannot be
        /// decoded.
        /// </summary>
        private Image image;

        public void Attach(PropertyViewItem property, Syncfusion.Windows.PropertyGrid.PropertyItem info)
        {
            // A writable property gets a two-way binding so text set by the buttons reaches the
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
            }
            else
            {
                textBox.IsEnabled = false;
                Binding textBinding = new Binding("Value");
                textBinding.Source = info;
                textBinding.ValidatesOnExceptions = true;
                textBinding.ValidatesOnDataErrors = true;
                System.Windows.Data.BindingOperations.SetBinding(textBox, System.Windows.Controls.TextBox.TextProperty, textBinding);
            }

            // Text in the box that is not a valid Base64 image leaves the preview empty.
            try
            {
                // Runs after the binding is set, so the preview shows the property's current value
                // as soon as the editor is attached.
                UpdateImage();
            }
            catch (Exception)
            {
                image.Source = null;
            }
        }

        public object Create(PropertyInfo propertyInfo)
        {
            // TextBox
            textBox = new TextBox();
            textBox.TextWrapping = System.Windows.TextWrapping.NoWrap;
            textBox.BorderThickness = new Thickness(0);
            textBox.MaxHeight = 20;
            textBox.IsReadOnly = true;
            // Zero width hides the Base64 text but keeps it bound, and read-only stops typing, so
            // only the buttons change the value.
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

            // Save Button
            button_save = new ButtonAdv();
            button_save.MaxHeight = 25;
            button_save.Margin = new Thickness(1);
            button_save.ToolTip = "Save";
            button_save.SizeMode = SizeMode.Normal;
            button_save.HorizontalAlignment = HorizontalAlignment.Right;
            button_save.Click += ButtonSave_Click;
            button_save.BorderThickness = new Thickness(0);
            button_save.IconTemplate = PropertygridIconSerializer.IconSave(12, 15);
            button_save.IconStretch = Stretch.Fill;
            button_save.Background = Brushes.Transparent;

            // StackPanel for Buttons
            stack = new StackPanel();
            stack.Children.Add(button_search);
            stack.Children.Add(button_clear);
            stack.Children.Add(button_save);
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
            // The stack and the text box keep DockPanel's default left dock; the image is the last
            // child, so under the panel's default last-child fill it takes the remaining space.
            DockPanel.SetDock(image, Dock.Right);

            return panel;
        }


        private void ButtonSearch_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            // FilterIndex is 1-based, and after the dialog closes it holds the filter the user
            // left selected; that value picks the branch below, 1 for images and 2 for PDF.
            open.Filter = "Images|*.png;*.bmp;*.jpg|PDF Document(.pdf)|*.pdf";
            open.Title = "Import";
            open.FilterIndex = 1;
            open.RestoreDirectory = true;
            if (open.ShowDialog() == true)
            {
                // Replaced only once the file is read, so a cancelled dialog or a failed read keeps
                // the stored value.
                try
                {
                    if (open.FilterIndex == 1) // Images
                    {
                        // The file bytes are encoded as read, so the stored data keeps the file's
                        // own format, PNG, BMP or JPEG.
                        textBox.Text = Convert.ToBase64String(new MemoryStream(File.ReadAllBytes(open.FileName)).ToArray());
                    }
                    else if (open.FilterIndex == 2) // PDF
                    {
                        Spire.Pdf.PdfDocument doc = new Spire.Pdf.PdfDocument();
                        doc.LoadFromFile(open.FileName);
                        MemoryStream ms = new MemoryStream();
                        // Page 0 is the first page; it is rendered to a bitmap and re-encoded as
                        // PNG so the stored text decodes as an ordinary image.
                        doc.SaveAsImage(0, PdfImageType.Bitmap).Save(ms, ImageFormat.Png);
                        ms.Position = 0;
                        textBox.Text = Convert.ToBase64String(ms.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            // Refreshes the preview whether or not a file was chosen; if decoding fails, the
            // message is shown and the preview is cleared while the text stays unchanged.
            try
            {
                UpdateImage();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
                image.Source = null;
            }
            textBox.Focus();
        }

        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            // Emptying the text clears the property through the binding; UpdateImage then takes
            // its empty branch and sets the preview to null.
            textBox.Text = "";
            UpdateImage();
            textBox.Focus();
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            // Check if there is any Base64 data to export
            if (string.IsNullOrEmpty(textBox.Text))
            {
                MessageBox.Show("No file data available to export.", "Export Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Create a SaveFileDialog to choose where to save the file
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Images|*.png;*.bmp;*.jpg|PDF Document(.pdf)|*.pdf";
            saveFileDialog.Title = "Export File";
            saveFileDialog.FilterIndex = 1; // Default to the first filter (images)
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // Text that is not valid Base64 throws here and lands in the catch below, so
                    // no file is written.
                    byte[] fileData = Convert.FromBase64String(textBox.Text);

                    // The image branch re-encodes to PNG whatever format the stored bytes had,
                    // even when the chosen file name ends in .bmp or .jpg.
                    if (saveFileDialog.FilterIndex == 1) // For image formats, saved as PNG
                    {
                        using (MemoryStream ms = new MemoryStream(fileData))
                        using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                        {
                            img.Save(saveFileDialog.FileName, ImageFormat.Png);
                        }
                    }
                    else if (saveFileDialog.FilterIndex == 2) // For PDF format
                    {
                        // The stored picture is drawn at its own size onto a page of that size, so
                        // the file is a PDF and not the picture's bytes.
                        using (MemoryStream ms = new MemoryStream(fileData))
                        {
                            PdfImage pdfImage = PdfImage.FromStream(ms);
                            Spire.Pdf.PdfDocument doc = new Spire.Pdf.PdfDocument();
                            // PhysicalDimension sizes the page from the picture, zero margins
                            // leave no border, and the drawing starts at the top-left corner (0,
                            // 0).
                            doc.Pages.Add(pdfImage.PhysicalDimension, new PdfMargins(0)).Canvas.DrawImage(pdfImage, 0, 0);
                            // Only the export file is written; the stored Base64 text stays as it
                            // was.
                            doc.SaveToFile(saveFileDialog.FileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error while exporting: " + ex.Message, "Export Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }



        private void UpdateImage()
        {
            // Empty text means no picture; any other text must be Base64 of a format BitmapImage
            // can decode, or the method throws to its caller.
            if (textBox.Text != "")
            {
                // Create BitmapImage from Base64 data
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                byte[] binaryData = Convert.FromBase64String(textBox.Text);
                // With OnLoad caching the stream is read during EndInit, so the bitmap does not
                // depend on the stream after this method returns.
                bi.StreamSource = new MemoryStream(binaryData);
                bi.CacheOption = BitmapCacheOption.OnLoad; // Load the image fully when initialized
                // Decoding happens here, and data in an unknown image format throws at this point.
                bi.EndInit();

                // Set image source 
                image.Source = bi;
            }
            else
            {
                // If textBox.Text is empty, set image source to null
                image.Source = null;
            }
        }


        /// <summary>
        /// Only the PropertyInfo overload builds controls; this one returns null.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        /// <summary>
        /// Drops the control references; Create must run again before Attach or UpdateImage can use
        /// them.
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
        /// Returns true only for Up and Down, which lets the grid take those keys; every other key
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
