/*
 * Edits the Logs list of an xResourceLog in a window: a data grid is bound to the list, and the
 * first selected row is shown in a property grid. The add, delete and move handlers change the
 * list in place and then rebind the grid, and the move handlers put the selection back afterwards.
 * A value edited in the property grid is copied to the other selected rows, so one edit applies to
 * the whole multi-selection. Tab in the property grid jumps to the next property's editor, and
 * rows taller than 24 are given their content's height.
 */
using BELDANOR.Helper;
using BELDANOR.Project;
using BELDANOR.Project.Items;
using BELDANOR.Windows;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using FontFamily = System.Windows.Media.FontFamily;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;

namespace BELDANOR.Windows;
public partial class ResourcesLogsEdit : ChromelessWindow
{
    /// <summary>
    /// The item whose Logs list this window edits; every list change below goes through this field.
    /// </summary>
    public BELDANOR.Project.Items.xResourceLog share;

    /// <summary>
    /// The passed item must be an xResourceLog: otherwise the cast yields null and reading Logs
    /// throws. Clearing Mouse.OverrideCursor brings back the normal cursor once the window is
    /// built.
    /// </summary>
    public ResourcesLogsEdit(ref BELDANOR.Project.IItem _Share)
    {
        InitializeComponent();
        Mouse.OverrideCursor = null;

        share = _Share as BELDANOR.Project.Items.xResourceLog;
        EditGrid.ItemsSource = share.Logs;
        DataContext = this;
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
    }

    private void Window_KeyDown(object sender, KeyEventArgs e)
    {
        // Escape closes at once; edits already made stay, since they were applied to the list as
        // they happened.
        if (e.Key==Key.Escape)
        {
            Close();
        }
    }

