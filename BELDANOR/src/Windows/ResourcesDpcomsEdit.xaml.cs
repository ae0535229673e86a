/*
 * Provides the window that edits the Dpcoms list of an xResourceDpcom. A grid lists the entries,
 * and a property grid shows the first selected one; edits made there are copied to every other
 * selected entry. Add, delete and move change share.Dpcoms directly, then rebind the grid so it
 * shows the new contents. Delete and plus keys in the grid go through the same handlers as the
 * buttons, and Tab in the property grid steps between properties.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Syncfusion.Windows.PropertyGrid;     // For PropertyGrid
using BELDANOR.Project;
using BELDANOR.Project.Items;
using Syncfusion.Windows.Shared;
using Syncfusion.UI.Xaml.Grid;
using BELDANOR.References;
using System.Collections.Generic;
using System.Linq;
using BELDANOR.Helper;
using BELDANOR.Converters;

namespace BELDANOR.Windows
{
    public partial class ResourcesDpcomsEdit : ChromelessWindow {

        public xResourceDpcom share;
        public ResourcesDpcomsEdit(ref IItem _Share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;

            // The passed item must be an xResourceDpcom, because the as cast yields null otherwise
            // and reading Dpcoms on the next line throws.
            share = _Share as xResourceDpcom;
            this.EditGrid.ItemsSource = share.Dpcoms;
            DataContext = this;
        }

        // Clear 
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing both selections on close leaves the property grid holding no entry.
            EditGrid.SelectedItem = null;
            PropertyGrid.SelectedObject = null;
        }

        //Edit Window Close
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        //ADD
        #region ADD
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            share.Dpcoms.Add(new DpcomReference());

            // Setting ItemsSource to null and back makes the grid reread the list, so the new
            // entry appears.
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share.Dpcoms;
        }
        #endregion

        //Delete
        #region Delete
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = EditGrid.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // The selection is copied first, because removing entries from the bound list can
                // change SelectedItems while the loop runs.
                foreach (object row in selectedItems.ToList())
                {
                    var item = row as DpcomReference;
                    share.Dpcoms.Remove(item);
                }

                EditGrid.ItemsSource = null;
                EditGrid.ItemsSource = share.Dpcoms;
            }

            // The property grid is cleared because the entry it showed may have just been removed.
            PropertyGrid.SelectedObject = null;
        }
        #endregion

        //MOVE UP
        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Entries are handled from the top down, and one moves only if the entry above is
            // unselected, so a selected block keeps its order. With A,B,C,D and B,C selected, B
            // swaps with A, then C swaps with A, giving B,C,A,D. A block already at index 0 stays
            // put.
            var selectedItems = EditGrid.SelectedItems
                .Cast<DpcomReference>()
                .OrderBy(item => share.Dpcoms.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                int index = share.Dpcoms.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(share.Dpcoms[index - 1]))
                {
                    SwapItems(index, index - 1);
                }
            }

            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share.Dpcoms;
            // The moved entries are selected again after the rebind, so repeated clicks keep
            // moving the same block.
            SetSelectedItems(selectedItems);
        }

        // MOVE DWN
        #region Move Down
        private void MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Entries are handled bottom-up, mirroring move up, so a block touching the last index
            // does not move.
            var selectedItems = EditGrid.SelectedItems
                .Cast<DpcomReference>()
                .OrderByDescending(item => share.Dpcoms.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                int index = share.Dpcoms.IndexOf(item);
                if (index < share.Dpcoms.Count - 1 && !selectedItems.Contains(share.Dpcoms[index + 1]))
                {
                    SwapItems(index, index + 1);
                }
            }

            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share.Dpcoms;
            SetSelectedItems(selectedItems);
        }
        #endregion

        //Common
        private void SwapItems(int index1, int index2)
        {
            var temp = share.Dpcoms[index1];
            share.Dpcoms[index1] = share.Dpcoms[index2];
            share.Dpcoms[index2] = temp;
        }

        private void SetSelectedItems(List<DpcomReference> selectedItems)
        {
            EditGrid.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                EditGrid.SelectedItems.Add(item);
            }
        }

        //Mouse Click
        // EditGrid Items PropertyGrid 
        private void EditGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = EditGrid.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // Only the first selected entry is shown. If the selection becomes empty, the grid
                // keeps showing the last entry.
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        //Keyboard
        #region Keyboard
        private void EditGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // The handlers ignore sender, so passing null reuses the button logic unchanged.
                Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                // Multiply is marked handled but does nothing else.
                e.Handled = true;
            }
        }
        #endregion

        #region Language
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e){
            object _Selected = null;
            string _Value = "";
            _Selected = (sender as PropertyGrid)?.SelectedObject;
            // As each property row is generated, its category and display name are replaced by the
            // LanguageConverter translations.
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName,_Value);
        }
        #endregion

        private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            Property _data = args.Property;
            object _Value = args.NewValue;
            string name = _data.Name;

            if (name == null)
            {
                return;
            }

            // Changes to Selected, Size and Data stay on the shown entry and are not copied to the
            // rest of the selection.
            switch(name)
            {
                case "Selected":
                    return;
                case "Size":
                    return;
                case "Data":
                    return;
            }

            UpdateSelectedObjects(_data.Name, _Value);

        }

        #region Keyboard
        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:

                    if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                    {
                        // Both branches mark the key handled, so the default Tab navigation never
                        // runs; Shift passes true to FocusNextProperty, plain Tab passes false.
                        e.Handled = true;
                        PropertyFocus.FocusNextProperty(PropertyGrid, true);
                    }
                    else
                    {
                        e.Handled = true;
                        PropertyFocus.FocusNextProperty(PropertyGrid, false);
                    }

                    break;
            }
        }
        #endregion

        #region Update
        void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            var selectedItems = EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 1)
            {
                // The loop starts at 1 because index 0 is the entry the property grid already
                // edits. Entries whose type lacks the property are skipped.
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var item = selectedItems[i] as DpcomReference;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }

                }
            }
        }
        #endregion

    }
}
