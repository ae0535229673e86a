/*
 * Supplies the property grid with a DoubleTextBox editor for double values, shown with three
 * decimal digits. Create(PropertyInfo) builds the box and keeps it in a field, and Attach then
 * binds the box's Value to the property item's Value, so Create must run before Attach.
 * Create(PropertyDescriptor) returns null and builds no control.
 */
using System.ComponentModel;
using System.Reflection;
using Syncfusion.Windows.PropertyGrid;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using System.Windows;
using System.Windows.Input;
using System.IO;
using Syncfusion.Windows.Shared;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Provides double edit support for Property grid control
    /// </summary>
    public class CustomDoubleEditor : ITypeEditor
    {
        /// <summary>
        /// Shared by Create, Attach and Detach; it is null until Create runs and is set back to
        /// null by Detach.
        /// </summary>
        private DoubleTextBox doubleText;
        /// <summary>
        /// To attach Property Grid control and property item
        /// </summary>
        /// <param name="property">Property grid view item</param>
        /// <param name="info">Property item</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // A writable property gets a TwoWay binding, so edits in the box flow back to the
            // property item; a read-only one gets a binding with no mode set, which leaves the
            // direction to the dependency property's default.
            if (info.CanWrite)
            {
                var bind = new System.Windows.Data.Binding()
                {
                    Path = new PropertyPath("Value"),
                    Mode = System.Windows.Data.BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };

                System.Windows.Data.BindingOperations.SetBinding(doubleText, DoubleTextBox.ValueProperty, bind);
            }
            else
            {
                // Same path, source and validation flags as the writable case; only Mode is left
                // unset.
                System.Windows.Data.Binding bind = new System.Windows.Data.Binding()
                {
                    Path = new PropertyPath("Value"),
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true,
                };
                System.Windows.Data.BindingOperations.SetBinding(doubleText, DoubleTextBox.ValueProperty, bind);
            }
        }
        /// <summary>
        /// To create double type editor for Propert grid item
        /// </summary>
        public object Create(PropertyInfo propertyInfo)
        {
            doubleText = new DoubleTextBox();
            // The value is formatted with three digits after the decimal point.
            doubleText.NumberDecimalDigits = 3;
            doubleText.IsScrollingOnCircle = false;
            doubleText.BorderThickness = new Thickness(0);
            doubleText.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            doubleText.Margin = new Thickness(0);
            return doubleText;
        }
        /// <summary>
        /// To create double type editor for Propert grid item
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            doubleText = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            bool retVal = false;
            // Returns true only for Up and Down; every other key gives false.
            if ((key == Key.Up) || (key == Key.Down))
                retVal = true;
            return retVal;
        }
    }
}
