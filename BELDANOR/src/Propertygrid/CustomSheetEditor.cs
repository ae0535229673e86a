using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows;
using BELDANOR.Cache;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Editable combo box for a string property whose suggested values are the names of the loaded
    /// resource sheets.
    /// </summary>
    public class CustomSheetEditor : BaseTypeEditor
    {
        private ComboBoxAdv enumCombo;

        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Attach is skipped when no combo exists, such as after Detach or before Create.
            if (enumCombo == null) return;
            // Use the BaseTypeEditor method to create the binding between the editor control
            // and the PropertyItem class.
            Binding b = CreatePropertyInfoBinding(info, enumCombo);
            BindingOperations.SetBinding(enumCombo, ComboBoxAdv.TextProperty, b);
            // Selecting the matching item makes the current value show as chosen when it is in the
            // list; other values stay as plain text.
            if (info.Value != null) enumCombo.SelectedItem = info.Value.ToString();
        }

        // This methods should create the element used to edit the property. Note that
        // the binding with the property is set up using the Attach method instead of
        // this method.
        public override object Create(PropertyInfo propertyInfo)
        {
            return CreateEditor(propertyInfo.PropertyType);
        }

        // This methods should create the element used to edit the property. Note that
        // the binding with the property is set up using the Attach method instead of
        // this method.
        public override object Create(PropertyDescriptor propertyDescriptor)
        {
            return CreateEditor(propertyDescriptor.PropertyType);
        }

        // This method is called when the edit element must be removed. It should be
        // used to unregister events and clear all bindings.
        public override void Detach(PropertyViewItem property)
        {
            // Clearing bindings and items lets the combo drop its references to the property item
            // and the sheet list.
            if (enumCombo != null)
            {
                BindingOperations.ClearAllBindings(enumCombo);
                enumCombo.ItemsSource = null;
                enumCombo.Items.Clear();
                enumCombo = null;
            }
        }

        //This method is called to determine if the Key event should be handled by the 
        //PropertyGridControl and show the editor in edit mode.
        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up and Down go to the grid so arrow keys move rows instead of cycling combo items.
            if (key == Key.Up || key == Key.Down)
            {
                return true;
            }
            return false;
        }

        // Helper method used to create the combo box.
        private ComboBoxAdv CreateEditor(Type propertyType)
        {
            // Create a comboBox with text as the bound property. This adapter suports
            // string type properties only.
            enumCombo = new ComboBoxAdv()
            { BorderThickness = new Thickness(0),
              HorizontalAlignment = HorizontalAlignment.Stretch,
              Height = 17,
              IsEditable = true
            };
            // With no sheets loaded the list stays empty, but the editable box still accepts typed
            // names.
            if (G_CacheResources.G.xItemResourceSheets != null)
                 enumCombo.ItemsSource = G_CacheResources.G.xItemResourceSheets.Children.Select(child => child.Name).ToList();            
            return enumCombo;
        }
    }
}
