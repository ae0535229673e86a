/*
 * Edits one RefComponent: its own properties in ComponentGrid, and its six child lists
 * (datapoints, wires, interfaces, ports, articles, additional articles) in six data grids that
 * share a single PropertyGrid. Selecting rows in a grid shows the first selected row in
 * PropertyGrid, and an edit made there is copied to the other selected rows by
 * UpdateSelectedObjects. Each list has add, delete, duplicate and move handlers; datapoints, wires
 * and interfaces also have a fast picker dialog. Each handler changes the collection taken from
 * the component, rebinds the grid by setting ItemsSource to null and back, and restores the
 * selection. Most edits write "ChangesMade" into Share1 of the caller's ShareWindow, and tab
 * switches and closing clear every selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.ObjectModel;
using BELDANOR.References;
using BELDANOR.Helper;
using BELDANOR.Converters;
using Syncfusion.UI.Xaml.Grid;
using System.Reflection;
using Syncfusion.Windows.PropertyGrid;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for ComponentDatabaseEdit.xaml
    /// </summary>
    public partial class ComponentDatabaseEdit : Syncfusion.Windows.Shared.ChromelessWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// The component being edited; ComponentGrid shows this object directly, so edits to its
        /// own properties land on it.
        /// </summary>
        public RefComponent shareComponent { get; set; }
        /// <summary>
        /// This and the next five properties are taken from the component in the constructor. Every
        /// add, delete, duplicate and move handler below changes these collections. The grids are
        /// rebound to them after each change.
        /// </summary>
        public ObservableCollection<RefDatapoint> shareDatapoints { get; set; }
        public ObservableCollection<RefWire> shareWires { get; set; }
        public ObservableCollection<RefInterface> shareInterfaces { get; set; }
        public ObservableCollection<RefPort> sharePorts { get; set; }
        public ObservableCollection<RefArticle> shareArticles { get; set; }
        public ObservableCollection<RefArticle> shareAdditionalArticles { get; set; }
        /// <summary>
        /// The constructor replaces this with the caller's ShareWindow. Handlers write
        /// "ChangesMade" into its Share1 after edits, so any code that holds the same instance can
        /// see that the component was changed.
        /// </summary>
        public ShareWindow share = new ShareWindow();
        
        /// <summary>
        /// The share* properties hold whatever collections the component's properties return, so
        /// the list handlers act on those collections. Neither ref parameter is reassigned, so the
        /// caller's variables keep the same objects.
        /// </summary>
        public ComponentDatabaseEdit(ref ShareWindow _Share, ref RefComponent _ShareComponent)
        {

            share = _Share;
            shareComponent = _ShareComponent;
            shareDatapoints = _ShareComponent.ComponentDatapoints;
            shareWires = _ShareComponent.ComponentWires;
            shareInterfaces = _ShareComponent.ComponentInterfaces;
            sharePorts = _ShareComponent.ComponentPorts;
            shareArticles = _ShareComponent.ComponentArticles;
            shareAdditionalArticles = _ShareComponent.ComponentAdditionalArticles;

            InitializeComponent();
            // ComponentGrid edits the component itself; child rows are edited through PropertyGrid
            // instead.
            ComponentGrid.SelectedObject = shareComponent;
            // Clears any application-wide cursor override so that the normal cursor shows while
            // this window is open.
            Mouse.OverrideCursor = null;
            // XAML bindings resolve against this window, which exposes shareComponent and the
            // share* collections as public properties.
            DataContext = this;
        }

        #region ON EVENT

        /// <summary>
        /// Clears every grid's selection and the property grid as the window closes; this handler
        /// never cancels the close.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            GridPorts.SelectedItem = null;
            GridArticles.SelectedItem = null;
            GridAdditionalArticles.SelectedItem = null;
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Escape closes the window, which also runs Window_Closing.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// In this class the event is raised only through OnPropertyChanged, which passes this
        /// window as the sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Component

        /// <summary>
        /// Converts the category and display name of each row that ComponentGrid generates. Some
        /// display names also need a value from the edited object. When the name contains
        /// "ComponentFx", "DatapointFx" or "ArticleFX", the mapped property (ComponentType,
        /// DatapointType or ArticleGroup) is read by reflection and passed to ConvertDisplay as
        /// refValue. Example: a row whose name contains "ComponentFx" on a RefComponent gets
        /// refValue = ComponentType.ToString().
        /// </summary>
        private void ComponentGrid_AutoGeneratingPropertyGridItem(object sender, Syncfusion.Windows.PropertyGrid.AutoGeneratingPropertyGridItemEventArgs e)
        {
            string refValue = "";
            if (sender is Syncfusion.Windows.PropertyGrid.PropertyGrid propertyGrid)
            {
                var selectedObject = propertyGrid.SelectedObject;
                if (selectedObject != null)
                {
                    // Maps a substring of the display name to the property whose value the
                    // converter needs. String.Contains is case-sensitive, so "ArticleFX" and
                    // "ComponentFx" only match with exactly this casing.
                    var dict = new Dictionary<string, string>
                    {
                        { "ComponentFx", nameof(RefComponent.ComponentType) },
                        { "DatapointFx", nameof(RefDatapoint.DatapointType) },
                        { "ArticleFX", nameof(RefArticle.ArticleGroup) },
                    };
                    foreach (var kvp in dict)
                    {
                        // The loop stops at the first key found in the name. A name that contains
                        // no key leaves refValue as "".
                        if (e.DisplayName.Contains(kvp.Key))
                        {
                            // If the selected type has no property of that name, or the property's
                            // value is null, the null-conditional chain yields null. So refValue
                            // can be null here rather than "".
                            refValue = selectedObject.GetType().GetProperty(kvp.Value)?.GetValue(selectedObject)?.ToString();
                            break;
                        }
                    }
                }
            }
            // Category and display name are converted for every row, whether or not a key matched.
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, refValue);
        }

        /// <summary>
        /// Only the property name is checked, and the new value is not used. Any edit to a named
        /// property in ComponentGrid just records that a change happened, without the exclusions
        /// that PropertyGrid_ValueChanged applies.
        /// </summary>
        private void ComponentGrid_ValueChanged(object sender, Syncfusion.Windows.PropertyGrid.ValueChangedEventArgs args)
        {
            Syncfusion.Windows.PropertyGrid.Property changedProperty = args.Property;
            object propertyValue = args.NewValue;
            string propertyName = changedProperty.Name;
            if (changedProperty.Name != null)
            {
                share.Share1 = "ChangesMade";
            }
        }

        /// <summary>
        /// Tab and Shift+Tab are caught in the preview phase, before ComponentGrid's own key
        /// handling, and passed to PropertyFocus.FocusNextProperty. The boolean argument is true
        /// when Shift is held and false for a plain Tab.
        /// </summary>
        private void ComponentGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                // Marking the event handled stops the default Tab navigation from moving focus a
                // second time.
                e.Handled = true;
                PropertyFocus.FocusNextProperty(ComponentGrid, true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(ComponentGrid, false);
            }
        }

        #endregion

        #region PropertyGrid

        /// <summary>
        /// Same row conversion as ComponentGrid_AutoGeneratingPropertyGridItem, here for
        /// PropertyGrid. Its selected object is the first selected row of one of the six data
        /// grids, so the reflection lookup reads from that row. Example: for a RefDatapoint, a name
        /// containing "DatapointFx" takes DatapointType.
        /// </summary>
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, Syncfusion.Windows.PropertyGrid.AutoGeneratingPropertyGridItemEventArgs e)
        {
            string refValue = "";
            if (sender is Syncfusion.Windows.PropertyGrid.PropertyGrid propertyGrid)
            {
                var selectedObject = propertyGrid.SelectedObject;
                if (selectedObject != null)
                {
                    var dict = new Dictionary<string, string>
                    {
                        { "ComponentFx", nameof(RefComponent.ComponentType) },
                        { "DatapointFx", nameof(RefDatapoint.DatapointType) },
                        { "ArticleFX", nameof(RefArticle.ArticleGroup) },
                    };
                    foreach (var kvp in dict)
                    {
                        if (e.DisplayName.Contains(kvp.Key))
                        {
                            // A key meant for another type, such as "DatapointFx" while a RefPort
                            // is shown, is resolved only if that type has the named property;
                            // otherwise refValue becomes null.
                            refValue = selectedObject.GetType().GetProperty(kvp.Value)?.GetValue(selectedObject)?.ToString();
                            break;
                        }
                    }
                }
            }
            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, refValue);
        }

        /// <summary>
        /// Handles edits to the row shown in PropertyGrid. "Selected", "Size" and "Data" return
        /// early: they neither set the change flag nor get copied to other rows. Any other named
        /// property marks the window as changed and is then copied to the rest of the selection.
        /// </summary>
        private void PropertyGrid_ValueChanged(object sender, Syncfusion.Windows.PropertyGrid.ValueChangedEventArgs args)
        {
            Syncfusion.Windows.PropertyGrid.Property changedProperty = args.Property;
            object propertyValue = args.NewValue;
            string propertyName = changedProperty.Name;
            if (changedProperty.Name != null)
            {
                // Exact, case-sensitive comparison; a property named e.g. "size" is not excluded.
                if (propertyName == "Selected" || propertyName == "Size" || propertyName == "Data")
                {
                    return;
                }
                share.Share1 = "ChangesMade";
                // The flag is set before this call, so it is set even when only one row is
                // selected and nothing is copied.
                UpdateSelectedObjects(propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Same Tab and Shift+Tab handling as ComponentGrid_PreviewKeyDown, applied to
        /// PropertyGrid.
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
                PropertyFocus.FocusNextProperty(PropertyGrid, false);
            }
        }

        /// <summary>
        /// Copies one property value edited in PropertyGrid to the other selected rows.
        /// PropertyGrid shows SelectedItems[0] of the grid whose selection last changed, so that
        /// row already has the new value and each loop starts at index 1. All six grids are walked
        /// in turn, and any grid with zero or one selected row is skipped. Example: with datapoint
        /// rows A, B and C selected and A shown, a change to A is written to B and C.
        /// </summary>
        private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
          ObservableCollection<object> selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var item = selectedItems[i] as RefDatapoint;
                    // Checking first means a property the row's type lacks is skipped, instead of
                    // being handed to SetPropertyDirectly.
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }
                }
            }

            // The same selectedItems variable is reused for each grid in turn: wires here, then
            // interfaces, ports, articles and additional articles.
            selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var item = selectedItems[i] as RefWire;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }
                }
            }

            // Interface rows receive the value only when RefInterface has a property of the edited
            // name.
            selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var item = selectedItems[i] as RefInterface;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }
                }
            }

            // Port rows, checked the same way against RefPort.
            selectedItems = GridPorts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var item = selectedItems[i] as RefPort;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }
                }
            }

            // Article rows, checked against RefArticle.
            selectedItems = GridArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var item = selectedItems[i] as RefArticle;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }
                }
            }

            // Additional articles are also RefArticle rows, so the same property names apply as
            // for GridArticles.
            selectedItems = GridAdditionalArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var item = selectedItems[i] as RefArticle;
                    if (PropertyChecker.HasProperty(item.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(item, propertyName, propertyValue);
                    }
                }
            }
        }


        #endregion

        #region Grids

        /// <summary>
        /// Switching tabs clears PropertyGrid and every grid's selected item. This keeps a row from
        /// a hidden tab out of PropertyGrid, and stops its old selection from receiving values in
        /// UpdateSelectedObjects, which walks all six grids.
        /// </summary>
        private void Tab_SelectedItemChangedEvent(object sender, Syncfusion.Windows.Tools.Controls.SelectedItemChangedEventArgs e)
        {
            PropertyGrid.SelectedObject = null;
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            GridPorts.SelectedItem = null;
            GridArticles.SelectedItem = null;
            GridAdditionalArticles.SelectedItem = null;
        }

        /// <summary>
        /// Shows the first selected datapoint in PropertyGrid, which makes it the row that
        /// UpdateSelectedObjects skips. With an empty selection, PropertyGrid is left as it was;
        /// the delete handlers and the tab switch clear it themselves.
        /// </summary>
        private void GridDatapoints_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        private void GridDatapoints_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Keyboard shortcuts: Delete removes the selected rows, the main or keypad plus key adds a
        /// row, and keypad multiply duplicates the selection. The click handlers are called
        /// directly with a null sender, which none of them reads.
        /// </summary>
        private void GridDatapoints_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                Datapoints_Delete_Click(null, new RoutedEventArgs());
                // Marking the key handled keeps the grid from also processing it.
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
        /// As GridDatapoints_SelectionChanged: the first selected wire becomes PropertyGrid's
        /// object.
        /// </summary>
        private void GridWires_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        /// <summary>
        /// Same header conversion as the datapoint grid.
        /// </summary>
        private void GridWires_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Same shortcuts as GridDatapoints_KeyDown, routed to the wire handlers.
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
        /// The first selected interface becomes PropertyGrid's object; an empty selection changes
        /// nothing.
        /// </summary>
        private void GridInterfaces_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        /// <summary>
        /// Same header conversion as the datapoint grid.
        /// </summary>
        private void GridInterfaces_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Delete, plus and keypad multiply, routed to the interface handlers.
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
        /// The first selected port becomes PropertyGrid's object.
        /// </summary>
        private void GridPorts_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridPorts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        /// <summary>
        /// Same header conversion as the datapoint grid.
        /// </summary>
        private void GridPorts_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Delete, plus and keypad multiply, routed to the port handlers.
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

        /// <summary>
        /// The first selected article becomes PropertyGrid's object.
        /// </summary>
        private void GridArticles_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        /// <summary>
        /// Same header conversion as the datapoint grid.
        /// </summary>
        private void GridArticles_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Delete, plus and keypad multiply, routed to the article handlers.
        /// </summary>
        private void GridArticles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                Articles_Delete_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                Articles_Add_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
            else if (e.Key == Key.Multiply)
            {
                Articles_Duplicate_Click(null, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// The first selected additional article becomes PropertyGrid's object.
        /// </summary>
        private void GridAdditionalArticles_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridAdditionalArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                PropertyGrid.SelectedObject = selectedItems[0];
            }
        }

        /// <summary>
        /// Same header conversion as the datapoint grid.
        /// </summary>
        private void GridAdditionalArticles_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            string headerText = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(headerText);
        }

        /// <summary>
        /// Delete, plus and keypad multiply, routed to the additional article handlers.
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

        /// <summary>
        /// Empties all six child lists at once, rebinds each grid to its now-empty collection, and
        /// clears PropertyGrid. The component's own properties in ComponentGrid are left unchanged.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            shareDatapoints.Clear();
            // Setting ItemsSource to null and back to the same collection makes the grid rebuild
            // its rows. Every list handler below ends with this pair.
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
            // Set unconditionally, even when every list was already empty.
            share.Share1 = "ChangesMade";
        }

        #endregion

        #region Datapoints

        /// <summary>
        /// Appends a new default RefDatapoint at the end of the list, rebinds the grid and sets the
        /// change flag; the new row is not selected.
        /// </summary>
        private void Datapoints_Add_Click(object sender, RoutedEventArgs e)
        {
            shareDatapoints.Add(new RefDatapoint());
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Removes every selected datapoint from the collection. The loop reads the selection from
        /// its last entry down. So if the grid's SelectedItems shrinks as bound rows leave, the
        /// entries still to be read keep their indices.
        /// </summary>
        private void Datapoints_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var selectedItem = selectedItems[i] as RefDatapoint;
                    // Remove returns false without an error when the row is no longer in the
                    // collection.
                    shareDatapoints.Remove(selectedItem);
                }
                GridDatapoints.ItemsSource = null;
                GridDatapoints.ItemsSource = shareDatapoints;
                share.Share1 = "ChangesMade";
            }
            // PropertyGrid is cleared even when nothing was selected, while the change flag above
            // is set only when there was a selection.
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Appends a copy of each selected datapoint to the end of the list, ordered by where the
        /// originals sit in the collection. Example: selecting indices 4 then 1 of a five-row list
        /// adds copies of 1, then 4, at indices 5 and 6. The selection is then put back on the
        /// originals, not on the copies.
        /// </summary>
        private void Datapoints_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            // The list is built before any copy is added, so the Add calls in the loop do not
            // change what is being enumerated.
            List<RefDatapoint> selectedItems = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderBy(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (RefDatapoint selectedItem in selectedItems)
            {
                // Datapoints and wires call Copy(true); the other lists call Copy without an
                // argument.
                shareDatapoints.Add(selectedItem.Copy(true));
            }
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
            // The rebind reset the grid's rows, so the previous selection is restored from this
            // list.
            SetSelectedDatapoints(selectedItems);
        }

        /// <summary>
        /// Opens ResourcesFastpickerSelect as a modal dialog; the datapoint handler passes true
        /// only in the first of the three flags. After the dialog closes, only GridDatapoints is
        /// rebound. The change flag is set whatever was picked.
        /// </summary>
        private void Datapoints_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            // The collections are copied into locals because ref arguments need variables, not
            // properties.
            ObservableCollection<RefDatapoint> _ShareDatapoints = shareDatapoints;
            ObservableCollection<RefWire> _ShareWires = shareWires;
            ObservableCollection<RefInterface> _ShareInterfaces = shareInterfaces;
            // ShowDialog blocks until the picker closes, so the rebind below runs after any
            // changes it made.
            new ResourcesFastpickerSelect(true, false, false, ref _ShareDatapoints, ref _ShareWires, ref _ShareInterfaces).ShowDialog();
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Moves each selected datapoint up one place. A row does not move when it is already at
        /// index 0 or the row above it is also selected. Example: in five rows with 2 and 3
        /// selected, 2 swaps with 1, then 3 sees the unselected former row 1 above it at index 2
        /// and swaps. That leaves the block at 1 and 2; with 0 and 1 selected, nothing moves.
        /// </summary>
        private void Datapoints_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Ascending order matters: taking index 3 before 2 would leave 3 blocked by the
            // still-selected 2 and then move only 2, splitting the block.
            List<RefDatapoint> selectedItems = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderBy(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareDatapoints.IndexOf(selectedItem);
                // The neighbour check compares the same object references that the selection
                // holds.
                if (currentIndex > 0 && !selectedItems.Contains(shareDatapoints[currentIndex - 1]))
                {
                    SwapDatapoints(currentIndex, currentIndex - 1);

                }
            }
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
            SetSelectedDatapoints(selectedItems);
        }

        /// <summary>
        /// Mirror of Datapoints_MoveUp_Click: rows are processed from the bottom up, and a row
        /// stays when it is last or the row below is selected. Example: in five rows with 3 and 4
        /// selected, 4 is last and 3 is blocked by 4, so nothing moves. With 1 and 2 selected, 2
        /// moves to 3 and then 1 moves to 2.
        /// </summary>
        private void Datapoints_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            // Descending order lets the bottom row of a block move first, so the rows above it
            // find an unselected neighbour and follow.
            List<RefDatapoint> selectedItems = GridDatapoints.SelectedItems.Cast<RefDatapoint>().OrderByDescending(item => shareDatapoints.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareDatapoints.IndexOf(selectedItem);
                // The bound is checked before indexing, so currentIndex + 1 always stays within
                // the collection.
                if (currentIndex < shareDatapoints.Count - 1 && !selectedItems.Contains(shareDatapoints[currentIndex + 1]))
                {
                    SwapDatapoints(currentIndex, currentIndex + 1);
                }
            }
            GridDatapoints.ItemsSource = null;
            GridDatapoints.ItemsSource = shareDatapoints;
            share.Share1 = "ChangesMade";
            SetSelectedDatapoints(selectedItems);
        }

        /// <summary>
        /// Exchanges two entries through the indexer. The move handlers pass adjacent indices they
        /// have already bounds-checked.
        /// </summary>
        private void SwapDatapoints(int index1, int index2)
        {
            var temp = shareDatapoints[index1];
            shareDatapoints[index1] = shareDatapoints[index2];
            shareDatapoints[index2] = temp;
        }

        /// <summary>
        /// Replaces the datapoint grid's selection with the given rows. They are the same objects
        /// still held in shareDatapoints, so after a move or duplicate the originals are selected.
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
        /// Appends a default RefWire at the end and rebinds, as Datapoints_Add_Click does.
        /// </summary>
        private void Wires_Add_Click(object sender, RoutedEventArgs e)
        {
            shareWires.Add(new RefWire());
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Same removal from the last selected entry down as Datapoints_Delete_Click. PropertyGrid
        /// is cleared whether or not any rows were removed.
        /// </summary>
        private void Wires_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var selectedItem = selectedItems[i] as RefWire;
                    shareWires.Remove(selectedItem);
                }
                GridWires.ItemsSource = null;
                GridWires.ItemsSource = shareWires;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Appends copies of the selected wires in collection order using Copy(true), then restores
        /// the selection to the originals.
        /// </summary>
        private void Wires_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            List<RefWire> selectedItems = GridWires.SelectedItems.Cast<RefWire>().OrderBy(item => shareWires.IndexOf(item)).ToList();
            foreach (RefWire selectedItem in selectedItems)
            {
                shareWires.Add(selectedItem.Copy(true));
            }
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
            SetSelectedWires(selectedItems);
        }

        /// <summary>
        /// Fast picker in wire mode: only the second flag is true, and afterwards only GridWires is
        /// rebound and the flag set.
        /// </summary>
        private void Wires_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<RefDatapoint> _ShareDatapoints = shareDatapoints;
            ObservableCollection<RefWire> _ShareWires = shareWires;
            ObservableCollection<RefInterface> _ShareInterfaces = shareInterfaces;
            new ResourcesFastpickerSelect(false, true, false, ref _ShareDatapoints, ref _ShareWires, ref _ShareInterfaces).ShowDialog();
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Moves selected wires up one place by the same rules as Datapoints_MoveUp_Click: top-down
        /// order, no move past index 0, and no move into a selected neighbour.
        /// </summary>
        private void Wires_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            List<RefWire> selectedItems = GridWires.SelectedItems.Cast<RefWire>().OrderBy(item => shareWires.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareWires.IndexOf(selectedItem);
                if (currentIndex > 0 && !selectedItems.Contains(shareWires[currentIndex - 1]))
                {
                    SwapWires(currentIndex, currentIndex - 1);

                }
            }
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
            SetSelectedWires(selectedItems);
        }

        /// <summary>
        /// Moves selected wires down one place, bottom-up, stopping at the last index or at a
        /// selected neighbour below.
        /// </summary>
        private void Wires_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            List<RefWire> selectedItems = GridWires.SelectedItems.Cast<RefWire>().OrderByDescending(item => shareWires.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareWires.IndexOf(selectedItem);
                if (currentIndex < shareWires.Count - 1 && !selectedItems.Contains(shareWires[currentIndex + 1]))
                {
                    SwapWires(currentIndex, currentIndex + 1);
                }
            }
            GridWires.ItemsSource = null;
            GridWires.ItemsSource = shareWires;
            share.Share1 = "ChangesMade";
            SetSelectedWires(selectedItems);
        }

        /// <summary>
        /// Adjacent swap used by the wire move handlers; the callers check the indices.
        /// </summary>
        private void SwapWires(int index1, int index2)
        {
            var temp = shareWires[index1];
            shareWires[index1] = shareWires[index2];
            shareWires[index2] = temp;
        }

        /// <summary>
        /// Restores the wire grid's selection after a rebind.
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
        /// Appends a default RefInterface and rebinds the interface grid.
        /// </summary>
        private void Interfaces_Add_Click(object sender, RoutedEventArgs e)
        {
            shareInterfaces.Add(new RefInterface());
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Removes selected interfaces, reading the selection from the last entry down, then clears
        /// PropertyGrid.
        /// </summary>
        private void Interfaces_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var selectedItem = selectedItems[i] as RefInterface;
                    shareInterfaces.Remove(selectedItem);
                }
                GridInterfaces.ItemsSource = null;
                GridInterfaces.ItemsSource = shareInterfaces;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Appends copies of the selected interfaces in collection order, then reselects the
        /// originals.
        /// </summary>
        private void Interfaces_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            List<RefInterface> selectedItems = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderBy(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (RefInterface selectedItem in selectedItems)
            {
                // Interfaces call Copy with no argument, unlike datapoints and wires.
                shareInterfaces.Add(selectedItem.Copy());
            }
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
            SetSelectedInterfaces(selectedItems);
        }

        /// <summary>
        /// Fast picker in interface mode: only the third flag is true, and only GridInterfaces is
        /// rebound afterwards.
        /// </summary>
        private void Interfaces_Fastpicker_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<RefDatapoint> _ShareDatapoints = shareDatapoints;
            ObservableCollection<RefWire> _ShareWires = shareWires;
            ObservableCollection<RefInterface> _ShareInterfaces = shareInterfaces;
            new ResourcesFastpickerSelect(false, false, true, ref _ShareDatapoints, ref _ShareWires, ref _ShareInterfaces).ShowDialog();
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Moves selected interfaces up one place; a contiguous selected block moves together, and
        /// a block at index 0 stays.
        /// </summary>
        private void Interfaces_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            List<RefInterface> selectedItems = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderBy(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareInterfaces.IndexOf(selectedItem);
                if (currentIndex > 0 && !selectedItems.Contains(shareInterfaces[currentIndex - 1]))
                {
                    SwapInterfaces(currentIndex, currentIndex - 1);

                }
            }
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
            SetSelectedInterfaces(selectedItems);
        }

        /// <summary>
        /// Moves selected interfaces down one place; a block already ending at the last index
        /// stays.
        /// </summary>
        private void Interfaces_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            List<RefInterface> selectedItems = GridInterfaces.SelectedItems.Cast<RefInterface>().OrderByDescending(item => shareInterfaces.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareInterfaces.IndexOf(selectedItem);
                if (currentIndex < shareInterfaces.Count - 1 && !selectedItems.Contains(shareInterfaces[currentIndex + 1]))
                {
                    SwapInterfaces(currentIndex, currentIndex + 1);
                }
            }
            GridInterfaces.ItemsSource = null;
            GridInterfaces.ItemsSource = shareInterfaces;
            share.Share1 = "ChangesMade";
            SetSelectedInterfaces(selectedItems);
        }

        /// <summary>
        /// Adjacent swap for the interface move handlers.
        /// </summary>
        private void SwapInterfaces(int index1, int index2)
        {
            var temp = shareInterfaces[index1];
            shareInterfaces[index1] = shareInterfaces[index2];
            shareInterfaces[index2] = temp;
        }

        /// <summary>
        /// Restores the interface grid's selection after a rebind.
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

        #region Ports

        /// <summary>
        /// Appends a default RefPort; ports have no fast picker handler.
        /// </summary>
        private void Ports_Add_Click(object sender, RoutedEventArgs e)
        {
            sharePorts.Add(new RefPort());
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Removes selected ports, reading the selection from the last entry down, then clears
        /// PropertyGrid.
        /// </summary>
        private void Ports_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridPorts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var selectedItem = selectedItems[i] as RefPort;
                    sharePorts.Remove(selectedItem);
                }
                GridPorts.ItemsSource = null;
                GridPorts.ItemsSource = sharePorts;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Appends copies of the selected ports in collection order and reselects the originals.
        /// </summary>
        private void Ports_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            List<RefPort> selectedItems = GridPorts.SelectedItems.Cast<RefPort>().OrderBy(item => sharePorts.IndexOf(item)).ToList();
            foreach (RefPort selectedItem in selectedItems)
            {
                sharePorts.Add(selectedItem.Copy());
            }
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
            SetSelectedPorts(selectedItems);
        }

        /// <summary>
        /// Moves selected ports up one place by the shared top-down rules.
        /// </summary>
        private void Ports_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            List<RefPort> selectedItems = GridPorts.SelectedItems.Cast<RefPort>().OrderBy(item => sharePorts.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = sharePorts.IndexOf(selectedItem);
                if (currentIndex > 0 && !selectedItems.Contains(sharePorts[currentIndex - 1]))
                {
                    SwapPorts(currentIndex, currentIndex - 1);

                }
            }
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
            SetSelectedPorts(selectedItems);
        }

        /// <summary>
        /// Moves selected ports down one place by the shared bottom-up rules.
        /// </summary>
        private void Ports_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            List<RefPort> selectedItems = GridPorts.SelectedItems.Cast<RefPort>().OrderByDescending(item => sharePorts.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = sharePorts.IndexOf(selectedItem);
                if (currentIndex < sharePorts.Count - 1 && !selectedItems.Contains(sharePorts[currentIndex + 1]))
                {
                    SwapPorts(currentIndex, currentIndex + 1);
                }
            }
            GridPorts.ItemsSource = null;
            GridPorts.ItemsSource = sharePorts;
            share.Share1 = "ChangesMade";
            SetSelectedPorts(selectedItems);
        }

        /// <summary>
        /// Adjacent swap for the port move handlers.
        /// </summary>
        private void SwapPorts(int index1, int index2)
        {
            var temp = sharePorts[index1];
            sharePorts[index1] = sharePorts[index2];
            sharePorts[index2] = temp;
        }

        /// <summary>
        /// Restores the port grid's selection after a rebind.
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

        #region Articles

        /// <summary>
        /// Appends a default RefArticle to the main article list.
        /// </summary>
        private void Articles_Add_Click(object sender, RoutedEventArgs e)
        {
            shareArticles.Add(new RefArticle());
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Removes selected articles, reading the selection from the last entry down, then clears
        /// PropertyGrid.
        /// </summary>
        private void Articles_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var selectedItem = selectedItems[i] as RefArticle;
                    shareArticles.Remove(selectedItem);
                }
                GridArticles.ItemsSource = null;
                GridArticles.ItemsSource = shareArticles;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Appends copies of the selected articles in collection order and reselects the originals.
        /// </summary>
        private void Articles_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            List<RefArticle> selectedItems = GridArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareArticles.IndexOf(item)).ToList();
            foreach (RefArticle selectedItem in selectedItems)
            {
                shareArticles.Add(selectedItem.Copy());
            }
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            share.Share1 = "ChangesMade";
            SetSelectedArticles(selectedItems);
        }

        /// <summary>
        /// Moves selected articles up one place by the shared top-down rules.
        /// </summary>
        private void Articles_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            List<RefArticle> selectedItems = GridArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareArticles.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareArticles.IndexOf(selectedItem);
                if (currentIndex > 0 && !selectedItems.Contains(shareArticles[currentIndex - 1]))
                {
                    SwapArticles(currentIndex, currentIndex - 1);

                }
            }
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            share.Share1 = "ChangesMade";
            SetSelectedArticles(selectedItems);
        }

        /// <summary>
        /// Moves selected articles down one place by the shared bottom-up rules.
        /// </summary>
        private void Articles_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            List<RefArticle> selectedItems = GridArticles.SelectedItems.Cast<RefArticle>().OrderByDescending(item => shareArticles.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareArticles.IndexOf(selectedItem);
                if (currentIndex < shareArticles.Count - 1 && !selectedItems.Contains(shareArticles[currentIndex + 1]))
                {
                    SwapArticles(currentIndex, currentIndex + 1);
                }
            }
            GridArticles.ItemsSource = null;
            GridArticles.ItemsSource = shareArticles;
            share.Share1 = "ChangesMade";
            SetSelectedArticles(selectedItems);
        }

        /// <summary>
        /// Adjacent swap for the article move handlers.
        /// </summary>
        private void SwapArticles(int index1, int index2)
        {
            var temp = shareArticles[index1];
            shareArticles[index1] = shareArticles[index2];
            shareArticles[index2] = temp;
        }

        /// <summary>
        /// Restores the article grid's selection after a rebind.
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

        #region Additional Articles

        /// <summary>
        /// Appends a default RefArticle to the additional list, which is a separate collection from
        /// shareArticles.
        /// </summary>
        private void AdditionalArticles_Add_Click(object sender, RoutedEventArgs e)
        {
            shareAdditionalArticles.Add(new RefArticle());
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
        }

        /// <summary>
        /// Removes selected additional articles only from shareAdditionalArticles; an equal object
        /// in shareArticles is not touched.
        /// </summary>
        private void AdditionalArticles_Delete_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<object> selectedItems = GridAdditionalArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                for (int i = selectedItems.Count - 1; i >= 0; i--)
                {
                    var selectedItem = selectedItems[i] as RefArticle;
                    shareAdditionalArticles.Remove(selectedItem);
                }
                GridAdditionalArticles.ItemsSource = null;
                GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
                share.Share1 = "ChangesMade";
            }
            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Appends copies of the selected additional articles in collection order and reselects the
        /// originals.
        /// </summary>
        private void AdditionalArticles_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            List<RefArticle> selectedItems = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (RefArticle selectedItem in selectedItems)
            {
                shareAdditionalArticles.Add(selectedItem.Copy());
            }
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
            SetSelectedAdditionalArticles(selectedItems);
        }

        /// <summary>
        /// Moves selected additional articles up one place by the shared top-down rules.
        /// </summary>
        private void AdditionalArticles_MoveUp_Click(object sender, RoutedEventArgs e)
        {
            List<RefArticle> selectedItems = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderBy(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareAdditionalArticles.IndexOf(selectedItem);
                if (currentIndex > 0 && !selectedItems.Contains(shareAdditionalArticles[currentIndex - 1]))
                {
                    SwapAdditionalArticles(currentIndex, currentIndex - 1);

                }
            }
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
            SetSelectedAdditionalArticles(selectedItems);
        }

        /// <summary>
        /// Moves selected additional articles down one place by the shared bottom-up rules.
        /// </summary>
        private void AdditionalArticles_MoveDwn_Click(object sender, RoutedEventArgs e)
        {
            List<RefArticle> selectedItems = GridAdditionalArticles.SelectedItems.Cast<RefArticle>().OrderByDescending(item => shareAdditionalArticles.IndexOf(item)).ToList();
            foreach (var selectedItem in selectedItems)
            {
                int currentIndex = shareAdditionalArticles.IndexOf(selectedItem);
                if (currentIndex < shareAdditionalArticles.Count - 1 && !selectedItems.Contains(shareAdditionalArticles[currentIndex + 1]))
                {
                    SwapAdditionalArticles(currentIndex, currentIndex + 1);
                }
            }
            GridAdditionalArticles.ItemsSource = null;
            GridAdditionalArticles.ItemsSource = shareAdditionalArticles;
            share.Share1 = "ChangesMade";
            SetSelectedAdditionalArticles(selectedItems);
        }

        /// <summary>
        /// Adjacent swap for the additional article move handlers.
        /// </summary>
        private void SwapAdditionalArticles(int index1, int index2)
        {
            var temp = shareAdditionalArticles[index1];
            shareAdditionalArticles[index1] = shareAdditionalArticles[index2];
            shareAdditionalArticles[index2] = temp;
        }

        /// <summary>
        /// Restores the additional article grid's selection after a rebind.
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