    private void Add_Click(object sender, RoutedEventArgs e)
    {
        // The new entry goes at the end. Setting ItemsSource to null and back makes the grid read
        // the list again, so the new row appears.
        share.Logs.Add(new BELDANOR.References.LogReference());
        EditGrid.ItemsSource=null;
        EditGrid.ItemsSource=share.Logs;
    }
    private void Delete_Click(object sender, RoutedEventArgs e)
    {
        var selectedItems = EditGrid.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            // Each selected row is removed from the list by reference, and the grid is then
            // rebound to show the shorter list.
            for(int i= 0; i<selectedItems.Count; i++)
            {
                var ct = selectedItems[i] as BELDANOR.References.LogReference;
                share.Logs.Remove(ct);
            }
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share.Logs;
        }
        // The property grid is cleared even when nothing was selected, so it never keeps showing a
        // removed entry.
        PropertyGrid.SelectedObject = null;
    }
    private void MoveUp_Click(object sender, RoutedEventArgs e)
    {
        // Sorting by list position moves the topmost rows first, so a selected block moves as one.
        // Example: Logs A,B,C,D with B and C selected: B swaps with A giving B,A,C,D, then C swaps
        // with A giving B,C,A,D.
        var selectedItems= EditGrid.SelectedItems.Cast<BELDANOR.References.LogReference>().OrderBy(item => share.Logs.IndexOf(item)).ToList();
        foreach (var item in selectedItems)
        {
            int itemIndex = share.Logs.IndexOf(item);
            // A row stays put at the top or when the row above is also selected; with A and B
            // selected neither moves, so the block never breaks apart.
            if (itemIndex > 0 && !selectedItems.Contains(share.Logs[itemIndex - 1]))
            {
                SwapItems(itemIndex, itemIndex - 1);
            }
        }

        // After rebinding, the moved rows are selected again so repeated clicks keep moving the
        // same block.
        EditGrid.ItemsSource = null;
        EditGrid.ItemsSource = share.Logs;
        SetSelectedItems(selectedItems);
    }
    private void MoveDwn_Click(object sender, RoutedEventArgs e)
    {
        // Sorted bottom-most first for the same reason as moving up. Example: A,B,C,D with B and C
        // selected: C swaps with D giving A,B,D,C, then B swaps with D giving A,D,B,C.
        var selectedItems = EditGrid.SelectedItems.Cast<BELDANOR.References.LogReference>().OrderByDescending(item => share.Logs.IndexOf(item)).ToList();
        foreach (var item in selectedItems)
        {
            int itemIndex = share.Logs.IndexOf(item);
            if (itemIndex < share.Logs.Count - 1 && !selectedItems.Contains(share.Logs[itemIndex + 1]))
            {
                SwapItems(itemIndex, itemIndex + 1);
            }
        }
        EditGrid.ItemsSource = null;
        EditGrid.ItemsSource = share.Logs;
        SetSelectedItems(selectedItems);
    }
    /// <summary>
    /// There is no bounds check; the move handlers pass only adjacent indexes they have already
    /// checked against the list's ends.
    /// </summary>
    private void SwapItems(int index1, int index2)
    {
        var temp= share.Logs[index1];
        share.Logs[index1]= share.Logs[index2];
        share.Logs[index2] = temp;
    }
    /// <summary>
    /// Replaces the grid's selection with exactly the given items.
    /// </summary>
    private void SetSelectedItems(System.Collections.Generic.List<BELDANOR.References.LogReference> selectedItems)
    {
        EditGrid.SelectedItems.Clear();
        foreach (var item in selectedItems)
        {
            EditGrid.SelectedItems.Add(item);
        }
    }
    /// <summary>
    /// Only the first selected row is shown; when the selection becomes empty, the property grid
    /// keeps its last object.
    /// </summary>
    private void EditGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
    {
        var selectedItems = EditGrid.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            PropertyGrid.SelectedObject = selectedItems[0];
        }
    }
    private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            if (e.Key == Key.Tab)
            {
                var grid = sender as PropertyGrid;
                if (grid != null)
                {
                    // The current property is found by display name, so if several share a name,
                    // the first row with that name counts as current.
                    string gridname = "";
                    var selectedProp = grid.SelectedPropertyItem;
                    if (selectedProp != null)
                    {
                        gridname = selectedProp.DisplayName;
                    }
                    PropertyItem nextProperty = null;
                    bool returnNext = false;
                    // Walks the property rows in the grid's order and takes the row right after
                    // the current one; on the last row nothing is found and the selection stays.
                    foreach (var pv in grid.EnumChildrenOfType(typeof(PropertyViewItem)))
                    {
                        var item = ((PropertyViewItem)pv).Header as PropertyItem;
                        if (item != null)
                        {
                            string itemName = item.DisplayName;
                            if (returnNext)
                            {
                                nextProperty = item;
                                break;
                            }
                            else if (itemName == gridname)
                            {
                                returnNext = true;
                            }
                        }
                    }
                    if (nextProperty != null)
                    {
                        // A second pass finds the row that shows that property, so it can be
                        // selected and expanded.
                        foreach (var pv in grid.EnumChildrenOfType(typeof(PropertyViewItem)))
                        {
                            var item = pv as PropertyViewItem;
                            var headerItem = ((PropertyViewItem)pv).Header as PropertyItem;
                            if (headerItem != null && headerItem == nextProperty)
                            {
                                grid.SelectedPropertyItem = nextProperty;
                                item.IsExpanded = true;
                                break;
                            }
                        }
                    }

                    // The selected property's editor gets focus; if the editor is a DockPanel, the
                    // first ComboBox in it is focused afterwards and so ends up with focus.
                    if (grid.SelectedPropertyItem.PropertyEditor is UIElement element && element.Focusable)
                    {
                        element.Focus();
                    }
                    if (grid.SelectedPropertyItem.PropertyEditor is System.Windows.Controls.DockPanel dockPanel)
                    {
                        var comboBox = dockPanel.Children.OfType<System.Windows.Controls.ComboBox>().FirstOrDefault();
                        if (comboBox != null)
                        {
                            comboBox.Focus();
                        }
                    }
                    // Marking Tab handled stops WPF from moving focus itself. If anything above
                    // throws, for example when no property is selected, the exception is swallowed
                    // before this line and Tab keeps its normal behaviour.
                    e.Handled = true;
                }

            }
        }
        catch
        {

        }

    }
    private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
    {
        var changed = args.Property;
        var NewValue = args.NewValue;

        // A null name and the Selected, Size and Data properties are never copied to other rows;
        // every other edited property is.
        switch (changed.Name)
        {
            case null:
            case "Selected":
            case "Size":
            case "Data":
                break;
            default:
                UpdateSelectedObjects(changed.Name, NewValue);
                break;
        }
    }

    /// <summary>
    /// Starts at index 1 because row 0 is the object in the property grid, which that grid has
    /// already changed. Example: with X, Y and Z selected and a value edited on X, Y and Z receive
    /// it only if their type has that property.
    /// </summary>
    private void UpdateSelectedObjects(string propertyName, object propertyValue)
    {
        var selectedItems = EditGrid.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 1)
        {
            for (int i = 1; i < selectedItems.Count; i++)
            {
                var selectedItem = selectedItems[i] as BELDANOR.References.LogReference;
                if (BELDANOR.Helper.PropertyChecker.HasProperty(selectedItem.GetType(), propertyName))
                {
                    BELDANOR.Helper.PropertySetter.SetPropertyDirectly(selectedItem, propertyName, propertyValue);
                }
            }
        }
    }

    /// <summary>
    /// Reused for every row measurement; autoHeight only receives the out value of each call.
    /// </summary>
    double autoHeight = double.NaN;
    GridRowSizingOptions gridRowResizingOptions = new GridRowSizingOptions();

    private void EditGrid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
    {
        // A row gets its measured content height only when that height exceeds 24: a measured 40
        // gives a 40-high row, while 18 leaves the grid's own row height.
        if (EditGrid.GridColumnSizer.GetAutoRowHeight(e.RowIndex, gridRowResizingOptions, out autoHeight, false))
        {
            if (autoHeight > 24)
            {
                e.Height = autoHeight;
                e.Handled = true;
            }
        }
    }
}
