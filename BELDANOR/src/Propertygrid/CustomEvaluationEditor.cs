/*
 * Provides a property-grid editor that is an editable Syncfusion combo listing the names of the
 * cached evaluation entries. Create builds the combo and keeps it in a field. Attach binds its
 * text to the property and selects the current value. Detach clears the binding and items and
 * drops the field.
 */
using BELDANOR.Cache;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace BELDANOR.Propertygrid
{
    public class CustomEvaluationEditor : BaseTypeEditor
    {
        private ComboBoxAdv enumCombo;
        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Does nothing until Create has built the combo, or after Detach has cleared it.
            if (this.enumCombo == null)
            {
                return;
            }
            Binding binding = CreatePropertyInfoBinding(info, this.enumCombo);
            BindingOperations.SetBinding(this.enumCombo, ComboBoxAdv.TextProperty, binding);

            if (info.Value != null)
            {
                // SelectedItem is compared against the string names in ItemsSource, so an entry is
                // selected only when the value's text equals one of the child names.
                enumCombo.SelectedItem = info.Value.ToString();
            }
        }

        public override object Create(PropertyInfo propertyInfo)
        {
            return CreateEditor(propertyInfo.PropertyType);
        }

        public override object Create(PropertyDescriptor propertyDescriptor)
        {
            return CreateEditor(propertyDescriptor.PropertyType);
        }

        public override void Detach(PropertyViewItem property)
        {
            if (this.enumCombo != null)
            {
                BindingOperations.ClearAllBindings(this.enumCombo);
                this.enumCombo.ItemsSource = null;
                this.enumCombo.Items.Clear();
                this.enumCombo = null;
            }
        }

        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
            {
                return true;
            }
            return false;
        }

        private ComboBoxAdv CreateEditor(Type propertyType)
        {
            this.enumCombo = new ComboBoxAdv();
            this.enumCombo.BorderThickness = new Thickness(0);
            this.enumCombo.HorizontalAlignment = HorizontalAlignment.Stretch;
            this.enumCombo.Height = 17;

            this.enumCombo.IsEditable = true;
            // Without an evaluations resource the combo gets no list but stays editable, so free
            // text can still be typed.
            if (G_CacheResources.G.xItemResourceEvaluations != null)
            {
                // The list is a snapshot of child names taken when the editor is created. Later
                // changes to the children do not reach this combo.
                this.enumCombo.ItemsSource = G_CacheResources.G.xItemResourceEvaluations.Children.Select(child => child.Name).ToList();
            }
            
            return enumCombo;
        }
    }
}
