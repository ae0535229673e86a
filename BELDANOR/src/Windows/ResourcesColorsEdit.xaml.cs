/*
 * Edits the two lists, Colors and Definitions, of one xResourceColor item through a pair of grids
 * per list: an edit grid listing the rows and a property grid showing the first selected row.
 * Buttons and keys add, delete and move rows in the list itself. After each change the edit grid's
 * ItemsSource is set to null and back, so the grid rebuilds its rows from the changed list. A
 * value changed in a property grid is also copied to every other selected row, except for the
 * Selected, Size and Data properties. The Colors handlers and the Definitions handlers mirror each
 * other and share only the share field.
 */
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BELDANOR.Project.Items;
using BELDANOR.References;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for ResourcesColorsEdit.xaml
    /// </summary>
    public partial class ResourcesColorsEdit
    {

        /// <summary>
        /// The item being edited; every add, delete, move and property copy acts on its Colors and
        /// Definitions lists.
        /// </summary>
        public xResourceColor share;
        public ResourcesColorsEdit(ref Project.IItem _Share)
        {
            InitializeComponent();
            // Clears any application-wide cursor override so the normal cursor shows while this
            // window is open.
            Mouse.OverrideCursor = null;

            // Precondition: _Share must be an xResourceColor, otherwise share is null and the next
            // line throws.
            share = _Share as xResourceColor;

            Colors_EditGrid.ItemsSource = share.Colors;
            Definitions_EditGrid.ItemsSource = share.Definitions;

            // Lets XAML bindings resolve against this window's members.
            DataContext = this;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {

            // Empties each grid's selection and releases the object shown in each property grid as
            // the window closes.
            Colors_EditGrid.SelectedItem = null;
            Colors_PropertyGrid.SelectedObject = null;

            Definitions_EditGrid.SelectedItem = null;
            Definitions_PropertyGrid.SelectedObject = null;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Shared by both property grids: it passes each generated row's category and display name
        /// through LanguageConverter, and the display name is converted with an empty context
        /// string.
        /// </summary>
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            string itemContext = "";
            var propertyGrid = sender as Syncfusion.Windows.PropertyGrid.PropertyGrid;
            var editedObject = propertyGrid?.SelectedObject;

            e.Category = Converters.LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = Converters.LanguageConverter.ConvertDisplay(e.DisplayName, itemContext);
        }

        private void Colors_Add_Click(object sender, RoutedEventArgs e)
        {
            share.Colors.Add(new ColorReference());

            // Assigning the same list again would leave the property unchanged, so setting null
            // first makes the grid rebuild and show the new row.
            Colors_EditGrid.ItemsSource = null;
            Colors_EditGrid.ItemsSource = share.Colors;
        }

        private void Colors_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = Colors_EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 0)
            {
                // The selection is copied to a list first, so changes to SelectedItems during
                // removal cannot disturb the loop.
                foreach (object row in selectedItems.ToList())
                {
                    ColorReference item = row as ColorReference;
                    share.Colors.Remove(item);
                }

                Colors_EditGrid.ItemsSource = null;
                Colors_EditGrid.ItemsSource = share.Colors;
            }

            // Cleared even when nothing was selected, so the property grid never keeps showing a
            // removed row.
            Colors_PropertyGrid.SelectedObject = null;
        }

        private void Colors_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Ordering by list position lets the topmost selected row move first, which frees its
            // old slot for the row below it.
            List<ColorReference> selectedItems = Colors_EditGrid.SelectedItems
                .Cast<ColorReference>()
                .OrderBy(item => share.Colors.IndexOf(item))
                .ToList();

            foreach (ColorReference item in selectedItems)
            {
                int currentIndex = share.Colors.IndexOf(item);
                // A row moves only if it is not at the top and the row above is not selected, so a
                // selected block stays together. Example: in [A,B,C,D] with B and C selected, B
                // swaps with A to give [B,A,C,D], then C swaps with A to give [B,C,A,D]. With A
                // and B selected, nothing moves.
                if (currentIndex > 0 && !selectedItems.Contains(share.Colors[currentIndex - 1]))
                {
                    Colors_SwapItems(currentIndex, currentIndex - 1);
                }
            }

            Colors_EditGrid.ItemsSource = null;
            Colors_EditGrid.ItemsSource = share.Colors;

            // Re-selects the moved rows after the rebind, so repeated clicks keep moving the same
            // rows.
            Colors_SetSelectedItems(selectedItems);
        }

        private void Colors_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Descending order lets the bottommost selected row move first, mirroring the move-up
            // case.
            List<ColorReference> selectedItems = Colors_EditGrid.SelectedItems
                .Cast<ColorReference>()
                .OrderByDescending(item => share.Colors.IndexOf(item))
                .ToList();

            foreach (ColorReference item in selectedItems)
            {
                int currentIndex = share.Colors.IndexOf(item);
                // Example: in [A,B,C,D] with C and D selected, D is already last and C's lower
                // neighbour is selected, so neither row moves.
                if (currentIndex < share.Colors.Count - 1 && !selectedItems.Contains(share.Colors[currentIndex + 1]))
                {
                    Colors_SwapItems(currentIndex, currentIndex + 1);
                }
            }

            Colors_EditGrid.ItemsSource = null;
            Colors_EditGrid.ItemsSource = share.Colors;

            Colors_SetSelectedItems(selectedItems);
        }

        /// <summary>
        /// Indexes are not checked here; both move handlers only call it after a bounds test.
        /// </summary>
        private void Colors_SwapItems(int index1, int index2)
        {
            var temp = share.Colors[index1];
            share.Colors[index1] = share.Colors[index2];
            share.Colors[index2] = temp;
        }

        private void Colors_SetSelectedItems(List<ColorReference> selectedItems)
        {
            // Adds the rows back in the order given, which is the order they were sorted in before
            // the move.
            Colors_EditGrid.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                Colors_EditGrid.SelectedItems.Add(item);
            }
        }

        private void Colors_EditGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = Colors_EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 0)
            {
                // Only the first selected row goes to the property grid. When the selection
                // becomes empty, the property grid keeps its previous object.
                Colors_PropertyGrid.SelectedObject = selectedItems[0];
            }

        }

        private void Colors_EditGrid_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == System.Windows.Input.Key.Delete)
            {
                // The handlers ignore sender and the event args, so null and a new RoutedEventArgs
                // are enough.
                Colors_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
                return;
            }

            // Both the main-keyboard plus key and the numeric-pad Add key append a row.
            if (e.Key == Key.OemPlus || e.Key == System.Windows.Input.Key.Add)
            {
                Colors_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
                return;
            }

            // Numeric-pad multiply is marked handled and does nothing else, so the grid never gets
            // the key.
            if (e.Key == System.Windows.Input.Key.Multiply)
            {
                e.Handled = true;
                return;
            }

        }

        private void Colors_PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            Property property = args.Property;
            object propertyValue = args.NewValue;
            string propertyName = property.Name;

            if (propertyName == null)
            {
                return;
            }

            switch (propertyName)
            {
                // Changes to these three properties stay on the row shown in the property grid and
                // are not copied to the other selected rows.
                case "Selected":
                case "Size":
                case "Data":
                    return;
                default:
                    Colors_UpdateSelectedObjects(propertyName, propertyValue);
                    break;
            }

        }

        private void Colors_PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Tab is tested first because the plain Tab test below would also match it. The
            // flag is true for Shift+Tab and false for Tab.
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                // Handling Tab in the preview stage stops the default focus move, so
                // FocusNextProperty decides the next field.
                e.Handled = true;
                Helper.PropertyFocus.FocusNextProperty(Colors_PropertyGrid, true);
                return;
            }

            if (e.Key == Key.Tab)
            {
                e.Handled = true;
                Helper.PropertyFocus.FocusNextProperty(Colors_PropertyGrid, false);
                return;
            }
        }

        private void Colors_UpdateSelectedObjects(string propertyName, object propertyValue)
        {

            var selectedItems = Colors_EditGrid.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                // Starts at index 1 because row 0 is the object the property grid itself edits.
                // Example: with three rows selected, a change made on the first row is copied to
                // the second and third.
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    ColorReference item = selectedItems[i] as ColorReference;

                    // Copies the value only to rows whose type has a property of that name.
                    if (Helper.PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        Helper.PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }

                }
            }

        }

        private void Definitions_Add_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as Colors_Add_Click, applied to the Definitions list.
            share.Definitions.Add(new LpDefinitionReference());

            Definitions_EditGrid.ItemsSource = null;
            Definitions_EditGrid.ItemsSource = share.Definitions;
        }

        private void Definitions_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = Definitions_EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 0)
            {
                // A snapshot of the selection again, as in the Colors delete.
                foreach (object row in selectedItems.ToList())
                {
                    LpDefinitionReference item = row as LpDefinitionReference;
                    share.Definitions.Remove(item);
                }

                Definitions_EditGrid.ItemsSource = null;
                Definitions_EditGrid.ItemsSource = share.Definitions;
            }

            Definitions_PropertyGrid.SelectedObject = null;
        }

        private void Definitions_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            List<LpDefinitionReference> selectedItems = Definitions_EditGrid.SelectedItems
                .Cast<LpDefinitionReference>()
                .OrderBy(item => share.Definitions.IndexOf(item))
                .ToList();

            foreach (LpDefinitionReference item in selectedItems)
            {
                int currentIndex = share.Definitions.IndexOf(item);
                // Same block-preserving rule as in Colors_MoveUp_Click: a row moves only when the
                // row above exists and is not selected.
                if (currentIndex > 0 && !selectedItems.Contains(share.Definitions[currentIndex - 1]))
                {
                    Definitions_SwapItems(currentIndex, currentIndex - 1);
                }
            }

            Definitions_EditGrid.ItemsSource = null;
            Definitions_EditGrid.ItemsSource = share.Definitions;

            Definitions_SetSelectedItems(selectedItems);
        }

        private void Definitions_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            List<LpDefinitionReference> selectedItems = Definitions_EditGrid.SelectedItems
                .Cast<LpDefinitionReference>()
                .OrderByDescending(item => share.Definitions.IndexOf(item))
                .ToList();

            foreach (LpDefinitionReference item in selectedItems)
            {
                int currentIndex = share.Definitions.IndexOf(item);
                // A row moves down only when a row exists below it and that row is not selected.
                if (currentIndex < share.Definitions.Count - 1 && !selectedItems.Contains(share.Definitions[currentIndex + 1]))
                {
                    Definitions_SwapItems(currentIndex, currentIndex + 1);
                }
            }

            Definitions_EditGrid.ItemsSource = null;
            Definitions_EditGrid.ItemsSource = share.Definitions;

            // Restores the selection after the rebind, as in the Colors move handlers.
            Definitions_SetSelectedItems(selectedItems);
        }

        /// <summary>
        /// Callers check the bounds, so both indexes are in range.
        /// </summary>
        private void Definitions_SwapItems(int index1, int index2)
        {
            var temp = share.Definitions[index1];
            share.Definitions[index1] = share.Definitions[index2];
            share.Definitions[index2] = temp;
        }

        private void Definitions_SetSelectedItems(List<LpDefinitionReference> selectedItems)
        {
            Definitions_EditGrid.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                Definitions_EditGrid.SelectedItems.Add(item);
            }
        }

        private void Definitions_EditGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = Definitions_EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 0)
            {
                // The first selected definition is the one the property grid edits, and the copy
                // loop below skips index 0 for that reason.
                Definitions_PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void Definitions_EditGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                // Delete, plus and multiply keys act here just as they do in the Colors grid.
                Definitions_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
                return;
            }

            if (e.Key == Key.OemPlus || e.Key == System.Windows.Input.Key.Add)
            {
                Definitions_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
                return;
            }

            if (e.Key == System.Windows.Input.Key.Multiply)
            {
                e.Handled = true;
                return;
            }
        }

        private void Definitions_PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            Property property = args.Property;
            object propertyValue = args.NewValue;
            string propertyName = property.Name;

            if (propertyName == null)
            {
                return;
            }

            switch (propertyName)
            {
                // These names are not copied to the other selected definitions.
                case "Selected":
                case "Size":
                case "Data":
                    return;
                default:
                    Definitions_UpdateSelectedObjects(propertyName, propertyValue);
                    break;
            }
        }

        private void Definitions_PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Same Tab and Shift+Tab handling as the Colors property grid.
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                Helper.PropertyFocus.FocusNextProperty(Definitions_PropertyGrid, true);
                return;
            }

            if (e.Key == Key.Tab)
            {
                e.Handled = true;
                Helper.PropertyFocus.FocusNextProperty(Definitions_PropertyGrid, false);
                return;
            }
        }

        private void Definitions_UpdateSelectedObjects(string propertyName, object propertyValue)
        {

            var selectedItems = Definitions_EditGrid.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                // Index 0 is skipped because the property grid has already set the value on that
                // row.
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    LpDefinitionReference item = selectedItems[i] as LpDefinitionReference;

                    if (Helper.PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        Helper.PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }

                }
            }

        }

    }
}
