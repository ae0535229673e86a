/*
 * Shows tree items, components and loop entries in one tabbed grid per kind, so the user can edit
 * many rows at once through a single property grid. The constructor flattens each component's
 * child collections and sorts the loop entries by runtime type into per-kind collections. It then
 * binds the window to itself and hides the tabs that have no rows. Selecting rows in a grid puts
 * the first selected row into the property grid, and each value change there is copied by
 * reflection to the other selected rows of every grid. Switching tabs or closing clears all
 * selections.
 */
#pragma warning disable CA1416, WPF0001

using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using BELDANOR.Project;
using BELDANOR.Project.Items;
using BELDANOR.References;
using BELDANOR.Converters;
using BELDANOR.Helper;

namespace BELDANOR.Windows
{
    public partial class IItemMultiEdit : Syncfusion.Windows.Shared.ChromelessWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the caller's list object itself, not a copy, so the IItems and Rooms views and any
        /// edits made here act on the caller's items.
        /// </summary>
        public List<IItem> TreeItems { get; set; }

        /// <summary>
        /// Both collections are the caller's instances, and they are the sources that the
        /// constructor flattens into the per-kind collections below.
        /// </summary>
        public ObservableCollection<RefComponent> Components { get; set; }
        public ObservableCollection<RefLoop> Loops { get; set; }

        /// <summary>
        /// The collections must all be filled before InitializeComponent and the DataContext
        /// assignment. These properties raise no change notification, so a collection replaced
        /// after binding would never reach its grid.
        /// </summary>
        public IItemMultiEdit(ref List<IItem> _IItems, ref ObservableCollection<RefComponent> _Components, ref ObservableCollection<RefLoop> _Loops)
        {
            // These are plain reference assignments, so the window shares the caller's list and
            // collections rather than snapshotting them.
            TreeItems = _IItems;
            Components = _Components;
            Loops = _Loops;

            // Each flat collection starts empty here because the loops below only append to it,
            // and the tab setup later reads its Count.
            Datapoints = [];
            Wires = [];
            Ports = [];
            Interfaces = [];
            Articles = [];
            Additionals = [];

            // Copies every child of every component into the matching flat collection. Nothing is
            // deduplicated, so a child object reachable from two components appears twice in its
            // grid. A component with empty child collections adds nothing.
            foreach(RefComponent c in Components)
            {
                foreach (RefDatapoint d in c.ComponentDatapoints) { Datapoints.Add(d); }
                foreach (RefWire w in c.ComponentWires) { Wires.Add(w); }
                foreach (RefPort p in c.ComponentPorts) { Ports.Add(p); }
                foreach (RefInterface i in c.ComponentInterfaces) { Interfaces.Add(i); }
                foreach (RefArticle a in c.ComponentArticles) { Articles.Add(a); }
                // Additional articles go into their own collection and grid even though they share
                // the RefArticle type with Articles, so the two never mix.
                foreach (RefArticle a in c.ComponentAdditionalArticles) { Additionals.Add(a); }
            }

            LpDevices = [];
            LpModuls = [];
            LpComponents = [];
            LpPins = [];
            LpPorts = [];
            LpCables = [];
            LpLinkings = [];
            LpDefinitions = [];

            // Each entry is routed by its runtime type, and the first matching test wins. An entry
            // that matches none of the listed types is shown in no grid. The cast to object lets
            // each pattern test compile whatever the declared relation between RefLoop and the
            // tested type.
            foreach (var i in Loops)
            {
                // Loop ports are collected only from each module's LoopPorts, never from the Loops
                // collection itself. For example, two modules with three ports each give six rows
                // in LpPorts.
                if ((object)i is RefLpDevice d) { LpDevices.Add(d); }
                else if ((object)i is RefLpModul m) { LpModuls.Add(m); foreach (RefLpPort p in m.LoopPorts) { LpPorts.Add(p); } }
                else if ((object)i is RefLpComponent c) { LpComponents.Add(c); }
                else if ((object)i is RefLpPin p) { LpPins.Add(p); }
                else if ((object)i is RefLpCable k) { LpCables.Add(k); }
                else if ((object)i is RefLpLinking l) { LpLinkings.Add(l); }
                else if ((object)i is RefLpDefinition f) { LpDefinitions.Add(f); }
            }

            // Creates the named tabs and grids used below; none of them exist before this call.
            InitializeComponent();

            // Drops any cursor override still active, such as a wait cursor, so the window opens
            // with the normal cursor.
            Mouse.OverrideCursor = null;

            // Binds the XAML to this window's own properties, which are all filled by this point.
            DataContext = this;

            // Each tab is shown only when its collection has rows, and its tooltip shows the row
            // count. For example, Components with 4 entries gives a visible tab with tooltip 4,
            // while 0 entries collapses the tab.
            TabComponents.Visibility = Components.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabComponents.IsSelected = true;
            TabComponents.ToolTip = Components.Count();

            TabDatapoints.Visibility = Datapoints.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabDatapoints.IsSelected = true;
            TabDatapoints.ToolTip = Datapoints.Count();

            TabWires.Visibility = Wires.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabWires.IsSelected = true;
            TabWires.ToolTip = Wires.Count();

            TabInterfaces.Visibility = Interfaces.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabInterfaces.IsSelected = true;
            TabInterfaces.ToolTip = Interfaces.Count();

            TabPorts.Visibility = Ports.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabPorts.IsSelected = true;
            TabPorts.ToolTip = Ports.Count();

            TabArticles.Visibility = Articles.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabArticles.IsSelected = true;
            TabArticles.ToolTip = Articles.Count();

            TabAdditionals.Visibility = Additionals.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabAdditionals.IsSelected = true;
            TabAdditionals.ToolTip = Additionals.Count();

            TabLpDevices.Visibility = LpDevices.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabLpDevices.IsSelected = true;
            TabLpDevices.ToolTip = LpDevices.Count();

            TabLpModuls.Visibility = LpModuls.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabLpModuls.IsSelected = true;
            TabLpModuls.ToolTip = LpModuls.Count();

            TabLpComponents.Visibility = LpComponents.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabLpComponents.IsSelected = true;
            TabLpComponents.ToolTip = LpComponents.Count();

            TabLpPins.Visibility = LpPins.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabLpPins.IsSelected = true;
            TabLpPins.ToolTip = LpPins.Count();

            TabLpPorts.Visibility = LpPorts.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabLpPorts.IsSelected = true;
            TabLpPorts.ToolTip = LpPorts.Count();

            TabLpCables.Visibility = LpCables.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabLpCables.IsSelected = true;
            TabLpCables.ToolTip = LpCables.Count();

            TabLpLinkings.Visibility = LpLinkings.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabLpLinkings.IsSelected = true;
            TabLpLinkings.ToolTip = LpLinkings.Count();

            TabLpDefinitions.Visibility = LpDefinitions.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabLpDefinitions.IsSelected = true;
            TabLpDefinitions.ToolTip = LpDefinitions.Count();

            // Rooms and IItems are computed properties, so each Count here builds a fresh filtered
            // list from TreeItems. These two tabs get no count tooltip.
            TabRooms.Visibility = Rooms.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabRooms.IsSelected = true;

            TabItems.Visibility = IItems.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            TabItems.IsSelected = true;

            // Starts with an empty property grid, so no object can be edited until the user
            // selects a row.
            PropertyGrid.SelectedObject = null;

        }

