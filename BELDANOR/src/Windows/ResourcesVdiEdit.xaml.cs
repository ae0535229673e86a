/*
 * Lets the user edit three shared lists of reference records, each shown in its own grid, through
 * one shared property grid. Selecting rows in a grid puts the first selected row into the property
 * grid. When a property is edited there, the same value is copied to the other selected rows. Rows
 * are added or removed with buttons or with the Plus and Delete keys. After each add or delete the
 * list is re-bound to its grid. Grid column headers and property labels and categories are
 * translated through LanguageConverter as they are generated.
 */
using BELDANOR.Converters;
using BELDANOR.Helper;
using BELDANOR.References;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;

namespace BELDANOR.Windows;

public partial class ResourcesVdiEdit : ChromelessWindow, INotifyPropertyChanged
{
    /// <summary>
    /// The three lists are the caller's own instances, so rows added or removed here change the
    /// caller's data directly.
    /// </summary>
    public List<Functionlist05Reference> shareReference05 { get; set; }
    public List<Functionlist05BWReference> shareReference05BW { get; set; }
    public List<Functionlist21Reference> shareReference21 { get; set; }

    /// <summary>
    /// Only the list references are stored; the ref variables are never reassigned, so they behave
    /// like ordinary reference arguments.
    /// </summary>
    public ResourcesVdiEdit(ref List<Functionlist05Reference> _ShareReference05, ref List<Functionlist05BWReference> _ShareReference05BW, ref List<Functionlist21Reference> _ShareReference21)
    {
        shareReference05 = _ShareReference05;
        shareReference05BW = _ShareReference05BW;
        shareReference21 = _ShareReference21;

        InitializeComponent();
        // Clears any application-wide cursor override so the window opens with the normal cursor.
        Mouse.OverrideCursor = null;
        // Set after InitializeComponent so bindings declared on the window resolve against this
        // instance's list properties.
        DataContext = this;
    }

