/*
 * Edits a property that records which of four sides are selected, shown as checkboxes laid out
 * like a compass in a 3x3 grid. The value is an eight-character string of two characters per side
 * in the order top, right, bottom, left, with '10' for checked and '00' for unchecked. Attach
 * loads that string into the checkboxes and only then hooks the change handlers. From then on,
 * every click rewrites the whole string from all four boxes.
 */
using Syncfusion.Windows.PropertyGrid;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Propertygrid
{
    public class CustomPinEditor : ITypeEditor
    {
        private Grid panel;
        private CheckBox checkboxTop, checkboxRight, checkboxBottom, checkboxLeft;
        private PropertyItem propertyItem;

        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            this.propertyItem = info;

            if (info.CanWrite && !string.IsNullOrEmpty(info.Value?.ToString()))
            {
                var value = propertyItem.Value.ToString();
            }
            LoadChecked();
        }

        /// <summary>
        /// Creates unchecked boxes; LoadChecked only ever sets boxes to checked, so it depends on
        /// this fresh state.
        /// </summary>
        public object Create(PropertyInfo propertyInfo)
        {
            this.checkboxTop = new CheckBox();
            this.checkboxTop.HorizontalAlignment = HorizontalAlignment.Center;
            this.checkboxTop.VerticalAlignment = VerticalAlignment.Center;

            this.checkboxRight = new CheckBox();
            // The right box aligns left and the left box aligns right, both toward the centre
            // column, so the four boxes sit close around the empty middle cell.
            this.checkboxRight.HorizontalAlignment = HorizontalAlignment.Left;
            this.checkboxRight.VerticalAlignment = VerticalAlignment.Center;

            this.checkboxLeft = new CheckBox();
            this.checkboxLeft.HorizontalAlignment = HorizontalAlignment.Right;
            this.checkboxLeft.VerticalAlignment = VerticalAlignment.Center;

            this.checkboxBottom = new CheckBox();
            this.checkboxBottom.HorizontalAlignment = HorizontalAlignment.Center;
            this.checkboxBottom.VerticalAlignment = VerticalAlignment.Center;

            this.panel = new Grid();
            // Adds three rows and three columns. The boxes take cells (0,1), (1,0), (1,2) and
            // (2,1), and the corners and the centre stay empty.
            for (int i = 0; i < 3; i++)
            {
                this.panel.RowDefinitions.Add(new RowDefinition());
                this.panel.ColumnDefinitions.Add(new ColumnDefinition());
            }
            Grid.SetRow(this.checkboxTop, 0);
            Grid.SetColumn(this.checkboxTop, 1);

            Grid.SetRow(this.checkboxLeft, 1);
            Grid.SetColumn(this.checkboxLeft, 0);

            Grid.SetRow(this.checkboxRight, 1);
            Grid.SetColumn(this.checkboxRight, 2);

            Grid.SetRow(this.checkboxBottom, 2);
            Grid.SetColumn(this.checkboxBottom, 1);

            this.panel.Children.Add(this.checkboxTop);
            this.panel.Children.Add(this.checkboxRight);
            this.panel.Children.Add(this.checkboxLeft);
            this.panel.Children.Add(this.checkboxBottom);

            return panel;
        }

        /// <summary>
        /// Rebuilds the full value from all four boxes on any toggle. Example: with top and left
        /// checked, the result is '10' + '00' + '00' + '10' = '10000010'.
        /// </summary>
        private void Checkbox_StateChanged(object sender, RoutedEventArgs e)
        {
            string result = "", tmp = "";

            if (this.checkboxTop.IsChecked == true)
            {
                tmp = "10";
            }
            else
            {
                tmp = "00";
            }
            result += tmp;

            if (this.checkboxRight.IsChecked == true)
            {
                tmp = "10";
            }
            else
            {
                tmp = "00";
            }
            result += tmp;

            if (this.checkboxBottom.IsChecked == true)
            {
                tmp = "10";
            }
            else
            {
                tmp = "00";
            }
            result += tmp;

            if (this.checkboxLeft.IsChecked == true)
            {
                tmp = "10";
            }
            else
            {
                tmp = "00";
            }
            result += tmp;

            this.propertyItem.Value = result;
        }

        /// <summary>
        /// Reads only positions 0, 2, 4 and 6 of an eight-character value, in the order top, right,
        /// bottom, left, and ignores the odd positions. Any other length leaves all boxes
        /// unchecked. Example: '00100000' checks only right.
        /// </summary>
        private void LoadChecked()
        {
            if (propertyItem.Value != null)
            {
                string loadString = propertyItem.Value.ToString();
                if(loadString.Length == 8)
                {
                    if (loadString[0] == '1')
                        this.checkboxTop.IsChecked = true;
                    if (loadString[2] == '1')
                        this.checkboxRight.IsChecked = true;
                    if (loadString[4] == '1')
                        this.checkboxBottom.IsChecked = true;
                    if (loadString[6] == '1')
                        this.checkboxLeft.IsChecked = true;
                }
            }

            // Handlers are hooked after the initial state is set, so loading does not write the
            // value back. They are hooked for every value, so a null, empty or other-length value
            // is replaced by the first click.
            this.checkboxTop.Checked += Checkbox_StateChanged;
            this.checkboxTop.Unchecked += Checkbox_StateChanged;
            this.checkboxRight.Checked += Checkbox_StateChanged;
            this.checkboxRight.Unchecked += Checkbox_StateChanged;
            this.checkboxLeft.Checked += Checkbox_StateChanged;
            this.checkboxLeft.Unchecked += Checkbox_StateChanged;
            this.checkboxBottom.Checked += Checkbox_StateChanged;
            this.checkboxBottom.Unchecked += Checkbox_StateChanged;
        }

        public object Create(PropertyDescriptor propertyDescriptor)
        {
            return null;
        }

        /// <summary>
        /// Clears the control references; propertyItem stays set, and the handlers remain on the
        /// discarded boxes.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            this.panel = null;
            this.checkboxTop = null;
            this.checkboxRight = null;
            this.checkboxBottom = null;
            this.checkboxLeft= null;
        }

        /// <summary>
        /// Up and Down are offered to the grid; all other keys stay with the editor.
        /// </summary>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if(key == Key.Up || key== Key.Down)
            {
                return true;
            }
            return false;
        }
    }
}
