/*
 * Edits three shared lists in place (datapoints, wires and interfaces), each shown in its own
 * grid, with one property grid that edits the first selected row. The constructor stores the
 * caller's collection objects, so every add, delete, duplicate or move changes the caller's lists
 * directly. Each list action changes the collection, resets the grid's ItemsSource to redraw it
 * and, for duplicate and move, selects the same items again. When the property grid changes a
 * value, UpdateSelectedObjects copies it to the other selected rows. Keyboard shortcuts call the
 * same handlers as the buttons.
 */
using BELDANOR.Converters;
using BELDANOR.Helper;
using BELDANOR.References;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DataGrid = Syncfusion.UI.Xaml.Grid.SfDataGrid;

namespace BELDANOR.Windows
{
    public partial class ResourcesFastpickerEdit : ChromelessWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Bound by the window's XAML through DataContext = this; these properties raise no change
        /// notification, so they are read once when the bindings resolve.
        /// </summary>
        public ObservableCollection<RefDatapoint> shareDatapoints { get; set; }
        public ObservableCollection<RefWire> shareWires { get; set; }
        public ObservableCollection<RefInterface> shareInterfaces { get; set; }
        /// <summary>
        /// The ref parameters are only read; the window keeps the same collection objects as the
        /// caller, so the caller sees every change without any copy being returned.
        /// </summary>
        public ResourcesFastpickerEdit(ref ObservableCollection<RefDatapoint> _ShareDatapoints, ref ObservableCollection<RefWire> _ShareWires, ref ObservableCollection<RefInterface> _ShareInterfaces)
        {
            shareDatapoints = _ShareDatapoints;
            shareWires = _ShareWires;
            shareInterfaces = _ShareInterfaces;
            // The collections are assigned before InitializeComponent and DataContext is set last,
            // so bindings find filled properties the first time they read them.
            InitializeComponent();
            // Clears any application-wide cursor override, such as a wait cursor set before the
            // window opened.
            System.Windows.Input.Mouse.OverrideCursor = null;
            this.DataContext = this;
        }

