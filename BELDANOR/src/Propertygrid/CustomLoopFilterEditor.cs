/*
 * Edits a string property by choosing one name from a fixed list in a single-select, non-editable
 * drop-down. Choosing an entry writes that entry's Name back as the property value. Attach
 * preselects the entry whose name occurs in the current value. Because it loops over FilterItems
 * and sets comboBoxAdv, both built in Create, Attach relies on Create having run first.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Propertygrid
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Defines an editor to pick a filter field from a drop-down list.
    /// </summary>
    public class CustomLoopFilterEditor : ITypeEditor
    {
        #region Private Fields

        private DockPanel panel;
        private ComboBoxAdv comboBoxAdv;
        private PropertyItem propertyItem;


        /// <summary>
        /// Rebuilt on every Create call and exposed through FilterItems.
        /// </summary>
        private ObservableCollection<FilterItem> filterItems;

        public ObservableCollection<FilterItem> FilterItems
        {
            get { return filterItems; }
            set { filterItems = value; }
        }
        #endregion
        #region ITypeEditor members
        /// <summary>
        /// Stores PropertyItem
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="info">The information.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            this.propertyItem = info;
            
            // Preselection happens only when the current value is non-null and its text is
            // non-empty.
            if (this.propertyItem.Value != null && !string.IsNullOrEmpty(this.propertyItem.Value.ToString()))
            {
                string filterNow = this.propertyItem.Value.ToString();

                ObservableCollection<object> itemSelect = new ObservableCollection<object>();

                // Matching is by substring and the loop never breaks, so the last match in list
                // order wins. The empty name matches every value, so it is selected only when no
                // other name occurs. For a value of "CableKey", the empty name matches first and
                // "CableKey" then replaces it.
                foreach (FilterItem filter in FilterItems)
                {
                    if (filterNow.Contains(filter.Name))
                    {
                        this.comboBoxAdv.SelectedItem = filter;
                    }
                }
            }


        }

        /// <summary>
        /// Creates the Visual Element.
        /// </summary>
        /// <param name="propertyInfo">The property information.</param>
        /// <returns>Returns the Visual Element.</returns>
        public object Create(PropertyInfo propertyInfo)
        {
            this.comboBoxAdv = new ComboBoxAdv();

            // The empty first entry lets the user pick a blank filter value.
            FilterItems = new ObservableCollection<FilterItem>();
            FilterItems.Add(new FilterItem() { Name = "" });
            FilterItems.Add(new FilterItem() { Name = "PageType" });
            FilterItems.Add(new FilterItem() { Name = "LoopKey" });
            FilterItems.Add(new FilterItem() { Name = "LoopType" });
            FilterItems.Add(new FilterItem() { Name = "LoopFunction" });
            FilterItems.Add(new FilterItem() { Name = "LoopInstallation" });
            FilterItems.Add(new FilterItem() { Name = "LoopTechnical" });
            FilterItems.Add(new FilterItem() { Name = "LoopEngraved" });
            FilterItems.Add(new FilterItem() { Name = "LoopSymbol" });
            FilterItems.Add(new FilterItem() { Name = "LoopMark" });
            FilterItems.Add(new FilterItem() { Name = "CableKey" });
            FilterItems.Add(new FilterItem() { Name = "CableFunction" });
            FilterItems.Add(new FilterItem() { Name = "CableTrade" });
            FilterItems.Add(new FilterItem() { Name = "CableType" });
            FilterItems.Add(new FilterItem() { Name = "CableStartpoint" });
            FilterItems.Add(new FilterItem() { Name = "CableVoltage" });
            FilterItems.Add(new FilterItem() { Name = "CableNote" });
            FilterItems.Add(new FilterItem() { Name = "CableComment" }); 
            FilterItems.Add(new FilterItem() { Name = "CableMark" });
            FilterItems.Add(new FilterItem() { Name = "ProductName" }); 
            FilterItems.Add(new FilterItem() { Name = "ProductManufacturerL" }); 
            FilterItems.Add(new FilterItem() { Name = "ProductManufacturerS" });
            FilterItems.Add(new FilterItem() { Name = "ProductSupplier" });
            FilterItems.Add(new FilterItem() { Name = "ProductGroup" });
            FilterItems.Add(new FilterItem() { Name = "ProductOnSite" });
            FilterItems.Add(new FilterItem() { Name = "ProductMark" });
            FilterItems.Add(new FilterItem() { Name = "ProductComment" }); 
            FilterItems.Add(new FilterItem() { Name = "ProductNote" });


            this.comboBoxAdv.ItemsSource = FilterItems;
            // Single selection with editing off keeps the chosen value to one of the listed names,
            // shown through the Name path.
            this.comboBoxAdv.AllowMultiSelect = false;
            this.comboBoxAdv.DisplayMemberPath = "Name";
            this.comboBoxAdv.Background = System.Windows.Media.Brushes.Transparent;
            this.comboBoxAdv.IsEditable = false;
            this.comboBoxAdv.SelectionChanged += ComboBoxAdv_SelectionChanged;

            panel = new DockPanel();
            panel.Children.Add(this.comboBoxAdv);

            return this.panel;
        }

        private void ComboBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FilterItem filterItem = this.comboBoxAdv.SelectedItem as FilterItem;
            // Stores the chosen entry's name string, not the FilterItem, as the property value.
            this.propertyItem.Value = filterItem.Name;
        }

        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }
        /// <summary>
        /// Detaches the Propertyitem.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            // Only the controls are dropped; propertyItem and FilterItems keep their references.
            this.panel = null;
            this.comboBoxAdv = null;
        }
        #endregion

        public class FilterItem
        {
            public string Name { get; set; }
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Returns false for every key, so the grid handles no key here, not even the arrows,
            // which the license editor passes to it.
            return false;
        }
    }
}
