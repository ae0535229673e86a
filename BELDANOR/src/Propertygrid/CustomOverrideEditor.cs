/*
 * Lets a string property be set by picking one name from a fixed drop-down list. Create builds the
 * combo box with its thirty-entry list and subscribes the selection handler. Attach then selects
 * the entry that matches the current value, and each later selection writes the chosen entry's
 * Name back as the property value. Attach depends on Create having run first, since it reads both
 * the combo box and the list.
 */
using BELDANOR.Helper;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.UI.Xaml.Editors;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Propertygrid
{
    public class CustomOverrideEditor : ITypeEditor
    {
        private DockPanel panel;
        private ComboBoxAdv comboBoxAdv;
        private PropertyItem propertyItem;
        /// <summary>
        /// Rebuilt by each Create call and read by Attach when it matches the current value.
        /// </summary>
        private ObservableCollection<OverrideItem> overrideItems;
        public ObservableCollection<OverrideItem> OverrideItems { get { return this.overrideItems; } set { this.overrideItems = value; } }
        
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            propertyItem = info;
            // A null or empty value leaves the selection as Create left it.
            if (propertyItem.Value != null && !string.IsNullOrEmpty(propertyItem.Value.ToString()))
            {
                string type = propertyItem.Value.ToString();
                var sourceItems = new ObservableCollection<object>();
                // Every entry is tested and each match overwrites the selection, so the last
                // matching entry in list order wins. Matching is by substring: for the value
                // "ComponentModulPower", both ComponentModul and ComponentModulPower match, and
                // the later ComponentModulPower ends up selected.
                foreach(var item in OverrideItems)
                {
                    if (type.Contains(item.Name))
                    {
                        comboBoxAdv.SelectedItem = item;
                    }
                }
            }
        }
        public object Create(PropertyInfo propertyInfo)
        {
            comboBoxAdv = new ComboBoxAdv();
            // Entry order matters to Attach, where later entries win when several names occur in
            // the value. The first entry has an empty Name.
            OverrideItems = new ObservableCollection<OverrideItem>();
            OverrideItems.Add(new OverrideItem() { Name = "" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentKey" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentType" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentFunction" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentInstallation" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentTechnical" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentEngraved" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentSymbol" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentMark" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentFaktor" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentTemplate" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentMacro" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentFx1" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentFx2" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentFx3" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentFx4" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentFx5" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentModul" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentModulPower" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentBusDevice" });
            OverrideItems.Add(new OverrideItem() { Name = "ComponentBusPower" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopKey" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopLabel" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopType" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopFunction" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopInstallation" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopTechnical" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopEngraved" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopSymbol" });
            OverrideItems.Add(new OverrideItem() { Name = "LoopMark" });
            comboBoxAdv.ItemsSource = OverrideItems;
            comboBoxAdv.AllowMultiSelect = false;
            // Each entry's Name is shown as its text. AllowMultiSelect set to false keeps
            // SelectedItem to a single entry.
            comboBoxAdv.DisplayMemberPath = "Name";
            comboBoxAdv.Background = Brushes.Transparent;
            comboBoxAdv.IsEditable = false;
            comboBoxAdv.BorderThickness = new Thickness(0);
            comboBoxAdv.SelectionChanged += ComboBoxAdv_SelectionChanged;

            panel = new DockPanel() { };
            panel.Children.Add(comboBoxAdv);
            return panel;
        }

        private void ComboBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = comboBoxAdv.SelectedItem as OverrideItem;
            // The property stores the entry's Name text rather than the item object, so choosing
            // the first entry stores an empty string.
            propertyItem.Value = item.Name;
        }

        /// <summary>
        /// Only the PropertyInfo overload builds an editor; this overload returns null.
        /// </summary>
        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            panel = null;
            comboBoxAdv = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
                return true;
            return false;
        }

        /// <summary>
        /// Wraps a name so the combo box can display it through DisplayMemberPath.
        /// </summary>
        public class OverrideItem
        {
            public string Name { get; set; }
        }
    }
}
