/*
 * Edits one RefArticle in a Syncfusion window. ArticleGrid shows the article's own properties, and
 * six grids list its datapoints, wires, interfaces, ports, additional articles and overrides,
 * taken from the article's collections when the window is built. Selecting rows in any list puts
 * the first selected row into the shared PropertyGrid, and a value edited there is copied by
 * reflection to the other selected rows of every list. Add, delete, duplicate and move handlers
 * change the collections in place, then rebind the grid and, where needed, restore the selection.
 * Edits mark the window as changed by writing "ChangesMade" into share.Share1 on the ShareWindow
 * the caller passes in.
 */
using BELDANOR.Helper;
using BELDANOR.Converters;
using BELDANOR.Windows;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using BELDANOR.References;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for ArticleDatabaseEdit.xaml
    /// </summary>
    public partial class ArticleDatabaseEdit : ChromelessWindow, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Replaced in the constructor by the caller's ShareWindow. Handlers write Share1 on it to
        /// report that something was changed.
        /// </summary>
        public ShareWindow share = new ShareWindow();

        /// <summary>
        /// The article being edited. ArticleGrid shows it directly, so property edits there are
        /// applied to this object.
        /// </summary>
        public RefArticle shareArticle { get; set; }

        /// <summary>
        /// Each of these six holds the collection returned by the matching Article… property at
        /// construction. The grids bind to them, and every add, remove and swap below acts on these
        /// collection objects rather than on new lists.
        /// </summary>
        public ObservableCollection<RefDatapoint> shareDatapoints { get; set; }
        public ObservableCollection<RefWire> shareWires { get; set; }
        public ObservableCollection<RefInterface> shareInterfaces { get; set; }
        public ObservableCollection<RefPort> sharePorts { get; set; }
        public ObservableCollection<RefArticle> shareAdditionalArticles { get; set; }
        public ObservableCollection<RefOverride> shareOverrides { get; set; }

        /// <summary>
        /// Both ref arguments are only read and stored; the caller's variables are never
        /// reassigned. The collections are captured before InitializeComponent, so they already
        /// hold values when the XAML is built. DataContext is set last, so anything bound to the
        /// window gets its source only after every field is filled.
        /// </summary>
        public ArticleDatabaseEdit(ref ShareWindow _Share, ref RefArticle _ShareArticle)
        {
            share = _Share;
            shareArticle = _ShareArticle;
            shareDatapoints = _ShareArticle.ArticleDatapoints;
            shareWires = _ShareArticle.ArticleWires;
            shareInterfaces = _ShareArticle.ArticleInterfaces;
            sharePorts = _ShareArticle.ArticlePorts;
            shareAdditionalArticles = _ShareArticle.ArticleAdditionalArticles;
            shareOverrides = _ShareArticle.ArticleOverrides;
            InitializeComponent();
            // ArticleGrid is given the article in code, not through a binding.
            ArticleGrid.SelectedObject = shareArticle;
            // Clears any application-wide cursor override so this window shows the normal cursor.
            Mouse.OverrideCursor = null;

            DataContext = this;
        }

        /// <summary>
        /// Runs before the window closes, including a close started by Escape. Dropping every
        /// grid's selected item and the PropertyGrid object leaves no editor attached to a row when
        /// the window goes away.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            GridPorts.SelectedItem = null;
            GridAdditionalArticles.SelectedItem = null;
            GridOverrides.SelectedItem = null;
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Escape closes the window from anywhere in it, and other keys pass through untouched.
        /// Close still raises Window_Closing.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name. With no subscribers, the null-conditional
        /// call does nothing.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #region Gridproperties
        /// <summary>
        /// Called for each row ArticleGrid generates. The category and display name are run through
        /// LanguageConverter. For names that contain one of three key texts, the selected object's
        /// matching type property is read by reflection and passed along, so the label can depend
        /// on that type.
        /// </summary>
        private void ArticleGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            // type stays empty when no object is selected or no key matches. It becomes null when
            // the mapped property is missing or its value is null, because the ?. chain stops
            // there.
            string type = "";
            var control = sender as Syncfusion.Windows.PropertyGrid.PropertyGrid;
            var obj = control?.SelectedObject;
            if (obj != null)
            {
                // Maps a text found in a display name to the property whose value picks the label.
                // Contains is case-sensitive, so the third key matches only with a capital FX.
                // Example: the display name "DatapointFx2" matches the second entry, so
                // DatapointType's value, turned into a string, becomes type.
                var propertyMappings = new Dictionary<string, string>
                {
                    { "ComponentFx", "ComponentType" },
                    { "DatapointFx", "DatapointType" },
                    { "ArticleFX", "ArticleGroup" }
                };
                foreach (var m in propertyMappings)
                    if (e.DisplayName.Contains(m.Key))
                    {
                        type = obj.GetType().GetProperty(m.Value)?.GetValue(obj)?.ToString();
                        // Only the first matching key in enumeration order is used.
                        break;
                    }
            }

            // Both conversions run for every row, whether or not a type was found.
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, type);

        }

        /// <summary>
        /// Any value edit on the article itself marks changes. Unlike PropertyGrid_ValueChanged, no
        /// property name is skipped and nothing is copied to other objects.
        /// </summary>
        private void ArticleGrid_ValueChanged(object sender, Syncfusion.Windows.PropertyGrid.ValueChangedEventArgs args)
        {
            var property = args.Property;
            var newValue = args.NewValue;
            var propertyName = property.Name;

            if (property.Name != null)
            {
                share.Share1 = "ChangesMade";
            }
        }

        /// <summary>
        /// Tab and Shift+Tab move focus through the property rows via PropertyFocus, and the extra
        /// true argument is passed only while Shift is held. Setting Handled in the preview stage
        /// keeps the Tab key from reaching the grid's own handling.
        /// </summary>
        private void ArticleGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(ArticleGrid, true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(ArticleGrid);
            }
        }

        /// <summary>
        /// Same labeling as ArticleGrid, but PropertyGrid's object is the first selected row of
        /// whichever list was last selected, so type comes from that row.
        /// </summary>
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            string type = "";
            var control = sender as Syncfusion.Windows.PropertyGrid.PropertyGrid;
            var obj = control?.SelectedObject;
            if (obj != null)
            {
                var propertyMappings = new Dictionary<string, string>
                {
                    { "ComponentFx", "ComponentType" },
                    { "DatapointFx", "DatapointType" },
                    { "ArticleFX", "ArticleGroup" }
                };
                foreach (var m in propertyMappings)
                    if (e.DisplayName.Contains(m.Key))
                    {
                        type = obj.GetType().GetProperty(m.Value)?.GetValue(obj)?.ToString();
                        break;
                    }
            }

            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, type);
        }

        /// <summary>
        /// PropertyGrid changes only the row it holds, and the value is then spread to the rest of
        /// the selection.
        /// </summary>
        private void PropertyGrid_ValueChanged(object sender, Syncfusion.Windows.PropertyGrid.ValueChangedEventArgs args)
        {
            var property = args.Property;
            var newValue = args.NewValue;
            var propertyName = property.Name;

            if (property.Name != null)
            {
                // Edits to Selected, Size or Data return here. They neither mark changes nor reach
                // other rows.
                switch (propertyName)
                {
                    case "Selected":
                    case "Size":
                    case "Data":
                        return;
                }

                // The flag is set before copying, so the change is recorded even when no other
                // rows are selected and the copy loop does nothing.
                share.Share1 = "ChangesMade";

                UpdateSelectedObjects(propertyName, newValue);
            }
        }

        /// <summary>
        /// Same Tab handling as ArticleGrid, applied to PropertyGrid.
        /// </summary>
        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid);
            }
        }

        /// <summary>
        /// Copies one edited value to every selected row except the first in each of the six grids.
        /// Position 0 is skipped because the SelectionChanged handlers put SelectedItems[0] into
        /// PropertyGrid, which has already set it. A grid with zero or one selected row is left
        /// alone. Example: three datapoints are selected and a property is set to 5, so the items
        /// at selection positions 1 and 2 get 5 through PropertySetter.
        /// </summary>
        private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            // All six grids are walked regardless of which tab is showing. Any grid that still has
            // more than one selected row receives the value.
            var selectedDatapoints = GridDatapoints.SelectedItems;
            if (selectedDatapoints != null && selectedDatapoints.Count > 1)
            {
                for (int i = 1; i < selectedDatapoints.Count; i++)
                {
                    var selectedObject = selectedDatapoints[i] as RefDatapoint;
                    // Rows whose type has no property of that name are skipped.
                    if (PropertyChecker.HasProperty(selectedObject.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(selectedObject, propertyName, propertyValue);
                    }
                }
            }
            var selectedWires = GridWires.SelectedItems;
            if (selectedWires != null && selectedWires.Count > 1)
            {
                for (int i = 1; i < selectedWires.Count; i++)
                {
                    var selectedObject = selectedWires[i] as RefWire;
                    if (PropertyChecker.HasProperty(selectedObject.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(selectedObject, propertyName, propertyValue);
                    }
                }
            }
            var selectedInterfaces = GridInterfaces.SelectedItems;
            if (selectedInterfaces != null && selectedInterfaces.Count > 1)
            {
                for (int i = 1; i < selectedInterfaces.Count; i++)
                {
                    var selectedObject = selectedInterfaces[i] as RefInterface;
                    if (PropertyChecker.HasProperty(selectedObject.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(selectedObject, propertyName, propertyValue);
                    }
                }
            }
            var selectedPorts = GridPorts.SelectedItems;
            if (selectedPorts != null && selectedPorts.Count > 1)
            {
                for (int i = 1; i < selectedPorts.Count; i++)
                {
                    var selectedObject = selectedPorts[i] as RefPort;
                    if (PropertyChecker.HasProperty(selectedObject.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(selectedObject, propertyName, propertyValue);
                    }
                }
            }
            // Additional articles are RefArticle objects, the same type as the edited article, so
            // they share its property names.
            var selectedAdditionalArticles = GridAdditionalArticles.SelectedItems;
            if (selectedAdditionalArticles != null && selectedAdditionalArticles.Count > 1)
            {
                for (int i = 1; i < selectedAdditionalArticles.Count; i++)
                {
                    var selectedObject = selectedAdditionalArticles[i] as RefArticle;
                    if (PropertyChecker.HasProperty(selectedObject.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(selectedObject, propertyName, propertyValue);
                    }
                }
            }
            var selectedOverrides = GridOverrides.SelectedItems;
            if (selectedOverrides != null && selectedOverrides.Count > 1)
            {
                for (int i = 1; i < selectedOverrides.Count; i++)
                {
                    var selectedObject = selectedOverrides[i] as RefOverride;
                    if (PropertyChecker.HasProperty(selectedObject.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(selectedObject, propertyName, propertyValue);
                    }
                }
            }
        }
        #endregion

        #region Gridssharereferences

        /// <summary>
        /// Switching tabs empties PropertyGrid and the selected item of every grid, so the editor
        /// does not keep showing a row from a tab that is no longer visible.
        /// </summary>
        private void Tab_SelectedItemChangedEvent(object sender, SelectedItemChangedEventArgs e)
        {
            PropertyGrid.SelectedObject = null;
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            GridPorts.SelectedItem = null;
            GridAdditionalArticles.SelectedItem = null;
            GridOverrides.SelectedItem = null;
        }
        /// <summary>
        /// PropertyGrid follows the first entry of SelectedItems. An empty selection leaves it on
        /// whatever it showed before. The other five grids repeat this rule.
        /// </summary>
        private void GridDatapoints_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        /// <summary>
        /// Column headers are translated as columns are generated, and each grid below does the
        /// same.
        /// </summary>
        private void GridDatapoints_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Delete removes the selected rows, the main or keypad plus adds a new row, and keypad
        /// multiply duplicates the selection. The click handlers are called directly with a null
        /// sender, which they do not read. Handled stops the grid from also acting on these keys.
        /// </summary>
        private void GridDatapoints_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Delete)
            {
                Datapoints_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Datapoints_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                Datapoints_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same first-row rule as the datapoint grid.
        /// </summary>
        private void GridWires_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void GridWires_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Same shortcuts as the datapoint grid, routed to the wire handlers.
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

        private void GridInterfaces_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void GridInterfaces_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Same shortcuts, routed to the interface handlers.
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

        private void GridPorts_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = GridPorts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void GridPorts_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Same shortcuts, routed to the port handlers.
        /// </summary>
        private void GridPorts_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Delete)
            {
                Ports_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Ports_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                Ports_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        private void GridAdditionalArticles_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = GridAdditionalArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void GridAdditionalArticles_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Same shortcuts, routed to the additional-article handlers.
        /// </summary>
        private void GridAdditionalArticles_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Delete)
            {
                AdditionalArticles_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                AdditionalArticles_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                AdditionalArticles_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        private void GridOverrides_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            var selectedItems = GridOverrides.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void GridOverrides_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            var headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Same shortcuts, routed to the override handlers.
        /// </summary>
        private void GridOverrides_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Delete)
            {
                Overrides_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Overrides_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                Overrides_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }


        /// <summary>
        /// Empties all six lists at once, rebinds each grid and clears PropertyGrid. The article
        /// keeps its collection objects, and only their contents are removed. The change flag is
        /// set even when the lists were already empty.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            shareDatapoints.Clear();
            // Setting ItemsSource to null and back makes the grid drop and rebuild its rows from
            // the collection. Every change in this class refreshes its grid this way.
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
            shareAdditionalArticles.Clear();
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            shareOverrides.Clear();
            GridOverrides.ItemsSource = null;
            GridOverrides.ItemsSource = shareOverrides;
            PropertyGrid.SelectedObject = null;
            share.Share1 = "ChangesMade";
        }

        #endregion

        #region Datapoints

        /// <summary>
        /// Appends a RefDatapoint built with its default constructor at the end of the list.
        /// </summary>
        private void Datapoints_Add_Click(object sender, RoutedEventArgs e)
        {
            shareDatapoints.Add(new RefDatapoint());
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Removes every selected datapoint from the collection. The loop runs from the last
        /// selected entry down to the first, so if removal also drops entries from SelectedItems,
        /// the indices still to be read stay valid. Changes are flagged only when something was
        /// selected. PropertyGrid is emptied either way, since the object it showed may be gone.
        /// </summary>
        private void Datapoints_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var p = selectedItems[i] as RefDatapoint;
                    shareDatapoints.Remove(p);
                }
                GridDatapoints.ItemsSource = null;
                GridDatapoints.ItemsSource = shareDatapoints;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }


        /// <summary>
        /// Copies are appended at the end in the rows' current order, not in selection order,
        /// because the list is first sorted by index. Example: rows 4 and 1 are selected in a list
        /// of 6, so copies of row 1 and then row 4 land at indices 6 and 7. The originals, not the
        /// copies, are selected again afterward.
        /// </summary>
        private void Datapoints_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            // Sorting uses IndexOf on the live collection, so it runs before any copy is added.
            var list = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderBy(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (var selectedItem in list)
            {
                // Datapoints and wires are copied with Copy(true), while the other lists call
                // Copy() with no argument.
                shareDatapoints.Add(selectedItem.Copy(true));
            }

            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;

            share.Share1 = "ChangesMade";

            // The grid is rebound before the selection is restored, so the selection is applied to
            // the rebuilt rows.
            SetSelectedDatapoints(list);
        }

        /// <summary>
        /// Opens ResourcesFastpickerSelect modally with only the datapoint flag set and hands it
        /// the three collections through ref locals. Whatever the dialog does to the contents of
        /// those collection objects shows in the grid after it closes. If the dialog assigns a new
        /// collection to a ref argument, only the local changes and the field keeps the old one.
        /// The change flag is set whether or not anything was picked.
        /// </summary>
        private void Datapoints_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            var tmpDatapoints = shareDatapoints;
            var tmpWires = shareWires;
            var tmpInterfaces = shareInterfaces;
            ResourcesFastpickerSelect fastpicker = new ResourcesFastpickerSelect(true, false, false, ref tmpDatapoints, ref tmpWires, ref tmpInterfaces);
            fastpicker.ShowDialog();
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;

            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Moves each selected row up one place and keeps a block of adjacent selected rows
        /// together. Rows are visited top-down, and a row swaps only if it is not first and the row
        /// above is not itself selected. Example: in [A,B,C,D] with B and C selected, B swaps with
        /// A to give [B,A,C,D], then C swaps with A to give [B,C,A,D]. With A and B selected
        /// nothing moves, since A is at the top and B sits under a selected row.
        /// </summary>
        private void Datapoints_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            var list = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderBy(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (RefDatapoint selectedItem in list)
            {
                var index = shareDatapoints.IndexOf(selectedItem);
                if (index > 0 && !list.Contains(shareDatapoints[index - 1]))
                {
                    SwapDatapoints(index, index - 1);
                }
            }

            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;

            share.Share1 = "ChangesMade";

            SetSelectedDatapoints(list);
        }

        /// <summary>
        /// Mirror of the move up, with rows visited bottom-up by descending index. A selected last
        /// row stays put, and so does any selected row directly above it. Example: in [A,B,C,D]
        /// with B and C selected, C swaps with D to give [A,B,D,C], then B swaps with D to give
        /// [A,D,B,C].
        /// </summary>
        private void Datapoints_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            var list = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderByDescending(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (RefDatapoint selectedItem in list)
            {
                var index = shareDatapoints.IndexOf(selectedItem);
                if (index < shareDatapoints.Count - 1 && !list.Contains(shareDatapoints[index + 1]))
                {
                    SwapDatapoints(index, index + 1);
                }
            }

            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;

            share.Share1 = "ChangesMade";

            SetSelectedDatapoints(list);
        }

        /// <summary>
        /// Swaps two entries through the indexer, which makes the ObservableCollection raise a
        /// Replace change for each position. Callers pass only neighbouring indices that they have
        /// range-checked first.
        /// </summary>
        private void SwapDatapoints(int index1, int index2)
        {
            var temp = shareDatapoints[index1];
            shareDatapoints[index1] = shareDatapoints[index2];
            shareDatapoints[index2] = temp;
        }

        /// <summary>
        /// Replaces the grid's selection with the given items, so the rows that were moved or
        /// copied from stay selected after the rebind.
        /// </summary>
        private void SetSelectedDatapoints(List<RefDatapoint> selectedItems)
        {
            GridDatapoints.SelectedItems.Clear();
            foreach (RefDatapoint selectedItem in selectedItems)
            {
                GridDatapoints.SelectedItems.Add(selectedItem);
            }
        }

        #endregion

        #region Wires

        /// <summary>
        /// Appends a default RefWire at the end, following the same pattern as the datapoints.
        /// </summary>
        private void Wires_Add_Click(object sender, RoutedEventArgs e)
        {
            shareWires.Add(new RefWire());
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Same reverse-order removal as for datapoints. PropertyGrid is cleared even when nothing
        /// was selected.
        /// </summary>
        private void Wires_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var p = selectedItems[i] as RefWire;
                    shareWires.Remove(p);
                }
                GridWires.ItemsSource = null;
                GridWires.ItemsSource = shareWires;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }


        /// <summary>
        /// Wires are copied with Copy(true) and appended in index order, and the originals are then
        /// selected again.
        /// </summary>
        private void Wires_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            var list = GridWires.SelectedItems.Cast<RefWire>().OrderBy(item => shareWires.IndexOf(item)).ToList();
            foreach (var selectedItem in list)
            {
                shareWires.Add(selectedItem.Copy(true));
            }

            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";

            SetSelectedWires(list);
        }

        /// <summary>
        /// Same picker dialog, opened with only the wire flag set. Ports, additional articles and
        /// overrides have no picker.
        /// </summary>
        private void Wires_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            var tmpDatapoints = shareDatapoints;
            var tmpWires = shareWires;
            var tmpInterfaces = shareInterfaces;
            ResourcesFastpickerSelect fastpicker = new ResourcesFastpickerSelect(false, true, false, ref tmpDatapoints, ref tmpWires, ref tmpInterfaces);
            fastpicker.ShowDialog();
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Same top-down block move as for datapoints, applied to wires.
        /// </summary>
        private void Wires_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            var list = GridWires.SelectedItems.Cast<RefWire>().OrderBy(item => shareWires.IndexOf(item)).ToList();
            foreach (RefWire selectedItem in list)
            {
                var index = shareWires.IndexOf(selectedItem);
                if (index > 0 && !list.Contains(shareWires[index - 1]))
                {
                    SwapWires(index, index - 1);
                }
            }

            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;

            share.Share1 = "ChangesMade";

            SetSelectedWires(list);
        }

        /// <summary>
        /// Bottom-up counterpart, so a selected last wire never moves.
        /// </summary>
        private void Wires_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            var list = GridWires.SelectedItems.Cast<RefWire>().OrderByDescending(item => shareWires.IndexOf(item)).ToList();
            foreach (RefWire selectedItem in list)
            {
                var index = shareWires.IndexOf(selectedItem);
                if (index < shareWires.Count - 1 && !list.Contains(shareWires[index + 1]))
                {
                    SwapWires(index, index + 1);
                }
            }

            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;

            share.Share1 = "ChangesMade";

            SetSelectedWires(list);

        }

        /// <summary>
        /// Exchanges two neighbouring wires in place.
        /// </summary>
        private void SwapWires(int index1, int index2)
        {
            var temp = shareWires[index1];
            shareWires[index1] = shareWires[index2];
            shareWires[index2] = temp;
        }

        /// <summary>
        /// Restores the wire selection after a rebind.
        /// </summary>
        private void SetSelectedWires(List<RefWire> selectedItems)
        {
            GridWires.SelectedItems.Clear();
            foreach (RefWire selectedItem in selectedItems)
            {
                GridWires.SelectedItems.Add(selectedItem);
            }
        }

        #endregion

        #region Interfaces

        /// <summary>
        /// Appends a default RefInterface at the end.
        /// </summary>
        private void Interfaces_Add_Click(object sender, RoutedEventArgs e)
        {
            shareInterfaces.Add(new RefInterface());
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Reverse-order removal of the selected interfaces, then PropertyGrid is cleared.
        /// </summary>
        private void Interfaces_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var p = selectedItems[i] as RefInterface;
                    shareInterfaces.Remove(p);
                }
                GridInterfaces.ItemsSource = null;
                GridInterfaces.ItemsSource = shareInterfaces;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }


        /// <summary>
        /// Interfaces are copied with Copy() and no argument, unlike datapoints and wires.
        /// </summary>
        private void Interfaces_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            var list = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderBy(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (var selectedItem in list)
            {
                shareInterfaces.Add(selectedItem.Copy());
            }

            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";

            SetSelectedInterfaces(list);
        }

        /// <summary>
        /// Only the interface flag is set, and only the interface grid is rebound afterward.
        /// </summary>
        private void Interfaces_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            var tmpDatapoints = shareDatapoints;
            var tmpWires = shareWires;
            var tmpInterfaces = shareInterfaces;
            ResourcesFastpickerSelect fastpicker = new ResourcesFastpickerSelect(false, false, true, ref tmpDatapoints, ref tmpWires, ref tmpInterfaces);
            fastpicker.ShowDialog();
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Same top-down block move, applied to interfaces.
        /// </summary>
        private void Interfaces_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            var list = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderBy(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (RefInterface selectedItem in list)
            {
                var index = shareInterfaces.IndexOf(selectedItem);
                if (index > 0 && !list.Contains(shareInterfaces[index - 1]))
                {
                    SwapInterfaces(index, index - 1);
                }
            }

            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;

            share.Share1 = "ChangesMade";

            SetSelectedInterfaces(list);
        }

        /// <summary>
        /// Bottom-up counterpart for interfaces.
        /// </summary>
        private void Interfaces_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            var list = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderByDescending(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (RefInterface selectedItem in list)
            {
                var index = shareInterfaces.IndexOf(selectedItem);
                if (index < shareInterfaces.Count - 1 && !list.Contains(shareInterfaces[index + 1]))
                {
                    SwapInterfaces(index, index + 1);
                }
            }

            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;

            share.Share1 = "ChangesMade";

            SetSelectedInterfaces(list);

        }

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
            foreach (RefInterface selectedItem in selectedItems)
            {
                GridInterfaces.SelectedItems.Add(selectedItem);
            }
        }

        #endregion

        #region Ports

        /// <summary>
        /// Ports have add, delete, duplicate and move handlers, but no picker dialog. A default
        /// RefPort is appended.
        /// </summary>
        private void Ports_Add_Click(object sender, RoutedEventArgs e)
        {
            sharePorts.Add(new RefPort());
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Reverse-order removal of the selected ports, then PropertyGrid is cleared.
        /// </summary>
        private void Ports_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridPorts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var p = selectedItems[i] as RefPort;
                    sharePorts.Remove(p);
                }
                GridPorts.ItemsSource = null;
                GridPorts.ItemsSource = sharePorts;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }


        /// <summary>
        /// Each port copy comes from Copy() and goes after the last port.
        /// </summary>
        private void Ports_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            var list = GridPorts.SelectedItems.Cast<RefPort>().OrderBy(item => sharePorts.IndexOf(item)).ToList();
            foreach (var selectedItem in list)
            {
                sharePorts.Add(selectedItem.Copy());
            }

            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";

            SetSelectedPorts(list);
        }

        /// <summary>
        /// Same top-down block move, applied to ports.
        /// </summary>
        private void Ports_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            var list = GridPorts.SelectedItems.Cast<RefPort>().OrderBy(item => sharePorts.IndexOf(item)).ToList();
            foreach (RefPort selectedItem in list)
            {
                var index = sharePorts.IndexOf(selectedItem);
                if (index > 0 && !list.Contains(sharePorts[index - 1]))
                {
                    SwapPorts(index, index - 1);
                }
            }

            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;

            share.Share1 = "ChangesMade";

            SetSelectedPorts(list);
        }

        /// <summary>
        /// Bottom-up counterpart for ports.
        /// </summary>
        private void Ports_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            var list = GridPorts.SelectedItems.Cast<RefPort>().OrderByDescending(item => sharePorts.IndexOf(item)).ToList();
            foreach (RefPort selectedItem in list)
            {
                var index = sharePorts.IndexOf(selectedItem);
                if (index < sharePorts.Count - 1 && !list.Contains(sharePorts[index + 1]))
                {
                    SwapPorts(index, index + 1);
                }
            }

            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;

            share.Share1 = "ChangesMade";

            SetSelectedPorts(list);

        }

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
            foreach (RefPort selectedItem in selectedItems)
            {
                GridPorts.SelectedItems.Add(selectedItem);
            }
        }

        #endregion

        #region AdditionalArticles

        /// <summary>
        /// Adds a new default RefArticle, a separate object from the article being edited.
        /// </summary>
        private void AdditionalArticles_Add_Click(object sender, RoutedEventArgs e)
        {
            shareAdditionalArticles.Add(new RefArticle());
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Reverse-order removal of the selected additional articles, then PropertyGrid is cleared.
        /// </summary>
        private void AdditionalArticles_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridAdditionalArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var p = selectedItems[i] as RefArticle;
                    shareAdditionalArticles.Remove(p);
                }
                GridAdditionalArticles.ItemsSource = null;
                GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }


        /// <summary>
        /// Each duplicate comes from RefArticle.Copy() with no argument and is appended in index
        /// order.
        /// </summary>
        private void AdditionalArticles_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            var list = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (var selectedItem in list)
            {
                shareAdditionalArticles.Add(selectedItem.Copy());
            }

            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";

            SetSelectedAdditionalArticles(list);
        }

        /// <summary>
        /// Same top-down block move, applied to additional articles.
        /// </summary>
        private void AdditionalArticles_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            var list = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (RefArticle selectedItem in list)
            {
                var index = shareAdditionalArticles.IndexOf(selectedItem);
                if (index > 0 && !list.Contains(shareAdditionalArticles[index - 1]))
                {
                    SwapAdditionalArticles(index, index - 1);
                }
            }

            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;

            share.Share1 = "ChangesMade";

            SetSelectedAdditionalArticles(list);
        }

        /// <summary>
        /// Bottom-up counterpart for additional articles.
        /// </summary>
        private void AdditionalArticles_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            var list = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderByDescending(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (RefArticle selectedItem in list)
            {
                var index = shareAdditionalArticles.IndexOf(selectedItem);
                if (index < shareAdditionalArticles.Count - 1 && !list.Contains(shareAdditionalArticles[index + 1]))
                {
                    SwapAdditionalArticles(index, index + 1);
                }
            }

            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;

            share.Share1 = "ChangesMade";

            SetSelectedAdditionalArticles(list);

        }

        private void SwapAdditionalArticles(int index1, int index2)
        {
            var temp = shareAdditionalArticles[index1];
            shareAdditionalArticles[index1] = shareAdditionalArticles[index2];
            shareAdditionalArticles[index2] = temp;
        }

        /// <summary>
        /// Restores the additional-article selection after a rebind.
        /// </summary>
        private void SetSelectedAdditionalArticles(List<RefArticle> selectedItems)
        {
            GridAdditionalArticles.SelectedItems.Clear();
            foreach (RefArticle selectedItem in selectedItems)
            {
                GridAdditionalArticles.SelectedItems.Add(selectedItem);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Appends a default RefOverride at the end.
        /// </summary>
        private void Overrides_Add_Click(object sender, RoutedEventArgs e)
        {
            shareOverrides.Add(new RefOverride());
            GridOverrides.ItemsSource = null;
            GridOverrides.ItemsSource = shareOverrides;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Reverse-order removal of the selected overrides, then PropertyGrid is cleared.
        /// </summary>
        private void Overrides_Delete_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = GridOverrides.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var p = selectedItems[i] as RefOverride;
                    shareOverrides.Remove(p);
                }
                GridOverrides.ItemsSource = null;
                GridOverrides.ItemsSource = shareOverrides;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }


        /// <summary>
        /// Overrides are copied with Copy() and appended in index order, and the originals stay
        /// selected.
        /// </summary>
        private void Overrides_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            var list = GridOverrides.SelectedItems.Cast<RefOverride>().OrderBy(item => shareOverrides.IndexOf(item)).ToList();
            foreach (var selectedItem in list)
            {
                shareOverrides.Add(selectedItem.Copy());
            }

            GridOverrides.ItemsSource = null;
            GridOverrides.ItemsSource = shareOverrides;
            share.Share1 = "ChangesMade";

            SetSelectedOverrides(list);
        }

        /// <summary>
        /// Same top-down block move, applied to overrides.
        /// </summary>
        private void Overrides_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            var list = GridOverrides.SelectedItems.Cast<RefOverride>().OrderBy(item => shareOverrides.IndexOf(item)).ToList();
            foreach (RefOverride selectedItem in list)
            {
                var index = shareOverrides.IndexOf(selectedItem);
                if (index > 0 && !list.Contains(shareOverrides[index - 1]))
                {
                    SwapOverrides(index, index - 1);
                }
            }

            GridOverrides.ItemsSource = null;
            GridOverrides.ItemsSource = shareOverrides;

            share.Share1 = "ChangesMade";

            SetSelectedOverrides(list);
        }

        /// <summary>
        /// Bottom-up counterpart for overrides.
        /// </summary>
        private void Overrides_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            var list = GridOverrides.SelectedItems.Cast<RefOverride>().OrderByDescending(item => shareOverrides.IndexOf(item)).ToList();
            foreach (RefOverride selectedItem in list)
            {
                var index = shareOverrides.IndexOf(selectedItem);
                if (index < shareOverrides.Count - 1 && !list.Contains(shareOverrides[index + 1]))
                {
                    SwapOverrides(index, index + 1);
                }
            }

            GridOverrides.ItemsSource = null;
            GridOverrides.ItemsSource = shareOverrides;

            share.Share1 = "ChangesMade";

            SetSelectedOverrides(list);

        }

        /// <summary>
        /// Exchanges two neighbouring overrides in place.
        /// </summary>
        private void SwapOverrides(int index1, int index2)
        {
            var temp = shareOverrides[index1];
            shareOverrides[index1] = shareOverrides[index2];
            shareOverrides[index2] = temp;
        }

        /// <summary>
        /// Restores the override selection after a rebind.
        /// </summary>
        private void SetSelectedOverrides(List<RefOverride> selectedItems)
        {
            GridOverrides.SelectedItems.Clear();
            foreach (RefOverride selectedItem in selectedItems)
            {
                GridOverrides.SelectedItems.Add(selectedItem);
            }
        }

        #endregion

    }
}
