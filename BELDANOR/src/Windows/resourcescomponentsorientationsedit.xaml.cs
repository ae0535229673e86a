/*
 * Dialog for editing the two lists held by an xResourceTextOrientations item: its Orientations and
 * its Tendencies, each shown in an edit grid paired with a property grid. The two halves mirror
 * each other: adding, duplicating, deleting and moving rows change the shared list directly, and
 * the grid is then rebound so it shows the new content. Selecting rows puts the first selected
 * item into the property grid. An edit made there is copied to every other selected row that has a
 * property of that name. Closing the window clears all selections so neither grid keeps pointing
 * at an item.
 */
using Syncfusion.Windows.PropertyGrid;
using BELDANOR.Converters;
using BELDANOR.Drawing.Elements;
using BELDANOR.Helper;
using BELDANOR.Project;
using BELDANOR.Project.Items;
using BELDANOR.References;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace BELDANOR.Windows
{
    public partial class ResourcesTextComponentOrientationsEdit : ChromelessWindow
    {
        /// <summary>
        /// The item being edited, taken from the constructor argument. Every handler below reads
        /// and writes its Orientations and Tendencies lists in place, so changes go straight into
        /// that item.
        /// </summary>
        public BELDANOR.Project.Items.xResourceTextOrientations share;
        /// <summary>
        /// The argument is passed by ref but is only read here. It is cast to
        /// xResourceTextOrientations, and both grids are bound to that object's lists.
        /// </summary>
        public ResourcesTextComponentOrientationsEdit(ref IItem _Share)
        {
            InitializeComponent();
            // Clears any application-wide cursor override, such as a busy cursor set before the
            // window opened, so the dialog shows the normal cursor.
            Mouse.OverrideCursor = null;

            share = _Share as BELDANOR.Project.Items.xResourceTextOrientations;
            Orientations_EditGrid.ItemsSource = share.Orientations;

            Tendencies_EditGrid.ItemsSource = share.Tendencies;

            // Set DataContext
            DataContext = this;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearup the data
            Orientations_EditGrid.SelectedItem = null;
            // Detaching the property grids from their objects, and clearing the row selections,
            // leaves no control holding an item after the window closes.
            Orientations_PropertyGrid.SelectedObject = null;
            Tendencies_EditGrid.SelectedItem = null;
            Tendencies_PropertyGrid.SelectedObject = null;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape is handled here. It closes the window, which raises Window_Closing and
            // its cleanup.
            switch (e.Key)
            {
                case Key.Escape:
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Runs for each property the grid generates. It is written against the sender, so one
        /// handler can serve both property grids.
        /// </summary>
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            string suffix = "";

            if (sender is PropertyGrid g)
            {
                // The suffix is filled only when the shown object is an xComponent. For any other
                // object it stays an empty string, and the display name is converted without extra
                // text.
                if (g.SelectedObject is xComponent x)
                {
                    suffix = $"({x.GetDisplayText()})";
                }
            }

            // Category and display names both go through LanguageConverter, so the grid shows
            // converted labels rather than the raw property names.
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, suffix);

        }

        /// <summary>
        /// Adds a TorComponent to the end of Orientations. It is also reached from the plus keys in
        /// the orientation grid.
        /// </summary>
        private void Add_Component_Click(object sender, RoutedEventArgs e)
        {
            share.Orientations.Add(new TorComponent());

            // Setting ItemsSource to null and back makes the grid read the list again, so the new
            // row appears. Every change handler below uses the same step.
            Orientations_EditGrid.ItemsSource = null;
            Orientations_EditGrid.ItemsSource = share.Orientations;

        }

        /// <summary>
        /// Opens the button's context menu on a left click.
        /// </summary>
        private void Orientations_Add_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var contextMenu = button.ContextMenu;
            contextMenu.PlacementTarget = button;
            contextMenu.IsOpen = true;
            e.Handled = true;
        }

        /// <summary>
        /// Copies are appended to the end of the list in their current list order, not in the order
        /// they were clicked. For example, with [A,B,C] and C then A selected, the result is
        /// [A,B,C,A',C'].
        /// </summary>
        private void Orientations_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            // ToList takes a snapshot, so adding copies to the list does not change the set being
            // walked.
            foreach (var z in Orientations_EditGrid.SelectedItems.Cast<ITextOrientations>().OrderBy(item => share.Orientations.IndexOf(item)).ToList())
            {
                share.Orientations.Add(z.Copy());
            }

            Orientations_EditGrid.ItemsSource = null;
            Orientations_EditGrid.ItemsSource = share.Orientations;
        }

        /// <summary>
        /// Removes every selected orientation. It also serves the Delete key, where it is called
        /// with a null sender.
        /// </summary>
        private void Orientations_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = Orientations_EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 0)
            {
                // The loop runs over a copy of the selection, so it does not enumerate the grid's
                // own selection while removals may be changing it.
                foreach (object item in selectedItems.ToList())
                {
                    var selectedItem = item as ITextOrientations;
                    share.Orientations.Remove(selectedItem);
                }

                Orientations_EditGrid.ItemsSource = null;
                Orientations_EditGrid.ItemsSource = share.Orientations;
            }

            // The property grid is cleared even when nothing was selected, so it never shows an
            // item that has just been removed.
            Orientations_PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Moves each selected row one place up, keeping a group of selected rows together.
        /// </summary>
        private void Orientations_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = Orientations_EditGrid.SelectedItems.Cast<ITextOrientations>().OrderBy(item => share.Orientations.IndexOf(item)).ToList();

            foreach (var item in selectedItems)
            {
                int itemIndex = share.Orientations.IndexOf(item);
                // Items are visited in ascending index order, and a row is swapped only with an
                // unselected row above it. For example, [A,B,C,D] with B and C selected: B swaps
                // with A to give [B,A,C,D], then C swaps with A to give [B,C,A,D]. If A and B are
                // selected, A is at index 0 and stays, and B stays because A above it is selected.
                if (itemIndex > 0 && !selectedItems.Contains(share.Orientations[itemIndex - 1]))
                {
                    Orientations_SwapItems(itemIndex, itemIndex - 1);
                }
            }

            Orientations_EditGrid.ItemsSource = null;
            Orientations_EditGrid.ItemsSource = share.Orientations;

            // The rebind above drops the selection, so the moved items are selected again. This
            // keeps repeated clicks moving the same rows.
            Orientations_SetSelectedItems(selectedItems);
        }

        private void Orientations_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of move up. Items are visited from the highest index down, so the lowest
            // selected row is moved first and a selected block shifts together.
            var selectedItems = Orientations_EditGrid.SelectedItems.Cast<ITextOrientations>().OrderByDescending(item => share.Orientations.IndexOf(item)).ToList();

            foreach (var item in selectedItems)
            {
                int itemIndex = share.Orientations.IndexOf(item);
                // A row moves only if it is not already last and the row below it is not selected.
                // This keeps the selected rows in their relative order.
                if (itemIndex < share.Orientations.Count - 1 && !selectedItems.Contains(share.Orientations[itemIndex + 1]))
                {
                    Orientations_SwapItems(itemIndex, itemIndex + 1);
                }
            }

            Orientations_EditGrid.ItemsSource = null;
            Orientations_EditGrid.ItemsSource = share.Orientations;

            Orientations_SetSelectedItems(selectedItems);
        }

        /// <summary>
        /// Exchanges two entries in place through the list indexer. Callers always pass
        /// neighbouring, in-range indices.
        /// </summary>
        private void Orientations_SwapItems(int index1, int index2)
        {
            var temp = share.Orientations[index1];
            share.Orientations[index1] = share.Orientations[index2];
            share.Orientations[index2] = temp;
        }

        /// <summary>
        /// Replaces the grid's selection with the given items, in the order given.
        /// </summary>
        private void Orientations_SetSelectedItems(List<ITextOrientations> selectedItems)
        {
            Orientations_EditGrid.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                Orientations_EditGrid.SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// Only the first selected row is shown in the property grid. An empty selection leaves the
        /// last shown object in place.
        /// </summary>
        private void Orientations_EditGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = Orientations_EditGrid.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
                Orientations_PropertyGrid.SelectedObject = selectedItems[0];
        }

        /// <summary>
        /// Delete acts like its button, and plus adds a component as the Add menu does. Multiply is
        /// swallowed, likely to stop the grid's own handling of that key.
        /// </summary>
        private void Orientations_EditGrid_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Delete:
                    Orientations_Delete_Click(null, new RoutedEventArgs());
                    e.Handled = true;
                    break;
                case Key.OemPlus:
                case Key.Add:
                    Add_Component_Click(null, new RoutedEventArgs());
                    e.Handled = true;
                    break;
                case Key.Multiply:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Copies an edit made in the property grid to the other selected rows, unless the property
        /// is one of the names listed below.
        /// </summary>
        private void Orientations_PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            var property = args.Property;
            var newValue = args.NewValue;
            var propertyName = property.Name;

            // Changes to Selected, Size and Data, and changes with no property name, stay on the
            // shown object alone and are not copied to the other rows.
            switch (property.Name)
            {
                case null:
                case "Selected":
                case "Size":
                case "Data":
                    return;
            }

            Orientations_UpdateSelectedObjects(propertyName, newValue);
        }

        private void Orientations_PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // This guarded case must come before the plain Tab case. A switch takes the first
                // case that matches, and plain Tab would also catch Shift+Tab.
                case Key.Tab when Keyboard.Modifiers.HasFlag(ModifierKeys.Shift):
                    e.Handled = true;
                    PropertyFocus.FocusNextProperty(Orientations_PropertyGrid, true);
                    break;
                // Handling Tab in the preview stage stops the default focus move. Focus then steps
                // through the grid's properties instead of leaving the control.
                case Key.Tab:
                    e.Handled = true;
                    PropertyFocus.FocusNextProperty(Orientations_PropertyGrid, false);
                    break;
            }
        }

        /// <summary>
        /// The copy starts at index 1, because selected item 0 is the property grid's own object
        /// and already holds the new value.
        /// </summary>
        private void Orientations_UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            var selectedItems = Orientations_EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var selectedItem = selectedItems[i] as ITextOrientations;

                    // Rows whose type has no property of this name are skipped, so a selection of
                    // mixed types takes the value only where it applies.
                    if (PropertyChecker.HasProperty(selectedItem.GetType(), propertyName))
                        PropertySetter.SetPropertyDirectly(selectedItem, propertyName, propertyValue);
                }
            }
        }

        /// <summary>
        /// Each Add_Loop handler appends one new tendency of a single type to the end of Tendencies
        /// and rebinds the grid. They differ only in the type they create.
        /// </summary>
        private void Add_LoopDefault_Click(object sender, RoutedEventArgs e)
        {
            share.Tendencies.Add(new TorLoopDefault());

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;
        }

        private void Add_LoopCable_Click(object sender, RoutedEventArgs e)
        {
            share.Tendencies.Add(new TorLoopCable());

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;
        }

        private void Add_LoopLinking_Click(object sender, RoutedEventArgs e)
        {
            share.Tendencies.Add(new TorLoopLinking());

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;
        }

        private void Add_LoopDefinition_Click(object sender, RoutedEventArgs e)
        {
            share.Tendencies.Add(new TorLoopDefinition());

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;
        }

        private void Add_LoopPin_Click(object sender, RoutedEventArgs e)
        {
            share.Tendencies.Add(new TorLoopPin());

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;
        }

        private void Add_LoopPort_Click(object sender, RoutedEventArgs e)
        {
            share.Tendencies.Add(new TorLoopPort());

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;
        }





        /// <summary>
        /// Same as Orientations_Add_Click: opens the button's context menu, which offers the
        /// Add_Loop entries, on a left click.
        /// </summary>
        private void Tendencies_Add_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var contextMenu = button.ContextMenu;
            contextMenu.PlacementTarget = button;
            contextMenu.IsOpen = true;
            e.Handled = true;
        }

        /// <summary>
        /// Tendencies entries are handled through ITextOrientations here, and in the other tendency
        /// handlers, to call Copy and to look up indices. Copies are appended at the end in list
        /// order.
        /// </summary>
        private void Tendencies_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            foreach (var z in Tendencies_EditGrid.SelectedItems.Cast<ITextOrientations>().OrderBy(item => share.Tendencies.IndexOf(item)).ToList())
            {
                share.Tendencies.Add(z.Copy());
            }

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;
        }

        /// <summary>
        /// Same steps as Orientations_Delete_Click, applied to the tendency list and its property
        /// grid.
        /// </summary>
        private void Tendencies_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = Tendencies_EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 0)
            {
                foreach (object item in selectedItems.ToList())
                {
                    var selectedItem = item as ITextOrientations;
                    share.Tendencies.Remove(selectedItem);
                }

                Tendencies_EditGrid.ItemsSource = null;
                Tendencies_EditGrid.ItemsSource = share.Tendencies;
            }

            Tendencies_PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Same algorithm as Orientations_MoveUp_Click. A row is swapped with the unselected row
        /// above it, working in ascending index order.
        /// </summary>
        private void Tendencies_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = Tendencies_EditGrid.SelectedItems.Cast<ITextOrientations>().OrderBy(item => share.Tendencies.IndexOf(item)).ToList();

            foreach (var item in selectedItems)
            {
                int itemIndex = share.Tendencies.IndexOf(item);
                if (itemIndex > 0 && !selectedItems.Contains(share.Tendencies[itemIndex - 1]))
                {
                    Tendencies_SwapItems(itemIndex, itemIndex - 1);
                }
            }

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;

            Tendencies_SetSelectedItems(selectedItems);
        }

        /// <summary>
        /// Same algorithm as Orientations_MoveDwn_Click. Rows are visited from the highest index
        /// down, and the last row or a row with a selected neighbour below stays put.
        /// </summary>
        private void Tendencies_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = Tendencies_EditGrid.SelectedItems.Cast<ITextOrientations>().OrderByDescending(item => share.Tendencies.IndexOf(item)).ToList();

            foreach (var item in selectedItems)
            {
                int itemIndex = share.Tendencies.IndexOf(item);
                if (itemIndex < share.Tendencies.Count - 1 && !selectedItems.Contains(share.Tendencies[itemIndex + 1]))
                {
                    Tendencies_SwapItems(itemIndex, itemIndex + 1);
                }
            }

            Tendencies_EditGrid.ItemsSource = null;
            Tendencies_EditGrid.ItemsSource = share.Tendencies;

            Tendencies_SetSelectedItems(selectedItems);
        }

        private void Tendencies_SwapItems(int index1, int index2)
        {
            var temp = share.Tendencies[index1];
            share.Tendencies[index1] = share.Tendencies[index2];
            share.Tendencies[index2] = temp;
        }

        private void Tendencies_SetSelectedItems(List<ITextOrientations> selectedItems)
        {
            Tendencies_EditGrid.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                Tendencies_EditGrid.SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// Shows the first selected tendency in its property grid and leaves the grid unchanged
        /// when nothing is selected.
        /// </summary>
        private void Tendencies_EditGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = Tendencies_EditGrid.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
                Tendencies_PropertyGrid.SelectedObject = selectedItems[0];
        }

        /// <summary>
        /// Matches the orientation grid's key handling, except that plus adds a TorLoopDefault.
        /// </summary>
        private void Tendencies_EditGrid_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Delete:
                    Tendencies_Delete_Click(null, new RoutedEventArgs());
                    e.Handled = true;
                    break;
                case Key.OemPlus:
                case Key.Add:
                    Add_LoopDefault_Click(null, new RoutedEventArgs());
                    e.Handled = true;
                    break;
                case Key.Multiply:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Uses the same excluded names as the orientation grid before copying an edit to the other
        /// selected tendencies.
        /// </summary>
        private void Tendencies_PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            var property = args.Property;
            var newValue = args.NewValue;
            var propertyName = property.Name;

            switch (property.Name)
            {
                case null:
                case "Selected":
                case "Size":
                case "Data":
                    return;
            }

            Tendencies_UpdateSelectedObjects(propertyName, newValue);
        }

        /// <summary>
        /// Tab and Shift+Tab move between the tendency grid's properties. The Shift case again has
        /// to come first.
        /// </summary>
        private void Tendencies_PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab when Keyboard.Modifiers.HasFlag(ModifierKeys.Shift):
                    e.Handled = true;
                    PropertyFocus.FocusNextProperty(Tendencies_PropertyGrid, true);
                    break;
                case Key.Tab:
                    e.Handled = true;
                    PropertyFocus.FocusNextProperty(Tendencies_PropertyGrid, false);
                    break;
            }
        }

        /// <summary>
        /// Writes the value into selected tendencies from index 1 on, skipping any whose type lacks
        /// the named property.
        /// </summary>
        private void Tendencies_UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            var selectedItems = Tendencies_EditGrid.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var selectedItem = selectedItems[i] as ITextOrientations;

                    if (PropertyChecker.HasProperty(selectedItem.GetType(), propertyName))
                        PropertySetter.SetPropertyDirectly(selectedItem, propertyName, propertyValue);
                }
            }
        }
    }
}
