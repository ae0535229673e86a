/*
 * Stores an Excel or Word file inside a string property and writes it back out. Import reads the
 * chosen file, Base64-encodes its bytes and appends a type marker: (XLSX), (XLSM) or (DOCX).
 * Export finds that marker at the end of the value, strips it, decodes the rest and saves it under
 * the matching extension, while Clear sets the value to an empty string. Each action ends in
 * SetTextBoxDisplay, which shows only the marker in a read-only box. Create must run before
 * Attach, because Attach refreshes that box.
 */
using BELDANOR.Helper;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.UI.Xaml.Editors;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using Microsoft.Win32;

namespace BELDANOR.Propertygrid
{
    public class CustomOfficeEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv buttonImport;
        private ButtonAdv buttonExport;
        private ButtonAdv buttonClear;
        private TextBox textBoxDisplay;
        /// <summary>
        /// Set by Attach; every button handler reads or writes its Value, which holds Base64 text
        /// followed by a type marker.
        /// </summary>
        private PropertyItem propertyItem;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            propertyItem = info;
            if (info.CanWrite && !string.IsNullOrEmpty(info.Value?.ToString()))
            {
                string value = propertyItem.Value.ToString();
            }
            // Refreshes the display from the current value, which needs the textBoxDisplay built
            // by Create.
            SetTextBoxDisplay();
        }

        public object Create(PropertyInfo propertyInfo)
        {
            // Read-only, so the value changes only through the buttons; the box holds just the
            // marker text, never the Base64 data.
            textBoxDisplay = new TextBox
            {
                TextWrapping = TextWrapping.NoWrap,
                BorderThickness = new Thickness(0),
                IsReadOnly = true,
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(0)
            };

            buttonImport = new ButtonAdv()
            {
                Margin = new Thickness(1),
                ToolTip = "Import",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            buttonImport.Click += ButtonImport_Click;
            buttonImport.IconTemplate = PropertygridIconSerializer.IconImport(12, 15);

            buttonExport = new ButtonAdv()
            {
                Margin = new Thickness(1),
                ToolTip = "Export",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            buttonExport.Click += ButtonExport_Click;
            buttonExport.IconTemplate = PropertygridIconSerializer.IconExport(12, 15);

            // Clear gets a left margin of 5 rather than the other buttons' 1, which sets it apart
            // from Import and Export.
            buttonClear = new ButtonAdv()
            {
                Margin = new Thickness(5, 1, 1, 1),
                ToolTip = "Clear",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            buttonClear.Click += ButtonClear_Click;
            buttonClear.IconTemplate = PropertygridIconSerializer.IconFileClear(12, 15);

            panel = new DockPanel()
            {
            };
            // The three buttons take DockPanel's default Left dock in this order, so they sit
            // Import, Export, Clear from the left. The text box is added last and, with
            // LastChildFill at its default of true, fills the remaining space.
            panel.Children.Add(buttonImport);
            panel.Children.Add(buttonExport);
            panel.Children.Add(buttonClear);
            panel.Children.Add(textBoxDisplay);
            DockPanel.SetDock(textBoxDisplay, Dock.Right);
            return panel;
        }

        private void ButtonImport_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = "Excel Files(.xlsx, .xlsm) | *.xlsx; *.xlsm | Word Document(.docx) | *.docx",
                Title = "Import",
                FilterIndex = 1,
                RestoreDirectory = true
            };
            bool? result = openFileDialog.ShowDialog();
            if (result == true)
            {
                string filePath = openFileDialog.FileName;
                // The value is replaced only once the file is read and its format known, so
                // cancelling import or an unsupported file keeps the existing value.

                try
                {
                    // The whole file is held in memory and then in the property. As a worked
                    // example, a 3-byte .docx encodes to 4 Base64 characters and is stored as
                    // those 4 plus "(DOCX)", 10 characters in all.
                    string base64 = Convert.ToBase64String(File.ReadAllBytes(filePath));
                    // The extension is lowercased, so .XLSX and .xlsx are handled the same way.
                    switch (Path.GetExtension(filePath).ToLower())
                    {
                        case ".xlsx":
                            base64 += "(XLSX)";
                            break;
                        case ".xlsm":
                            base64 +=  "(XLSM)";
                            break;
                        case ".docx":
                            base64 += "(DOCX)";
                            break;
                        // On an unsupported extension the method returns before SetTextBoxDisplay;
                        // the value is unchanged, so the display needs no refresh.
                        default:
                            MessageBox.Show("Unsupported file format.");
                            return;
                    }
                    propertyItem.Value = base64;
                }
                catch (Exception ex)
                {
                    // Read or encoding errors are reported and the value is left as it was;
                    // control then falls through to the display refresh.
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            // This refresh runs on cancel and after an error, as well as on success.
            SetTextBoxDisplay();
        }

        private void ButtonExport_Click(object sender, RoutedEventArgs e)
        {
            // A null value becomes an empty string, which matches no marker and ends in the
            // unknown-format message.
            string base64 = propertyItem.Value?.ToString() ?? "";
            string fileExtension = "";
            string filter = "";

            // Determine file type based on marker
            if (base64.EndsWith("(XLSX)"))
            {
                fileExtension = ".xlsx";
                // Replace removes every occurrence of the marker, but only the trailing one can be
                // present, because Base64 text contains no parentheses.
                base64 = base64.Replace("(XLSX)", "");
                filter = "Excel Workbook (.xlsx)|*.xlsx";
            }
            else if (base64.EndsWith("(XLSM)"))
            {
                fileExtension = ".xlsm";
                base64 = base64.Replace("(XLSM)", "");
                filter = "Excel Macro-Enabled Workbook (.xlsm)|*.xlsm";
            }
            else if (base64.EndsWith("(DOCX)"))
            {
                fileExtension = ".docx";
                base64 = base64.Replace("(DOCX)", "");
                filter = "Word Document (.docx)|*.docx";
            }
            else
            {
                MessageBox.Show("Unknown or missing file format.");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Title = "Export",
                Filter = filter,
                FilterIndex = 1,
                RestoreDirectory = true
            };

            bool? result = saveFileDialog.ShowDialog();
            if (result == true)
            {
                string filePath = saveFileDialog.FileName;

                try
                {
                    // If the remaining text is not valid Base64, this throws FormatException,
                    // which is caught below and shown.
                    byte[] bytes = Convert.FromBase64String(base64);
                    // Appends the expected extension when the chosen name lacks it. The comparison
                    // is case-sensitive, so a name ending in .XLSX still gets .xlsx appended.
                    if (!filePath.EndsWith(fileExtension))
                    {
                        filePath += fileExtension;
                    }
                    File.WriteAllBytes(filePath, bytes);
                    MessageBox.Show("File exported successfully.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            // Export does not change the value; this refresh only shows the marker again.
            SetTextBoxDisplay();
        }

        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            // An empty value matches no marker, so the display is blanked and a later Export
            // reports an unknown format.
            propertyItem.Value = "";
            SetTextBoxDisplay();
        }

        /// <summary>
        /// Shows the marker only. An unrecognised or empty value blanks the box and returns before
        /// focusing; a null value skips the check entirely and still moves focus to the box.
        /// </summary>
        private void SetTextBoxDisplay()
        {
            if (propertyItem.Value?.ToString() != null)
            {
                string value = propertyItem.Value.ToString();
                if (value.EndsWith("(XLSX)"))
                {
                    textBoxDisplay.Text = "(XLSX)";
                }
                else if (value.EndsWith("(XLSM)"))
                {
                    textBoxDisplay.Text = "(XLSM)";
                }
                else if (value.EndsWith("(DOCX)"))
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

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            panel = null;
            buttonImport = null;
            buttonExport = null;
            buttonClear = null;
            textBoxDisplay = null;
        }

        /// <summary>
        /// Returns true only for Up and Down, and false for every other key.
        /// </summary>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
                return true;
            return false;
        }
    }
}
