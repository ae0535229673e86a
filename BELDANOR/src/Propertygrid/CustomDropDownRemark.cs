/*
 * Provides a property-grid editor for remark properties: a single editable combo box whose choices
 * come from cached resource lists. Create builds the combo and keeps it in a field. Attach fills
 * it by property name, sets its text and binds it to the property. Detach clears the bindings and
 * items and drops the field.
 */
using BELDANOR.Cache;
using Syncfusion.Windows.PropertyGrid;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace BELDANOR.Propertygrid
{
    public class CustomDropDownRemark : BaseTypeEditor
    {
        private ComboBox combo;
        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Attach does nothing unless Create has built the combo, and Detach sets it back to
            // null.
            if (combo == null)
            {
                return;
            }
            this.SetItems(info.Name);

            if (info.Value != null)
            {
                combo.Text = info.Value.ToString();
            }
            Binding binding = CreatePropertyInfoBinding(info, combo);
            BindingOperations.SetBinding(combo, ComboBox.TextProperty, binding);
        }

        /// <summary>
        /// Both Create overloads build the combo the same way, replacing any combo from an earlier
        /// Create.
        /// </summary>
        public override object Create(PropertyInfo propertyInfo)
        {
            CreateCombo();
            return combo;
        }

        public override object Create(PropertyDescriptor propertyDescriptor)
        {
            CreateCombo();
            return combo;
        }

        public override void Detach(PropertyViewItem property)
        {
            if (combo != null)
            {
                // Items.Clear runs only after ItemsSource is null, since WPF rejects direct Items
                // changes on a bound control.
                BindingOperations.ClearAllBindings(combo);
                combo.ItemsSource = null;
                combo.Items.Clear();
                combo = null;
            }
        }

        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Tab joins Up and Down as keys the grid is asked to handle, unlike the other editors
            // here.
            switch (key)
            {
                case Key.Up:
                case Key.Down:
                case Key.Tab:
                    return true;
            }
            return false;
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
                // RemarkSort, RemarkCreator and RemarkRevision each map to their own cached list,
                // shown by its Equal member. Any other property name gets no list.
                switch (objectName)
                {
                    case "RemarkSort":

                        combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.RemarkSort;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "RemarkCreator":
                        combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.RemarkCreator;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "RemarkRevision":
                        combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.RemarkRevision;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    default:
                        combo.ItemsSource = null;
                        break;
                }
                // With no entries, the combo falls back to one empty-string item, added only after
                // ItemsSource is cleared because bound Items cannot be edited. For example, an
                // empty RemarkCreator list yields a single empty choice.
                if (combo.Items.Count == 0)
                {
                    combo.ItemsSource = null;
                    combo.Items.Add("");
                }
            }
        }
    }
}