    /// <summary>
    /// Clears every grid selection and the property grid before closing, so the property grid no
    /// longer holds a row object once the window is gone.
    /// </summary>
    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        GridReference05.SelectedItem = null;
        GridReference05BW.SelectedItem = null;
        GridReference21.SelectedItem = null;
        PropertyGrid.SelectedObject = null;
    }

    private void Window_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Escape)
            Close();
    }

    public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Switching tabs clears all selections and the property grid. Without this, rows selected on a
    /// hidden tab would still receive edits through UpdateSelectedObjects.
    /// </summary>
    private void Tab_SelectedItemChangedEvent(object sender, Syncfusion.Windows.Tools.Controls.SelectedItemChangedEventArgs e)
    {
        PropertyGrid.SelectedObject = null;
        GridReference05.SelectedItem = null;
        GridReference05BW.SelectedItem = null;
        GridReference21.SelectedItem = null;
    }

    #region Reference05 event handlers

    /// <summary>
    /// Only the first selected row is shown for editing; the others follow through
    /// UpdateSelectedObjects. An empty selection leaves SelectedObject unchanged.
    /// </summary>
    private void GridReference05_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
    {
        var selectedItems = GridReference05.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            this.PropertyGrid.SelectedObject = selectedItems[0];
        }
    }

    /// <summary>
    /// Delete removes the selected rows and Plus adds one, reusing the click handlers with a null
    /// sender. Each handled key stops there, so only one action runs per key press.
    /// </summary>
    private void GridReference05_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Delete)
        {
            Reference05_Delete_Click(null, new RoutedEventArgs());
            e.Handled = true;
            return;
        }

        if (e.Key == Key.OemPlus || e.Key == Key.Add)
        {
            Reference05_Add_Click(null, new RoutedEventArgs());
            e.Handled = true;
            return;
        }

        // Numpad Multiply is marked handled and does nothing, so the grid gets no default handling
        // for that key.
        if (e.Key == Key.Multiply)
        {
            e.Handled = true;
            return;
        }
    }

    private void GridReference05_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
    {
        string oldHeader = e.Column.HeaderText;
        e.Column.HeaderText = LanguageConverter.ConvertHeader(oldHeader);
    }

    #endregion

    #region Reference05BW event handlers

    /// <summary>
    /// Same as the Reference05 grid: the first selected row goes to the shared property grid.
    /// </summary>
    private void GridReference05BW_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
    {
        var selectedItems = GridReference05BW.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            this.PropertyGrid.SelectedObject = selectedItems[0];
        }
    }

    /// <summary>
    /// Same key mapping as the Reference05 grid, applied to the 05BW list.
    /// </summary>
    private void GridReference05BW_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Delete)
        {
            Reference05BW_Delete_Click(null, new RoutedEventArgs());
            e.Handled = true;
            return;
        }

        if (e.Key == Key.OemPlus || e.Key == Key.Add)
        {
            Reference05BW_Add_Click(null, new RoutedEventArgs());
            e.Handled = true;
            return;
        }

        if (e.Key == Key.Multiply)
        {
            e.Handled = true;
            return;
        }
    }

    private void GridReference05BW_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
    {
        string oldHeader = e.Column.HeaderText;
        e.Column.HeaderText = LanguageConverter.ConvertHeader(oldHeader);
    }

    #endregion

    #region Reference21 event handlers

    /// <summary>
    /// Same as the other grids: the first selected row goes to the shared property grid.
    /// </summary>
    private void GridReference21_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
    {
        var selectedItems = GridReference21.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            this.PropertyGrid.SelectedObject = selectedItems[0];
        }
    }

    /// <summary>
    /// Same key mapping as the other grids, applied to the 21 list.
    /// </summary>
    private void GridReference21_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Delete)
        {
            Reference21_Delete_Click(null, new RoutedEventArgs());
            e.Handled = true;
            return;
        }

        if (e.Key == Key.OemPlus || e.Key == Key.Add)
        {
            Reference21_Add_Click(null, new RoutedEventArgs());
            e.Handled = true;
            return;
        }

        if (e.Key == Key.Multiply)
        {
            e.Handled = true;
            return;
        }
    }

    private void GridReference21_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
    {
        string oldHeader = e.Column.HeaderText;
        e.Column.HeaderText = LanguageConverter.ConvertHeader(oldHeader);
    }

    #endregion

    #region Property grid event handlers

    /// <summary>
    /// Runs after the property grid has already written the new value to its SelectedObject. This
    /// handler only decides whether to copy that value to the other selected rows.
    /// </summary>
    private void PropertyGrid_ValueChanged(object sender, Syncfusion.Windows.PropertyGrid.ValueChangedEventArgs args)
    {
        Syncfusion.Windows.PropertyGrid.Property changedProperty = args.Property;
        object newValue = args.NewValue;

        var propertyName = changedProperty.Name;

        switch (propertyName)
        {
            // A null name and the Selected, Size and Data properties are never copied to other
            // selected rows.
            case null:
            case "Selected":
            case "Size":
            case "Data":
                return;

            default:
                //update all selected
                UpdateSelectedObjects(propertyName, newValue);
                break;
        }
    }

    /// <summary>
    /// Picks a sub-item text for the label translation from the selected object. For example, if
    /// the display name contains "ComponentFx", the value of the object's ComponentType property is
    /// read through reflection and passed on as text.
    /// </summary>
    private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
    {
        string subItem = "";
        var selectedObject = (sender as Syncfusion.Windows.PropertyGrid.PropertyGrid)?.SelectedObject;

        if (selectedObject != null)
        {
            // The keys are matched as substrings of the display name, and the match is
            // case-sensitive: "ArticleFX" needs an upper-case X.
            var typeMapping = new Dictionary<string, string>
        {
            { "ComponentFx", "ComponentType" },
            { "DatapointFx", "DatapointType" },
            { "ArticleFX", "ArticleGroup" }
        };

            // Prüfen, ob DisplayName einen der Schlüssel enthält
            foreach (var pair in typeMapping)
            {
                if (e.DisplayName.Contains(pair.Key))
                {
                    // If the mapped property does not exist or its value is null, subItem becomes
                    // null rather than the empty string.
                    subItem = selectedObject.GetType().GetProperty(pair.Value)?.GetValue(selectedObject)?.ToString();
                    break; // Nach dem ersten Treffer abbrechen
                }
            }
        }

        // Runs even when no object is selected; subItem is then the empty string.
        e.Category = LanguageConverter.ConvertCategory(e.Category);
        e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, subItem);
    }

    /// <summary>
    /// Tab handling is taken over so that focus moves between property rows through PropertyFocus
    /// instead of by default keyboard navigation.
    /// </summary>
    private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Shift+Tab must be tested first because the plain Tab check below also matches it.
        // Shift+Tab passes true and plain Tab passes false.
        if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
        {
            e.Handled = true;

            PropertyFocus.FocusNextProperty(this.PropertyGrid, true);
            return;
        }

        if (e.Key == Key.Tab)
        {
            e.Handled = true;

            PropertyFocus.FocusNextProperty(this.PropertyGrid, false);
            return;
        }
    }



    #endregion

    #region helper

    /// <summary>
    /// Checks all three grids, but the loops start at index 1 because the row at index 0 is the
    /// property grid's SelectedObject and already holds the value. For example, with three rows
    /// selected in one grid, only rows 2 and 3 are written here. Grids with one or no selected rows
    /// are skipped.
    /// </summary>
    private void UpdateSelectedObjects(string propertyName, object propertyValue)
    {
        if (GridReference05.SelectedItems != null && GridReference05.SelectedItems.Count > 1)
        {
            for (int i = 1; i < GridReference05.SelectedItems.Count; i++)
            {
                var item = GridReference05.SelectedItems[i] as Functionlist05Reference;
                // Rows whose type lacks the property are skipped instead of being written.
                if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                {
                    PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                }
            }
        }

        if (GridReference05BW.SelectedItems != null && GridReference05BW.SelectedItems.Count > 1)
        {
            for (int i = 1; i < GridReference05BW.SelectedItems.Count; i++)
            {
                var item = GridReference05BW.SelectedItems[i] as Functionlist05BWReference;
                if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                {
                    PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                }
            }
        }

        if (GridReference21.SelectedItems != null && GridReference21.SelectedItems.Count > 1)
        {
            for (int i = 1; i < GridReference21.SelectedItems.Count; i++)
            {
                var item = GridReference21.SelectedItems[i] as Functionlist21Reference;
                if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                {
                    PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                }
            }
        }
    }
    #endregion

    #region Reference05 methods
    /// <summary>
    /// Appends a default-constructed row to the shared list.
    /// </summary>
    private void Reference05_Add_Click(object sender, RoutedEventArgs e)
    {
        shareReference05.Add(new Functionlist05Reference());

        // set 
        GridReference05.ItemsSource = null;
        // List<T> raises no change notifications, so the source is cleared and set again to make
        // the grid show the new row.
        GridReference05.ItemsSource = shareReference05;
    }

    /// <summary>
    /// Removes every selected row from the shared list, re-binds the grid, then clears the property
    /// grid.
    /// </summary>
    private void Reference05_Delete_Click(object sender, RoutedEventArgs e)
    {
        var selectedItems = GridReference05.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            // Remove on a row no longer in the list returns false and changes nothing.
            for (int i = 0; i < selectedItems.Count; i++)
            {
                var item = selectedItems[i] as Functionlist05Reference;

                //delete from local
                shareReference05.Remove(item);
            }

            // set 
            GridReference05.ItemsSource = null;
            GridReference05.ItemsSource = shareReference05;
        }

        // Runs even when nothing was selected, so the property grid is always empty after a
        // delete.
        PropertyGrid.SelectedObject = null;
    }

    /// <summary>
    /// Swaps two entries in place; an index outside the list throws from the List indexer. The grid
    /// is not re-bound here.
    /// </summary>
    private void SwapReference05(int index1, int index2)
    {
        var temp = shareReference05[index1];
        shareReference05[index1] = shareReference05[index2];
        shareReference05[index2] = temp;
    }

    /// <summary>
    /// Replaces the grid's selection with the given rows, in the given order.
    /// </summary>
    private void SetSelectedReference05(List<Functionlist05Reference> selectedItems)
    {
        GridReference05.SelectedItems.Clear();

        foreach (var item in selectedItems)
        {
            GridReference05.SelectedItems.Add(item);
        }
    }
    #endregion

    #region Reference05BW methods
    /// <summary>
    /// Same as Reference05_Add_Click, for the 05BW list.
    /// </summary>
    private void Reference05BW_Add_Click(object sender, RoutedEventArgs e)
    {
        shareReference05BW.Add(new Functionlist05BWReference());

        // set 
        GridReference05BW.ItemsSource = null;
        GridReference05BW.ItemsSource = shareReference05BW;
    }

    /// <summary>
    /// Same delete sequence as Reference05, applied to the 05BW list.
    /// </summary>
    private void Reference05BW_Delete_Click(object sender, RoutedEventArgs e)
    {
        var selectedItems = GridReference05BW.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            for (int i = 0; i < selectedItems.Count; i++)
            {
                var item = selectedItems[i] as Functionlist05BWReference;

                //delete from local
                shareReference05BW.Remove(item);
            }

            // set 
            GridReference05BW.ItemsSource = null;
            GridReference05BW.ItemsSource = shareReference05BW;
        }

        PropertyGrid.SelectedObject = null;
    }

    /// <summary>
    /// In-place swap in the 05BW list, with the same index rules as SwapReference05.
    /// </summary>
    private void SwapReference05BW(int index1, int index2)
    {
        var temp = shareReference05BW[index1];
        shareReference05BW[index1] = shareReference05BW[index2];
        shareReference05BW[index2] = temp;
    }

    /// <summary>
    /// Replaces the 05BW grid's selection with the given rows.
    /// </summary>
    private void SetSelectedReference05BW(List<Functionlist05BWReference> selectedItems)
    {
        GridReference05BW.SelectedItems.Clear();

        foreach (var item in selectedItems)
        {
            GridReference05BW.SelectedItems.Add(item);
        }
    }
    #endregion

    #region Reference21 methods
    /// <summary>
    /// Same as Reference05_Add_Click, for the 21 list.
    /// </summary>
    private void Reference21_Add_Click(object sender, RoutedEventArgs e)
    {
        shareReference21.Add(new Functionlist21Reference());

        // set 
        GridReference21.ItemsSource = null;
        GridReference21.ItemsSource = shareReference21;
    }

    /// <summary>
    /// Same delete sequence as Reference05, applied to the 21 list.
    /// </summary>
    private void Reference21_Delete_Click(object sender, RoutedEventArgs e)
    {
        var selectedItems = GridReference21.SelectedItems;

        if (selectedItems != null && selectedItems.Count > 0)
        {
            for (int i = 0; i < selectedItems.Count; i++)
            {
                var item = selectedItems[i] as Functionlist21Reference;

                //delete from local
                shareReference21.Remove(item);
            }

            // set 
            GridReference21.ItemsSource = null;
            GridReference21.ItemsSource = shareReference21;
        }

        PropertyGrid.SelectedObject = null;
    }

    /// <summary>
    /// In-place swap in the 21 list, with the same index rules as SwapReference05.
    /// </summary>
    private void SwapReference21(int index1, int index2)
    {
        var temp = shareReference21[index1];
        shareReference21[index1] = shareReference21[index2];
        shareReference21[index2] = temp;
    }

    /// <summary>
    /// Replaces the 21 grid's selection with the given rows.
    /// </summary>
    private void SetSelectedReference21(List<Functionlist21Reference> selectedItems)
    {
        GridReference21.SelectedItems.Clear();

        foreach (var item in selectedItems)
        {
            GridReference21.SelectedItems.Add(item);
        }
    }
    #endregion
}
