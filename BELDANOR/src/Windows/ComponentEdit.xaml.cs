/*
 * Edits six shared lists of component references: datapoints, wires, interfaces, ports, articles
 * and additional articles. Each list has its own data grid, and one property grid edits the row
 * selected first. The constructor keeps the caller's collection instances, so every add, delete,
 * duplicate, reorder or fastpicker change lands directly in the caller's data, and each such
 * change writes the marker "ChangesMade" into the shared window object. A value edited in the
 * property grid is copied through reflection helpers onto the other selected rows. Switching tabs
 * or closing the window clears all selections and detaches the property grid.
 */
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BELDANOR.Converters;
using BELDANOR.Helper;
using BELDANOR.References;

namespace BELDANOR.Windows
{
    public partial class ComponentEdit : INotifyPropertyChanged
    {
        /* Exchange Properties & INIT */
        public ObservableCollection<RefDatapoint> shareDatapoints { get; set; }
        /// <summary>
        /// These six collections are the caller's own instances, assigned in the constructor. The
        /// grids and the property grid edit their items in place, so the caller sees every change
        /// without a copy-back step.
        /// </summary>
        public ObservableCollection<RefWire> shareWires { get; set; }
        public ObservableCollection<RefInterface> shareInterfaces { get; set; }
        public ObservableCollection<RefPort> sharePorts { get; set; }
        public ObservableCollection<RefArticle> shareArticles { get; set; }
        public ObservableCollection<RefArticle> shareAdditionalArticles { get; set; }
        /// <summary>
        /// Receives the change marker. The constructor replaces this default instance with the
        /// caller's object, so the marker reaches the caller.
        /// </summary>
        public ShareWindow share = new();
        /// <summary>
        /// Only the references are stored and the ref arguments are only read, so this window and
        /// the caller hold the same collection objects.
        /// </summary>
        public ComponentEdit(ref ShareWindow _Share, ref ObservableCollection<RefDatapoint> _ShareDatapoints, ref ObservableCollection<RefWire> _ShareWires, ref ObservableCollection<RefInterface> _ShareInterfaces, ref ObservableCollection<RefPort> _SharePorts, ref ObservableCollection<RefArticle> _ShareArticles, ref ObservableCollection<RefArticle> _ShareAdditionalArticles)
        {
            // The fields are assigned before InitializeComponent and before DataContext is set, so
            // the collections are in place when bindings first resolve.
            share = _Share;
            shareDatapoints = _ShareDatapoints;
            shareWires = _ShareWires;
            shareInterfaces = _ShareInterfaces;
            sharePorts = _SharePorts;
            shareArticles = _ShareArticles;
            shareAdditionalArticles = _ShareAdditionalArticles;
            InitializeComponent();
            // Clears any application-wide cursor override, so the normal cursor shows once the
            // window is built.
            System.Windows.Input.Mouse.OverrideCursor = null;
            // Bindings in the window resolve against this instance, which exposes the six
            // collections as properties.
            DataContext = this;
        }

        #region WINDOW
        /* Window */
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Clears every grid selection and detaches the property grid, so no row stays selected
            // or held by the property grid once the window closes.
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            GridPorts.SelectedItem = null;
            GridArticles.SelectedItem = null;
            GridAdditionalArticles.SelectedItem = null;
            PropertyGrid.SelectedObject = null;
        }
        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the window. Edits already made remain in the shared collections
            // because they were applied in place.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
        #endregion

