/*
 * Provides a property-grid editor for macro-name properties: an editable combo box, optionally
 * preceded by a small picker button. Create builds the controls and keeps them in fields. Attach
 * fills the combo from a cached resource list chosen by the property's name, then binds its text
 * to the property. Detach clears the bindings and items and drops the fields. The picker button
 * opens a modal dialog and writes the chosen name into both the combo and the property item that
 * Attach stored.
 */
using BELDANOR.Cache;
using BELDANOR.Helper;
using BELDANOR.Windows;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Propertygrid
{
    public class CustomDropDownMacroEditor : BaseTypeEditor
    {
        private DockPanel panel;
        private ButtonAdv button;
        private ComboBox combo;
        private PropertyItem propertyItem;

        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Create must run before Attach. After Detach the combo is null, and Attach does
            // nothing until Create builds a new one.
            if (this.combo == null)
            {
                return;
            }
            // Kept so Button_Click can write the picked name back to the property.
            propertyItem = info;
            this.SetItems(info.Name);

            // The initial text comes from the current value before the binding is added, so a null
            // value leaves the text as it was.
            if (info.Value != null)
            {
                this.combo.Text = info.Value.ToString();
            }
            Binding binding = CreatePropertyInfoBinding(info, this.combo);
            BindingOperations.SetBinding(this.combo, ComboBox.TextProperty, binding);
        }

        public override object Create(PropertyInfo propertyInfo)
        {
            this.panel = new DockPanel();
            // The picker button is added, and its click handler wired, only when the cache exists
            // and its AmevMacroPicker flag is true. Otherwise the panel holds just the combo.
            if(G_CacheResources.G != null && G_CacheResources.G.xItemResourceParameter.AmevMacroPicker == true)
            {
                this.panel.Children.Add(this.CreateButton());
                button.Click += new RoutedEventHandler(Button_Click);
            }
            // As the last child of a DockPanel with default LastChildFill, the combo takes the
            // width left after the button.
            this.panel.Children.Add(this.CreateCombo());
            this.panel.Focusable = true;
            this.panel.GotFocus += new RoutedEventHandler(Combo_GotFocus);
            return this.panel;
        }

        public override object Create(PropertyDescriptor propertyDescriptor)
        {
            this.panel = new DockPanel();
            this.panel.Children.Add(this.CreateButton());
            this.panel.Children.Add(this.CreateCombo());
            return this.panel;
        }

        public override void Detach(PropertyViewItem property)
        {
            if (this.combo != null)
            {
                // ItemsSource is cleared before Items.Clear because WPF rejects direct changes to
                // Items while an ItemsSource is set.
                BindingOperations.ClearAllBindings(this.combo);
                this.combo.ItemsSource = null;
                this.combo.Items.Clear();
                this.combo = null;
            }

            this.panel = null;
            this.button = null;
        }

        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
            {
                return true;
            }
            return false;
        }

        private ButtonAdv CreateButton()
        {
            this.button = new ButtonAdv();
            this.button.Margin = new Thickness(1);
            this.button.ToolTip = "Picker";
            this.button.Width = 20;
            this.button.HorizontalAlignment = HorizontalAlignment.Right;
            this.button.VerticalAlignment = VerticalAlignment.Center;
            this.button.BorderThickness = new Thickness(0);
            this.button.Background = Brushes.Transparent;
            this.button.SizeMode = SizeMode.Small;
            this.button.IconTemplate = PropertygridIconSerializer.IconAmev(12, 15);

            return this.button;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The dialog fills the shared object by reference; if it leaves Name unchanged, the
            // combo and property keep their current value.
            ShareString shareString = new ShareString();
            shareString.Name = "";
            ResourcesAmevMacroPicker resourcesAmevMacroNamePicker = new ResourcesAmevMacroPicker(ref shareString);
            resourcesAmevMacroNamePicker.ShowDialog();
            if (string.IsNullOrEmpty(shareString.Name))
            {
                return;
            }
            // Sets the visible text and the property value directly. propertyItem comes from
            // Attach, so this relies on Attach having run first.
            combo.Text = shareString.Name;
            propertyItem.Value = shareString.Name;
        }

        private ComboBox CreateCombo()
        {
            this.combo = new ComboBox();
            this.combo.BorderThickness = new Thickness(0);
            this.combo.HorizontalAlignment = HorizontalAlignment.Stretch;
            this.combo.Margin = new Thickness(0);
            this.combo.IsEditable = true;
            DockPanel.SetDock(combo, Dock.Right);

            return this.combo;
        }

        private void Combo_GotFocus(object sender, RoutedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                MessageBox.Show($"ComboBox '{comboBox.Name}' has gained focus!");
                SetItems("DynamicUpdate");
            }
        }

        private void SetItems(string objectName)
        {
            if (G_CacheResources.G != null)
            {
                // The property name picks both the source list and the member shown:
                // ComponentMacro shows Equal, DatapointMacro shows Name, and any other name gets
                // no list.
                switch (objectName)
                {
                    case "ComponentMacro":
                        combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentMacro;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "DatapointMacro":
                        combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointMacro;
                        combo.DisplayMemberPath = "Name";
                        break;
                    default:
                        combo.ItemsSource = null;
                        break;
                }
                // An empty or missing list is replaced by a single empty-string item. ItemsSource
                // must be null first because Items cannot be edited while bound. For example, a
                // property named "Other" ends with exactly one empty entry. When the cache is null
                // none of this runs, and the combo keeps whatever it had.
                if (combo.Items.Count == 0)
                {
                    combo.ItemsSource = null;
                    combo.Items.Add("");
                }
            }
        }
    }
}
