using Syncfusion.SfSkinManager;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using BELDANOR.Article;
using BELDANOR.Converters;
using BELDANOR.Helper;
using Application = System.Windows.Application;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Runtime.Intrinsics;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.IO.Packaging;
using System.Linq;
using System.Printing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace BELDANOR.Windows
{
    public partial class AItemProperties : ChromelessWindow
    {
        /// <summary>
        /// The item being edited, kept alongside the grid's own reference to it.
        /// </summary>
        public aItem share;

        public AItemProperties(ref aItem _Share)
        {
            InitializeComponent();
            // Clears any application-wide cursor override so the window shows the normal cursor.
            Mouse.OverrideCursor = null;
            share = _Share;
            PropertyGrid.SelectedObject = _Share;
        }

        /// <summary>
        /// Setting SelectedObject to null detaches the grid from the item before the window goes
        /// away.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Verknüpfung löschen
            PropertyGrid.SelectedObject = null;
        }

        private void ChromelessWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter closes the window at once, and edits already in the grid stay on the bound
            // item.
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }

        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            var iGrid = sender as Syncfusion.Windows.PropertyGrid.PropertyGrid;
            var selectedObj = iGrid?.SelectedObject;

            string articleType = "";

            if (selectedObj != null)
            {
                // Maps a display-name fragment to the item property whose value gives the context
                // for translating that name; a row whose name contains "DatapointFx" reads
                // DatapointType.
                var map = new Dictionary<string, string>
                {
                    { "ComponentFx", "ComponentType" },
                    { "DatapointFx", "DatapointType" },
                    { "ArticleFX", "ArticleGroup" }
                };

                foreach (var pair in map)
                {
                    // Contains is case-sensitive, and the break stops at the first matching
                    // fragment.
                    if (e.DisplayName.Contains(pair.Key))
                    {
                        // If the item has no such property, value is null, and articleType becomes
                        // null rather than empty.
                        var value = selectedObj.GetType().GetProperty(pair.Value)?.GetValue(selectedObj);
                        articleType = value?.ToString();
                        break;
                    }
                }
            }

            // Rows whose name matches no fragment are translated with an empty type string.
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, articleType);
        }

        private void PropertyGrid_CollectionEditorOpening(object sender, CollectionEditorOpeningEventArgs e)
        {
            // Scans every open window and changes each one whose type is exactly CollectionEditor;
            // derived editor types are not matched.
            foreach (System.Windows.Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(Syncfusion.Windows.PropertyGrid.CollectionEditor))
                {
                    window.Icon = new System.Windows.Media.Imaging.BitmapImage(
                        new Uri(@"pack://application:,,,/App.ico", UriKind.RelativeOrAbsolute));
                    window.Name = "Editor";
                }
            }
        }

        private void PropertyGrid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Shift+Tab is tested first because the plain Tab branch would also match it; true is
            // passed for Shift+Tab and false for Tab.
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                // Marking the key handled stops WPF's default tab navigation, so only
                // PropertyFocus moves the focus.
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, false);
            }
        }
    }
}
