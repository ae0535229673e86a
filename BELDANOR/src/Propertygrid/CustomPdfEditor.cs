/*
 * Edits a property that holds a whole PDF embedded as text. Import reads the chosen file,
 * gzip-compresses it, Base64-encodes it and appends the marker (PDF); export reverses those steps
 * into a file the user names. The read-only text box never shows the encoded data, only the marker
 * when the value carries it. Nothing is bound, so each handler that may change the value calls
 * SetTextBoxDisplay itself, and Create must run before Attach fills the box.
 */
using Microsoft.Win32;
using BELDANOR.Helper;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Propertygrid
{
    public class CustomPdfEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv buttonImport;
        private ButtonAdv buttonExport;
        private ButtonAdv buttonClear;
        private TextBox textBoxDisplay;
        private PropertyItem propertyItem;

        /// <summary>
        /// Stores the PropertyItem for the button handlers and shows the marker for the current
        /// value in the box created by Create.
        /// </summary>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            this.propertyItem = info;

            if (info.CanWrite && !string.IsNullOrEmpty(info.Value?.ToString()))
            {
                var value = propertyItem.Value.ToString();
            }
            SetTextBoxDisplay();
        }

        public object Create(PropertyInfo propertyInfo)
        {
            this.textBoxDisplay = new TextBox();
            this.textBoxDisplay.TextWrapping = TextWrapping.NoWrap;
            this.textBoxDisplay.BorderThickness = new Thickness(0);
            // Read-only: the value changes only through the three buttons, because nothing writes
            // typed text back to the property.
            this.textBoxDisplay.IsReadOnly = true;
            this.textBoxDisplay.VerticalAlignment = VerticalAlignment.Stretch;
            this.textBoxDisplay.Margin = new Thickness(0);
            
            this.buttonImport = new ButtonAdv();
            this.buttonImport.Margin = new Thickness(1);
            this.buttonImport.ToolTip = "Import";
            this.buttonImport.Width = 20d;
            this.buttonImport.HorizontalAlignment = HorizontalAlignment.Right;
            this.buttonImport.VerticalAlignment = VerticalAlignment.Center;
            this.buttonImport.BorderThickness = new Thickness(0);
            this.buttonImport.Background = System.Windows.Media.Brushes.Transparent;
            this.buttonImport.SizeMode = SizeMode.Normal;
            this.buttonImport.Click += ButtonImport_Click;
            buttonImport.IconTemplate = PropertygridIconSerializer.IconImport(12, 15);

            this.buttonExport = new ButtonAdv();
            this.buttonExport.Margin = new Thickness(1);
            this.buttonExport.ToolTip = "Export";
            this.buttonExport.Width = 20d;
            this.buttonExport.HorizontalAlignment = HorizontalAlignment.Right;
            this.buttonExport.VerticalAlignment = VerticalAlignment.Center;
            this.buttonExport.BorderThickness = new Thickness(0);
            this.buttonExport.Background = System.Windows.Media.Brushes.Transparent;
            this.buttonExport.SizeMode = SizeMode.Normal;
            this.buttonExport.Click += ButtonExport_Click;
            buttonExport.IconTemplate = PropertygridIconSerializer.IconExport(12, 15);

            this.buttonClear = new ButtonAdv();
            this.buttonClear.Margin = new Thickness(5,1,1,1);
            this.buttonClear.ToolTip = "Clear";
            this.buttonClear.Width = 20d;
            this.buttonClear.HorizontalAlignment = HorizontalAlignment.Right;
            this.buttonClear.VerticalAlignment = VerticalAlignment.Center;
            this.buttonClear.BorderThickness = new Thickness(0);
            this.buttonClear.Background = System.Windows.Media.Brushes.Transparent;
            this.buttonClear.SizeMode = SizeMode.Normal;
            this.buttonClear.Click += ButtonClear_Click;
            buttonClear.IconTemplate = PropertygridIconSerializer.IconFileClear(12, 15);

            // Same layout as the path editor: the buttons dock left in the order added, and the
            // text box, as last child, fills the rest.
            this.panel = new DockPanel();
            this.panel.Children.Add(buttonImport);
            this.panel.Children.Add(buttonExport);
            this.panel.Children.Add(buttonClear);
            this.panel.Children.Add(textBoxDisplay);
            DockPanel.SetDock(textBoxDisplay, Dock.Right);

            return panel;
        }

        /// <summary>
        /// The dialog offers only the .pdf filter, but the extension is checked again after
        /// reading, since any name can be typed into the dialog.
        /// </summary>
        private void ButtonImport_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "PDF Document(.pdf)|*.pdf";
            openFileDialog.Title = "Import";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == true)
            {
                string selectedFilePath = openFileDialog.FileName;
                // Replaced only once the file is read and known to be a PDF, so cancelling the
                // dialog or an unsupported file keeps the property.

                try
                {
                    // Read the selected file as binary
                    byte[] fileBytes = File.ReadAllBytes(selectedFilePath);

                    // Compress the file
                    byte[] compressedBytes;
                    using (MemoryStream compressedStream = new MemoryStream())
                    {
                        // The gzip stream is closed before ToArray so that its final block and
                        // trailer are written; MemoryStream.ToArray still works after the gzip
                        // stream has disposed it.
                        using (GZipStream gzipStream = new GZipStream(compressedStream, CompressionMode.Compress))
                        {
                            gzipStream.Write(fileBytes, 0, fileBytes.Length);
                        }
                        compressedBytes = compressedStream.ToArray();
                    }

                    // Base64 output holds only letters, digits, '+', '/' and '=', so the appended
                    // marker cannot be mistaken for encoded data.
                    string base64String = Convert.ToBase64String(compressedBytes);
                    
                    // Append (PDF) format signature to the string
                    if (System.IO.Path.GetExtension(selectedFilePath).ToLower() == ".pdf")
                    {
                        // The extension is lowercased before comparing, so .PDF is accepted as
                        // well; other files are rejected only after they have been read and
                        // compressed.
                        base64String += "(PDF)";
                    }
                    else
                    {
                        MessageBox.Show("Unsupported file format.");
                        // Returning here skips SetTextBoxDisplay and leaves the property
                        // unchanged.
                        return;
                    }

                    // Set the base64 encoded string, including the format signature
                    propertyItem.Value = base64String;
                }
                catch (Exception ex)
                {
                    // A read or compression error leaves the property unchanged, because the value
                    // is assigned only as the last step.
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            SetTextBoxDisplay();
        }

        /// <summary>
        /// Requires the trailing (PDF) marker; without it, including for a null or empty value, the
        /// user is told and no save dialog opens.
        /// </summary>
        private void ButtonExport_Click(object sender, RoutedEventArgs e)
        {
            // Check the format signature
            string fileContents = propertyItem.Value?.ToString() ?? "";
            string fileExtension = "";
            string filter = "";

            if (fileContents.EndsWith("(PDF)"))
            {
                fileExtension = ".pdf";
                // Replace removes every occurrence, which here is only the trailing marker, since
                // Base64 text contains no parentheses.
                fileContents = fileContents.Replace("(PDF)", ""); // Remove the format signature
                filter = "PDF Document(.pdf)|*.pdf";
            }
            else
            {
                MessageBox.Show("Unknown or missing file format.");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Export";
            saveFileDialog.Filter = filter; // Set filter dynamically based on the format
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == true)
            {
                string selectedFilePath = saveFileDialog.FileName;

                try
                {
                    // Convert Base64 back to original file content
                    byte[] fileBytes;
                    // Invalid Base64 raises a FormatException and damaged gzip data an
                    // InvalidDataException; both are caught below and shown to the user.
                    using (MemoryStream compressedStream = new MemoryStream(Convert.FromBase64String(fileContents)))
                    {
                        using (GZipStream gzipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                        {
                            using (MemoryStream decompressedStream = new MemoryStream())
                            {
                                gzipStream.CopyTo(decompressedStream);
                                fileBytes = decompressedStream.ToArray();
                            }
                        }
                    }

                    // Append the correct file extension if needed
                    if (!selectedFilePath.EndsWith(fileExtension))
                    {
                        // Example: a chosen name 'manual' is written as 'manual.pdf'.
                        selectedFilePath += fileExtension;
                    }

                    // Write the decompressed content to a file
                    File.WriteAllBytes(selectedFilePath, fileBytes);
                    MessageBox.Show("File exported successfully.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            // Runs after cancel or failure too; export never changes the value, so this only
            // refreshes the display and focus.
            SetTextBoxDisplay();
        }

        /// <summary>
        /// The empty string lacks the marker, so SetTextBoxDisplay blanks the box.
        /// </summary>
        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            propertyItem.Value = "";
            SetTextBoxDisplay();
        }

        /// <summary>
        /// Shows only '(PDF)' for a marked value and clears the box for any other non-null value,
        /// returning before Focus; a null value leaves the text as it was but still moves focus to
        /// the box.
        /// </summary>
        private void SetTextBoxDisplay()
        {
            if (propertyItem.Value != null)
            {
                if(propertyItem.Value.ToString().EndsWith("(PDF)"))
                    textBoxDisplay.Text = "(PDF)";
                else
                {
                    textBoxDisplay.Text = "";
                    return;
                }
            }
            textBoxDisplay.Focus();
        }

        /// <summary>
        /// Returns no control; only the PropertyInfo overload builds this editor.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        /// <summary>
        /// Drops only the control references; propertyItem stays set.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            this.panel = null;
            this.buttonImport = null;
            this.buttonExport = null;    
            this.buttonClear = null;
            this.textBoxDisplay = null;
        }

        /// <summary>
        /// Same key rule as the path editor: Up and Down are offered to the grid.
        /// </summary>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if(key == Key.Up || key== Key.Down)
            {
                return true;
            }
            return false;
        }
    }
}