        #region Window
        /// <summary>
        /// Detaches the property grid and every grid selection before the window goes, so no row
        /// stays bound to an editor after close.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            PropertyGrid.SelectedObject = null;
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
        }
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Raised only through OnPropertyChanged, with the name the caller passes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Datapoints

        /// <summary>
        /// Clears all three grid selections on tab change, which keeps the multi-row edit in
        /// UpdateSelectedObjects limited to rows picked on the tab now shown.
        /// </summary>
        private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
        {
            PropertyGrid.SelectedObject = null;
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;

        }

        /// <summary>
        /// Shows only the first selected row in the property grid; when the selection becomes
        /// empty, the property grid keeps showing the last object.
        /// </summary>
        private void GridDatapoints_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object>? selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        /// <summary>
        /// Headers are generated from property names and replaced by LanguageConverter's translated
        /// text.
        /// </summary>
        private void GridDatapoints_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string header = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header); 
        }

        /// <summary>
        /// Delete removes, main or keypad plus adds, keypad multiply duplicates; marking the key
        /// handled stops the grid from running its own handling of it.
        /// </summary>
        private void GridDatapoints_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                Datapoints_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.OemPlus || e.Key == System.Windows.Input.Key.Add)
            {
                Datapoints_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.Multiply)
            {
                Datapoints_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// The new item is appended at the end; setting ItemsSource to null and back makes the grid
        /// rebuild its rows from the collection.
        /// </summary>
        private void Datapoints_Add_Click(object? sender, RoutedEventArgs e)
        {
            shareDatapoints.Add(new RefDatapoint());
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
        }
        /// <summary>
        /// Deletes every selected row and then clears the property grid, which happens even when
        /// nothing was selected.
        /// </summary>
        private void Datapoints_Delete_Click(object? sender, RoutedEventArgs e)
        {
            ObservableCollection<object>? selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // ToList takes a snapshot first, because removing rows from the bound collection
                // can change SelectedItems while the loop walks it.
                foreach (object item in selectedItems.ToList())
                {
                    RefDatapoint? data = item as RefDatapoint;
                    shareDatapoints.Remove(data);
                }
                GridDatapoints.ItemsSource = null;
                GridDatapoints.ItemsSource = shareDatapoints;
            }
            PropertyGrid.SelectedObject = null;
        }
        /// <summary>
        /// Sorts the selection by list position so the copies are appended in list order; with rows
        /// 4 and 1 selected, the copy of 1 lands before the copy of 4.
        /// </summary>
        private void Datapoints_Duplicate_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridDatapoints.SelectedItems
                .Cast<RefDatapoint>()
                .OrderBy(item => shareDatapoints.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                shareDatapoints.Add(item.Copy(true));
            }

            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            // The originals stay selected, not the new copies at the end.
            SetSelectedDatapoints(selectedItems);
        }
        /// <summary>
        /// Moves each selected row up one place, working top-down by current index. A row stays put
        /// if it is first, or if the row above is also selected, so a selected block keeps its
        /// order. A, B, C, D with B and C selected: B swaps with A, giving B, A, C, D, then C swaps
        /// with A, giving B, C, A, D. With A and B selected, A is at 0 and B sits under selected A,
        /// so nothing moves.
        /// </summary>
        private void Datapoints_MoveUp_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridDatapoints.SelectedItems
                .Cast<RefDatapoint>()
                .OrderBy(item => shareDatapoints.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                int newIndex = shareDatapoints.IndexOf(item);
                if (newIndex > 0 && !selectedItems.Contains(shareDatapoints[newIndex - 1])) // Cannot move up if newIndex is 0
                {
                    SwapDatapoints(newIndex, newIndex - 1);
                }
            }

            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            SetSelectedDatapoints(selectedItems);
        }

        /// <summary>
        /// Same as move up, but it works bottom-up in descending index order so the lowest selected
        /// row moves first. In A, B, C, D with C and D selected, D is last and C sits above
        /// selected D, so neither moves.
        /// </summary>
        private void Datapoints_MoveDwn_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridDatapoints.SelectedItems
                .Cast<RefDatapoint>()
                .OrderByDescending(item => shareDatapoints.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                int newIndex = shareDatapoints.IndexOf(item);
                if (newIndex < shareDatapoints.Count - 1 && !selectedItems.Contains(shareDatapoints[newIndex + 1])) // Cannot move down if newIndex is at the last index
                {
                    SwapDatapoints(newIndex, newIndex + 1);
                }
            }

            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            SetSelectedDatapoints(selectedItems);
        }
        /// <summary>
        /// Swaps through the indexer, so ObservableCollection raises two Replace notifications
        /// instead of a remove and an insert.
        /// </summary>
        private void SwapDatapoints(int index1, int index2)
        {
            var temp = shareDatapoints[index1];
            shareDatapoints[index1] = shareDatapoints[index2];
            shareDatapoints[index2] = temp;
        }

        /// <summary>
        /// Rebuilds the grid selection from the saved list after the ItemsSource reset, which keeps
        /// the moved or copied rows selected for the next step.
        /// </summary>
        private void SetSelectedDatapoints(List<RefDatapoint> selectedItems)
        {
            GridDatapoints.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridDatapoints.SelectedItems.Add(item);
            }
        }


        #endregion

        #region Wires

        /// <summary>
        /// Same behaviour as the datapoint grid: the first selected wire is shown in the property
        /// grid.
        /// </summary>
        private void GridWires_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object>? selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void GridWires_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string header = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header); 
        }

        /// <summary>
        /// Same shortcuts as the datapoint grid: Delete, plus (main or keypad), keypad multiply.
        /// </summary>
        private void GridWires_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                Wires_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Wires_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                Wires_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Appends a new wire and redraws the grid.
        /// </summary>
        private void Wires_Add_Click(object? sender, RoutedEventArgs e)
        {
            shareWires.Add(new RefWire());
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
        }
        /// <summary>
        /// Snapshots the selection before removing, then clears the property grid in every case.
        /// </summary>
        private void Wires_Delete_Click(object? sender, RoutedEventArgs e)
        {
            ObservableCollection<object>? selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                foreach (object item in selectedItems.ToList())
                {
                    RefWire? data = item as RefWire;
                    shareWires.Remove(data);
                }
                GridWires.ItemsSource = null;
                GridWires.ItemsSource = shareWires;
            }
            PropertyGrid.SelectedObject = null;
        }
        /// <summary>
        /// Copies are appended in list order of the originals; Copy(true) is called as for
        /// datapoints.
        /// </summary>
        private void Wires_Duplicate_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridWires.SelectedItems
                .Cast<RefWire>()
                .OrderBy(item => shareWires.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                shareWires.Add(item.Copy(true));
            }

            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            SetSelectedWires(selectedItems);
        }
        /// <summary>
        /// Same top-down rule as datapoint move up: a wire moves only if it is not first and the
        /// wire above is not selected.
        /// </summary>
        private void Wires_MoveUp_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridWires.SelectedItems
                .Cast<RefWire>()
                .OrderBy(item => shareWires.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                int newIndex = shareWires.IndexOf(item);
                if (newIndex > 0 && !selectedItems.Contains(shareWires[newIndex - 1])) // Cannot move up if newIndex is 0
                {
                    SwapWires(newIndex, newIndex - 1);
                }
            }

            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            SetSelectedWires(selectedItems);
        }

        /// <summary>
        /// Bottom-up in descending index order; a wire moves only if it is not last and the wire
        /// below is not selected.
        /// </summary>
        private void Wires_MoveDwn_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridWires.SelectedItems
                .Cast<RefWire>()
                .OrderByDescending(item => shareWires.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                int newIndex = shareWires.IndexOf(item);
                if (newIndex < shareWires.Count - 1 && !selectedItems.Contains(shareWires[newIndex + 1])) // Cannot move down if newIndex is at the last index
                {
                    SwapWires(newIndex, newIndex + 1);
                }
            }

            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            SetSelectedWires(selectedItems);
        }

        /// <summary>
        /// Exchanges two positions through the indexer.
        /// </summary>
        private void SwapWires(int index1, int index2)
        {
            var temp = shareWires[index1];
            shareWires[index1] = shareWires[index2];
            shareWires[index2] = temp;
        }

        /// <summary>
        /// Selects the saved wires again after the grid redraw.
        /// </summary>
        private void SetSelectedWires(List<RefWire> selectedItems)
        {
            GridWires.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridWires.SelectedItems.Add(item);
            }
        }
        #endregion

        #region Interfaces

        /// <summary>
        /// Shows the first selected interface in the property grid.
        /// </summary>
        private void GridInterfaces_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object>? selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void GridInterfaces_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string header = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(header); 
        }

        /// <summary>
        /// Same key mapping as the other two grids.
        /// </summary>
        private void GridInterfaces_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                Interfaces_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Interfaces_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                Interfaces_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }

        }
        /// <summary>
        /// Appends a new interface and redraws the grid.
        /// </summary>
        private void Interfaces_Add_Click(object? sender, RoutedEventArgs e)
        {
            shareInterfaces.Add(new RefInterface());
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
        }
        /// <summary>
        /// Removes the selected interfaces from a snapshot of the selection, then clears the
        /// property grid.
        /// </summary>
        private void Interfaces_Delete_Click(object? sender, RoutedEventArgs e)
        {
            ObservableCollection<object>? selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                foreach (object item in selectedItems.ToList())
                {
                    RefInterface? data = item as RefInterface;
                    shareInterfaces.Remove(data);
                }
                GridInterfaces.ItemsSource = null;
                GridInterfaces.ItemsSource = shareInterfaces;
            }
            PropertyGrid.SelectedObject = null;
        }
        /// <summary>
        /// Interfaces are copied with the parameterless Copy(), unlike datapoints and wires; copies
        /// go to the end in list order.
        /// </summary>
        private void Interfaces_Duplicate_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridInterfaces.SelectedItems
                .Cast<RefInterface>()
                .OrderBy(item => shareInterfaces.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                shareInterfaces.Add(item.Copy());
            }

            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            SetSelectedInterfaces(selectedItems);
        }
        /// <summary>
        /// Moves selected interfaces up with the same rule that keeps a selected block together.
        /// </summary>
        private void Interfaces_MoveUp_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridInterfaces.SelectedItems
                .Cast<RefInterface>()
                .OrderBy(item => shareInterfaces.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                int newIndex = shareInterfaces.IndexOf(item);
                if (newIndex > 0 && !selectedItems.Contains(shareInterfaces[newIndex - 1])) // Cannot move up if newIndex is 0
                {
                    SwapInterfaces(newIndex, newIndex - 1);
                }
            }

            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            SetSelectedInterfaces(selectedItems);
        }

        /// <summary>
        /// Moves selected interfaces down, processing the highest index first.
        /// </summary>
        private void Interfaces_MoveDwn_Click(object? sender, RoutedEventArgs e)
        {
            var selectedItems = GridInterfaces.SelectedItems
                .Cast<RefInterface>()
                .OrderByDescending(item => shareInterfaces.IndexOf(item))
                .ToList();

            foreach (var item in selectedItems)
            {
                int newIndex = shareInterfaces.IndexOf(item);
                if (newIndex < shareInterfaces.Count - 1 && !selectedItems.Contains(shareInterfaces[newIndex + 1])) // Cannot move down if newIndex is at the last index
                {
                    SwapInterfaces(newIndex, newIndex + 1);
                }
            }

            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            SetSelectedInterfaces(selectedItems);
        }

        /// <summary>
        /// Exchanges two positions through the indexer.
        /// </summary>
        private void SwapInterfaces(int index1, int index2)
        {
            var temp = shareInterfaces[index1];
            shareInterfaces[index1] = shareInterfaces[index2];
            shareInterfaces[index2] = temp;
        }

        /// <summary>
        /// Selects the saved interfaces again after the grid redraw.
        /// </summary>
        private void SetSelectedInterfaces(List<RefInterface> selectedItems)
        {
            GridInterfaces.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridInterfaces.SelectedItems.Add(item);
            }
        }

        #endregion

        #region PropertyGrid

        /// <summary>
        /// Picks a context value for translating the display name. If the name contains one of the
        /// keys, the string value of the matching property on the selected object is used. A name
        /// containing "DatapointFx" reads DatapointType. Dictionary order decides, and only the
        /// first match counts because of the break. With no match or no selected object, type stays
        /// ""; if the property is missing or its value is null, type becomes null.
        /// </summary>
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            string type = "";

            PropertyGrid? propertyGrid = sender as PropertyGrid;
            object? selectedObject = propertyGrid?.SelectedObject;

            if (selectedObject != null)
            {
                var propertyValues = new Dictionary<string, string>
                {
                    { "ComponentFx", "ComponentType" },
                    { "DatapointFx", "DatapointType" },
                    { "ArticleFX", "ArticleGroup" }
                };

                foreach (var entry in propertyValues)
                {
                    if (e.DisplayName.Contains(entry.Key))
                    {
                        type = selectedObject.GetType().GetProperty(entry.Value)?.GetValue(selectedObject)?.ToString();
                        break;
                    }
                }
            }

            // Category and display name are both passed through LanguageConverter, with the
            // display name translated using the type found above.
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, type);
        }


        /// <summary>
        /// Runs after the property grid has written the new value to the row it shows. Every
        /// property except Selected, Size and Data is then copied to the other selected rows.
        /// </summary>
        private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            Property thisProperty = args.Property;
            object? newValue = args.NewValue;

            string? propertyName = thisProperty.Name;

            if (propertyName != null)
            {
                switch (propertyName)
                {
                    case "Selected":
                    case "Size":
                    case "Data":
                        return;

                    default:
                        UpdateSelectedObjects(propertyName, newValue);
                        break;
                }

            }
        }
        /// <summary>
        /// Shift+Tab is checked first, because the plain Tab branch would otherwise also catch it.
        /// Both cases are marked handled, so PropertyFocus moves between property editors instead
        /// of WPF's default focus traversal.
        /// </summary>
        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, true);
            }
            else if (e.Key == System.Windows.Input.Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, false);
            }
        }
        /// <summary>
        /// Starts at index 1 because item 0 is the object in the property grid, which already holds
        /// the new value. With B, C and D selected, only C and D are set here. All three grids are
        /// walked, and the clearing on tab change keeps this to the grid in view. The value is set
        /// only where the row's type has a property of that name.
        /// </summary>
        private void UpdateSelectedObjects(string? propertyName, object? propertyValue)
        {
            ObservableCollection<object>? selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    RefDatapoint? data = selectedItems[i] as RefDatapoint;
                    if (PropertyChecker.HasProperty(data.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(data, propertyName, propertyValue);
                    }
                }
            }
            selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    RefWire? data = selectedItems[i] as RefWire;
                    if (PropertyChecker.HasProperty(data.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(data, propertyName, propertyValue);
                    }
                }
            }
            selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    RefInterface? data = selectedItems[i] as RefInterface;
                    if (PropertyChecker.HasProperty(data.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(data, propertyName, propertyValue);
                    }
                }
            }
        }

        #endregion
    }
}
