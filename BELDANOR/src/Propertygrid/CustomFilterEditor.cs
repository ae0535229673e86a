/*
 * Edits a string property by letting the user choose one name from a fixed list in a single-select
 * drop-down. Create builds the list and the combo box, and Attach, which needs both, selects the
 * list entry found in the current value. Every selection change writes the chosen name straight
 * back to the property. An empty entry at the top lets the property be set to an empty string.
 */
using Microsoft.Win32;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Keeps the combo box, the property item and the name list so that Create, Attach and the
    /// selection handler share them.
    /// </summary>
    public class CustomFilterEditor : ITypeEditor
    {
        private DockPanel panel;
        private ComboBoxAdv comboBoxAdv;
        private PropertyItem propertyItem;
        private ObservableCollection<FilterItem> filterItems;
        /// <summary>
        /// Replaced with a new list on each Create; Attach reads it, so it is null until Create has
        /// run.
        /// </summary>
        public ObservableCollection<FilterItem> FilterItems {
            get { return filterItems; }
            set { filterItems = value; }
        }

        /// <summary>
        /// Selects the entry whose name occurs anywhere in the current value, scanning the whole
        /// list so the last match wins. For DatapointFunctionS, DatapointFunction matches first and
        /// then DatapointFunctionS, so the later, longer name is picked. Each new selection raises
        /// SelectionChanged, which writes that name back, so the value ends as the last matched
        /// name.
        /// </summary>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            this.propertyItem = info;

            // A null or empty value skips matching and leaves nothing selected.
            if (propertyItem.Value != null && !string.IsNullOrEmpty(propertyItem.Value.ToString()))
            {
                var value = propertyItem.Value.ToString();
                var list = new ObservableCollection<object>();

                foreach (var item in FilterItems)
                {
                    if (value.Contains(item.Name))
                    {
                        comboBoxAdv.SelectedItem = item;
                    }
                }
            }
        }

        public object Create(PropertyInfo propertyInfo)
        {
            // List order matters: Attach keeps the last entry contained in the value, and the
            // empty first entry is contained in every value, so a value holding none of the names
            // selects that empty entry.
            comboBoxAdv = new ComboBoxAdv();

            FilterItems = new ObservableCollection<FilterItem>();

            // The empty entry lets the user clear the property by selecting it.
            FilterItems.Add(new FilterItem { Name = "" });
            FilterItems.Add(new FilterItem { Name = "PageType" });
            FilterItems.Add(new FilterItem { Name = "ComponentKey" });
            FilterItems.Add(new FilterItem { Name = "ComponentType" });
            FilterItems.Add(new FilterItem { Name = "ComponentFunction" });
            FilterItems.Add(new FilterItem { Name = "ComponentInstallation" });
            FilterItems.Add(new FilterItem { Name = "ComponentTechnical" });
            FilterItems.Add(new FilterItem { Name = "ComponentEngraved" });
            FilterItems.Add(new FilterItem { Name = "ComponentSymbol" });
            FilterItems.Add(new FilterItem { Name = "ComponentMark" });
            FilterItems.Add(new FilterItem { Name = "ComponentModul" });
            FilterItems.Add(new FilterItem { Name = "ComponentBusDevice" });
            FilterItems.Add(new FilterItem { Name = "ComponentFaktor" });
            FilterItems.Add(new FilterItem { Name = "ComponentTemplate" });
            FilterItems.Add(new FilterItem { Name = "ComponentMacro" });
            FilterItems.Add(new FilterItem { Name = "ComponentFx1" });
            FilterItems.Add(new FilterItem { Name = "ComponentFx2" });
            FilterItems.Add(new FilterItem { Name = "ComponentFx3" });
            FilterItems.Add(new FilterItem { Name = "ComponentFx4" });
            FilterItems.Add(new FilterItem { Name = "ComponentFx5" });
            FilterItems.Add(new FilterItem { Name = "DatapointKey" });
            FilterItems.Add(new FilterItem { Name = "DatapointType" });
            FilterItems.Add(new FilterItem { Name = "DatapointProtocol" });
            FilterItems.Add(new FilterItem { Name = "DatapointSignal" });
            FilterItems.Add(new FilterItem { Name = "DatapointUnit" });
            FilterItems.Add(new FilterItem { Name = "DatapointExtra" });
            FilterItems.Add(new FilterItem { Name = "DatapointFunction" });
            FilterItems.Add(new FilterItem { Name = "DatapointFunctionS" });
            FilterItems.Add(new FilterItem { Name = "DatapointNote" });
            FilterItems.Add(new FilterItem { Name = "DatapointComment" });
            FilterItems.Add(new FilterItem { Name = "DatapointOption" });
            FilterItems.Add(new FilterItem { Name = "DatapointHidden" });
            FilterItems.Add(new FilterItem { Name = "DatapointMark" });
            FilterItems.Add(new FilterItem { Name = "WireKey" });
            FilterItems.Add(new FilterItem { Name = "WireFunction" });
            FilterItems.Add(new FilterItem { Name = "WireTrade" });
            FilterItems.Add(new FilterItem { Name = "WireType" });
            FilterItems.Add(new FilterItem { Name = "WireStart" });
            FilterItems.Add(new FilterItem { Name = "WireConsumer" });
            FilterItems.Add(new FilterItem { Name = "WireVoltage" });
            FilterItems.Add(new FilterItem { Name = "WireNote" });
            FilterItems.Add(new FilterItem { Name = "WireComment" });
            FilterItems.Add(new FilterItem { Name = "WireMark" });
            FilterItems.Add(new FilterItem { Name = "InterfaceKey" });
            FilterItems.Add(new FilterItem { Name = "InterfaceType" });
            FilterItems.Add(new FilterItem { Name = "InterfaceProtocol" });
            FilterItems.Add(new FilterItem { Name = "InterfaceNote" });
            FilterItems.Add(new FilterItem { Name = "InterfaceComment" });
            FilterItems.Add(new FilterItem { Name = "InterfaceMark" });
            FilterItems.Add(new FilterItem { Name = "ArticleName" });
            FilterItems.Add(new FilterItem { Name = "ArticleManufacturerL" });
            FilterItems.Add(new FilterItem { Name = "ArticleManufacturerS" });
            FilterItems.Add(new FilterItem { Name = "ArticleSupplier" });
            FilterItems.Add(new FilterItem { Name = "ArticleGroup" });
            FilterItems.Add(new FilterItem { Name = "ArticleOnSite" });
            FilterItems.Add(new FilterItem { Name = "ArticleMark" });
            FilterItems.Add(new FilterItem { Name = "ArticleComment" });
            FilterItems.Add(new FilterItem { Name = "ArticleNote" });
            FilterItems.Add(new FilterItem { Name = "RemarkSort" });
            FilterItems.Add(new FilterItem { Name = "RemarkRevision" });
            FilterItems.Add(new FilterItem { Name = "RemarkState" });

            // DisplayMemberPath shows each entry's Name. The items are FilterItem objects, so
            // SelectedItem is always one of the entries in this list.
            comboBoxAdv.ItemsSource = FilterItems;
            comboBoxAdv.AllowMultiSelect = false;
            comboBoxAdv.DisplayMemberPath = "Name";
            comboBoxAdv.Background = System.Windows.Media.Brushes.Transparent;
            comboBoxAdv.IsEditable = false;
            // Hooked after the items are set, so a selection made by Attach or by the user writes
            // through to the property.
            comboBoxAdv.SelectionChanged += ComboBoxAdv_SelectionChanged;

            panel = new DockPanel();

            // Add elements to DockPanel
            panel.Children.Add(comboBoxAdv);

            return panel;
        }

        /// <summary>
        /// Writes the selected entry's name to the property whenever the selection changes, with no
        /// other check.
        /// </summary>
        private void ComboBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedItem = comboBoxAdv.SelectedItem as FilterItem;
            this.propertyItem.Value = selectedItem.Name;
        }

        public object Create(PropertyDescriptor propertyDescriptor) { return null; }

        /// <summary>
        /// propertyItem and FilterItems stay set after detaching.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            panel = null;
            comboBoxAdv = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(System.Windows.Input.Key key)
        {
            // Indicate that the key press should be ignored
            return false;
        }

        /// <summary>
        /// Holds one list entry; its Name is both the shown text and the value written to the
        /// property.
        /// </summary>
        public class FilterItem
        {
            public string Name { get; set; }
        }
    }
}
