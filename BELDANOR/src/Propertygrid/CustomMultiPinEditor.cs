/*
 * Edits a string property as eight check boxes arranged around the edges of a three-by-three grid,
 * one box per position, with the centre cell left empty. Create builds the controls and must run
 * before Attach. Attach stores the property item and calls LoadChecked, which ticks boxes from the
 * current value and only then subscribes the change handler. After that, each tick or untick
 * rebuilds the whole eight-character string of '1' and '0' characters and writes it to the
 * property. Detach releases the controls.
 */
using BELDANOR.Helper;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.UI.Xaml.Editors;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// The boxes are kept as separate fields because the loader and the handler address each one by
    /// its position, not through the event sender.
    /// </summary>
    public class CustomMultiPinEditor :ITypeEditor
    {
        private Grid panel;
        private CheckBox checkboxTopLeft;
        private CheckBox checkboxTop;
        private CheckBox checkboxTopRight;
        private CheckBox checkboxLeft;
        private CheckBox checkboxRight;
        private CheckBox checkboxBottomLeft;
        private CheckBox checkboxBottom;
        private CheckBox checkboxBottomRight;
        /// <summary>
        /// Set by Attach; both LoadChecked and Checkbox_StateChanged read or write its Value, so
        /// both need Attach to have run.
        /// </summary>
        private PropertyItem propertyItem;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            propertyItem = info;
            if (info.CanWrite && !string.IsNullOrEmpty(info.Value?.ToString()))
            {
                string value = propertyItem.Value.ToString();
            }
            // LoadChecked uses the check boxes built by Create, so Create must have run first;
            // otherwise the first IsChecked access throws a NullReferenceException.
            LoadChecked();
        }

        /// <summary>
        /// Returns the grid the property grid shows. Left-column boxes align right and right-column
        /// boxes align left, so the ring sits close around the centre cell.
        /// </summary>
        public object Create(PropertyInfo propertyInfo)
        {
            // Create checkbox elements
            checkboxTopLeft = new CheckBox { HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Center };
            checkboxTop = new CheckBox { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            checkboxTopRight = new CheckBox { HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Center };
            checkboxRight = new CheckBox { HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Center };
            checkboxLeft = new CheckBox { HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Center };
            checkboxBottomLeft = new CheckBox { HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Center };
            checkboxBottom = new CheckBox { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            checkboxBottomRight = new CheckBox { HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Center };

            // Create a panel to hold the checkboxes
            panel = new Grid();
            // Define rows and columns in the grid
            for (int i = 0; i < 3; i++)
            {
                panel.RowDefinitions.Add(new RowDefinition());
                panel.ColumnDefinitions.Add(new ColumnDefinition());
            }

            // Position checkboxes in the grid
            Grid.SetRow(checkboxTopLeft, 0);
            Grid.SetColumn(checkboxTopLeft, 0);
            Grid.SetRow(checkboxTop, 0);
            Grid.SetColumn(checkboxTop, 1);
            Grid.SetRow(checkboxTopRight, 0);
            Grid.SetColumn(checkboxTopRight, 2);
            // The middle row has boxes only in columns 0 and 2, so cell (1,1) stays empty.
            Grid.SetRow(checkboxLeft, 1);
            Grid.SetColumn(checkboxLeft, 0);
            Grid.SetRow(checkboxRight, 1);
            Grid.SetColumn(checkboxRight, 2);
            Grid.SetRow(checkboxBottomLeft, 2);
            Grid.SetColumn(checkboxBottomLeft, 0);
            Grid.SetRow(checkboxBottom, 2);
            Grid.SetColumn(checkboxBottom, 1);
            Grid.SetRow(checkboxBottomRight, 2);
            Grid.SetColumn(checkboxBottomRight, 2);

            // Add checkboxes to the panel
            panel.Children.Add(checkboxTopLeft);
            panel.Children.Add(checkboxTop);
            panel.Children.Add(checkboxTopRight);
            panel.Children.Add(checkboxRight);
            panel.Children.Add(checkboxLeft);
            panel.Children.Add(checkboxBottomLeft);
            panel.Children.Add(checkboxBottom);
            panel.Children.Add(checkboxBottomRight);
            return panel;
        }

        // Checkbox StateChanged event handler
        private void Checkbox_StateChanged(object sender, RoutedEventArgs e)
        {
            string valueString = "";
            // IsChecked is a nullable bool, and comparing it with true writes '0' for both false
            // and null.
            if (checkboxTop.IsChecked == true)
            {
                valueString += "1";
            }
            else
            {
                valueString += "0";
            }
            if (checkboxTopRight.IsChecked == true)
            {
                valueString += "1";
            }
            else
            {
                valueString += "0";
            }
            if (checkboxRight.IsChecked == true)
            {
                valueString += "1";
            }
            else
            {
                valueString += "0";
            }
            if (checkboxBottomRight.IsChecked == true)
            {
                valueString += "1";
            }
            else
            {
                valueString += "0";
            }
            if (checkboxBottom.IsChecked == true)
            {
                valueString += "1";
            }
            else
            {
                valueString += "0";
            }
            if (checkboxBottomLeft.IsChecked == true)
            {
                valueString += "1";
            }
            else
            {
                valueString += "0";
            }
            if (checkboxLeft.IsChecked == true)
            {
                valueString += "1";
            }
            else
            {
                valueString += "0";
            }
            if (checkboxTopLeft.IsChecked == true)
            {
                valueString += "1";
            }
            else
            {
                valueString += "0";
            }
            // The rebuilt eight-character string is written to the property item on each single
            // change.
            propertyItem.Value = valueString;
        }

        /// <summary>
        /// Reads the value into the boxes using the same index-to-position mapping as
        /// Checkbox_StateChanged, then wires up the handlers.
        /// </summary>
        private void LoadChecked()
        {
            if (propertyItem.Value?.ToString() != null)
            {
                string valueString = propertyItem.Value.ToString();

                // Only a value of exactly eight characters is read; for any other length every
                // box stays unchecked.
                if (valueString.Length == 8)
                {
                    // The checks are not in index order, but each index ticks the same box the
                    // handler writes it from. Only the character '1' ticks a box, and any other
                    // character leaves it unchecked; for example, "00000001" ticks only TopLeft.
                    if (valueString[7] == '1')
                    {
                        checkboxTopLeft.IsChecked = true;
                    }
                    if (valueString[0] == '1')
                    {
                        checkboxTop.IsChecked = true;
                    }
                    if (valueString[1] == '1')
                    {
                        checkboxTopRight.IsChecked = true;
                    }
                    if (valueString[2] == '1')
                    {
                        checkboxRight.IsChecked = true;
                    }
                    if (valueString[4] == '1')
                    {
                        checkboxBottom.IsChecked = true;
                    }
                    if (valueString[5] == '1')
                    {
                        checkboxBottomLeft.IsChecked = true;
                    }
                    if (valueString[6] == '1')
                    {
                        checkboxLeft.IsChecked = true;
                    }
                    if (valueString[3] == '1')
                    {
                        checkboxBottomRight.IsChecked = true;
                    }
                }
            }
            // Handlers are subscribed only after the initial ticks are set, so loading a value
            // does not raise Checkbox_StateChanged and rewrite the property.
            checkboxTopLeft.Checked += Checkbox_StateChanged;
            checkboxTopLeft.Unchecked += Checkbox_StateChanged;
            checkboxTop.Checked += Checkbox_StateChanged;
            checkboxTop.Unchecked += Checkbox_StateChanged;
            checkboxTopRight.Checked += Checkbox_StateChanged;
            checkboxTopRight.Unchecked += Checkbox_StateChanged;
            checkboxRight.Checked += Checkbox_StateChanged;
            checkboxRight.Unchecked += Checkbox_StateChanged;
            checkboxLeft.Checked += Checkbox_StateChanged;
            checkboxLeft.Unchecked += Checkbox_StateChanged;
            checkboxBottomLeft.Checked += Checkbox_StateChanged;
            checkboxBottomLeft.Unchecked += Checkbox_StateChanged;
            checkboxBottom.Checked += Checkbox_StateChanged;
            checkboxBottom.Unchecked += Checkbox_StateChanged;
            checkboxBottomRight.Checked += Checkbox_StateChanged;
            checkboxBottomRight.Unchecked += Checkbox_StateChanged;
        }

        /// <summary>
        /// Only the PropertyInfo overload builds an editor; this overload returns null.
        /// </summary>
        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        /// <summary>
        /// Drops the control references; propertyItem is kept until the next Attach replaces it.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            panel = null;
            checkboxTopLeft = null;
            checkboxTop = null;
            checkboxTopRight = null;
            checkboxRight = null;
            checkboxLeft = null;
            checkboxBottomLeft = null;
            checkboxBottom = null;
            checkboxBottomRight = null;
        }
        /// <summary>
        /// Returns true only for the Up and Down arrow keys, and false for every other key.
        /// </summary>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == Key.Up || key == Key.Down)
                return true;
            return false;
        }
    }
}
