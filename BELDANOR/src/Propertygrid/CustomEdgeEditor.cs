/*
 * Provides a property-grid editor that stores the state of four edge check boxes (top, right,
 * bottom and left) as an eight-character string. The boxes sit around the middle of a
 * three-by-three grid. Create builds the grid and boxes, and Attach keeps the property item and
 * loads the boxes from its value. Every later check or uncheck rebuilds the whole string and
 * writes it to the property. Detach drops the controls, so Create has to run again before the next
 * Attach.
 */
using BELDANOR.Helper;
using Syncfusion.Windows.PropertyGrid;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Propertygrid
{
    public class CustomEdgeEditor : ITypeEditor
    {

        private Grid panel;
        private CheckBox checkboxTop;
        private CheckBox checkboxRight;
        private CheckBox checkboxBottom;
        private CheckBox checkboxLeft;
        private PropertyItem propertyItem;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Stored for LoadChecked and Checkbox_StateChanged, which read and write the value
            // through it.
            propertyItem = info;
            if (info.CanWrite && info.Value != null && !string.IsNullOrEmpty(info.Value.ToString()))
            {
                string bytesStr = info.Value.ToString();
            }
            this.LoadChecked();
        }

        public object Create(PropertyInfo propertyInfo)
        {
            // The side boxes are aligned toward the middle column (the left box to the right, the
            // right box to the left), so the four boxes cluster around the empty center cell.
            checkboxTop = new CheckBox();
            checkboxTop.HorizontalAlignment = HorizontalAlignment.Center;
            checkboxTop.VerticalAlignment = VerticalAlignment.Center;
            checkboxRight = new CheckBox();
            checkboxRight.HorizontalAlignment = HorizontalAlignment.Left;
            checkboxRight.VerticalAlignment = VerticalAlignment.Center;
            checkboxLeft = new CheckBox();
            checkboxLeft.HorizontalAlignment = HorizontalAlignment.Right;
            checkboxLeft.VerticalAlignment = VerticalAlignment.Center;
            checkboxBottom = new CheckBox();
            checkboxBottom.HorizontalAlignment = HorizontalAlignment.Center;
            checkboxBottom.VerticalAlignment = VerticalAlignment.Center;
            panel = new Grid();
            // Three rows and three columns: only the four edge-center cells get a box, and the
            // center cell stays empty.
            for (int i = 0; i < 3; i++)
            {
                panel.RowDefinitions.Add(new RowDefinition());
                panel.ColumnDefinitions.Add(new ColumnDefinition());
            }

            Grid.SetRow(checkboxTop, 0);
            Grid.SetColumn(checkboxTop, 1);
            Grid.SetRow(checkboxLeft, 1);
            Grid.SetColumn(checkboxLeft, 0);
            Grid.SetRow(checkboxRight, 1);
            Grid.SetColumn(checkboxRight, 2);
            Grid.SetRow(checkboxBottom, 2);
            Grid.SetColumn(checkboxBottom, 1);

            panel.Children.Add(checkboxTop);
            panel.Children.Add(checkboxRight);
            panel.Children.Add(checkboxLeft);
            panel.Children.Add(checkboxBottom);
            return panel;
        }
        private void Checkbox_StateChanged(object sender, RoutedEventArgs e)
        {
            // Each edge appends two characters in the fixed order top, right, bottom, left: "10"
            // when checked, and "00" when unchecked or when the state is null. For example, top
            // and left checked gives "10000010".
            string bytesStr = "";
            if (checkboxTop.IsChecked.GetValueOrDefault())
                bytesStr += "10";
            else
                bytesStr += "00";
            if (checkboxRight.IsChecked.GetValueOrDefault())
                bytesStr += "10";
            else
                bytesStr += "00";
            if (checkboxBottom.IsChecked.GetValueOrDefault())
                bytesStr += "10";
            else
                bytesStr += "00";
            if (checkboxLeft.IsChecked.GetValueOrDefault())
                bytesStr += "10";
            else
                bytesStr += "00";
            propertyItem.Value = bytesStr;
        }
        private void LoadChecked()
        {
            // Only an 8-character value is read. Any other value leaves every box unchecked.
            if (propertyItem.Value != null && propertyItem.Value.ToString() != null)
            {
                string bytesStr = propertyItem.Value.ToString();
                if (bytesStr.Length == 8)
                {
                    // Only the first character of each two-character pair is read, so "10000010"
                    // checks top and left. Boxes are only ever set to true here, never cleared.
                    if (bytesStr[0] == '1')
                        checkboxTop.IsChecked = true;
                    if (bytesStr[2] == '1')
                        checkboxRight.IsChecked = true;
                    if (bytesStr[4] == '1')
                        checkboxBottom.IsChecked = true;
                    if (bytesStr[6] == '1')
                        checkboxLeft.IsChecked = true;
                }
            }

            // Handlers are attached after the initial states are set, so loading the value does
            // not fire Checkbox_StateChanged and write the value back.
            checkboxTop.Checked += new RoutedEventHandler(Checkbox_StateChanged);
            checkboxTop.Unchecked += new RoutedEventHandler(Checkbox_StateChanged);
            checkboxRight.Checked += new RoutedEventHandler(Checkbox_StateChanged);
            checkboxRight.Unchecked += new RoutedEventHandler(Checkbox_StateChanged);
            checkboxLeft.Checked += new RoutedEventHandler(Checkbox_StateChanged);
            checkboxLeft.Unchecked += new RoutedEventHandler(Checkbox_StateChanged);
            checkboxBottom.Checked += new RoutedEventHandler(Checkbox_StateChanged);
            checkboxBottom.Unchecked += new RoutedEventHandler(Checkbox_StateChanged);
        }

        /// <summary>
        /// Returns no control for descriptor-based properties; only the PropertyInfo overload
        /// builds the grid.
        /// </summary>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        public void Detach(PropertyViewItem property)
        {
            panel = null;
            checkboxTop = null;
            checkboxRight = null;
            checkboxBottom = null;
            checkboxLeft = null;
        }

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