        #region PROPERTY
        /* Screen Refresher */
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name, so bindings on this window re-read that
        /// property.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /* Translation */
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            // Extra context passed to the display-name translation. It stays empty when no object
            // is selected or no mapping key matches.
            var value = "";
            var target = (sender as PropertyGrid)?.SelectedObject;
            if (target != null)
            {
                // Maps a fragment of a generated display name to a property of the selected object
                // whose value gives translation context. Example: a row whose display name
                // contains "DatapointFx" gets the ToString of the object's DatapointType value.
                // Contains is case-sensitive, so each key must match the display name's casing
                // exactly, as with "ArticleFX".
                var categoryMapping = new Dictionary<string, string> { { "ComponentFx", "ComponentType" }, { "DatapointFx", "DatapointType" }, { "ArticleFX", "ArticleGroup" } };
                foreach (var mapping in categoryMapping)
                {
                    if (e.DisplayName.Contains(mapping.Key))
                    {
                        // If the property is missing or its value is null, the result falls back
                        // to the empty string. The break stops at the first matching key.
                        value = target.GetType().GetProperty(mapping.Value)?.GetValue(target)?.ToString() ?? "";
                        break;
                    }
                }
            }
            // Category and display name are translated for every generated row, including rows
            // with no mapping, which get an empty context.
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, value);
        }
        #endregion

        #region EVENTS
        /* Focus */
        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handled in the preview phase so the default Tab traversal never runs. Shift+Tab
            // passes true to FocusNextProperty and plain Tab passes false. The Shift test must
            // come first because Key is Tab in both cases.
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
        /* Tab / Grid Selection */
        private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the property grid and all six selections on a tab switch keeps the property
            // grid from showing a row of a hidden tab. It also keeps UpdateSelectedObjects, which
            // walks every grid, from writing into rows still selected on another tab.
            PropertyGrid.SelectedObject = null;
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            GridPorts.SelectedItem = null;
            GridArticles.SelectedItem = null;
            GridAdditionalArticles.SelectedItem = null;
        }
        /* Datapoint */
        private void GridDatapoints_SelectionChanged(object sender, GridSelectionChangedEventArgs e) { if (GridDatapoints.SelectedItems is { Count: > 0 } && GridDatapoints.SelectedItems is { Count: > 0 }) { PropertyGrid.SelectedObject = GridDatapoints.SelectedItems[0]; } }
        private void GridDatapoints_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e) { var originalHeader = e.Column.HeaderText; e.Column.HeaderText = LanguageConverter.ConvertHeader(originalHeader); }
        private void GridDatapoints_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts mirror the buttons: Delete removes the selected rows, main-keyboard or
            // numpad plus adds a row, and numpad multiply duplicates the selection. The sender is
            // passed as null because the button handlers do not read it. Marking the event handled
            // stops the grid from acting on the same key.
            if (e.Key == Key.Delete) { Datapoints_Delete_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add) { Datapoints_Add_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.Multiply) { Datapoints_Duplicate_Click(null, new RoutedEventArgs()); e.Handled = true; } 
        }
        /* Wire */
        private void GridWires_SelectionChanged(object sender, GridSelectionChangedEventArgs e) { if (GridWires.SelectedItems is { Count: > 0 } && GridWires.SelectedItems is { Count: > 0 }) { PropertyGrid.SelectedObject = GridWires.SelectedItems[0]; } }
        /// <summary>
        /// Same pattern as datapoints: the first selected wire feeds the property grid, and headers
        /// are translated.
        /// </summary>
        private void GridWires_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e) { var originalHeader = e.Column.HeaderText; e.Column.HeaderText = LanguageConverter.ConvertHeader(originalHeader); }
        private void GridWires_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key mapping as the datapoints grid, routed to the wire handlers.
            if (e.Key == Key.Delete) { Wires_Delete_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add) { Wires_Add_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.Multiply) { Wires_Duplicate_Click(null, new RoutedEventArgs()); e.Handled = true; }
        }
        /* Interface */
        private void GridInterfaces_SelectionChanged(object sender, GridSelectionChangedEventArgs e) { if (GridInterfaces.SelectedItems is { Count: > 0 } && GridInterfaces.SelectedItems is { Count: > 0 }) { PropertyGrid.SelectedObject = GridInterfaces.SelectedItems[0]; } }
        /// <summary>
        /// Same pattern for interfaces: first selected row to the property grid, translated
        /// headers.
        /// </summary>
        private void GridInterfaces_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e) { var originalHeader = e.Column.HeaderText; e.Column.HeaderText = LanguageConverter.ConvertHeader(originalHeader);}
        private void GridInterfaces_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key mapping, routed to the interface handlers.
            if (e.Key == Key.Delete) { Interfaces_Delete_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add) { Interfaces_Add_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.Multiply) { Interfaces_Duplicate_Click(null, new RoutedEventArgs()); e.Handled = true; }
        }
        /* Ports */
        private void GridPorts_SelectionChanged(object sender, GridSelectionChangedEventArgs e) { if (GridPorts.SelectedItems is { Count: > 0 } && GridPorts.SelectedItems is { Count: > 0 }) { PropertyGrid.SelectedObject = GridPorts.SelectedItems[0]; } }
        /// <summary>
        /// Same pattern for ports: first selected row to the property grid, translated headers.
        /// </summary>
        private void GridPorts_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e) { var originalHeader = e.Column.HeaderText; e.Column.HeaderText = LanguageConverter.ConvertHeader(originalHeader); }
        private void GridPorts_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key mapping, routed to the port handlers.
            if (e.Key == Key.Delete) { Ports_Delete_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add) { Ports_Add_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.Multiply) { Ports_Duplicate_Click(null, new RoutedEventArgs()); e.Handled = true; }
        }
        /* Articles */
        private void GridArticles_SelectionChanged(object sender, GridSelectionChangedEventArgs e) { if (GridArticles.SelectedItems is { Count: > 0 } && GridArticles.SelectedItems is { Count: > 0 }) { PropertyGrid.SelectedObject = GridArticles.SelectedItems[0]; } }
        /// <summary>
        /// Same pattern for articles: first selected row to the property grid, translated headers.
        /// </summary>
        private void GridArticles_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e) { var originalHeader = e.Column.HeaderText; e.Column.HeaderText = LanguageConverter.ConvertHeader(originalHeader); }
        private void GridArticles_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key mapping, routed to the article handlers.
            if (e.Key == Key.Delete) { Articles_Delete_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add) { Articles_Add_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.Multiply) { Articles_Duplicate_Click(null, new RoutedEventArgs()); e.Handled = true; }
        }
        /* AdditionalArticles */
        private void GridAdditionalArticles_SelectionChanged(object sender, GridSelectionChangedEventArgs e) { if (GridAdditionalArticles.SelectedItems is { Count: > 0 } && GridAdditionalArticles.SelectedItems is { Count: > 0 }) { PropertyGrid.SelectedObject = GridAdditionalArticles.SelectedItems[0];} }
        /// <summary>
        /// Same pattern for additional articles, which share the RefArticle type with articles but
        /// use their own grid.
        /// </summary>
        private void GridAdditionalArticles_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e) { var originalHeader = e.Column.HeaderText; e.Column.HeaderText = LanguageConverter.ConvertHeader(originalHeader); }
        private void GridAdditionalArticles_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key mapping, routed to the additional-article handlers.
            if (e.Key == Key.Delete) { AdditionalArticles_Delete_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add) { AdditionalArticles_Add_Click(null, new RoutedEventArgs()); e.Handled = true; }
            else if (e.Key == Key.Multiply) { AdditionalArticles_Duplicate_Click(null, new RoutedEventArgs()); e.Handled = true; }
        }
        #endregion

        #region UPDATE
        /// <summary>
        /// Spreads a property-grid edit. The property grid has already written the new value into
        /// its selected object. This handler sets the change marker and copies the value onto the
        /// other selected rows.
        /// </summary>
        private void PropertyGrid_ValueChanged(object sender, ValueChangedEventArgs args)
        {
            Property property = args.Property;
            var parameter = args.NewValue;
            var propertyName = property.Name;
            if (property.Name != null)
            {
                // Edits to properties named Selected, Size or Data return here, so they neither
                // set the change marker nor reach the other selected rows. A property with a null
                // name is ignored entirely.
                if (propertyName == "Selected" || propertyName == "Size" || propertyName == "Data")
                {
                    return;
                }
                // Any other named property sets the marker before its value is spread.
                share.Share1 = "ChangesMade";
                UpdateSelectedObjects(propertyName, parameter);
            }
        }
        /// <summary>
        /// Copies one property value onto every selected row except index 0 in each of the six
        /// grids. Index 0 is skipped because the SelectionChanged handlers make it the property
        /// grid's own object. Example: with three wires selected, changing a value sets it on items
        /// 1 and 2 through PropertySetter, and item 0 already has it. A grid with one or no
        /// selected rows is left alone.
        /// </summary>
        private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            // Datapoints
            if (GridDatapoints.SelectedItems is { Count: > 1 })
                for (var i = 1; i < GridDatapoints.SelectedItems.Count; i++)
                {
                    var Datapoint = GridDatapoints.SelectedItems[i] as RefDatapoint;
                    // A row that does not cast to the grid's type, or whose type lacks the
                    // property, is skipped rather than failing.
                    if (Datapoint != null && PropertyChecker.HasProperty(Datapoint.GetType(), propertyName))
                        PropertySetter.SetPropertyDirectly(Datapoint, propertyName, propertyValue);
                }
            // Wires
            if (GridWires.SelectedItems is { Count: > 1 })
                for (var i = 1; i < GridWires.SelectedItems.Count; i++)
                {
                    var Wire = GridWires.SelectedItems[i] as RefWire;
                    // Same test for wires: cast, then property presence, before setting.
                    if (Wire != null && PropertyChecker.HasProperty(Wire.GetType(), propertyName))
                        PropertySetter.SetPropertyDirectly(Wire, propertyName, propertyValue);
                }
            // Interfaces
            if (GridInterfaces.SelectedItems is { Count: > 1 })
                for (var i = 1; i < GridInterfaces.SelectedItems.Count; i++)
                {
                    var Interface = GridInterfaces.SelectedItems[i] as RefInterface;
                    // Same test for interfaces.
                    if (Interface != null && PropertyChecker.HasProperty(Interface.GetType(), propertyName))
                        PropertySetter.SetPropertyDirectly(Interface, propertyName, propertyValue);
                }
            // Ports
            if (GridPorts.SelectedItems is { Count: > 1 })
                for (var i = 1; i < GridPorts.SelectedItems.Count; i++)
                {
                    var Port = GridPorts.SelectedItems[i] as RefPort;
                    // Same test for ports.
                    if (Port != null && PropertyChecker.HasProperty(Port.GetType(), propertyName))
                        PropertySetter.SetPropertyDirectly(Port, propertyName, propertyValue);
                }
            // Articles
            if (GridArticles.SelectedItems is { Count: > 1 })
                for (var i = 1; i < GridArticles.SelectedItems.Count; i++)
                {
                    var Article = GridArticles.SelectedItems[i] as RefArticle;
                    // Same test for articles.
                    if (Article != null && PropertyChecker.HasProperty(Article.GetType(), propertyName))
                        PropertySetter.SetPropertyDirectly(Article, propertyName, propertyValue);
                }
            // AdditionalArticles
            if (GridAdditionalArticles.SelectedItems is { Count: > 1 })
                for (var i = 1; i < GridAdditionalArticles.SelectedItems.Count; i++)
                {
                    var Article = GridAdditionalArticles.SelectedItems[i] as RefArticle;
                    // Same test for additional articles, which are also RefArticle instances.
                    if (Article != null && PropertyChecker.HasProperty(Article.GetType(), propertyName))
                        PropertySetter.SetPropertyDirectly(Article, propertyName, propertyValue);
                }
        }
        #endregion

        #region DELETE
        /// <summary>
        /// Empties all six collections at once and rebinds each grid. The property grid is then
        /// detached so it does not keep editing a removed item.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            shareDatapoints.Clear();
            // Setting ItemsSource to null and back forces the grid to rebuild its rows from the
            // now empty list.
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            shareWires.Clear();
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            shareInterfaces.Clear();
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            sharePorts.Clear();
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            shareArticles.Clear();
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            shareAdditionalArticles.Clear();
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            PropertyGrid.SelectedObject = null;
            share.Share1 = "ChangesMade";
        }

        #endregion

        #region DATAPOINTS
        /* Buttons */
        private void Datapoints_Add_Click(object sender, RoutedEventArgs e)
        {
            // A new row comes from the parameterless constructor and is appended at the end of the
            // list.
            shareDatapoints.Add(new RefDatapoint());
            // The null-then-collection pair forces a full rebind. Every list change below repeats
            // this pattern.
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
        }
        private void Datapoints_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Rows are removed, the grid rebound and the marker set only when something is
            // selected. The property grid is detached in either case.
            if (GridDatapoints.SelectedItems is { Count: > 0 })
            {
                // The loop walks the selection from its last index down, so if removing a row also
                // drops it from SelectedItems, the indices still to visit stay valid. A row that
                // fails the cast gives null, and Remove(null) removes nothing.
                for (var i = GridDatapoints.SelectedItems.Count - 1; i >= 0; i--)
                {
                    var Datapoint = GridDatapoints.SelectedItems[i] as RefDatapoint;
                    shareDatapoints.Remove(Datapoint);
                }
                GridDatapoints.ItemsSource = null;
                GridDatapoints.ItemsSource = shareDatapoints;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }
        private void Datapoints_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            // The selection is ordered by list position and copied into a list first. Copies are
            // therefore appended in list order regardless of click order, and the loop never
            // iterates the collection it grows. Example: rows at positions 4 and 1, selected in
            // that order, yield a copy of row 1 and then a copy of row 4 at the end.
            var selectedItems = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderBy(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                // Datapoints and wires call Copy with true, while the other four kinds call Copy
                // with no argument.
                shareDatapoints.Add(item.Copy(true));
            }
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
            // Reselects the original rows, not the new copies at the end. An empty selection still
            // sets the marker above.
            SetSelectedDatapoints(selectedItems);
        }
        private void Datapoints_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            // Properties cannot be passed by ref, so the collection references go through locals.
            // The picker window receives the same instances this window edits.
            ObservableCollection<RefDatapoint> datapoints = shareDatapoints;
            ObservableCollection<RefWire> wires = shareWires;
            ObservableCollection<RefInterface> interfaces = shareInterfaces;
            // Only the first flag is true here. The wire and interface pickers set only the second
            // and only the third flag.
            Window resources = new ResourcesFastpickerSelect(!false, false, false, ref datapoints, ref wires, ref interfaces) { };
            resources.ShowDialog();
            // After the modal dialog closes, the grid is rebound and the marker set whether or not
            // anything was picked.
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
        }
        private void Datapoints_MoveUp_Click(object sender, RoutedEventArgs e)
        {

            // Sorted by ascending position so the upper items move first. An item moves only when
            // its upper neighbour is unselected. Example: selected positions 2 and 3 end at 1 and
            // 2 as a block. Selected positions 0 and 1 stay put, because 0 is already at the top
            // and 1 would swap with a selected row.
            var selectedItems = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderBy(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareDatapoints.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(shareDatapoints[index - 1]))
                {
                    SwapDatapoints(index, index - 1);
                }
            }
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
            // Restores the moved rows as the selection after the rebind, so repeated clicks keep
            // moving the same rows.
            SetSelectedDatapoints(selectedItems);
        }
        private void Datapoints_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of move up: sorted by descending position so the lowest item moves first. The
            // row at Count - 1 never moves down, and a selected block at the bottom stays
            // together.
            var selectedItems = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderByDescending(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareDatapoints.IndexOf(item);
                if (index < shareDatapoints.Count - 1 && !selectedItems.Contains(shareDatapoints[index + 1]))
                {
                    SwapDatapoints(index, index + 1);
                }
            }
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
            SetSelectedDatapoints(selectedItems);
        }
        /// <summary>
        /// Exchanges two entries through the indexer. Callers keep both indexes in range through
        /// the bounds checks before each call.
        /// </summary>
        private void SwapDatapoints(int index1, int index2)
        {
            var temp = shareDatapoints[index1];
            shareDatapoints[index1] = shareDatapoints[index2];
            shareDatapoints[index2] = temp;
        }
        /// <summary>
        /// Clears the grid's selection, then adds the given items in the order of the list.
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

        #region WIRES
        /* Buttons */
        private void Wires_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default wire and rebinds the grid.
            shareWires.Add(new RefWire());
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
        }
        private void Wires_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Same reverse-order removal as for datapoints, with the property grid detached
            // afterward.
            if (GridWires.SelectedItems is { Count: > 0 })
            {
                for (int i = GridWires.SelectedItems.Count - 1; i >= 0; i--)
                {
                    var Wire = GridWires.SelectedItems[i] as RefWire;
                    shareWires.Remove(Wire);
                }
                GridWires.ItemsSource = null;
                GridWires.ItemsSource = shareWires;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }
        private void Wires_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            // Ordered by position so the copies keep list order. Wires use Copy(true) like
            // datapoints.
            var selectedItems = GridWires.SelectedItems.Cast<RefWire>().OrderBy(item => shareWires.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                shareWires.Add(item.Copy(true));
            }
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
            SetSelectedWires(selectedItems);
        }
        private void Wires_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<RefDatapoint> datapoints = shareDatapoints;
            ObservableCollection<RefWire> wires = shareWires;
            ObservableCollection<RefInterface> interfaces = shareInterfaces;
            // Only the second flag is true for the wire picker. The grid is rebound and the marker
            // set after the dialog regardless of its outcome.
            Window Fastpicker = new ResourcesFastpickerSelect(!true, !false, false, ref datapoints, ref wires, ref interfaces) { };
            Fastpicker.ShowDialog();
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
        }
        private void Wires_MoveUp_Click(object sender, RoutedEventArgs e)
        {

            // Same block-preserving move up as for datapoints: ascending order, with a selected
            // upper neighbour blocking the swap.
            var selectedItems = GridWires.SelectedItems.Cast<RefWire>().OrderBy(item => shareWires.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareWires.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(shareWires[index - 1]))
                {
                    SwapWires(index, index - 1);
                }
            }
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
            SetSelectedWires(selectedItems);
        }
        private void Wires_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Descending order, so the lowest wire moves first and the last row stays in place.
            var selectedItems = GridWires.SelectedItems.Cast<RefWire>().OrderByDescending(item => shareWires.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareWires.IndexOf(item);
                if (index < shareWires.Count - 1 && !selectedItems.Contains(shareWires[index + 1]))
                {
                    SwapWires(index, index + 1);
                }
            }
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
            SetSelectedWires(selectedItems);
        }
        /// <summary>
        /// Swaps two wires by index. Both indexes come from the range checks in the move handlers.
        /// </summary>
        private void SwapWires(int index1, int index2)
        {
            var temp = shareWires[index1];
            shareWires[index1] = shareWires[index2];
            shareWires[index2] = temp;
        }
        /// <summary>
        /// Reapplies the wire selection after the rebind so follow-up moves act on the same rows.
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

        #region INTERFACES
        /* Buttons */
        private void Interfaces_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default interface and rebinds the grid.
            shareInterfaces.Add(new RefInterface());
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
        }
        private void Interfaces_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes the selected interfaces from the last index down, then detaches the property
            // grid.
            if (GridInterfaces.SelectedItems is { Count: > 0 })
            {
                for (int i = GridInterfaces.SelectedItems.Count - 1; i >= 0; i--)
                {
                    var Interface = GridInterfaces.SelectedItems[i] as RefInterface;
                    shareInterfaces.Remove(Interface);
                }
                GridInterfaces.ItemsSource = null;
                GridInterfaces.ItemsSource = shareInterfaces;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }
        private void Interfaces_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderBy(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                // Interfaces are duplicated with the parameterless Copy, in list order, and the
                // originals stay selected.
                shareInterfaces.Add(item.Copy());
            }
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
            SetSelectedInterfaces(selectedItems);
        }
        private void Interfaces_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<RefDatapoint> datapoints = shareDatapoints;
            ObservableCollection<RefWire> wires = shareWires;
            ObservableCollection<RefInterface> interfaces = shareInterfaces;

            // Only the third flag is true for the interface picker. The interfaces grid is rebound
            // and the marker set after the dialog closes.
            Window resources = new ResourcesFastpickerSelect(false, false, true, ref datapoints, ref wires, ref interfaces);
            resources.ShowDialog();
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
        }
        private void Interfaces_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Ascending order with the neighbour check, so adjacent selected interfaces move up as
            // a block.
            var selectedItems = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderBy(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareInterfaces.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(shareInterfaces[index - 1]))
                {
                    SwapInterfaces(index, index - 1);
                }
            }
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
            SetSelectedInterfaces(selectedItems);
        }
        private void Interfaces_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Descending order with the neighbour check. The row at Count - 1 never moves down.
            var selectedItems = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderByDescending(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareInterfaces.IndexOf(item);
                if (index < shareInterfaces.Count - 1 && !selectedItems.Contains(shareInterfaces[index + 1]))
                {
                    SwapInterfaces(index, index + 1);
                }
            }
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
            SetSelectedInterfaces(selectedItems);
        }
        /// <summary>
        /// Index swap through the indexer, with indexes bounded by the move handlers.
        /// </summary>
        private void SwapInterfaces(int index1, int index2)
        {
            var temp = shareInterfaces[index1];
            shareInterfaces[index1] = shareInterfaces[index2];
            shareInterfaces[index2] = temp;
        }
        /// <summary>
        /// Restores the interface selection after a rebind.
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

        #region PORTS
        /* Buttons */
        private void Ports_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default port and rebinds the grid.
            sharePorts.Add(new RefPort());
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
        }
        private void Ports_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes the selected ports from the last index down, then detaches the property
            // grid.
            if (GridPorts.SelectedItems is { Count: > 0 })
            {
                for (int i = GridPorts.SelectedItems.Count - 1; i >= 0; i--)
                {
                    var Port = GridPorts.SelectedItems[i] as RefPort;
                    sharePorts.Remove(Port);
                }
                GridPorts.ItemsSource = null;
                GridPorts.ItemsSource = sharePorts;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }
        private void Ports_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridPorts.SelectedItems.Cast<RefPort>().OrderBy(item => sharePorts.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                // Ports use the parameterless Copy. The copies follow list order, and the
                // originals are reselected.
                sharePorts.Add(item.Copy());
            }
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
            SetSelectedPorts(selectedItems);
        }
        private void Ports_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Ascending order with the neighbour check: the top row and rows under a selected
            // neighbour do not move.
            var selectedItems = GridPorts.SelectedItems.Cast<RefPort>().OrderBy(item => sharePorts.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = sharePorts.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(sharePorts[index - 1]))
                {
                    SwapPorts(index, index - 1);
                }
            }
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
            SetSelectedPorts(selectedItems);
        }
        private void Ports_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Descending order with the neighbour check: the bottom row and rows above a selected
            // neighbour do not move.
            var selectedItems = GridPorts.SelectedItems.Cast<RefPort>().OrderByDescending(item => sharePorts.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = sharePorts.IndexOf(item);
                if (index < sharePorts.Count - 1 && !selectedItems.Contains(sharePorts[index + 1]))
                {
                    SwapPorts(index, index + 1);
                }
            }
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
            SetSelectedPorts(selectedItems);
        }
        /// <summary>
        /// Index swap for ports, bounded by the move handlers.
        /// </summary>
        private void SwapPorts(int index1, int index2)
        {
            var temp = sharePorts[index1];
            sharePorts[index1] = sharePorts[index2];
            sharePorts[index2] = temp;
        }
        /// <summary>
        /// Restores the port selection after a rebind.
        /// </summary>
        private void SetSelectedPorts(List<RefPort> selectedItems)
        {
            GridPorts.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridPorts.SelectedItems.Add(item);
            }
        }
        #endregion

        #region ARTICLES
        /* Buttons */
        private void Articles_Add_Click(object sender, RoutedEventArgs e)
        {
            // Appends a default article and rebinds the grid.
            shareArticles.Add(new RefArticle());
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            share.Share1 = "ChangesMade";
        }
        private void Articles_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes the selected articles from the last index down, then detaches the property
            // grid.
            if (GridArticles.SelectedItems is { Count: > 0 })
            {
                for (int i = GridArticles.SelectedItems.Count - 1; i >= 0; i--)
                {
                    var Article = GridArticles.SelectedItems[i] as RefArticle;
                    shareArticles.Remove(Article);
                }
                GridArticles.ItemsSource = null;
                GridArticles.ItemsSource = shareArticles;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }
        private void Articles_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareArticles.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                // Articles use the parameterless Copy. The copies follow list order, and the
                // originals are reselected.
                shareArticles.Add(item.Copy());
            }
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            share.Share1 = "ChangesMade";
            SetSelectedArticles(selectedItems);
        }
        private void Articles_MoveUp_Click(object sender, RoutedEventArgs e)
        {

            // Ascending order with the neighbour check, so a selected block moves up one place
            // together.
            var selectedItems = GridArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareArticles.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareArticles.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(shareArticles[index - 1]))
                {
                    SwapArticles(index, index - 1);
                }
            }
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            share.Share1 = "ChangesMade";
            SetSelectedArticles(selectedItems);
        }
        private void Articles_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Descending order with the neighbour check, so a selected block moves down one place
            // together.
            var selectedItems = GridArticles.SelectedItems.Cast<RefArticle>().OrderByDescending(item => shareArticles.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareArticles.IndexOf(item);
                if (index < shareArticles.Count - 1 && !selectedItems.Contains(shareArticles[index + 1]))
                {
                    SwapArticles(index, index + 1);
                }
            }
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            share.Share1 = "ChangesMade";
            SetSelectedArticles(selectedItems);
        }
        /// <summary>
        /// Index swap for articles, bounded by the move handlers.
        /// </summary>
        private void SwapArticles(int index1, int index2)
        {
            var temp = shareArticles[index1];
            shareArticles[index1] = shareArticles[index2];
            shareArticles[index2] = temp;
        }
        /// <summary>
        /// Restores the article selection after a rebind.
        /// </summary>
        private void SetSelectedArticles(List<RefArticle> selectedItems)
        {
            GridArticles.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridArticles.SelectedItems.Add(item);
            }
        }
        #endregion

        #region ADDITIONALARTICLES
        /* Buttons */
        private void AdditionalArticles_Add_Click(object sender, RoutedEventArgs e)
        {
            // Additional articles use the RefArticle type but their own collection, so adding here
            // leaves the articles list untouched.
            shareAdditionalArticles.Add(new RefArticle());
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
        }
        private void AdditionalArticles_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes the selected additional articles from the last index down, then detaches the
            // property grid.
            if (GridAdditionalArticles.SelectedItems is { Count: > 0 })
            {
                for (int i = GridAdditionalArticles.SelectedItems.Count - 1; i >= 0; i--)
                {
                    var AdditionalArticle = GridAdditionalArticles.SelectedItems[i] as RefArticle;
                    shareAdditionalArticles.Remove(AdditionalArticle);
                }
                GridAdditionalArticles.ItemsSource = null;
                GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }
        private void AdditionalArticles_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            // Duplicates in list order with the parameterless Copy, then reselects the originals.
            var selectedItems = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                shareAdditionalArticles.Add(item.Copy());
            }
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
            SetSelectedAdditionalArticles(selectedItems);
        }
        private void AdditionalArticles_MoveUp_Click(object sender, RoutedEventArgs e)
        {

            // Ascending order with the neighbour check: position 0 and rows under a selected
            // neighbour stay in place.
            var selectedItems = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareAdditionalArticles.IndexOf(item);
                if (index > 0 && !selectedItems.Contains(shareAdditionalArticles[index - 1]))
                {
                    SwapAdditionalArticles(index, index - 1);
                }
            }
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
            SetSelectedAdditionalArticles(selectedItems);
        }
        private void AdditionalArticles_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Descending order with the neighbour check: the last row and rows above a selected
            // neighbour stay in place.
            var selectedItems = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderByDescending(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (var item in selectedItems)
            {
                var index = shareAdditionalArticles.IndexOf(item);
                if (index < shareAdditionalArticles.Count - 1 && !selectedItems.Contains(shareAdditionalArticles[index + 1]))
                {
                    SwapAdditionalArticles(index, index + 1);
                }
            }
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
            SetSelectedAdditionalArticles(selectedItems);
        }
        /// <summary>
        /// Index swap for additional articles, bounded by the move handlers.
        /// </summary>
        private void SwapAdditionalArticles(int index1, int index2)
        {
            var temp = shareAdditionalArticles[index1];
            shareAdditionalArticles[index1] = shareAdditionalArticles[index2];
            shareAdditionalArticles[index2] = temp;
        }
        /// <summary>
        /// Restores the additional-article selection after a rebind, in list order.
        /// </summary>
        private void SetSelectedAdditionalArticles(List<RefArticle> selectedItems)
        {
            GridAdditionalArticles.SelectedItems.Clear();
            foreach (var item in selectedItems)
            {
                GridAdditionalArticles.SelectedItems.Add(item);
            }
        }
        #endregion
    }
}
