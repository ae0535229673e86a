/*
 * Supplies a property-grid cell with two buttons that act outside the property value. One runs the
 * shared icon-setting routine, and the other packs a folder the user picks into a .zip file beside
 * it. The grid calls Create to build the DockPanel and its buttons, and calls Attach to hand over
 * the property item, which is kept in a field. The zip handler compresses on the UI thread and
 * shows a wait cursor until it finishes or fails.
 */
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.PropertyGrid;
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BELDANOR.Helper;
using System.ComponentModel;

namespace BELDANOR.Propertygrid
{
    public class CustomIconsEditor : ITypeEditor
    {
        private DockPanel panel;
        private ButtonAdv buttonSet;
        private ButtonAdv buttonZip;

        PropertyItem? propertyItem;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            propertyItem = info;
            _ = info.CanWrite;
        }

        public object Create(PropertyInfo propertyInfo)
        {
            buttonSet = new ButtonAdv()
            {
                ToolTip = "Icons",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new System.Windows.Thickness(0),
                Margin = new System.Windows.Thickness(5, 0, 0, 0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            // Each call to Create builds new buttons and wires the handlers again, so the fields
            // hold only the most recently created cell's controls.
            buttonSet.Click += ButtonSet_Click;
            buttonSet.IconTemplate = PropertygridIconSerializer.IconIcon(12, 15);

            buttonZip = new ButtonAdv()
            {
                ToolTip = "Zip Folder",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new System.Windows.Thickness(0),
                Margin = new System.Windows.Thickness(0, 0, 5, 0),
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            buttonZip.Click += ButtonZip_Click;
            buttonZip.IconTemplate = PropertygridIconSerializer.IconZip(12, 15);

            panel = new DockPanel();
            panel.Children.Add(buttonSet);
            panel.Children.Add(buttonZip);
            // buttonSet keeps DockPanel's default left dock, so the two buttons end up at opposite
            // ends of the cell.
            DockPanel.SetDock(buttonZip, Dock.Right);

            return panel;
        }
        private void ButtonSet_Click(object sender, RoutedEventArgs e)
        {
            IconSetter.SetIcons();
        }

        private void ButtonZip_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.InitialDirectory = @"%USERPROFILE%\Desktop";
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    String selectedFolder = dialog.SelectedPath;       // This is the unzipped folder
                    String folderName = new DirectoryInfo(selectedFolder).Name;
                    // The archive goes next to the folder and takes the folder's name, so choosing
                    // C:\Work\Assets yields C:\Work\Assets.zip.
                    String zipFile = Directory.GetParent(selectedFolder).FullName + "\\" + folderName + ".zip";

                    // CreateFromDirectory throws if the destination already exists, so an older
                    // archive of the same name is deleted and replaced.
                    if (File.Exists(zipFile))
                    {
                        File.Delete(zipFile);
                    }

                    ZipFile.CreateFromDirectory(selectedFolder, zipFile);
                    System.GC.Collect();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a drive root whose parent is null, ends here; the wait
                // cursor set above is reset in the finally block.
                System.Windows.MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Only the PropertyInfo overload builds a control; this one returns null.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        /// <summary>
        /// Drops the references to the panel and the icon button, so this editor no longer holds
        /// the detached cell's controls.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            this.panel = null;
            this.buttonSet = null;
        }

        /// <summary>
        /// Up and Down are passed back to the property grid, and every other key stays with the
        /// editor.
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
