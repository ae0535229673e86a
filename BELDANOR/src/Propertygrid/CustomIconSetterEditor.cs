using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Win32;
using BELDANOR.Helper;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Grid editor showing only an Apply button, which registers the .beldanor extension, its open
    /// command and its icon for the current user.
    /// </summary>
    public class CustomIconSetterEditor : ITypeEditor
    {
        DockPanel panel;
        ButtonAdv button;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // No binding is made; the button acts on the registry and never changes the property
            // value.
            _ = info.CanWrite;
        }

        public object Create(PropertyInfo propertyInfo)
        {
            button = new ButtonAdv();
            button.Margin = new Thickness(1);
            button.ToolTip = "Apply";
            button.Width = 20;
            button.HorizontalAlignment = HorizontalAlignment.Right;
            button.VerticalAlignment = VerticalAlignment.Center;
            button.BorderThickness = new Thickness(0);
            button.Background = System.Windows.Media.Brushes.Transparent;
            button.SizeMode = SizeMode.Normal;
            button.Click += Button_Click;
            button.IconTemplate = PropertygridIconSerializer.IconFileBrowser(12, 15);
            panel = new DockPanel();
            panel.Children.Add(button);
            return panel;
        }
        void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Writing under HKCU\Software\Classes affects only the current user and needs no
                // elevated rights.
                var subKeyReg = Registry.CurrentUser.CreateSubKey(@"Software\Classes\BELDANOR\shell\open\command");
                var subKeyRegIcon = Registry.CurrentUser.CreateSubKey(@"Software\Classes\BELDANOR\DefaultIcon");
                var subKeyRegModel = Registry.CurrentUser.CreateSubKey(@"Software\Classes\.beldanor");
                // BaseDirectory normally ends with a separator, so this path carries a doubled
                // backslash while the icon path below does not.
                string app = AppDomain.CurrentDomain.BaseDirectory + "\\BELDANOR.exe";
                // The executable path and %1 are quoted so paths with spaces reach the program as
                // one argument each.
                subKeyReg.SetValue("", "\"" + app + "\" \"%1\"", RegistryValueKind.String);
                subKeyRegIcon.SetValue("", AppDomain.CurrentDomain.BaseDirectory + "BELDANOR.ico", RegistryValueKind.String);
                // The extension's default value names the BELDANOR class key, linking .beldanor to
                // the command and icon set above.
                subKeyRegModel.SetValue("", "BELDANOR", RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                // Any registry failure is reported and the rest of the keys may be left partly
                // written.
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Only the PropertyInfo overload builds an editor; this one returns null.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        // This method is called when the edit element must be removed. It should be
        // used to unregister events and clear all bindings.
        public void Detach(PropertyViewItem property)
        {
            panel = null;
            button = null;
        }

        //This method is called to determine if the Key event should be handled by the 
        //PropertyGridControl and show the editor in edit mode.
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
            {
                return true;
            }
            return false;
        }
    }
}
