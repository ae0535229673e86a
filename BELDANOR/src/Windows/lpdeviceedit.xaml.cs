/*
 * Editing window for a device's pins, contacts and products. The caller passes in its own
 * collection objects and a ShareWindow, so every add, delete, reorder or property edit lands
 * directly in the caller's data, and a change is signalled by writing "ChangesMade" into
 * share.Share1. Each of the three grids pushes its first selected row into a single shared
 * PropertyGrid. Edits made there are copied by reflection to the other selected rows, and
 * switching tabs clears every selection so edits don't reach rows on a hidden tab. Contacts and
 * products can be added, deleted, duplicated and reordered, while pins are only edited, and each
 * structural change rebinds the grid's ItemsSource to refresh it.
 */
using BELDANOR.Drawing.Elements;
using BELDANOR.Drawing.Elements.Combine;
using BELDANOR.Helper;
using BELDANOR.References;
using Syncfusion.Licensing;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.UI.Xaml.Grid;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace BELDANOR.Windows
{
    public partial class LpDeviceEdit : ChromelessWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Bound from XAML through DataContext = this. This holds the caller's own collection
        /// instance, not a copy.
        /// </summary>
        public ObservableCollection<cxLpPin> sharePins { get; set; }
        public ObservableCollection<xLpDeviceContact> shareContacts { get; set; }
        public ObservableCollection<RefProduct> shareProducts { get; set; }
        /// <summary>
        /// Shared with the caller. Share1 is set to "ChangesMade" whenever this window alters data,
        /// so the caller can detect unsaved edits.
        /// </summary>
        public ShareWindow share = new ShareWindow();

        /// <summary>
        /// The ref parameters are only read. Assigning them copies references, so the window and
        /// the caller work on the same collections and ShareWindow.
        /// </summary>
        public LpDeviceEdit(ref ShareWindow _Share, ref ObservableCollection<cxLpPin> _SharePins, ref ObservableCollection<xLpDeviceContact> _ShareContacts, ref ObservableCollection<RefProduct> _ShareProducts)
        {
            this.share = _Share;
            this.sharePins = _SharePins;
            this.shareContacts = _ShareContacts;
            this.shareProducts = _ShareProducts;
            InitializeComponent();
            // Clears any application-wide cursor override, such as a wait cursor set while the
            // window was being prepared.
            Mouse.OverrideCursor = null;
            // Set after the collections are assigned and the XAML is built, so bindings first
            // resolve against populated collections.
            this.DataContext = this;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }



        /// <summary>
        /// Translates each generated property row's category and label. Some labels depend on the
        /// selected object: a display name containing "ComponentFx", "DatapointFx" or "ProductFX"
        /// (a case-sensitive match) reads the named property on the object by reflection, and that
        /// value is passed as context. For example, a "ComponentFx2" row reads ComponentType. If no
        /// key matches, the context stays "". If the property is missing or its value is null, the
        /// context becomes null.
        /// </summary>
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            string ContextType = "";
            object SelectedObject = (sender as PropertyGrid)?.SelectedObject;
            if (SelectedObject != null)
            {
                Dictionary<string, string> contextDict = new Dictionary<string, string> { { "ComponentFx", "ComponentType" }, { "DatapointFx", "DatapointType" }, { "ProductFX", "ProductGroup" } };
                foreach (KeyValuePair<string, string> context in contextDict)
                {
                    if (e.DisplayName.Contains(context.Key))
                    {
                        ContextType = SelectedObject.GetType().GetProperty(context.Value)?.GetValue(SelectedObject)?.ToString();
                        // Only the first matching key is used.
                        break;
                    }
                }
            }
            e.Category = Converters.LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = Converters.LanguageConverter.ConvertDisplay(e.DisplayName, ContextType);
        }

        /// <summary>
        /// Replaces the default Tab navigation with PropertyFocus so focus moves between property
        /// rows. It passes true when Shift is held and false otherwise. Marking the event handled
        /// stops WPF's own Tab handling.
        /// </summary>
        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, false);
            }
        }





        #region Header

        /// <summary>
        /// UpdateSelectedObjects walks the selections of all three grids. Clearing them here stops
        /// an edit made on the new tab from being copied onto rows still selected on a hidden tab.
        /// It also empties the property grid so it doesn't keep showing an object from the old tab.
        /// </summary>
        private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
        {
            PropertyGrid.SelectedObject = null;
            GridPins.SelectedItem = null;
            GridContacts.SelectedItem = null;
            GridProducts.SelectedItem = null;
        }

        #endregion

        #region Pins

        /// <summary>
        /// Only the first selected row is shown for editing; the rest receive its edits through
        /// UpdateSelectedObjects. When the selection becomes empty, the property grid keeps its
        /// previous object.
        /// </summary>
        private void GridPins_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> SelectedItems = GridPins.SelectedItems;
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = SelectedItems[0];
            }
        }

        private void GridPins_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string Header = e.Column.HeaderText;
            // Column headers are translated through the same converter as property labels.
            e.Column.HeaderText = Converters.LanguageConverter.ConvertHeader(Header); ;
        }

        /// <summary>
        /// Pins have no keyboard shortcuts because they cannot be added, deleted or duplicated
        /// here.
        /// </summary>
        private void GridPins_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region Contacts

        private void GridContacts_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> SelectedItems = GridContacts.SelectedItems;
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = SelectedItems[0];
            }
        }

        private void GridContacts_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string Header = e.Column.HeaderText;
            e.Column.HeaderText = Converters.LanguageConverter.ConvertHeader(Header); ;
        }

        /// <summary>
        /// Keyboard shortcuts route to the footer button handlers: Delete removes, main or numpad
        /// plus adds, and numpad multiply duplicates. Setting Handled keeps the grid from also
        /// acting on these keys.
        /// </summary>
        private void GridContacts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                Contacts_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Contacts_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                Contacts_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        #endregion

        #region Products

        private void GridProducts_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> SelectedItems = GridProducts.SelectedItems;
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = SelectedItems[0];
            }
        }

        private void GridProducts_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string Header = e.Column.HeaderText;
            e.Column.HeaderText = Converters.LanguageConverter.ConvertHeader(Header); ;
        }

        private void GridProducts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                Products_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Products_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                Products_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Called after the property grid has already written the new value to its own object. This
        /// handler marks the data as changed and copies the value onto the other selected rows.
        /// </summary>
        private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            Property property = args.Property;
            object newValue = args.NewValue;
            string PropertyName = property.Name;

            // Rows without a name are ignored and leave the change flag untouched.
            if (property.Name == null) { return; }

            switch (PropertyName)
            {
                // Edits to Selected, Size and Data neither set the change flag nor spread to other
                // selected rows.
                case "Selected":
                case "Size":
                case "Data":
                    return;
            }

            this.share.Share1 = "ChangesMade";


            // Apply To Others
            UpdateSelectedObjects(PropertyName, newValue);
        }

        /// <summary>
        /// Index 0 is skipped in every grid because that row is the property grid's own object and
        /// already holds the value. For example, if three contacts are selected and Name is edited,
        /// the property grid sets row 0 and this loop sets rows 1 and 2. A row only receives the
        /// value if its type has a property of that name, so one edit can reach rows of other types
        /// only when they share the property name.
        /// </summary>
        private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            // Pins
            ObservableCollection<object> SelectedItems = GridPins.SelectedItems;
            if (SelectedItems != null && SelectedItems.Count > 1)
            {
                for (int i = 1; i < SelectedItems.Count; i++)
                {
                    cxLpPin xPin = SelectedItems[i] as cxLpPin;
                    if (PropertyChecker.HasProperty(xPin.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(xPin, propertyName, propertyValue);
                    }
                }
            }

            // Contacts
            SelectedItems = GridContacts.SelectedItems;
            if (SelectedItems != null && SelectedItems.Count > 1)
            {
                for (int i = 1; i < SelectedItems.Count; i++)
                {
                    xLpDeviceContact xContact = SelectedItems[i] as xLpDeviceContact;
                    if (PropertyChecker.HasProperty(xContact.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(xContact, propertyName, propertyValue);
                    }
                }
            }

            // Products
            SelectedItems = GridProducts.SelectedItems;
            if (SelectedItems != null && SelectedItems.Count > 1)
            {
                for (int i = 1; i < SelectedItems.Count; i++)
                {
                    RefProduct xRefProduct = SelectedItems[i] as RefProduct;
                    if (PropertyChecker.HasProperty(xRefProduct.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(xRefProduct, propertyName, propertyValue);
                    }
                }
            }


        }
        #endregion











        #region Footer

        /// <summary>
        /// Empties contacts and products but leaves pins untouched. Each grid is rebound to the
        /// same, now empty, collection, and the property grid is cleared so it doesn't show a
        /// removed object.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            shareContacts.Clear();
            GridContacts.ItemsSource = null;
            GridContacts.ItemsSource = shareContacts;

            shareProducts.Clear();
            GridProducts.ItemsSource = null;
            GridProducts.ItemsSource = shareProducts;

            share.Share1 = "ChangesMade";
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Only raises the change flag; no collection is modified.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            share.Share1 = "ChangesMade";
        }



        /// <summary>
        /// New contacts are appended at the end. Setting ItemsSource to null and back to the same
        /// collection forces the grid to rebuild its rows.
        /// </summary>
        private void Contacts_Add_Click(object sender, RoutedEventArgs e)
        {
            shareContacts.Add(new xLpDeviceContact());
            GridContacts.ItemsSource = null;
            GridContacts.ItemsSource = shareContacts;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Walks from the last selected row down. If the grid drops removed rows from
        /// SelectedItems, the indexes still to be visited stay valid. The property grid is cleared
        /// even when nothing was selected.
        /// </summary>
        private void Contacts_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<object> SelectedItems = GridContacts.SelectedItems;
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                for (int i = SelectedItems.Count - 1; i >= 0; i--)
                {
                    xLpDeviceContact xContact = SelectedItems[i] as xLpDeviceContact;
                    shareContacts.Remove(xContact);
                }
                GridContacts.ItemsSource = null;
                GridContacts.ItemsSource = shareContacts;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Copies are appended at the end in list order, whatever order the rows were clicked in.
        /// For example, selecting rows 4 then 1 appends a copy of 1 and then a copy of 4. Unlike
        /// the product version, the selection is not restored afterwards.
        /// </summary>
        private void Contacts_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            List<xLpDeviceContact> sortedSelectedItems = GridContacts.SelectedItems.Cast<xLpDeviceContact>().OrderBy(item => shareContacts.IndexOf(item)).ToList();

            foreach (xLpDeviceContact item in sortedSelectedItems)
            {
                shareContacts.Add(item.Copy());
            }
            GridContacts.ItemsSource = null;
            GridContacts.ItemsSource = shareContacts;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Processes items top-down, and each selected item swaps with the one above it unless that
        /// one is also selected. For example, with A B C D and B, D selected, B swaps with A to
        /// give B A C D, then D swaps with C to give B A D C. A selected block already at the top
        /// stays where it is, because its first item fails index &gt; 0 and each later item sits
        /// below a selected one.
        /// </summary>
        private void Contacts_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            List<xLpDeviceContact> selectedItems = GridContacts.SelectedItems.Cast<xLpDeviceContact>().OrderBy(item => shareContacts.IndexOf(item)).ToList();

            foreach (xLpDeviceContact item in selectedItems)
            {
                int index = shareContacts.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(shareContacts[index - 1]))
                {
                    SwapContacts(index, index - 1);
                }
            }

            GridContacts.ItemsSource = null;
            GridContacts.ItemsSource = shareContacts;
            share.Share1 = "ChangesMade";
            SetSelectedContacts(selectedItems);
        }

        /// <summary>
        /// Mirrors move-up by processing items bottom-up, so the lowest selected item moves first
        /// and frees the slot for the one above it. A selected block already at the end stays where
        /// it is.
        /// </summary>
        private void Contacts_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            List<xLpDeviceContact> selectedItems = GridContacts.SelectedItems.Cast<xLpDeviceContact>().OrderByDescending(item => shareContacts.IndexOf(item)).ToList();

            foreach (xLpDeviceContact item in selectedItems)
            {
                int index = shareContacts.IndexOf(item);
                if (index < shareContacts.Count - 1 && !selectedItems.Contains(shareContacts[index + 1]))
                {
                    SwapContacts(index, index + 1);
                }
            }

            GridContacts.ItemsSource = null;
            GridContacts.ItemsSource = shareContacts;
            share.Share1 = "ChangesMade";
            SetSelectedContacts(selectedItems);
        }

        /// <summary>
        /// Swapping through the indexer keeps the same objects in the collection, so the references
        /// held in selectedItems stay valid for reselection.
        /// </summary>
        private void SwapContacts(int index1, int index2)
        {
            xLpDeviceContact temp = shareContacts[index1];
            shareContacts[index1] = shareContacts[index2];
            shareContacts[index2] = temp;
        }

        /// <summary>
        /// Reselects the moved rows by reference after the ItemsSource rebinding, so repeated move
        /// clicks act on the same items.
        /// </summary>
        private void SetSelectedContacts(List<xLpDeviceContact> selectedItems)
        {
            GridContacts.SelectedItems.Clear();
            foreach (xLpDeviceContact item in selectedItems)
            {
                GridContacts.SelectedItems.Add(item);
            }
        }




        /// <summary>
        /// Mirrors Contacts_Add_Click, appending a new RefProduct at the end and rebinding to
        /// refresh the grid.
        /// </summary>
        private void Products_Add_Click(object sender, RoutedEventArgs e)
        {
            shareProducts.Add(new RefProduct());
            GridProducts.ItemsSource = null;
            GridProducts.ItemsSource = shareProducts;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Mirrors Contacts_Delete_Click: removes the selected products from last to first, then
        /// rebinds and clears the property grid.
        /// </summary>
        private void Products_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<object> SelectedItems = GridProducts.SelectedItems;
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                for (int i = SelectedItems.Count - 1; i >= 0; i--)
                {
                    RefProduct xRefProduct = SelectedItems[i] as RefProduct;
                    shareProducts.Remove(xRefProduct);
                }
                GridProducts.ItemsSource = null;
                GridProducts.ItemsSource = shareProducts;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Appends copies in list order, as the contact version does, then reselects the originals
        /// rather than the new copies.
        /// </summary>
        private void Products_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            List<RefProduct> sortedSelectedItems = GridProducts.SelectedItems.Cast<RefProduct>().OrderBy(item => shareProducts.IndexOf(item)).ToList();

            foreach (RefProduct item in sortedSelectedItems)
            {
                shareProducts.Add(item.Copy());
            }
            GridProducts.ItemsSource = null;
            GridProducts.ItemsSource = shareProducts;
            share.Share1 = "ChangesMade";
            SetSelectedProducts(sortedSelectedItems);
        }

        /// <summary>
        /// Same swap rule as Contacts_MoveUp_Click: an item moves up only past an unselected
        /// neighbour, processed top-down.
        /// </summary>
        private void Products_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            List<RefProduct> selectedItems = GridProducts.SelectedItems.Cast<RefProduct>().OrderBy(item => shareProducts.IndexOf(item)).ToList();

            foreach (RefProduct item in selectedItems)
            {
                int index = shareProducts.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(shareProducts[index - 1]))
                {
                    SwapProducts(index, index - 1);
                }
            }

            GridProducts.ItemsSource = null;
            GridProducts.ItemsSource = shareProducts;
            share.Share1 = "ChangesMade";
            SetSelectedProducts(selectedItems);
        }

        /// <summary>
        /// Same rule as Contacts_MoveDwn_Click, processed bottom-up so adjacent selected products
        /// move together.
        /// </summary>
        private void Products_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            List<RefProduct> selectedItems = GridProducts.SelectedItems.Cast<RefProduct>().OrderByDescending(item => shareProducts.IndexOf(item)).ToList();

            foreach (RefProduct item in selectedItems)
            {
                int index = shareProducts.IndexOf(item);
                if (index < shareProducts.Count - 1 && !selectedItems.Contains(shareProducts[index + 1]))
                {
                    SwapProducts(index, index + 1);
                }
            }

            GridProducts.ItemsSource = null;
            GridProducts.ItemsSource = shareProducts;
            share.Share1 = "ChangesMade";
            SetSelectedProducts(selectedItems);
        }

        private void SwapProducts(int index1, int index2)
        {
            RefProduct temp = shareProducts[index1];
            shareProducts[index1] = shareProducts[index2];
            shareProducts[index2] = temp;
        }

        /// <summary>
        /// Restores the product selection by reference after the ItemsSource rebinding.
        /// </summary>
        private void SetSelectedProducts(List<RefProduct> selectedItems)
        {
            GridProducts.SelectedItems.Clear();
            foreach (RefProduct item in selectedItems)
            {
                GridProducts.SelectedItems.Add(item);
            }
        }







        #endregion


    }
}
