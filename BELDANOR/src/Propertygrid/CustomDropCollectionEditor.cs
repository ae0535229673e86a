/*
 * Adds an edit button to a property grid row whose value is a list of DropReference items, and
 * opens a modal list editor when it is clicked. Create builds a panel holding the button and an
 * empty grid docked to the right. Attach remembers the property item, and the click handler reads
 * and writes that item's Value, so Attach must have run before a click. The dialog's column count
 * is picked from the property's name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.ComponentModel;
using System.Reflection;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.PropertyGrid;
using BELDANOR.References;
using BELDANOR.Windows;
using BELDANOR.Helper;

namespace BELDANOR.Propertygrid
{
    public class CustomDropCollectionEditor : ITypeEditor
    {
        DockPanel panel;
        Grid grid;
        ButtonAdv button;
        PropertyItem propertyItem;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Kept for Button_Click; Detach does not clear it.
            this.propertyItem = info;
         
        }

        public object Create(PropertyInfo propertyInfo)
        {
            button = new ButtonAdv();
            button.Margin = new Thickness(1);
            button.ToolTip = "Edit";
            button.Width = 20;
            button.HorizontalAlignment = HorizontalAlignment.Right;
            button.VerticalAlignment = VerticalAlignment.Top;
            button.BorderThickness = new Thickness(0);
            button.Background = Brushes.Transparent;
            
            
            button.SizeMode = SizeMode.Normal;
            button.Click += new RoutedEventHandler(Button_Click);
            button.IconTemplate = PropertygridIconSerializer.IconEdit(12, 15);
            panel = new DockPanel();
            grid = new Grid();
            DockPanel.SetDock(grid, Dock.Right);
            panel.Children.Add(button);
            panel.Children.Add(grid);
            return panel;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A value of any other type makes the click do nothing.
            if (propertyItem.Value is List<DropReference>)
            {
                List<DropReference> refs = propertyItem.Value as List<DropReference>;
                // Column count by property name: ArticleGroup gives 15, ComponentType and
                // DatapointType give 5, and any other name gives 1.
                int colcount = 1;
                if (propertyItem.Name == "ArticleGroup")
                {
                    colcount = 15;
                }
                else if (propertyItem.Name == "ComponentType")
                {
                    colcount = 5;
                }
                else if (propertyItem.Name == "DatapointType")
                {
                    colcount = 5;
                }
                else
                {
                    colcount = 1;
                }
                // The list is passed by ref so the dialog may replace it; ShowDialog blocks until
                // the window closes, and the resulting list is then written back to the property
                // item.
                DropListEdit win = new DropListEdit(ref refs, colcount);
                ((Window)win).ShowDialog();
                this.propertyItem.Value = refs;

            }
        }

        public object Create(PropertyDescriptor propertyDescriptor)
        {
            // No control is built for descriptor-based properties.
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            this.panel = null;
            this.button = null;
            this.grid = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            bool retVal = false;
            if ((key == Key.Up) || (key == Key.Down))
                retVal = true;
            return retVal;
        }
    }
}
