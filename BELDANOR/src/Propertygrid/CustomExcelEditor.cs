/*
 * Edits a string property that holds a whole Office document. On import the picked file is
 * GZip-compressed, Base64-encoded and stored with a trailing tag of (XLSX), (XLSM) or (DOCX), and
 * export and edit reverse those steps. The tag is the only record of the format, so export, edit
 * and the display all read it back with EndsWith and strip it before decoding. Create builds the
 * button row and text box and must run before Attach, whose call to SetTextBoxDisplay writes into
 * that text box. Edit writes the document to a temp file, opens it with its associated program,
 * waits on a worker task and stores the file back once the program ends; the kill button cancels
 * that wait through the shared process and token fields.
 */
using Microsoft.Win32;
using BELDANOR.Converters;
using BELDANOR.Helper;
using BELDANOR.Windows;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Syncfusion property-grid editor. One instance keeps the controls it created, the property
    /// item, and the process and token of the edit in progress, so every handler acts on the same
    /// property.
    /// </summary>
    public class CustomExcelEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv buttonImport;
        private ButtonAdv buttonExport;
        private ButtonAdv buttonEdit;
        private ButtonAdv buttonKill;
        private ButtonAdv buttonClear;
        private TextBox textBoxDisplay;
        private PropertyItem propertyItem;
        /// <summary>
        /// Set by ButtonEdit_Click and read by ButtonKill_Click. It stays set after the program
        /// ends, so a later kill click checks HasExited before cancelling.
        /// </summary>
        private Process officeProcess;
        /// <summary>
        /// Replaced at each edit; cancelling it ends the wait loop inside the edit task.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Binds the grid's property item and refreshes the shown tag; the text box must already
        /// exist from Create.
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

        /// <summary>
        /// Builds the row: five icon buttons docked left in the order they are added, and a
        /// read-only text box that shows only the format tag, never the encoded payload.
        /// </summary>
        public object Create(PropertyInfo propertyInfo)
        {
            textBoxDisplay = new TextBox
            {
                TextWrapping = TextWrapping.NoWrap,
                BorderThickness = new Thickness(0),
                IsReadOnly = true,
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(15, 0, 0, 0)
            };

            // Import Button
            buttonImport = new ButtonAdv
            {
                Margin = new Thickness(1),
                ToolTip = "Import",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = System.Windows.Media.Brushes.Transparent,
                SizeMode = SizeMode.Normal,
                IconTemplate = PropertygridIconSerializer.IconImport(12, 15)
            };
            buttonImport.Click += ButtonImport_Click;

            // Export Button
            buttonExport = new ButtonAdv
            {
                Margin = new Thickness(1),
                ToolTip = "Export",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = System.Windows.Media.Brushes.Transparent,
                SizeMode = SizeMode.Normal,
                IconTemplate = PropertygridIconSerializer.IconExport(12, 15)
            };
            buttonExport.Click += ButtonExport_Click;

            // Edit Button
            buttonEdit = new ButtonAdv
            {
                Margin = new Thickness(5, 1, 1, 1),
                ToolTip = "Edit",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = System.Windows.Media.Brushes.Transparent,
                SizeMode = SizeMode.Normal,
                IconTemplate = PropertygridIconSerializer.IconEdit(12, 15)
            };
            buttonEdit.Click += ButtonEdit_Click;

            // Kill Button
            buttonKill = new ButtonAdv
            {
                Margin = new Thickness(5, 1, 1, 1),
                ToolTip = "Kill",
                Width = 20,
                Visibility = Visibility.Collapsed,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = System.Windows.Media.Brushes.Transparent,
                SizeMode = SizeMode.Normal,
                IconTemplate = PropertygridIconSerializer.IconKill(12, 15)
            };
            buttonKill.Click += ButtonKill_Click;

            // Clear Button
            buttonClear = new ButtonAdv
            {
                Margin = new Thickness(5, 1, 1, 1),
                ToolTip = "Clear",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = System.Windows.Media.Brushes.Transparent,
                SizeMode = SizeMode.Normal,
                IconTemplate = PropertygridIconSerializer.IconFileClear(12, 15)
            };
            buttonClear.Click += ButtonClear_Click;

            // LastChildFill keeps its default of true, so the text box, added last, takes whatever
            // width the buttons leave.
            panel = new DockPanel();

            // Add elements to DockPanel
            panel.Children.Add(buttonImport);
            panel.Children.Add(buttonExport);
            panel.Children.Add(buttonEdit);
            panel.Children.Add(buttonKill);
            panel.Children.Add(buttonClear);

            // Add the remaining text box
            panel.Children.Add(textBoxDisplay);

            // Docking the last child to the right only sets where it sits; it still fills the rest
            // of the row.
            DockPanel.SetDock(textBoxDisplay, Dock.Right);

            return panel;
        }

        /// <summary>
        /// Reads the chosen file and stores it as Base64 of its GZip-compressed bytes plus a format
        /// tag, so report.xlsx becomes the Base64 text followed by (XLSX).
        /// </summary>
        private void ButtonImport_Click(object sender, RoutedEventArgs e)
        {
            // FilterIndex 1 preselects the .xlsx filter; the All Files option admits other types,
            // which the switch below turns away.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Excel Workbook (.xlsx)|*.xlsx|" +
                         "Excel Macro-Enabled Workbook (.xlsm)|*.xlsm|" +
                         "Word Document (.docx)|*.docx|" +
                         "All Files (*.*)|*.*",
                Title = "Import",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (openFileDialog.ShowDialog() == true)
            {
                string filePath = openFileDialog.FileName;
                // The value is replaced only once the file is read and its format known, so
                // cancelling or an unsupported file keeps it.
                try
                {
                    byte[] fileBytes = File.ReadAllBytes(filePath);

                    // Compress byte array with GZip
                    byte[] compressedBytes;
                    using (var msCompress = new MemoryStream())
                    {
                        using (var gzip = new GZipStream(msCompress, CompressionMode.Compress))
                        {
                            gzip.Write(fileBytes, 0, fileBytes.Length);
                        }
                        // The GZip stream is disposed first so its last block and trailer reach
                        // the memory stream, and ToArray still works on that memory stream after
                        // GZipStream has closed it.
                        compressedBytes = msCompress.ToArray();
                    }

                    string base64String = Convert.ToBase64String(compressedBytes);

                    // Lower-casing lets Report.XLSX match the cases below; a name with no
                    // extension yields an empty string and falls to default.
                    string fileExtension = Path.GetExtension(filePath).ToLower();

                    switch (fileExtension)
                    {
                        case ".xlsm":
                            base64String = base64String + "(XLSM)";
                            break;
                        case ".xlsx":
                            base64String = base64String + "(XLSX)";
                            break;
                        case ".docx":
                            base64String = base64String + "(DOCX)";
                            break;
                        // Files from the "All Files" filter with any other extension end here,
                        // leaving the property as it was.
                        default:
                            MessageBox.Show("Unsupported file format.");
                            return;
                    }

                    // Reached only for the three supported formats; the tag appended above is what
                    // Export, Edit and the display rely on.
                    propertyItem.Value = base64String;
                }
                catch (Exception ex)
                {
                    // A read error leaves the property value unchanged.
                    MessageBox.Show("Error: " + ex.Message);
                }
            }

            // Also reached after a cancelled dialog or a caught error, but not after the
            // unsupported-format return.
            SetTextBoxDisplay();
        }

        /// <summary>
        /// Writes the stored document back to disk: the trailing tag picks the extension and the
        /// save filter, then the rest is Base64-decoded and decompressed.
        /// </summary>
        private void ButtonExport_Click(object sender, RoutedEventArgs e)
        {
            string base64String = propertyItem.Value?.ToString() ?? "";
            string outputFileExtension = "";
            string filter = "";

            if (base64String.EndsWith("(XLSM)"))
            {
                outputFileExtension = ".xlsm";
                // Replace can only hit the tag, because Base64 text never contains parentheses.
                base64String = base64String.Replace("(XLSM)", "");
                filter = "Excel Macro-Enabled Workbook (.xlsm)|*.xlsm";
            }
            else if (base64String.EndsWith("(XLSX)"))
            {
                outputFileExtension = ".xlsx";
                base64String = base64String.Replace("(XLSX)", "");
                filter = "Excel Workbook (.xlsx)|*.xlsx";
            }
            else if (base64String.EndsWith("(DOCX)"))
            {
                outputFileExtension = ".docx";
                base64String = base64String.Replace("(DOCX)", "");
                filter = "Word Document (.docx)|*.docx";
            }
            else
            {
                // An empty or untagged value stops here, before any dialog opens.
                MessageBox.Show("Unknown or missing file format.");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = "Export",
                Filter = filter,
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                string outputPath = saveFileDialog.FileName;
                try
                {
                    // Decoding starts only after a path is chosen, so a malformed value is
                    // reported at that point.
                    byte[] compressedBytes = Convert.FromBase64String(base64String);

                    byte[] fileBytes;
                    using (MemoryStream msCompressed = new MemoryStream(compressedBytes))
                    using (GZipStream gzip = new GZipStream(msCompressed, CompressionMode.Decompress))
                    using (MemoryStream msDecompressed = new MemoryStream())
                    {
                        gzip.CopyTo(msDecompressed);
                        fileBytes = msDecompressed.ToArray();
                    }

                    // Adds the extension when the chosen name lacks it, so report becomes
                    // report.xlsx for an (XLSX) value.
                    if (!outputPath.EndsWith(outputFileExtension))
                    {
                        outputPath += outputFileExtension;
                    }
                    File.WriteAllBytes(outputPath, fileBytes);
                    MessageBox.Show("File exported successfully.");
                }
                catch (Exception ex)
                {
                    // Covers bad Base64, data that is not GZip, and write failures; the first two
                    // are raised before WriteAllBytes, so no file is written for them.
                    MessageBox.Show("Error: " + ex.Message);
                }
            }

            SetTextBoxDisplay();
        }

        /// <summary>
        /// Round-trips the document through an external program: decode it to a temp file, open it
        /// through the shell, wait until that process exits or is killed, then re-read, recompress
        /// and store the file with the same tag. The awaited wait keeps the UI thread free while
        /// the program runs.
        /// </summary>
        private async void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            string base64String = propertyItem.Value?.ToString() ?? "";
            string fileExtension = "";

            if (base64String.EndsWith("(XLSM)"))
            {
                fileExtension = ".xlsm";
                base64String = base64String.Replace("(XLSM)", "");
            }
            else if (base64String.EndsWith("(XLSX)"))
            {
                fileExtension = ".xlsx";
                base64String = base64String.Replace("(XLSX)", "");
            }
            else if (base64String.EndsWith("(DOCX)"))
            {
                fileExtension = ".docx";
                base64String = base64String.Replace("(DOCX)", "");
            }
            else
            {
                MessageBox.Show("Unknown or missing file format.");
                return;
            }

            try
            {
                byte[] compressedBytes = Convert.FromBase64String(base64String);

                // A fresh GUID name keeps separate edits from sharing a file, and the kept
                // extension lets the shell pick the program registered for it.
                string tempFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + fileExtension);

                if (File.Exists(tempFilePath))
                {
                    File.Delete(tempFilePath);
                }

                // The GZip data is decoded fully into memory, then written to the temp file in one
                // call.
                using (MemoryStream msCompressed = new MemoryStream(compressedBytes))
                using (GZipStream gzip = new GZipStream(msCompressed, CompressionMode.Decompress))
                using (MemoryStream msDecompressed = new MemoryStream())
                {
                    gzip.CopyTo(msDecompressed);

                    msDecompressed.Position = 0;
                    File.WriteAllBytes(tempFilePath, msDecompressed.ToArray());
                }

                // UseShellExecute opens the document with its associated application rather than
                // running it as an executable.
                officeProcess = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = tempFilePath,
                        UseShellExecute = true
                    }
                };

                // Shown before the task starts so the user can end the wait at any time.
                buttonKill.Visibility = Visibility.Visible;

                cancellationTokenSource = new CancellationTokenSource();
                // Start and the wait run on a pool thread, so WaitForExit never blocks the UI. The
                // token is also passed to Task.Run, so a cancel that comes before the task runs
                // cancels it too.
                Task officeTask = Task.Run(() =>
                {
                    officeProcess.Start();
                    // Waiting in short steps lets Kill end the wait as a cancelled task, so the
                    // catch below can stop the process.
                    while (!officeProcess.WaitForExit(500))
                    {
                        cancellationTokenSource.Token.ThrowIfCancellationRequested();
                    }
                }, cancellationTokenSource.Token);

                try
                {
                    // Resumes on the UI thread once the program exits, so the visibility and
                    // property changes below run there.
                    await officeTask;
                }
                catch (OperationCanceledException)
                {
                    // Kill is called only while the program is still running. After a kill the
                    // code goes on and stores the temp file as it was last saved.
                    if (!officeProcess.HasExited)
                    {
                        officeProcess.Kill();
                        MessageBox.Show("The process was terminated by the user.");
                    }
                }

                // Hidden, unlike the Collapsed state used in Create and ButtonKill_Click, keeps
                // the button's slot in the row.
                buttonKill.Visibility = Visibility.Hidden;

                // The temp file is read back from disk, so changes count only if the program saved
                // them before it ended.
                using (FileStream fs = new FileStream(tempFilePath, FileMode.Open, FileAccess.Read))
                using (MemoryStream msCompress = new MemoryStream())
                {
                    using (GZipStream gzip = new GZipStream(msCompress, CompressionMode.Compress))
                    {
                        fs.Position = 0;
                        fs.CopyTo(gzip);
                    }

                    base64String = Convert.ToBase64String(msCompress.ToArray());
                }

                // The extension comes from the temp file name, which was built from the tag read
                // at the start, so the stored tag stays the same.
                string detectedFileExtension = Path.GetExtension(tempFilePath).ToLower();

                switch (detectedFileExtension)
                {
                    case ".xlsm":
                        base64String = base64String + "(XLSM)";
                        break;
                    case ".xlsx":
                        base64String = base64String + "(XLSX)";
                        break;
                    case ".docx":
                        base64String = base64String + "(DOCX)";
                        break;
                    default:
                        MessageBox.Show("Unsupported file format.");
                        return;
                }

                propertyItem.Value = base64String;
            }
            catch (Exception ex)
            {
                // Errors here use the app's localized message box with the full exception text,
                // unlike Import and Export.
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }

            SetTextBoxDisplay();
        }

        /// <summary>
        /// Only signals the token; the edit handler then kills the process in its catch. The button
        /// is collapsed even when nothing was running.
        /// </summary>
        private void ButtonKill_Click(object sender, RoutedEventArgs e)
        {
            if (officeProcess != null && !officeProcess.HasExited)
            {
                cancellationTokenSource?.Cancel();
            }
            buttonKill.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Stores an empty string, which carries no tag, so Export and Edit then refuse it and the
        /// display goes blank.
        /// </summary>
        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            this.propertyItem.Value = "";
            SetTextBoxDisplay();
        }

        /// <summary>
        /// Shows only the format tag of the stored value, or nothing when there is no tag, and
        /// gives the text box focus only when a tag is shown. Any exception, such as one from a
        /// null Value, is swallowed and leaves the text unchanged.
        /// </summary>
        private void SetTextBoxDisplay()
        {
            try
            {
                if (propertyItem.Value.ToString() != null)
                {
                    string base64String = propertyItem.Value.ToString();

                    if (base64String.EndsWith("(XLSM)"))
                    {
                        textBoxDisplay.Text = "(XLSM)";
                    }
                    else if (base64String.EndsWith("(XLSX)"))
                    {
                        textBoxDisplay.Text = "(XLSX)";
                    }
                    else if (base64String.EndsWith("(DOCX)"))
                    {
                        textBoxDisplay.Text = "(DOCX)";
                    }
                    else
                    {
                        textBoxDisplay.Text = "";
                        return;
                    }
                }

                textBoxDisplay.Focus();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the PropertyInfo overload builds the editor; this one returns null.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor) { return null; }

        /// <summary>
        /// Clears the panel, the text box and the import, export and clear buttons; propertyItem,
        /// officeProcess and the token source stay set.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            panel = null;
            buttonImport = null;
            buttonExport = null;
            buttonClear = null;
            textBoxDisplay = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
            {
                // Indicate that the PropertyGrid should handle the key down event
                return true;
            }
            // Indicate that the key press should be ignored
            return false;
        }
    }
}
