using BELDANOR.Helper;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for StringListEdit.xaml
    /// </summary>
    public partial class StringListEdit : ChromelessWindow
    {
        /// <summary>
        /// Holds the caller's own list, not a copy, so every add, delete and reorder here changes
        /// the list the caller passed in.
        /// </summary>
        public List<ShareString> share = new List<ShareString>();

        #region Initialisation
        public StringListEdit(ref List<ShareString> _Share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            share = _Share;

            // A plain List raises no change notifications, so every edit below rebinds the grid by
            // setting ItemsSource to null and then back.
            EditGrid.ItemsSource = share;
            DataContext = this;
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        // Escape when pressed
        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        #endregion

        // Add New Item
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Create a new ShareString object with default values
            ShareString newItem = new ShareString();

            // Add the new item to the share collection
            share.Add(newItem);

            // Refresh the grid to reflect the changes
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share;
        }

        // Remove Item
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // Get the selected items from the SfDataGrid
            var selectedRows = EditGrid.SelectedItems;

            // Check if there are any selected rows
            if (selectedRows != null && selectedRows.Count > 0)
            {
                // Iterate through selected rows and remove them from the collection
                for (int i = 0; i < selectedRows.Count; i++)
                {
                    var selectedItem = selectedRows[i] as ShareString;
                    share.Remove(selectedItem);
                }

                // Refresh the grid to reflect the changes
                EditGrid.ItemsSource = null;
                EditGrid.ItemsSource = share;
            }
        }

        // Edit Up Item
        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Sorted top to bottom so each item steps up in list order, e.g. items at indexes 2
            // and 3 end at 1 and 2. The index is read again before each swap because earlier swaps
            // shift positions.
            var selectedItems = EditGrid.SelectedItems.Cast<ShareString>().OrderBy(item => share.IndexOf(item)).ToList();

            foreach (var item in selectedItems)
            {
                int index = share.IndexOf(item);
                // The first row has nowhere to go and stays in place.
                if (index > 0 && !selectedItems.Contains(share[index - 1]))
                {
                    SwapItems(index, index - 1);
                }
            }

            // Refresh the grid to reflect the changes
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share;

            // Reselect the moved items
            SetSelectedItems(selectedItems);
        }

        // Edit Down Item
        private void MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Sorted bottom to top, the mirror of MoveUp, so each downward swap starts from the
            // lowest selected row.
            var selectedItems = EditGrid.SelectedItems.Cast<ShareString>().OrderByDescending(item => share.IndexOf(item)).ToList();

            foreach (var item in selectedItems)
            {
                int index = share.IndexOf(item);
                // The last row stays in place.
                if (index < share.Count - 1 && !selectedItems.Contains(share[index + 1]))
                {
                    SwapItems(index, index + 1);
                }
            }

            // Refresh the grid to reflect the changes
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share;

            // Reselect the moved items
            SetSelectedItems(selectedItems);
        }

        private void SwapItems(int index1, int index2)
        {
            var temp = share[index1];
            share[index1] = share[index2];
            share[index2] = temp;
        }

        // Method to set selected items after moving
        private void SetSelectedItems(List<ShareString> selectedItems)
        {
            // Clear any existing selection
            EditGrid.SelectedItems.Clear();

            // Add moved items back to selection
            foreach (var item in selectedItems)
            {
                // Rebinding clears the grid's selection, so the same objects are selected again to
                // allow repeated moves.
                EditGrid.SelectedItems.Add(item);
            }
        }

        private void EditGrid_SelectionChanged(object sender, Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs e)
        {
            var selectedRows = EditGrid.SelectedItems;
            if (selectedRows != null && selectedRows.Count > 0)
            {
                // The property panel edits only the first selected row. The other selected rows
                // get the change in UpdateSelectedObjects.
                PropertyGrid.SelectedObject = selectedRows[0];
            }
        }

        private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            var property = args.Property;
            var newValue = args.NewValue;

            string name = property.Name;

            if (name != null)
            {
                // Edits to these three properties stay on the first row only and are not copied to
                // the rest of the selection.
                if (name == nameof(ShareString.Selected) ||
                    name == nameof(ShareString.Size) ||
                    name == nameof(ShareString.Data))
                {
                    return; // Ignore changes to Selected, Size, or Data properties
                }

                // For all other properties, update the selected items in the grid
                UpdateSelectedObjects(name, newValue);
            }
        }

        /// <summary>
        /// Copies one property value from the first selected row to every other selected row. The
        /// loop starts at 1 because the property panel has already changed row 0. With a single
        /// selection nothing happens.
        /// </summary>
        private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            var selectedRows = EditGrid.SelectedItems;
            if (selectedRows != null && selectedRows.Count > 1)
            {
                for (int i = 1; i < selectedRows.Count; i++)
                {
                    var selectedObject = selectedRows[i] as ShareString;
                    // The property is set only on rows whose type has a property with that name.
                    if (PropertyChecker.HasProperty(selectedObject.GetType(), propertyName))
                    {
                        // Directly set the property value
                        PropertySetter.SetPropertyDirectly(selectedObject, propertyName, propertyValue);
                    }
                }
            }
        }

    }
}