        /// <summary>
        /// Clears every grid selection and the property grid before the window closes, so the
        /// property grid is released from the last edited object.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridRooms.SelectedItem = null;
            GridItems.SelectedItem = null;

            GridComponents.SelectedItem = null;
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridPorts.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            GridArticles.SelectedItem = null;
            GridAdditionals.SelectedItem = null;

            GridLpDevices.SelectedItem = null;
            GridLpModuls.SelectedItem = null;
            GridLpComponents.SelectedItem = null;
            GridLpPins.SelectedItem = null;
            GridLpPorts.SelectedItem = null;
            GridLpCables.SelectedItem = null;
            GridLpLinkings.SelectedItem = null;
            GridLpDefinitions.SelectedItem = null;

            PropertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Escape closes the window, which runs Window_Closing and its selection cleanup.
        /// </summary>
        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) { this.Close(); }
        }

        /// <summary>
        /// Rebuilt from TreeItems on every read. OfType also drops null entries, so the result can
        /// be shorter than TreeItems and changes to it do not reach TreeItems.
        /// </summary>
        public List<IItem> IItems
        {
            get { return TreeItems.OfType<IItem>().ToList(); }
        }

        /// <summary>
        /// Filters TreeItems down to the entries whose runtime type is xRoomPage. Like IItems, it
        /// is a new list on each access.
        /// </summary>
        public List<xRoomPage> Rooms
        {
            get { return TreeItems.OfType<xRoomPage>().ToList(); }
        }

        /// <summary>
        /// Flat views of the components' children and of the loop entries, filled once by the
        /// constructor. They stay in sync with later changes to Components or Loops only if the
        /// caller rebuilds the window.
        /// </summary>
        public ObservableCollection<RefDatapoint> Datapoints { get; set; }
        public ObservableCollection<RefWire> Wires { get; set; }
        public ObservableCollection<RefPort> Ports { get; set; }
        public ObservableCollection<RefInterface> Interfaces { get; set; }
        public ObservableCollection<RefArticle> Articles { get; set; }
        public ObservableCollection<RefArticle> Additionals { get; set; }

        public ObservableCollection<RefLpDevice> LpDevices { get; set; }
        public ObservableCollection<RefLpModul> LpModuls { get; set; }
        public ObservableCollection<RefLpComponent> LpComponents { get; set; }
        public ObservableCollection<RefLpPin> LpPins { get; set; }
        public ObservableCollection<RefLpPort> LpPorts { get; set; }
        public ObservableCollection<RefLpCable> LpCables { get; set; }
        public ObservableCollection<RefLpLinking> LpLinkings { get; set; }
        public ObservableCollection<RefLpDefinition> LpDefinitions { get; set; }

        #region - INotifyPropertyChanged -

        /// <summary>
        /// Part of INotifyPropertyChanged. OnPropertyChanged raises it with the given property
        /// name, and does nothing when no handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
        }

        #endregion

        #region - Selection Logic -

        /// <summary>
        /// Switching tabs empties the property grid and clears the selection of every grid.
        /// UpdateSelectedObjects walks all grids on each edit, so a selection left behind on a
        /// hidden tab would otherwise also receive the edited values.
        /// </summary>
        private void Tab_SelectedItemChangedEvent(object sender, Syncfusion.Windows.Tools.Controls.SelectedItemChangedEventArgs e)
        {
            PropertyGrid.SelectedObject = null;

            GridRooms.SelectedItem = null;
            GridItems.SelectedItem = null;

            GridComponents.SelectedItem = null;
            GridDatapoints.SelectedItem = null;
            GridWires.SelectedItem = null;
            GridPorts.SelectedItem = null;
            GridInterfaces.SelectedItem = null;
            GridArticles.SelectedItem = null;
            GridAdditionals.SelectedItem = null;

            GridLpDevices.SelectedItem = null;
            GridLpModuls.SelectedItem = null;
            GridLpComponents.SelectedItem = null;
            GridLpPins.SelectedItem = null;
            GridLpPorts.SelectedItem = null;
            GridLpCables.SelectedItem = null;
            GridLpLinkings.SelectedItem = null;
            GridLpDefinitions.SelectedItem = null;
        }

        /// <summary>
        /// Shared by all grids. The first selected row becomes the object the property grid edits
        /// directly, and UpdateSelectedObjects relies on this by skipping index 0. When the
        /// selection becomes empty, the property grid keeps the object it already had.
        /// </summary>
        private void Grid_GenericSelectionChanged(object sender, Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs e)
        {
            if (sender is Syncfusion.UI.Xaml.Grid.SfDataGrid grid)
            {
                var selectedItems = grid.SelectedItems;
                if (selectedItems != null && selectedItems.Count > 0)
                {
                    PropertyGrid.SelectedObject = selectedItems[0];
                }
            }
        }

        #endregion

        #region - PropertyGrid Events -

        /// <summary>
        /// The property grid has already written the new value into its own object, the first
        /// selected row. This handler only passes the change on to the remaining selected rows.
        /// </summary>
        private void PropertyGrid_ValueChanged(object sender, Syncfusion.Windows.PropertyGrid.ValueChangedEventArgs args)
        {
            var property = args.Property;
            var newValue = args.NewValue;
            string propName = property.Name;

            // Leaves the handler when the property has no name, before any name comparison or
            // propagation.
            if (property.Name == null) { return; }

            // These three property names are never copied to the other selected rows, even when
            // they change on the first one.
            if (property.Name == "Selected" || property.Name == "Size" || property.Name == "Data") { return; }

            UpdateSelectedObjects(propName, newValue);
        }

        /// <summary>
        /// Translates each generated property's category and display name. For names containing one
        /// of the map keys, it also passes the current value of a related property of the selected
        /// object to the converter as a parameter.
        /// </summary>
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, Syncfusion.Windows.PropertyGrid.AutoGeneratingPropertyGridItemEventArgs e)
        {
            // Stays empty when there is no selected object or no key matches. It becomes null when
            // the mapped property does not exist on the object or its value is null.
            string? param = "";

            var selectedObject = (sender as Syncfusion.Windows.PropertyGrid.PropertyGrid)?.SelectedObject;

            if (selectedObject != null)
            {
                // Keys are matched by case-sensitive substring against the display name. For
                // example, a display name containing "DatapointFx" reads the selected object's
                // DatapointType value through reflection and passes its string form as param.
                var fxMap = new Dictionary<string, string>
                {
                    { "ComponentFx", "ComponentType" },
                    { "DatapointFx", "DatapointType" },
                    { "ArticleFX", "ArticleGroup" }
                };

                foreach (var map in fxMap)
                {
                    if (e.DisplayName.Contains(map.Key))
                    {
                        param = selectedObject.GetType().GetProperty(map.Value)?.GetValue(selectedObject)?.ToString();
                        break;
                    }
                }
            }

            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, param);
        }

        /// <summary>
        /// Takes over Tab and Shift+Tab inside the property grid. Marking the key handled stops the
        /// default WPF focus traversal, and PropertyFocus moves between properties instead,
        /// backwards when Shift is held.
        /// </summary>
        private void PropertyGrid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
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
        /// Copies one changed value to every selected row except the first, in every grid, through
        /// reflection. Only grids with more than one selected row do anything. Rows whose type
        /// lacks the property are skipped, so a mixed selection can change some rows and leave
        /// others as they were.
        /// </summary>
        private void UpdateSelectedObjects(string propertyName, object propertyValue)
        {
            var selectedItems = GridItems.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                // The loop starts at 1 because row 0 is the property grid's own object, which the
                // grid has already updated. For example, with rows A, B and C selected, the edit
                // goes through the grid to A and through this loop to B and C.
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as IItem;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            // Room rows are cast to IItem like the item rows because Rooms is filtered from the
            // IItem list TreeItems.
            selectedItems = GridRooms.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as IItem;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            // From here on each grid repeats the same pattern with its own element type.
            // Additionals uses RefArticle, the same type as Articles.
            selectedItems = GridComponents.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefComponent;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridDatapoints.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefDatapoint;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridWires.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefWire;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridInterfaces.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefInterface;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridPorts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefPort;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridArticles.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefArticle;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridAdditionals.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefArticle;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridLpDevices.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefLpDevice;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridLpModuls.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefLpModul;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridLpComponents.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefLpComponent;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridLpPins.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefLpPin;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridLpPorts.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefLpPort;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridLpCables.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefLpCable;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridLpLinkings.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefLpLinking;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }

            selectedItems = GridLpDefinitions.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 1)
            {
                for (int i = 1; i < selectedItems.Count; i++)
                {
                    var iItem = selectedItems[i] as RefLpDefinition;
                    if (PropertyChecker.HasProperty(iItem.GetType(), propertyName))
                    {
                        PropertySetter.SetPropertyDirectly(iItem, propertyName, propertyValue);
                    }
                }
            }
        }

        #endregion

        #region - DataGrid Events -

        private void Grid_AutoGeneratingColumn(object sender, Syncfusion.UI.Xaml.Grid.AutoGeneratingColumnArgs e)
        {
            string? col = e.Column.HeaderText;
            e.Column.HeaderText = LanguageConverter.ConvertHeader(col);
        }

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion

        #region - Expand / Collapse -

        /// <summary>
        /// Expands every group in all grids, including those on hidden or collapsed tabs.
        /// </summary>
        private void Expand_Click(object sender, RoutedEventArgs e)
        {
            GridRooms.ExpandAllGroup();
            GridItems.ExpandAllGroup();

            GridComponents.ExpandAllGroup();
            GridDatapoints.ExpandAllGroup();
            GridWires.ExpandAllGroup();
            GridPorts.ExpandAllGroup();
            GridInterfaces.ExpandAllGroup();
            GridArticles.ExpandAllGroup();
            GridAdditionals.ExpandAllGroup();

            GridLpDevices.ExpandAllGroup();
            GridLpModuls.ExpandAllGroup();
            GridLpComponents.ExpandAllGroup();
            GridLpPins.ExpandAllGroup();
            GridLpPorts.ExpandAllGroup();
            GridLpCables.ExpandAllGroup();
            GridLpLinkings.ExpandAllGroup();
            GridLpDefinitions.ExpandAllGroup();
        }
        /// <summary>
        /// Collapses every group in all grids, the counterpart of Expand_Click over the same grids.
        /// </summary>
        private void Collapse_Click(object sender, RoutedEventArgs e)
        {
            GridRooms.CollapseAllGroup();
            GridItems.CollapseAllGroup();

            GridComponents.CollapseAllGroup();
            GridDatapoints.CollapseAllGroup();
            GridWires.CollapseAllGroup();
            GridPorts.CollapseAllGroup();
            GridInterfaces.CollapseAllGroup();
            GridArticles.CollapseAllGroup();
            GridAdditionals.CollapseAllGroup();

            GridLpDevices.CollapseAllGroup();
            GridLpModuls.CollapseAllGroup();
            GridLpComponents.CollapseAllGroup();
            GridLpPins.CollapseAllGroup();
            GridLpPorts.CollapseAllGroup();
            GridLpCables.CollapseAllGroup();
            GridLpLinkings.CollapseAllGroup();
            GridLpDefinitions.CollapseAllGroup();
        }

        #endregion
    }
}
