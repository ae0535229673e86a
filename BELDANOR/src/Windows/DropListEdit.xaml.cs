/*
 * Edits a list of DropReference rows that the caller passes in. A read-only grid lists the rows,
 * and a property grid beside it edits the first selected row. The constructor picks one of three
 * column layouts from the column count, then binds the grid to the caller's list, so adding,
 * deleting and reordering rows change that same list object. A value changed in the property grid
 * is copied to every other selected row through UpdateSelectedObjects. After each structural
 * change, ItemsSource is set to null and then back, because a List raises no change notifications
 * of its own.
 */
using BELDANOR.Helper;
using BELDANOR.References;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Windows
{
    public partial class DropListEdit : ChromelessWindow
    {
        /// <summary>
        /// Holds the caller's list; every add, delete and move handler changes it in place, so the
        /// caller sees the edits after the window closes.
        /// </summary>
        public List<DropReference> share;
        /// <summary>
        /// _Share is only read and stored, never reassigned, so share points to the caller's own
        /// list object.
        /// </summary>
        public DropListEdit(ref List<DropReference> _Share, int columns)
        {
            InitializeComponent();
            // Only 1 and 5 are matched exactly; any other value, such as 0, 3 or 20, falls through
            // to the 15-column layout.
            if (columns == 1)
            {
                Edit1();
            }
            else if (columns == 5)
            {
                Edit5();
            }
            else
            {
                Edit15();
            }
            // Setting OverrideCursor to null removes any application-wide cursor override that is
            // active when the window opens.
            Mouse.OverrideCursor = null;
            share = _Share;
            EditGrid.ItemsSource = share;
            // Bindings in the XAML resolve against the window instance itself.
            this.DataContext = this;
        }

        /// <summary>
        /// Clearing both selections on close detaches the property grid from the last row it was
        /// editing.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            EditGrid.SelectedItem = null;
            PropertyGrid.SelectedObject = null;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// The single-column layout shows the Equal property under the header "Name", and the
        /// property grid offers only that property.
        /// </summary>
        private void Edit1()
        {
            GridTextColumn equal = new GridTextColumn() { MappingName = "Equal", HeaderText = "Name", AllowEditing = false };
            EditGrid.Columns.Add(equal);

            // Each PropertyGridItem's PropertyName must match a DropReference property name for
            // the property grid to show it.
            PropertyGridItem item = new PropertyGridItem() { PropertyName = "Equal" };
            PropertyGrid.Items.Add(item);                                            
        }

        /// <summary>
        /// The grid columns have AllowEditing set to false, so values are changed only through the
        /// property grid; each grid column has a matching PropertyGridItem.
        /// </summary>
        private void Edit5()
        {
            GridTextColumn equal = new GridTextColumn() { MappingName = "Equal", HeaderText = "Equal", AllowEditing = false };
            EditGrid.Columns.Add(equal);

            GridTextColumn fx1 = new GridTextColumn() { MappingName = "Fx1", HeaderText = "Fx1", AllowEditing = false };
            EditGrid.Columns.Add(fx1);

            GridTextColumn fx2 = new GridTextColumn() { MappingName = "Fx2", HeaderText = "Fx2", AllowEditing = false };
            EditGrid.Columns.Add(fx2);

            GridTextColumn fx3 = new GridTextColumn() { MappingName = "Fx3", HeaderText = "Fx3", AllowEditing = false };
            EditGrid.Columns.Add(fx3);

            GridTextColumn fx4 = new GridTextColumn() { MappingName = "Fx4", HeaderText = "Fx4", AllowEditing = false };
            EditGrid.Columns.Add(fx4);

            GridTextColumn fx5 = new GridTextColumn() { MappingName = "Fx5", HeaderText = "Fx5", AllowEditing = false };
            EditGrid.Columns.Add(fx5);

            PropertyGridItem item_a = new PropertyGridItem() { PropertyName = "Equal" };
            PropertyGrid.Items.Add(item_a);

            PropertyGridItem item_b = new PropertyGridItem() { PropertyName = "Fx1" };
            PropertyGrid.Items.Add(item_b);

            PropertyGridItem item_c = new PropertyGridItem() { PropertyName = "Fx2" };
            PropertyGrid.Items.Add(item_c);

            PropertyGridItem item_d = new PropertyGridItem() { PropertyName = "Fx3" };
            PropertyGrid.Items.Add(item_d);

            PropertyGridItem item_e = new PropertyGridItem() { PropertyName = "Fx4" };
            PropertyGrid.Items.Add(item_e);

            PropertyGridItem item_f = new PropertyGridItem() { PropertyName = "Fx5" };
            PropertyGrid.Items.Add(item_f);
        }

        /// <summary>
        /// Same pattern as Edit5, extended to Fx1 through Fx15; when a field is added, the grid
        /// column list and the PropertyGridItem list must be kept in step.
        /// </summary>
        private void Edit15()
        {
            GridTextColumn equal = new GridTextColumn() { MappingName = "Equal", HeaderText = "Equal", AllowEditing = false };
            EditGrid.Columns.Add(equal);

            GridTextColumn fx1 = new GridTextColumn() { MappingName = "Fx1", HeaderText = "Fx1", AllowEditing = false };
            EditGrid.Columns.Add(fx1);

            GridTextColumn fx2 = new GridTextColumn() { MappingName = "Fx2", HeaderText = "Fx2", AllowEditing = false };
            EditGrid.Columns.Add(fx2);

            GridTextColumn fx3 = new GridTextColumn() { MappingName = "Fx3", HeaderText = "Fx3", AllowEditing = false };
            EditGrid.Columns.Add(fx3);

            GridTextColumn fx4 = new GridTextColumn() { MappingName = "Fx4", HeaderText = "Fx4", AllowEditing = false };
            EditGrid.Columns.Add(fx4);

            GridTextColumn fx5 = new GridTextColumn() { MappingName = "Fx5", HeaderText = "Fx5", AllowEditing = false };
            EditGrid.Columns.Add(fx5);

            GridTextColumn fx6 = new GridTextColumn() { MappingName = "Fx6", HeaderText = "Fx6", AllowEditing = false };
            EditGrid.Columns.Add(fx6);

            GridTextColumn fx7 = new GridTextColumn() { MappingName = "Fx7", HeaderText = "Fx7", AllowEditing = false };
            EditGrid.Columns.Add(fx7);

            GridTextColumn fx8 = new GridTextColumn() { MappingName = "Fx8", HeaderText = "Fx8", AllowEditing = false };
            EditGrid.Columns.Add(fx8);

            GridTextColumn fx9 = new GridTextColumn() { MappingName = "Fx9", HeaderText = "Fx9", AllowEditing = false };
            EditGrid.Columns.Add(fx9);

            GridTextColumn fx10 = new GridTextColumn() { MappingName = "Fx10", HeaderText = "Fx10", AllowEditing = false };
            EditGrid.Columns.Add(fx10);

            GridTextColumn fx11 = new GridTextColumn() { MappingName = "Fx11", HeaderText = "Fx11", AllowEditing = false };
            EditGrid.Columns.Add(fx11);

            GridTextColumn fx12 = new GridTextColumn() { MappingName = "Fx12", HeaderText = "Fx12", AllowEditing = false };
            EditGrid.Columns.Add(fx12);

            GridTextColumn fx13 = new GridTextColumn() { MappingName = "Fx13", HeaderText = "Fx13", AllowEditing = false };
            EditGrid.Columns.Add(fx13);

            GridTextColumn fx14 = new GridTextColumn() { MappingName = "Fx14", HeaderText = "Fx14", AllowEditing = false };
            EditGrid.Columns.Add(fx14);

            GridTextColumn fx15 = new GridTextColumn() { MappingName = "Fx15", HeaderText = "Fx15", AllowEditing = false };
            EditGrid.Columns.Add(fx15);

            PropertyGridItem item_a = new PropertyGridItem() { PropertyName = "Equal" };
            PropertyGrid.Items.Add(item_a);

            PropertyGridItem item_b = new PropertyGridItem() { PropertyName = "Fx1" };
            PropertyGrid.Items.Add(item_b);

            PropertyGridItem item_c = new PropertyGridItem() { PropertyName = "Fx2" };
            PropertyGrid.Items.Add(item_c);

            PropertyGridItem item_d = new PropertyGridItem() { PropertyName = "Fx3" };
            PropertyGrid.Items.Add(item_d);

            PropertyGridItem item_e = new PropertyGridItem() { PropertyName = "Fx4" };
            PropertyGrid.Items.Add(item_e);

            PropertyGridItem item_f = new PropertyGridItem() { PropertyName = "Fx5" };
            PropertyGrid.Items.Add(item_f);

            PropertyGridItem item_g = new PropertyGridItem() { PropertyName = "Fx6" };
            PropertyGrid.Items.Add(item_g);

            PropertyGridItem item_h = new PropertyGridItem() { PropertyName = "Fx7" };
            PropertyGrid.Items.Add(item_h);

            PropertyGridItem item_i = new PropertyGridItem() { PropertyName = "Fx8" };
            PropertyGrid.Items.Add(item_i);

            PropertyGridItem item_j = new PropertyGridItem() { PropertyName = "Fx9" };
            PropertyGrid.Items.Add(item_j);

            PropertyGridItem item_k = new PropertyGridItem() { PropertyName = "Fx10" };
            PropertyGrid.Items.Add(item_k);

            PropertyGridItem item_l = new PropertyGridItem() { PropertyName = "Fx11" };
            PropertyGrid.Items.Add(item_l);

            PropertyGridItem item_m = new PropertyGridItem() { PropertyName = "Fx12" };
            PropertyGrid.Items.Add(item_m);

            PropertyGridItem item_n = new PropertyGridItem() { PropertyName = "Fx13" };
            PropertyGrid.Items.Add(item_n);

            PropertyGridItem item_o = new PropertyGridItem() { PropertyName = "Fx14" };
            PropertyGrid.Items.Add(item_o);

            PropertyGridItem item_p = new PropertyGridItem() { PropertyName = "Fx15" };
            PropertyGrid.Items.Add(item_p);

        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // The new row is a default DropReference appended at the end of the list.
            share.Add(new DropReference());
            // Setting ItemsSource to null before reassigning the same list forces the grid to
            // re-read it; assigning the same reference alone would not show the change.
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share;
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = EditGrid.SelectedItems; // Get selected items
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // Rows are removed from share by reference; an entry that is not a DropReference
                // becomes null, and Remove then finds nothing and leaves the list unchanged.
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    DropReference droplist = selectedItems[i] as DropReference;
                    share.Remove(droplist);
                }

                // Refresh the DataGrid and PropertyGrid after changes
                EditGrid.ItemsSource = null;
                EditGrid.ItemsSource = share;
            }
            // The property grid is reset even when nothing was selected, so it never keeps showing
            // a deleted row.
            PropertyGrid.SelectedObject = null; // Deselect and reset PropertyGrid
        }

        private void MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // The selection is sorted top-first, and a row swaps only when the row above it is not
            // selected. For example, with [A,B,C,D] and B and D selected, the list becomes
            // [B,A,C,D] and then [B,A,D,C]. With A and B selected, A at index 0 cannot move and
            // B's neighbour A is selected, so nothing moves and the block stays together.
            var selectedItems = EditGrid.SelectedItems.Cast<DropReference>().OrderBy(item => share.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                int index = share.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(share[index - 1]))
                {
                    SwapItems(index, index - 1);
                }
            }
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share;
            // The moved rows are selected again, so repeated clicks keep moving the same block.
            SetSelectedItems(selectedItems);
        }

        private void MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors MoveUp: the selection is sorted bottom-first, and a row swaps only with an
            // unselected row below it. With [A,B,C,D] and C and D selected, D is already last and
            // C's neighbour D is selected, so nothing moves.
            var selectedItems = EditGrid.SelectedItems.Cast<DropReference>().OrderByDescending(item => share.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                int index = share.IndexOf(item);
                if (index < share.Count - 1 && !selectedItems.Contains(share[index + 1]))
                {
                    SwapItems(index, index + 1);
                }
            }
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share;
            SetSelectedItems(selectedItems);
        }

        /// <summary>
        /// Exchanges two entries of share; both callers check bounds first, so both indices are
        /// always in range here.
        /// </summary>
        private void SwapItems(int index1, int index2)
        {
            DropReference temp = share[index1];
            share[index1] = share[index2];
            share[index2] = temp;
        }

        private void SetSelectedItems(List<DropReference> selectedItems)
        {
            // The selection is cleared first, so only the given rows end up selected.
            EditGrid.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                EditGrid.SelectedItems.Add(item);
            }
        }

        private void EditGrid_SelectionChanged(object sender, Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs e)
        {
            var selectedItems = EditGrid.SelectedItems; // Get selected items
            // When the selection becomes empty, the property grid keeps its previous object; only
            // Delete_Click and Window_Closing clear it.
            if (selectedItems != null && selectedItems.Count > 0)
            {

                // The property grid edits the first selected row directly; UpdateSelectedObjects
                // copies its changes to the rest of the selection.
                PropertyGrid.SelectedObject = selectedItems[0]; //always the first item
            }
        }

        private void EditGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key and the two plus keys (main keyboard and numpad) reuse the button
            // handlers with a null sender, which neither handler reads.
            if (e.Key == Key.Delete)
            {
                Delete_Click(null, new RoutedEventArgs());
                e.Handled = true; // Prevent further processing
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Add_Click(null, new RoutedEventArgs());
                e.Handled = true; // Prevent further processing
            }
            else if (e.Key == Key.Multiply)
            {
                // The numpad multiply key is marked handled without any action, so the grid's own
                // handling of it is suppressed.
                e.Handled = true;
            }
        }

        private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            var property = args.Property;
            object? newValue = args.NewValue;

            // Changes to a property named Selected, Size or Data, or with a null name, stay on the
            // edited row; every other property change is copied to the other selected rows.
            switch (property.Name)
            {
                case null:
                case "Selected":
                case "Size":
                case "Data":
                    break;
                default:
                    UpdateSelectedObjects(property.Name, newValue);
                    break;
            }
        }

        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The Shift+Tab check comes first because the plain Tab branch would also match
            // Shift+Tab. Both branches replace the default focus movement with
            // PropertyFocus.FocusNextProperty, passing true to move backward.
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, true); // Backward focus
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, false); // Forward focus
            }
        }

        /// <summary>
        /// Copies one property value from the row shown in the property grid to every other
        /// selected row; with zero or one selected rows, nothing is written.
        /// </summary>
        private void UpdateSelectedObjects(string propertyName, object? propertyValue)
        {
            var selectedItems = EditGrid.SelectedItems; // Get selected items
            if (selectedItems != null && selectedItems.Count > 1)
            {

                // The loop starts at index 1 because the row at index 0 is the property grid's
                // SelectedObject and already holds the new value.
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    // Get the corresponding object from the grid
                    DropReference selectedItem = selectedItems[i] as DropReference;

                    // Ensure the object has the required property
                    if (PropertyChecker.HasProperty(selectedItem.GetType(), propertyName))
                    {
                        // Update the property using reflection or method-based assignment
                        PropertySetter.SetPropertyDirectly(selectedItem, propertyName, propertyValue);
                    }
                }
            }

        }

    }
}
