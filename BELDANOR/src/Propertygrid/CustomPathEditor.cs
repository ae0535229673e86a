/*
 * Edits a file-path property in the property grid through a text box bound two-way to the value,
 * plus buttons that pick a file, open the current one and clear it. Create must run before Attach,
 * because Attach binds the text box that Create builds, and every button handler reads the
 * PropertyItem that Attach stores. Picking a file can copy it into a folder under the resource
 * directory. That folder is sorted by manufacturer, group and function values, which are read by
 * reflection from the grid's selected object. The stored path then has that directory replaced by
 * the $DB$ token, and opening expands $DB$, $DBSRV$ or $PRJ$ back to a real folder before handing
 * the path to the shell.
 */
using Microsoft.Win32;
using BELDANOR.Cache;
using BELDANOR.Converters;
using BELDANOR.Helper;
using BELDANOR.Windows;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Holds one set of controls and one PropertyItem in fields, so a later Create or Attach
    /// replaces what an earlier call stored.
    /// </summary>
    public class CustomPathEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv buttonSearch;
        private ButtonAdv buttonOpen;
        private ButtonAdv buttonClear;
        /// <summary>
        /// Created in Create, bound in Attach and also written directly by SetTextBoxDisplay after
        /// each button action.
        /// </summary>
        private TextBox textBoxDisplay;
        /// <summary>
        /// Set by Attach and read by every button handler and by the three reflection helpers;
        /// Detach does not clear it.
        /// </summary>
        private PropertyItem propertyItem;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            this.propertyItem = info;

            if (info.CanWrite)
            {
                if (info.CanWrite)
                {
                    // Text is bound two-way to the PropertyItem's Value, so typing in the box
                    // writes the property; the validation flags let exceptions and data errors
                    // raised by the setter appear as binding errors on the box.
                    Binding binding = new Binding("Value")
                    {
                        Mode = BindingMode.TwoWay,
                        Source = info,
                        ValidatesOnExceptions = true,
                        ValidatesOnDataErrors = true
                    };
                    BindingOperations.SetBinding(this.textBoxDisplay, TextBox.TextProperty, binding);
                }
                else
                {
                    textBoxDisplay.IsEnabled = false;
                    Binding binding = new Binding("Value")
                    {
                        Source = info,
                        ValidatesOnExceptions = true,
                        ValidatesOnDataErrors = true
                    };
                    BindingOperations.SetBinding(this.textBoxDisplay, TextBox.TextProperty, binding);
                }
            }
        }

        /// <summary>
        /// Creates the editor's controls and returns the panel that hosts them; the text box
        /// created here is what Attach later binds, so this must run first.
        /// </summary>
        public object Create(PropertyInfo propertyInfo)
        {
            this.textBoxDisplay = new TextBox();
            // No wrapping keeps a long path on a single line inside the grid row.
            this.textBoxDisplay.TextWrapping = TextWrapping.NoWrap;
            this.textBoxDisplay.BorderThickness = new Thickness(0);
            this.textBoxDisplay.VerticalAlignment = VerticalAlignment.Stretch;
            this.textBoxDisplay.Margin = new Thickness(0);

            this.buttonSearch = new ButtonAdv();
            this.buttonSearch.Margin = new Thickness(1);
            this.buttonSearch.ToolTip = "Serach";
            this.buttonSearch.Width = 20d;
            this.buttonSearch.HorizontalAlignment = HorizontalAlignment.Right;
            this.buttonSearch.VerticalAlignment = VerticalAlignment.Center;
            this.buttonSearch.BorderThickness = new Thickness(0);
            this.buttonSearch.Background = System.Windows.Media.Brushes.Transparent;
            this.buttonSearch.SizeMode = SizeMode.Normal;
            this.buttonSearch.Click += ButtonSearch_Click;
            buttonSearch.IconTemplate = PropertygridIconSerializer.IconFileBrowser(12, 15);

            this.buttonOpen = new ButtonAdv();
            this.buttonOpen.Margin = new Thickness(1);
            this.buttonOpen.ToolTip = "Open";
            this.buttonOpen.Width = 20d;
            this.buttonOpen.HorizontalAlignment = HorizontalAlignment.Right;
            this.buttonOpen.VerticalAlignment = VerticalAlignment.Center;
            this.buttonOpen.BorderThickness = new Thickness(0);
            this.buttonOpen.Background = System.Windows.Media.Brushes.Transparent;
            this.buttonOpen.SizeMode = SizeMode.Normal;
            this.buttonOpen.Click += ButtonOpen_Click;
            buttonOpen.IconTemplate = PropertygridIconSerializer.IconFileOpen(12, 15);

            this.buttonClear = new ButtonAdv();
            // The wider left margin sets the clear button slightly apart from the two file
            // buttons.
            this.buttonClear.Margin = new Thickness(5, 1, 1, 1);
            this.buttonClear.ToolTip = "Clear";
            this.buttonClear.Width = 20d;
            this.buttonClear.HorizontalAlignment = HorizontalAlignment.Right;
            this.buttonClear.VerticalAlignment = VerticalAlignment.Center;
            this.buttonClear.BorderThickness = new Thickness(0);
            this.buttonClear.Background = System.Windows.Media.Brushes.Transparent;
            this.buttonClear.SizeMode = SizeMode.Normal;
            this.buttonClear.Click += ButtonClear_Click;
            buttonClear.IconTemplate = PropertygridIconSerializer.IconFileClear(12, 15);

            // Buttons take DockPanel's default left dock in the order they are added, and the text
            // box, added last, fills the remaining width because DockPanel fills its last child by
            // default.
            this.panel = new DockPanel();
            this.panel.Children.Add(buttonSearch);
            this.panel.Children.Add(buttonOpen);
            this.panel.Children.Add(buttonClear);
            this.panel.Children.Add(textBoxDisplay);
            DockPanel.SetDock(textBoxDisplay, Dock.Right);

            return panel;
        }

        /// <summary>
        /// Lets the user pick any file. On Yes the file is copied into the article file store and
        /// referenced by a $DB$ path. On No, a path already inside that store is still shortened to
        /// $DB$, and any other path is stored unchanged.
        /// </summary>
        private void ButtonSearch_Click(object sender, RoutedEventArgs e)
        {
            // RestoreDirectory makes the dialog put the process's current directory back after it
            // closes.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "All Files (*.*)|*.*";
            openFileDialog.Title = "Select";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == true)
            {
                // The value is cleared before any branch runs, so a declined overwrite or a failed
                // copy leaves the property empty rather than holding the previous path.
                propertyItem.Value = "";

                // Full path of selected file
                string selectedFilePath = openFileDialog.FileName;

                try
                {
                    // This is the same folder that ButtonOpen_Click substitutes for $DB$, so both
                    // places must change together.
                    string baseDirectory = G_CacheSettings.G.FolderResources + @"\Articles\Files";

                    var userResult = CustomMessageBox.Show(
                        LanguageConverter.ConvertInCode("Message.Question"),
                        LanguageConverter.ConvertInCode("Message.QuestionReferenceFileInDatabase"),
                        MessageBoxButton.YesNo,
                        MessageBoxStyle.Information);

                    if(userResult == MessageBoxResult.Yes)
                    {
                        // Step 1: Combine base directory
                        string ArticleManufacturerL = GetManufacturer(), ArticleGroup = GetGroup(), ArticleFileFunction = GetFunction();
                        // Example: with the fallbacks 'M', 'G' and 'F' under C:\Res\Articles\Files
                        // this gives C:\Res\Articles\Files\M\G\F; an empty value adds no folder
                        // level, because Path.Combine skips empty segments.
                        string combinedDirectory = System.IO.Path.Combine(baseDirectory, $"{ArticleManufacturerL}", $"{ArticleGroup}", $"{ArticleFileFunction}");

                        // Get the full file path
                        string targetFilePath = System.IO.Path.Combine(combinedDirectory, System.IO.Path.GetFileName(selectedFilePath));
                        // Create the combined directory if it does not exist
                        Directory.CreateDirectory(combinedDirectory); // Create all directories along the way

                        // Declining the overwrite returns at once, which leaves the property empty
                        // and skips SetTextBoxDisplay.
                        if(System.IO.File.Exists(targetFilePath))
                            if (CustomMessageBox.Show(
                                LanguageConverter.ConvertInCode("Message.Warning"),
                                LanguageConverter.ConvertInCode("Message.QuestionFileReplace"),
                                MessageBoxButton.YesNo,
                                MessageBoxStyle.Warning) == MessageBoxResult.No)
                                return;

                        System.IO.File.Copy(selectedFilePath, targetFilePath, true); // Use `true` to overwrite if the file exists
                        // Example: C:\Res\Articles\Files\M\G\F\a.pdf is stored as
                        // $DB$\M\G\F\a.pdf, which ButtonOpen_Click expands back to the full path.
                        propertyItem.Value = targetFilePath.Replace(baseDirectory, "$DB$");
                    }
                    else if (!string.IsNullOrWhiteSpace(baseDirectory) && selectedFilePath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                    {
                        // A file picked on No that already lies inside the store is shortened the
                        // same way without being copied; the prefix test ignores case.
                        propertyItem.Value = selectedFilePath.Replace(baseDirectory, "$DB$");
                    }
                    else
                        propertyItem.Value = selectedFilePath;
                }
                catch (Exception ex)
                {
                    // Failures in the message boxes, folder creation or copy all land here; the
                    // user sees the message and the property ends up empty.
                    MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    propertyItem.Value = string.Empty;
                }
            }
            // Runs after a cancelled dialog too; it copies the current value into the text box and
            // moves focus there.
            SetTextBoxDisplay();
        }
        /// <summary>
        /// Reads the string property ArticleManufacturerL of the grid's SelectedObject by
        /// reflection. A missing object, a missing or non-string property, a null value or any
        /// exception all give the fallback 'M'.
        /// </summary>
        private string GetManufacturer()
        {
            try
            {
                var propertyGrid = propertyItem.PropertyGrid;
                var selectedObject = propertyGrid.SelectedObject; // Access the SelectedObject property

                if (selectedObject != null)
                {
                    // Use reflection to access the SelectedObject
                    var properties = selectedObject.GetType().GetProperty("ArticleManufacturerL");

                    if (properties != null)
                    {
                        // Get the label value of the SelectedObject
                        var pathValue = properties.GetValue(selectedObject) as string;
                        if (pathValue != null)
                        {
                            return pathValue;
                        }
                    }
                }
            }
            catch
            {
            }
            return "M";
        }
        /// <summary>
        /// Same lookup as GetManufacturer, reading ArticleGroup with the fallback 'G'.
        /// </summary>
        private string GetGroup()
        {
            try
            {
                var propertyGrid = propertyItem.PropertyGrid;
                var selectedObject = propertyGrid.SelectedObject; // Access the SelectedObject property

                if (selectedObject != null)
                {
                    // Use reflection to access the SelectedObject
                    var properties = selectedObject.GetType().GetProperty("ArticleGroup");

                    if (properties != null)
                    {
                        // Get the label value of the SelectedObject
                        var pathValue = properties.GetValue(selectedObject) as string;
                        if (pathValue != null)
                        {
                            return pathValue;
                        }
                    }
                }
            }
            catch
            {
            }
            return "G";
        }
        /// <summary>
        /// Picks which of ArticleFileFunction1 to ArticleFileFunction4 to read from the digits in
        /// the edited property's name; the fallback is 'F'.
        /// </summary>
        private string GetFunction()
        {
            try
            {
                var propertyGrid = propertyItem.PropertyGrid;
                var selectedObject = propertyGrid.SelectedObject; // Access the SelectedObject property

                if (selectedObject != null)
                {
                    string result;
                    // Use reflection to access the SelectedObject
                    PropertyInfo properties;
                    // The checks run in the order 1 to 4, and the first non-null match wins.
                    // Example: a property named File2 reads ArticleFileFunction2, while File12
                    // tries ArticleFileFunction1 first. A name with no digit from 1 to 4, or one
                    // whose matches are all null, falls through to 'F'.
                    if (this.propertyItem.Name.Contains("1"))
                    {
                        properties = selectedObject.GetType().GetProperty("ArticleFileFunction1");
                        if (properties != null)
                        {
                            // Get the label value of the SelectedObject
                            result = properties.GetValue(selectedObject) as string;
                            if (result != null)
                            {
                                return result;
                            }
                        }
                    }

                    if (this.propertyItem.Name.Contains("2"))
                    {
                        properties = selectedObject.GetType().GetProperty("ArticleFileFunction2");
                        if (properties != null)
                        {
                            // Get the label value of the SelectedObject
                            result = properties.GetValue(selectedObject) as string;
                            if (result != null)
                            {
                                return result;
                            }
                        }
                    }

                    if (this.propertyItem.Name.Contains("3"))
                    {
                        properties = selectedObject.GetType().GetProperty("ArticleFileFunction3");
                        if (properties != null)
                        {
                            // Get the label value of the SelectedObject
                            result = properties.GetValue(selectedObject) as string;
                            if (result != null)
                            {
                                return result;
                            }
                        }
                    }

                    if (this.propertyItem.Name.Contains("4"))
                    {
                        properties = selectedObject.GetType().GetProperty("ArticleFileFunction4");
                        if (properties != null)
                        {
                            // Get the label value of the SelectedObject
                            result = properties.GetValue(selectedObject) as string;
                            if (result != null)
                            {
                                return result;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return "F";
        }

        /// <summary>
        /// Expands the stored path's placeholder token to a real folder, then asks the shell to
        /// open the file with its associated application.
        /// </summary>
        private void ButtonOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Get the file path and replace placeholders with actual directories
                string filePath = propertyItem.Value?.ToString();
                if (!string.IsNullOrEmpty(filePath))
                {
                    // Only the first matching token is expanded, checked in the order $DB$,
                    // $DBSRV$, $PRJ$. $DB$ and $DBSRV$ both map to the resource article store and
                    // $PRJ$ to the current project's folder. A path without a token is opened as
                    // stored.
                    string finalDirectory = null;

                    // Check for and replace the $DB$ placeholder
                    if (filePath.Contains("$DB$"))
                    {
                        finalDirectory = G_CacheSettings.G.FolderResources + @"\Articles\Files";
                        filePath = filePath.Replace("$DB$", finalDirectory);
                    }
                    // Check for and replace the $DBSRV$ placeholder
                    else if (filePath.Contains("$DBSRV$"))
                    {
                        finalDirectory = G_CacheSettings.G.FolderResources + @"\Articles\Files";
                        filePath = filePath.Replace("$DBSRV$", finalDirectory);
                    }
                    else if (filePath.Contains("$PRJ$"))
                    {
                        finalDirectory = G_CacheProject.G.Folder + @"\Articles\Files";
                        filePath = filePath.Replace("$PRJ$", finalDirectory);
                    }

                    // Use only UseShellExecute to open the file
                    var startInfo = new ProcessStartInfo
                    {
                        FileName = filePath,
                        UseShellExecute = true // This tells Windows to open the file with the associated application
                    };

                    // A Win32Exception, such as for a missing file or a file type with no
                    // associated application, is swallowed silently; other exception types are not
                    // caught here.
                    Process.Start(startInfo);
                }
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        /// <summary>
        /// Sets an empty string rather than null, so SetTextBoxDisplay still copies it and blanks
        /// the box.
        /// </summary>
        private void ButtonClear_Click(object sender, RoutedEventArgs e)
        {
            propertyItem.Value = "";
            SetTextBoxDisplay();
        }

        /// <summary>
        /// Copies the value's text into the box only when the value is not null, so a null value
        /// leaves the previous text in place; focus moves to the box either way.
        /// </summary>
        private void SetTextBoxDisplay()
        {
            if (propertyItem.Value != null)
            {
                string pathOnly = propertyItem.Value.ToString();
                textBoxDisplay.Text = pathOnly.ToString();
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
        /// Drops only the control references; propertyItem and the Click handlers on the discarded
        /// buttons stay as they are.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            this.panel = null;
            this.buttonSearch = null;
            this.buttonOpen = null;    
            this.buttonClear = null;
            this.textBoxDisplay = null;
        }

        /// <summary>
        /// Returns true only for Up and Down, so those keys are offered to the property grid and
        /// every other key stays with the editor.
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
