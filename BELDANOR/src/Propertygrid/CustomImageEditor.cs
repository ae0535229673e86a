/*
 * Edits a string property that carries an embedded file, stored as the Base64 text of the
 * gzip-compressed bytes followed by a format tag such as "(PNG)". Import builds that string from a
 * chosen image, export turns it back into a file with the matching extension, and clear sets the
 * value to an empty string. Create builds the buttons and a read-only text box, and Attach stores
 * the property item and refreshes that box. SetTextBoxDisplay reads both the property item and the
 * text box, so Create has to run before Attach and before any button is clicked.
 */
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using Microsoft.Win32;
using BELDANOR.Helper;
using System.IO.Compression;
using System.ComponentModel;
using System.Windows.Media.Effects;

namespace BELDANOR.Propertygrid
{
    public class CustomImageEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv buttonImport;
        private ButtonAdv buttonExport;
        private ButtonAdv buttonClear;
        private TextBox textBoxDisplay;

        PropertyItem? propertyItem;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            this.propertyItem = info;
            if (info.CanWrite)
            {
                var propValue = info.Value != null ? info.Value.ToString() : string.Empty;
            }
            // Runs right after the item is stored, so the text box matches the value the grid
            // starts with.
            SetTextBoxDisplay();
        }

        public object Create(PropertyInfo propertyInfo)
        {
            textBoxDisplay = new TextBox()
            {
                TextWrapping = TextWrapping.NoWrap,
                BorderThickness = new System.Windows.Thickness(0),
                IsReadOnly = true,
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new System.Windows.Thickness(0)
            };

            buttonImport = new ButtonAdv()
            {
                Margin = new System.Windows.Thickness(1),
                ToolTip = "Import",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new System.Windows.Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            buttonImport.Click += ButtonImport_Click;
            buttonImport.IconTemplate = PropertygridIconSerializer.IconImport(12, 15);

            buttonExport = new ButtonAdv()
            {
                Margin = new System.Windows.Thickness(1),
                ToolTip = "Export",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new System.Windows.Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            buttonExport.Click += ButtonExport_Click;
            buttonExport.IconTemplate = PropertygridIconSerializer.IconExport(12, 15);

            buttonClear = new ButtonAdv()
            {
                Margin = new System.Windows.Thickness(5, 1, 1, 1),
                ToolTip = "Clear",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new System.Windows.Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            buttonClear.Click += ButtonClear_Click;
            buttonClear.IconTemplate = PropertygridIconSerializer.IconFileClear(12, 15);

            panel = new DockPanel();
            panel.Children.Add(buttonImport);
            panel.Children.Add(buttonExport);
            panel.Children.Add(buttonClear);
            panel.Children.Add(textBoxDisplay);
            // The text box is the last child, so DockPanel gives it the space left over after the
            // three buttons, which take the default left dock in the order they were added.
            DockPanel.SetDock(textBoxDisplay, Dock.Right);

            return panel;
        }
        private void ButtonImport_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Filter = "Image Files (*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tiff)|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tiff",
                Title = "Import",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (dialog.ShowDialog() == true)
            {
                string filePath = dialog.FileName;
                // The property is replaced only once the file is read and its extension known, so
                // cancelling or an unsupported extension keeps the previous file.

                try
                {
                    byte[] fileBytes = File.ReadAllBytes(filePath);

                    byte[] compressedData;
                    using (var compressedStream = new MemoryStream())
                    {
                        // The GZipStream must be disposed before ToArray, because disposing it
                        // writes the final compressed block; reading the buffer inside this using
                        // would give an incomplete stream.
                        using (var zipStream = new GZipStream(compressedStream, CompressionMode.Compress))
                        {
                            zipStream.Write(fileBytes, 0, fileBytes.Length);
                        }
                        compressedData = compressedStream.ToArray();
                    }

                    string contentsBase64 = Convert.ToBase64String(compressedData);

                    // ToLower makes the match case-insensitive, so "photo.PNG" gives ".png" and
                    // the stored value becomes the Base64 text followed by "(PNG)". The Base64
                    // alphabet has no parentheses, so a tag appended this way is always found by
                    // export's EndsWith checks.
                    string ext = Path.GetExtension(filePath).ToLower();
                    switch (ext)
                    {
                        case ".jpg": contentsBase64 += "(JPG)"; break;
                        case ".jpeg": contentsBase64 += "(JPEG)"; break;
                        case ".png": contentsBase64 += "(PNG)"; break;
                        case ".bmp": contentsBase64 += "(BMP)"; break;
                        case ".gif": contentsBase64 += "(GIF)"; break;
                        case ".tiff": contentsBase64 += "(TIFF)"; break;
                        case ".pdf": contentsBase64 += "(PDF)"; break;
                        default:
                            System.Windows.MessageBox.Show("Unsupported file format.");
                            // Returning here skips both the property update and the display
                            // refresh at the end of the method.
                            return;
                    }

                    // Read, compression and encoding failures all jump to the catch below before
                    // this line, so the property never receives a partial string.
                    propertyItem.Value = contentsBase64;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Error: " + ex.Message);
                }
            }
            // Runs after a cancelled dialog, a success or a caught error, but not after the
            // unsupported-format return above.
            SetTextBoxDisplay();
        }

        private void ButtonExport_Click(object sender, RoutedEventArgs e)
        {
            // A null value becomes an empty string, which matches no tag and ends in the
            // unknown-format message.
            var value = propertyItem.Value?.ToString() ?? "";
            string extension = "";
            string filter = "";

            // Tags are tested in turn, and each branch strips its tag, sets the extension and
            // limits the save dialog to that one type. "(JPG)" and "(JPEG)" cannot be confused
            // because EndsWith compares the whole tag. A "(PDF)" value matches none of these
            // branches and goes to the message below.
            if (value.EndsWith("(JPG)"))
            {
                extension = ".jpg";
                // Replace removes every occurrence, but since Base64 text contains no parentheses,
                // only the trailing tag is affected.
                value = value.Replace("(JPG)", "");
                filter = "Image Files(.jpg)|*.jpg";
            }
            else if (value.EndsWith("(JPEG)"))
            {
                extension = ".jpeg";
                value = value.Replace("(JPEG)", "");
                filter = "Image Files(.jpeg)|*.jpeg";
            }
            else if (value.EndsWith("(PNG)"))
            {
                extension = ".png";
                value = value.Replace("(PNG)", "");
                filter = "Image Files(.png)|*.png";
            }
            else if (value.EndsWith("(BMP)"))
            {
                extension = ".bmp";
                value = value.Replace("(BMP)", "");
                filter = "Image Files(.bmp)|*.bmp";
            }
            else if (value.EndsWith("(GIF)"))
            {
                extension = ".gif";
                value = value.Replace("(GIF)", "");
                filter = "Image Files(.gif)|*.gif";
            }
            else if (value.EndsWith("(TIFF)"))
            {
                extension = ".tiff";
                value = value.Replace("(TIFF)", "");
                filter = "Image Files(.tiff)|*.tiff";
            }
            else
            {
                System.Windows.MessageBox.Show("Unknown or missing file format.");
                return;
            }

            var saveDialog = new SaveFileDialog
            {
                Title = "Export",
                Filter = filter,
                FilterIndex = 1,
                RestoreDirectory = true,
            };

            if (saveDialog.ShowDialog() == true)
            {
                string filePath = saveDialog.FileName;

                try
                {
                    byte[] decompressedData;

                    // Invalid Base64 throws FormatException, and data that is not gzip throws from
                    // the decompressor; both are caught below and nothing is written.
                    byte[] compressedData = System.Convert.FromBase64String(value);
                    using (var compressedStream = new MemoryStream(compressedData))
                    {
                        using (var decompressedStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                        {
                            using (var outputStream = new MemoryStream())
                            {
                                decompressedStream.CopyTo(outputStream);
                                decompressedData = outputStream.ToArray();
                            }
                        }
                    }

                    // The extension is appended when the chosen name does not already end with it,
                    // so "scan" becomes "scan.png" for a PNG value.
                    if (!filePath.EndsWith(extension))
                    {
                        filePath += extension;
                    }

                    // WriteAllBytes replaces any existing file at that path.
                    File.WriteAllBytes(filePath, decompressedData);
                    System.Windows.MessageBox.Show("File exported successfully.");
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Error: " + ex.Message);
                }
            }
            SetTextBoxDisplay();
        }

        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            // The value is set to an empty string rather than null, so SetTextBoxDisplay takes its
            // non-null branch and blanks the text box.
            propertyItem.Value = "";
            SetTextBoxDisplay();
        }

        private void SetTextBoxDisplay()
        {
            // There are three outcomes. A null value leaves the text unchanged and focuses the
            // box, and a value ending in "(PDF)" shows "(PDF)" and focuses it. Any other value,
            // including an empty string or an image tag, clears the text and returns without
            // focusing.
            if (propertyItem.Value?.ToString() != null)
            {
                if (propertyItem.Value.ToString().EndsWith("(PDF)"))
                {
                    this.textBoxDisplay.Text = "(PDF)";
                }
                else
                {
                    this.textBoxDisplay.Text = "";
                    return;
                }
            }
            this.textBoxDisplay.Focus();
        }

        /// <summary>
        /// Only the PropertyInfo overload builds a control; this one returns null.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        /// <summary>
        /// Drops every control reference, while the property item stays set until the next Attach.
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
        /// Up and Down go back to the property grid, and all other keys stay with the editor.
        /// </summary>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up ||
                key == Key.Down)
            {
                return true;
            }

            return false;
        }
    }
}
