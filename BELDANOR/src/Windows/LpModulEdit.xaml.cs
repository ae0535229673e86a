/*
 * Edits a module's pins, data ports and products in three grids that share one property grid. The
 * three collections come from the caller and are stored as the same instances, so every add,
 * remove, swap or edit made here changes the caller's data directly. Selecting rows in a grid puts
 * the first selected item into the property grid. A value changed there is then copied by
 * reflection to the other selected items, and each such change writes "ChangesMade" into
 * share.Share1. Products can be added, deleted, duplicated and moved, and after each of these the
 * grid is rebound to the collection.
 */
using BELDANOR.Converters;
using BELDANOR.Drawing.Elements;
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Helper;
using BELDANOR.References;
using BELDANOR.Windows;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using xColor = System.Windows.Media.Color;

namespace BELDANOR.Windows
{
    public partial class LpModulEdit : ChromelessWindow, INotifyPropertyChanged
    {
        public ObservableCollection<cxLpPin> sharePins { get; set; }
        public ObservableCollection<cxLpPort> shareDataPins { get; set; }

        public ObservableCollection<RefProduct> shareProducts { get; set; }


        // Für die Kommunikation mit dem Hauptprogramm
        public ShareWindow share = new ShareWindow();

        /// <summary>
        /// Stores the passed collections without copying them, so the grids bind to and change the
        /// caller's own instances.
        /// </summary>
        public LpModulEdit(ref ShareWindow _Share, ref ObservableCollection<cxLpPin> _SharePins, ref ObservableCollection<cxLpPort> _ShareDataPins, ref ObservableCollection<RefProduct> _ShareProducts)
        {
            this.share = _Share;
            this.sharePins = _SharePins;
            this.shareDataPins = _ShareDataPins;
            this.shareProducts = _ShareProducts;

            InitializeComponent();
            // Removes any application-wide cursor override so the normal cursor shows again over
            // this window.
            System.Windows.Input.Mouse.OverrideCursor = null;
            // Binding paths in the window resolve against this instance, so they can reach the
            // three public collections.
            DataContext = this;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes at once, because Window_Closing does nothing and asks for no
            // confirmation.
            if(e.Key == Key.Escape) { this.Close(); }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // EXTERNAL FUNCTIONALITY
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            // Stays empty unless the display name matches one of the keys below, and is passed to
            // ConvertDisplay as extra input.
            string type = "";

            var selectedObject = (sender as PropertyGrid)?.SelectedObject;
            if (selectedObject is not null)
            {
                // Maps a fragment of the display name to the property whose value is passed to
                // ConvertDisplay. For example, a row named "ComponentFx1" on an object whose
                // ComponentType is X sets type to X.ToString(). Contains is case-sensitive, and
                // the break makes the first matching key win.
                var dictionary = new Dictionary<string, string>();
                dictionary.Add("ComponentFx", "ComponentType");
                dictionary.Add("DatapointFx", "DatapointType");
                dictionary.Add("ProductFX", "ProductGroup");

                foreach (var entry in dictionary)
                {
                    if (e.DisplayName.Contains(entry.Key))
                    {
                        // If the object has no such property, or its value is null, type becomes
                        // null rather than empty.
                        type = selectedObject.GetType().GetProperty(entry.Value)?.GetValue(selectedObject)?.ToString()!;
                        break;
                    }
                }
            }

            // Category and display name both pass through LanguageConverter, even when no object
            // is selected.
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, type);
        }

        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab is caught in the preview phase and marked handled, so WPF's default focus
            // traversal never runs and PropertyFocus moves focus instead, with true passed only
            // for Shift+Tab. The Shift check must come first because plain Tab would also match
            // the second branch.
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(this.PropertyGrid, true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(this.PropertyGrid, false);
            }
        }

        private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
        {
            // Clears the property grid and all three selections on each tab switch. The property
            // grid then never shows an item from a hidden tab, and UpdateSelectedObjects, which
            // reads all three grids, cannot copy a value into rows selected on another tab.
            this.PropertyGrid.SelectedObject = null;
            this.GridPins.SelectedItem = null;
            this.GridDataPins.SelectedItem = null;
            this.GridProducts.SelectedItem = null;
        }

        #region Zuweisungsseite für die Properytgrid
        // ==================================================================================
        // Zuweisung an die Propertrygrid soweit in der OBCollection was zu finden ist
        private void GridPins_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Only the first selected row goes to the property grid, and the other rows receive
            // its edits through UpdateSelectedObjects. An empty selection leaves the previous
            // object in the property grid.
            var selectedItems = this.GridPins.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }
        private void GridPins_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            // Headers generated from property names are replaced by the text from
            // LanguageConverter.
            var header = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header);
        }
        private void GridPins_KeyDown(object sender, KeyEventArgs e)
        {
        }

        // ==================================================================================
        // Zuweisung an die Propertrygrid soweit in der OBCollection was zu finden ist
        private void GridDataPins_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Same rule as in the pin grid: the first selected port goes to the property grid.
            var selectedItems = this.GridDataPins.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        /// <summary>
        /// Same header conversion as in the pin grid.
        /// </summary>
        private void GridDataPins_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var header = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header);
        }

        private void GridDataPins_KeyDown(object sender, KeyEventArgs e)
        {
        }

        // ==================================================================================
        // Zuweisung an die Propertrygrid soweit in der OBCollection was zu finden ist
        private void GridProducts_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = this.GridProducts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }
        /// <summary>
        /// Same header conversion as in the pin grid.
        /// </summary>
        private void GridProducts_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var header = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header);
        }
        private void GridProducts_KeyDown(object sender, KeyEventArgs e)
        {
            // These shortcuts reuse the button handlers. Delete removes the selection, plus on the
            // main keyboard or keypad appends a new product, and keypad multiply duplicates the
            // selection. Setting Handled keeps the grid from also acting on the key.
            if (e.Key == Key.Delete) { Products_Delete_Click(null, new RoutedEventArgs()); e.Handled = true; return; }
            if (e.Key == Key.OemPlus || e.Key == Key.Add) { Products_Add_Click(null, new RoutedEventArgs()); e.Handled = true; return; }
            if (e.Key == Key.Multiply) { Products_Duplicate_Click(null, new RoutedEventArgs()); e.Handled = true; return; }
        }

        // Wird ausgelöst, wenn ein Wert geändert wird, egal ob direkt in um innerhalb im PropertyGrid
        private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            // Zugriff auf die geänderte Eigenschaft
            Property property = args.Property; // Eigenschaften
            object? newValue = args.NewValue; // Neuer Eigenschaftswert

            var name = property.Name;

            if (property.Name == null) { return; }
            // AUSNAHMEN — werden nicht übernommen

            switch (name)
            {
                // Changes to Selected, Size and Data are neither flagged as changes nor copied to
                // other selected rows.
                case "Selected":
                case "Size":
                case "Data":
                    return;
            }
            // Any other edit marks the data as changed for the caller that reads share.Share1.
            this.share.Share1 = "ChangesMade";

            // The property grid has already set the value on its own object; this step copies it
            // to the rest of the multi-selection.
            UpdateSelectedObjects(name, newValue);
            return;
        }

        /// <summary>
        /// Copies one property value to every selected row after the first, in each of the three
        /// grids. Index 0 is skipped because it is the object shown in the property grid. For
        /// example, with pins P1, P2 and P3 selected and Name changed on P1, Name is set on P2 and
        /// P3. HasProperty skips items that lack the property, and a grid with at most one selected
        /// row is left alone.
        /// </summary>
        private void UpdateSelectedObjects(string propertyName, object? propertyValue)
        {
            var selectedItems = this.GridPins.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    cxLpPin item = (selectedItems[i] as cxLpPin)!;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    { PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue); }
                }
            }

            selectedItems = this.GridDataPins.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    cxLpPort item = (selectedItems[i] as cxLpPort)!;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    { PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue); }
                }
            }
            selectedItems = this.GridProducts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    RefProduct item = (selectedItems[i] as RefProduct)!;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    { PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue); }
                }
            }
        }


        #endregion

        #region Productgrid und Functions

        // ==================================================================================
        // Funktions zu Produkten
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes every product, not just the selected ones. The property grid is cleared
            // afterwards so it does not keep editing a removed product.
            this.shareProducts.Clear();
            // Setting ItemsSource to null and back forces the grid to rebind to the same
            // collection; each product change below does the same.
            this.GridProducts.ItemsSource = null;
            this.GridProducts.ItemsSource = this.shareProducts;
            this.share.Share1 = "ChangesMade";
            this.PropertyGrid.SelectedObject = null;
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Removes the loop link from every data port, whatever is selected.
            foreach (cxLpPort _loop in this.shareDataPins)
            {
                _loop.ClearLoopLink();
            }
            this.share.Share1 = "ChangesMade";
        }


        //Grid Operation
        private void Products_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a product with default values at the end.
            this.shareProducts.Add(new RefProduct());
            this.GridProducts.ItemsSource = null;
            this.GridProducts.ItemsSource = this.shareProducts;
            this.share.Share1 = "ChangesMade";
        }

        private void Products_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = this.GridProducts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // Lösche rückwärts, um Index-Änderungen zu vermeiden
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var item = selectedItems[i] as RefProduct;
                    this.shareProducts.Remove(item!);
                }

                this.GridProducts.ItemsSource = null;
                this.GridProducts.ItemsSource = this.shareProducts;
                this.share.Share1 = "ChangesMade";
            }
            // Cleared even when nothing was selected, so the property grid shows no product
            // afterwards.
            this.PropertyGrid.SelectedObject = null;
        }

        private void Products_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            // Hole die ausgewählten Produkte sortiert nach Index
            var selectedItems = this.GridProducts.SelectedItems.Cast<RefProduct>()
                              .OrderBy(item => this.shareProducts.IndexOf(item))
                              .ToList();

            // Copies go to the end in the original order. For example, A, B, C, D with B and D
            // selected becomes A, B, C, D, B', D', and the selection is then restored to B and D,
            // not to the copies.
            foreach (var item in selectedItems)
            {
                // Erstelle einen duplizierten Eintrag und füge ihn ans Ende der Collection an
                this.shareProducts.Add(item.Copy());
            }

            this.GridProducts.ItemsSource = null;
            this.GridProducts.ItemsSource = this.shareProducts;
            this.share.Share1 = "ChangesMade";

            // Markiere die ursprünglich ausgewählten Elemente wieder als ausgewählt
            SetSelectedProducts(selectedItems);
        }

        private void Products_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Hole die ausgewählten Produkte sortiert nach Index
            var selectedItems = this.GridProducts.SelectedItems.Cast<RefProduct>()
                              .OrderBy(item => this.shareProducts.IndexOf(item))
                              .ToList();

            // Going top-down lets a block of adjacent selected items move as one, and an item
            // whose predecessor is selected stays put, so their relative order is kept. For
            // example, A, B, C, D with B and C selected: B swaps with A to give B, A, C, D, then C
            // swaps with A to give B, C, A, D. With A and B selected nothing moves, because A is
            // at index 0 and B sits behind a selected item.
            foreach (var item in selectedItems)
            {
                int index = this.shareProducts.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(this.shareProducts[index - 1]))
                {
                    // Tausche mit dem vorherigen Element
                    SwapProducts(index, index - 1);
                }
            }

            this.GridProducts.ItemsSource = null;
            this.GridProducts.ItemsSource = this.shareProducts;
            this.share.Share1 = "ChangesMade";

            // Markiere die verschobenen Elemente als ausgewählt
            SetSelectedProducts(selectedItems);
        }

        private void Products_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Hole die ausgewählten Produkte sortiert nach Index
            var selectedItems = this.GridProducts.SelectedItems.Cast<RefProduct>()
                              .OrderByDescending(item => this.shareProducts.IndexOf(item))
                              .ToList();

            // Mirror of the move up: the loop goes bottom-up, and an item swaps only when the item
            // after it is unselected, so a selected block at the end stays where it is.
            foreach (var item in selectedItems)
            {
                int index = this.shareProducts.IndexOf(item);
                if (index < this.shareProducts.Count - 1 && !selectedItems.Contains(this.shareProducts[index + 1]))
                {
                    // Tausche mit dem nächsten Element
                    SwapProducts(index, index + 1);
                }
            }

            this.GridProducts.ItemsSource = null;
            this.GridProducts.ItemsSource = this.shareProducts;
            this.share.Share1 = "ChangesMade";

            // Markiere die verschobenen Elemente als ausgewählt
            SetSelectedProducts(selectedItems);
        }

        /// <summary>
        /// Swaps through the indexer, so the collection reports two replacements rather than a
        /// remove and an insert; callers rebind the grid afterwards.
        /// </summary>
        private void SwapProducts(int index1, int index2)
        {
            var temp = this.shareProducts[index1];
            this.shareProducts[index1] = this.shareProducts[index2];
            this.shareProducts[index2] = temp;
        }

        private void SetSelectedProducts(List<RefProduct> selectedItems)
        {
            // Replaces the grid's selection with exactly the given items, which are still the same
            // instances in shareProducts, so the moved or duplicated originals show as selected.
            this.GridProducts.SelectedItems!.Clear();
            foreach (var item in selectedItems)
            {
                this.GridProducts.SelectedItems.Add(item);
            }
        }

        #endregion
    }
}
