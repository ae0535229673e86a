/*
 * Edits the Marks list of an xResourceMark the same way: a data grid bound to the list, the first
 * selected row shown in a property grid, and add, delete and move handlers that change the list in
 * place and rebind. Edits in the property grid are copied to the other selected rows. The grid
 * also takes Delete and plus keys, property labels are translated as they are generated, Tab and
 * Shift+Tab move between properties through PropertyFocus, and closing clears both selections.
 */
using Microsoft.Win32;
using BELDANOR.Helper;
using BELDANOR.Project;
using BELDANOR.Project.Items;
using BELDANOR.Windows;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using Color = System.Windows.Media.Color;
using FontFamily = System.Windows.Media.FontFamily;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;

namespace BELDANOR.Windows;
public partial class ResourcesMarksEdit : ChromelessWindow
{
    /// <summary>
    /// The item whose Marks list this window edits; all list changes go through this field.
    /// </summary>
    public BELDANOR.Project.Items.xResourceMark share;

    /// <summary>
    /// The passed item must be an xResourceMark, or the cast yields null and reading Marks throws.
    /// </summary>
    public ResourcesMarksEdit(ref BELDANOR.Project.IItem _Share)
    {
        InitializeComponent();
        Mouse.OverrideCursor = null;

        share = _Share as BELDANOR.Project.Items.xResourceMark;
        EditGrid.ItemsSource = share.Marks;
        DataContext = this;
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
        // Clearing both selections on close leaves no Mark shown in either control.
        EditGrid.SelectedItem = null;
        PropertyGrid.SelectedObject = null;
    }

    private void Window_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key==Key.Escape)
        {
            Close();
        }
    }

    private void Add_Click(object sender, RoutedEventArgs e)
    {
        // Appends a new entry, then sets ItemsSource to null and back so the grid reads the list
        // again.
        share.Marks.Add(new BELDANOR.References.MarkReference());
        EditGrid.ItemsSource=null;
        EditGrid.ItemsSource=share.Marks;
    }
    private void Delete_Click(object sender, RoutedEventArgs e)
    {
        var selectedItems = EditGrid.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            // Removes each selected row from the list by reference, then rebinds; the property
            // grid is cleared in every case.
            for(int i= 0; i<selectedItems.Count; i++)
            {
                var ct = selectedItems[i] as BELDANOR.References.MarkReference;
                share.Marks.Remove(ct);
            }
            EditGrid.ItemsSource = null;
            EditGrid.ItemsSource = share.Marks;
        }
        PropertyGrid.SelectedObject = null;
    }
    private void MoveUp_Click(object sender, RoutedEventArgs e)
    {
        // Topmost rows move first and a row moves only if the one above is not selected, so a
        // selected block moves up as one and stops at the top. Example: A,B,C with B and C
        // selected gives B,C,A.
        var selectedItems= EditGrid.SelectedItems.Cast<BELDANOR.References.MarkReference>().OrderBy(item => share.Marks.IndexOf(item)).ToList();
        foreach (var item in selectedItems)
        {
            int itemIndex = share.Marks.IndexOf(item);
            if (itemIndex > 0 && !selectedItems.Contains(share.Marks[itemIndex - 1]))
            {
                SwapItems(itemIndex, itemIndex - 1);
            }
        }

        EditGrid.ItemsSource = null;
        EditGrid.ItemsSource = share.Marks;
        SetSelectedItems(selectedItems);
    }
    private void MoveDwn_Click(object sender, RoutedEventArgs e)
    {
        // Bottom-most rows move first with the mirrored rule. Example: A,B,C with A and B selected
        // gives C,A,B.
        var selectedItems = EditGrid.SelectedItems.Cast<BELDANOR.References.MarkReference>().OrderByDescending(item => share.Marks.IndexOf(item)).ToList();
        foreach (var item in selectedItems)
        {
            int itemIndex = share.Marks.IndexOf(item);
            if (itemIndex < share.Marks.Count - 1 && !selectedItems.Contains(share.Marks[itemIndex + 1]))
            {
                SwapItems(itemIndex, itemIndex + 1);
            }
        }

        EditGrid.ItemsSource = null;
        EditGrid.ItemsSource = share.Marks;
        SetSelectedItems(selectedItems);
    }
    /// <summary>
    /// The callers pass only adjacent indexes they have already checked against the list's ends.
    /// </summary>
    private void SwapItems(int index1, int index2)
    {
        var temp= share.Marks[index1];
        share.Marks[index1]= share.Marks[index2];
        share.Marks[index2] = temp;
    }
    /// <summary>
    /// Puts the moved rows back into the grid's selection after the rebind.
    /// </summary>
    private void SetSelectedItems(System.Collections.Generic.List<BELDANOR.References.MarkReference> selectedItems)
    {
        EditGrid.SelectedItems.Clear();
        foreach (var item in selectedItems)
        {
            EditGrid.SelectedItems.Add(item);
        }
    }
    /// <summary>
    /// Shows the first selected row; an empty selection leaves the last object in the property
    /// grid.
    /// </summary>
    private void EditGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
    {
        var selectedItems = EditGrid.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            PropertyGrid.SelectedObject = selectedItems[0];
        }
    }

    private void EditGrid_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Delete)
        {
            // The handlers are called directly with a null sender, which neither of them reads.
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
            // Numpad multiply is marked handled and does nothing here, so the grid never receives
            // it.
            e.Handled = true;
        }
    }
    private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
    {
        string _filename = "";

        PropertyGrid senderGrid = sender as PropertyGrid;
        var selectedObject = senderGrid?.SelectedObject;
        // The category and display name are replaced by their converted text before the property
        // row is created.
        e.Category = Converters.LanguageConverter.ConvertCategory(e.Category);
        e.DisplayName = Converters.LanguageConverter.ConvertDisplay(e.DisplayName, _filename);
    }
    private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
    {
        var changed = args.Property;
        var NewValue = args.NewValue;

        // A null name and the Selected, Size and Data properties are not copied to the other
        // selected rows.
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

    private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Shift+Tab is checked first, so the plain Tab branch sees only Tab without Shift; the
        // second argument is true only for Shift+Tab.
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

    private void UpdateSelectedObjects(string propertyName, object propertyValue)
    {
        var selectedItems = EditGrid.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 1)
        {
            // Starts at index 1 because row 0 is the object the property grid has already changed;
            // the others get the value only if their type has that property.
            for (int i = 1; i < selectedItems.Count; i++)
            {
                var selectedItem = selectedItems[i] as BELDANOR.References.MarkReference;
                if (BELDANOR.Helper.PropertyChecker.HasProperty(selectedItem.GetType(), propertyName))
                {
                    BELDANOR.Helper.PropertySetter.SetPropertyDirectly(selectedItem, propertyName, propertyValue);
                }
            }
        }
    }
}
