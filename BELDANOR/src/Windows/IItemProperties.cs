/*
 * Shows one IItem in a Syncfusion property grid window. The constructor keeps the item in share
 * and makes it the grid's selected object, and closing the window clears that selection. As the
 * grid builds each row, the category and display name are passed through LanguageConverter. Tab
 * and Shift+Tab are handed to a focus helper, and Escape closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Linq;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using BELDANOR.Converters;
using System.Reflection;
using BELDANOR.Project;

namespace BELDANOR.Windows
{
    public partial class IItemProperties
    {
        public IItem share;
        public IItemProperties(ref IItem _Share)
        {
            InitializeComponent();
            // Clears any application-wide cursor override so this window shows the normal cursor.
            Mouse.OverrideCursor = null;
            share = _Share;
            PropertyGrid.SelectedObject = _Share;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Detaches the item from the grid before the window goes away.
            PropertyGrid.SelectedObject = null;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            // Stays empty when there is no selected object or no key matches; becomes null if the
            // mapped property is missing or holds null.
            string type = "";
            var obj = (sender as PropertyGrid)?.SelectedObject;
            if (obj != null)
            {
                // Maps a fragment of the display name to the name of a property on the selected
                // object whose value is read. For example, a row named with "DatapointFx" reads
                // the object's DatapointType value as text.
                var map = new Dictionary<string, string>
        {
            {"ComponentFx","ComponentType"},
            {"DatapointFx","DatapointType"},
            {"ArticleFX","ArticleGroup"}
        };

                foreach (var kv in map)
                {
                    if (e.DisplayName.Contains(kv.Key))
                    {
                        type = obj.GetType().GetProperty(kv.Value)?.GetValue(obj)?.ToString();
                        // Only the first matching fragment is used.
                        break;
                    }
                }
            }

            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, type);
        }

        
        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Tab must be tested first, since plain Tab would also match it. Setting Handled
            // stops the default tab navigation.
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                Helper.PropertyFocus.FocusNextProperty(PropertyGrid, true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                Helper.PropertyFocus.FocusNextProperty(PropertyGrid, false);
            }
        }

        private void PropertyGrid_CollectionEditorOpening(object sender, CollectionEditorOpeningEventArgs e)
        {
            // Every open CollectionEditor window gets the application icon and the name "Editor",
            // including editors that were already open.
            foreach (System.Windows.Window window in System.Windows.Application.Current.Windows)
            {
                if (window.GetType() == typeof(Syncfusion.Windows.PropertyGrid.CollectionEditor))
                {

                    window.Icon = new BitmapImage(new Uri("pack://application:,,,/App.ico", UriKind.RelativeOrAbsolute));
                    window.Name = "Editor";
                }
            }
        }
    }
}
