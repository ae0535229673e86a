/*
 * Runs a dialog where the user edits pin properties in a property grid and picks contacts from a
 * grouped, searchable grid, then hands the results back to the caller. The constructor keeps the
 * caller's ShareWindow and collections rather than creating its own, so anything written to them
 * is seen by the caller. Edits made in the property grid set Share1 to "ChangesMade" and are
 * copied to every other selected pin. On close, the selected contacts are appended to
 * shareSelectedContacts. Grid headers, property categories and display names are passed through
 * LanguageConverter.
 */
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Helper;
using BELDANOR.References;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SharpVectors.Converters;
using Image = System.Windows.Controls.Image;
using BELDANOR.Converters;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Logique d'interaction pour LpDeviceExtEdit.xaml
    /// </summary>
    public partial class LpDeviceExtEdit : ChromelessWindow, INotifyPropertyChanged
    {
        public ObservableCollection<cxLpPin> sharePins { get; set; }
        public ObservableCollection<RefLpContact> shareContacts { get; set; }
        public ObservableCollection<RefLpContact> shareSelectedContacts { get; set; }
        /// <summary>
        /// The constructor replaces this initial instance with the caller's object, so status
        /// strings written to Share1 reach the caller.
        /// </summary>
        public ShareWindow share = new ShareWindow();

        public LpDeviceExtEdit(ref ShareWindow _Share, ref ObservableCollection<cxLpPin> _SharePins, ref ObservableCollection<RefLpContact> _ShareContacts, ref ObservableCollection<RefLpContact> _ShareSelectedContacts)
        {
            share = _Share;
            sharePins = _SharePins;
            shareContacts = _ShareContacts;
            shareSelectedContacts = _ShareSelectedContacts;
            InitializeComponent();
            // Removes any application-wide cursor override so the normal cursor shows in the
            // dialog.
            Mouse.OverrideCursor = null;
            // Bindings in the XAML resolve against this window's public collection properties.
            this.DataContext = this;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every way of closing, including Clear, Enter and double-click, so Share1 is
            // the only thing that tells a cancel from a pick. Selected contacts are appended
            // without checking whether the collection already holds them.
            foreach (RefLpContact item in GridContacts.SelectedItems.Cast<RefLpContact>().ToList())
            {
                shareSelectedContacts.Add(item);
            }
        }

        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, Syncfusion.Windows.PropertyGrid.AutoGeneratingPropertyGridItemEventArgs e)
        {
            // Stays empty when nothing is selected or no display name matches a key below.
            string contentLanguageCode = "";

            var sel = (sender as Syncfusion.Windows.PropertyGrid.PropertyGrid)?.SelectedObject;

            if (sel != null)
            {
                // When a display name contains a key, the value of the mapped property on the
                // selected object becomes the language code. For example, a display name
                // containing "ComponentFx" reads the object's ComponentType. The first match wins,
                // and a missing property or null value gives a null code.
                var mappings = new Dictionary<string, string>
                {
                    { "ComponentFx", "ComponentType" },
                    { "DatapointFx", "DatapointType" },
                    { "ArticleFX", "ArticleGroup" }
                };

                foreach (var mapping in mappings)
                {
                    if (e.DisplayName.Contains(mapping.Key))
                    {
                        contentLanguageCode = sel.GetType().GetProperty(mapping.Value)?.GetValue(sel)?.ToString();
                        break;
                    }
                }
            }

            e.Category = Converters.LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = Converters.LanguageConverter.ConvertDisplay(e.DisplayName, contentLanguageCode);
        }

        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Tab is tested first because the plain Tab branch would also match it. Marking
            // the key as handled replaces the default focus move with property-by-property
            // navigation.
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                BELDANOR.Helper.PropertyFocus.FocusNextProperty(PropertyGrid, backwards: true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                BELDANOR.Helper.PropertyFocus.FocusNextProperty(PropertyGrid, backwards: false);
            }
        }

        private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
        {
            // Clears the grid selections and the edited object so the property grid keeps no
            // object from the previous tab.
            PropertyGrid.SelectedObject = null;
            GridPins.SelectedItem = null;
            GridContacts.SelectedItem = null;
        }

        private void GridPins_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedRecords = GridPins.SelectedItems;

            // Only the first selected pin is shown for editing; the other selected pins get its
            // edits through UpdateSelectedObjects. Clearing the selection leaves the last object
            // in the property grid.
            if (selectedRecords != null && selectedRecords.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedRecords[0];
            }
        }

        private void GridPins_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string hdr = e.Column.HeaderText;
            e.Column.HeaderText = Converters.LanguageConverter.ConvertHeader(hdr);
        }

        private void GridPins_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void PropertyGrid_ValueChanged(object sender, Syncfusion.Windows.PropertyGrid.ValueChangedEventArgs args)
        {
            var property = args.Property;
            var newValue = args.NewValue;
            string propertyName = property.Name;

            if (property.Name != null)
            {
                // Changes to these properties return early, so they neither mark the data as
                // changed nor spread to the other selected pins.
                switch (propertyName)
                {
                    case "Selected":
                    case "Size":
                    case "Data":
                        return;
                }

                share.Share1 = "ChangesMade";
                UpdateSelectedObjects(propertyName, newValue);
            }
        }

        private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            var selectedRecords = GridPins.SelectedItems;

            if (selectedRecords != null && selectedRecords.Count > 1)
            {
                // Starts at 1 because item 0 is the pin the property grid already edited. For
                // example, with three pins selected, a new value is written to items 1 and 2. A
                // pin whose type lacks the property is skipped.
                for (int i = 1; i < selectedRecords.Count; i++)
                {
                    cxLpPin rowItem = selectedRecords[i] as cxLpPin;

                    if (PropertyChecker.HasProperty(rowItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(rowItem, propertyName, propertyValue);
                    }
                }
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // Flags the data as changed and detaches the property grid from the object it was
            // editing.
            share.Share1 = "ChangesMade";
            PropertyGrid.SelectedObject = null;
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // The closing handler still runs after this, so contacts selected at that moment are
            // still appended.
            share.Share1 = "Clear";
            this.Close();
        }

        private void GridContacts_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            
        }

        private void GridContacts_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string hdr = e.Column.HeaderText;
            e.Column.HeaderText = Converters.LanguageConverter.ConvertHeader(hdr);
        }

        private void GridContacts_Loaded(object sender, RoutedEventArgs e)
        {
            // Opens every group once the grid loads so all contacts are visible.
            GridContacts.ExpandAllGroup();
        }

        private void GridContacts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void SearchContacts_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The length test only matters when the text is blank, and that case falls to the
                // inner else and clears the search. Any non-blank text searches: "ab" searches,
                // while "     " clears. Any exception from the search is swallowed.
                if ((SearchContacts.Text.Trim() != string.Empty) || (SearchContacts.Text.Length > 3))
                {
                    if (SearchContacts.Text.Trim() != string.Empty)
                    {
                        GridContacts.SearchHelper.Search(SearchContacts.Text);
                        // Expanding groups again makes matches inside collapsed groups visible.
                        GridContacts.ExpandAllGroup();
                    }
                    else
                    {
                        GridContacts.SearchHelper.ClearSearch();
                    }
                }
                else
                {
                    GridContacts.SearchHelper.ClearSearch();
                }
            }
            catch { };
        }

        private void ExpandContacts_Click(object sender, RoutedEventArgs e)
        {
            GridContacts.ExpandAllGroup();
        }

        private void CollapseContacts_Click(object sender, RoutedEventArgs e)
        {
            GridContacts.CollapseAllGroup();
        }
    }
}
