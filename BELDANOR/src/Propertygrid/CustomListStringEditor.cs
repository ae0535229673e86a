using System.Collections.Generic;
using System.Reflection;
using BELDANOR.Helper;
using BELDANOR.Windows;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Propertygrid
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    
    /// <summary>
    /// Defines an editor that opens a dialog to edit a list of strings.
    /// </summary>
    public class CustomListStringEditor : ITypeEditor
    {
        #region Private Fields

        /// <summary>
        /// The panel of the editor.
        /// </summary>
        private DockPanel panel;
        private Grid grid;

        /// <summary>
        /// The button that opens the list editor.
        /// </summary>
        private ButtonAdv button;

        /// <summary>
        /// The property Item.
        /// </summary>
        private PropertyItem propertyItem;
        #endregion

        #region ITypeEditor members
        /// <summary>
        /// Stores PropertyItem
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="info">The information.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            this.propertyItem = info;
        }

        /// <summary>
        /// Creates the Visual Element.
        /// </summary>
        /// <param name="propertyInfo">The property information.</param>
        /// <returns>Returns the Visual Element.</returns>
        public object Create(PropertyInfo propertyInfo)
        {      
            button = new ButtonAdv();
            button.Margin = new Thickness(1);
            button.ToolTip = "Edit";
            button.Width = 20;
            button.HorizontalAlignment = HorizontalAlignment.Right;
            button.VerticalAlignment = VerticalAlignment.Center;
            button.BorderThickness = new Thickness(0);
            button.Background = System.Windows.Media.Brushes.Transparent;
            button.SizeMode = SizeMode.Small;
            button.Click += Button_Click;
            button.IconTemplate = PropertygridIconSerializer.IconOnline(12, 15);

            panel = new DockPanel();
            grid = new Grid();

            // The empty grid is docked right and the button, as the last child, fills the
            // remaining space, which puts it at the right edge.
            DockPanel.SetDock(this.grid, Dock.Right);
            panel.Children.Add(this.button);
            panel.Children.Add(this.grid);

            return this.panel;
        }

        /// <summary>
        /// Opens the string list editor and writes the edited entries back to the property.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing unless the value is a List<string>. A null value or another list type
            // is ignored.
            List<string> ListPaths = this.propertyItem.Value as List<string>;

            if (ListPaths != null)
            {
                List<ShareString> shareStrings = new List<ShareString>();

                foreach (string BELDANORText in ListPaths)
                {
                    ShareString shareString = new ShareString();
                    shareString.Name = BELDANORText;
                    shareStrings.Add(shareString);
                }

                // The list is passed by ref, so the dialog may replace it. It is read only after
                // the modal dialog closes.
                StringListEdit itemManager = new StringListEdit(ref shareStrings);
                itemManager.ShowDialog();

                // The dialog result is not checked, so the entries are written back however the
                // dialog was closed. The same list instance is refilled, which keeps other holders
                // of it in sync.
                ListPaths.Clear();
                foreach (ShareString shareString in shareStrings)
                {
                    ListPaths.Add(shareString.Name);
                }

                // Reassigning Value tells the grid that the property changed even though the
                // reference is the same.
                this.propertyItem.Value = ListPaths;
            }
        }
        public object Create(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return null;
        }
        /// <summary>
        /// Detaches the Propertyitem.
        /// </summary>
        public void Detach(PropertyViewItem property)
        {
            this.panel = null;
            this.button = null;
            this.grid = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            if (key == System.Windows.Input.Key.Up || key == System.Windows.Input.Key.Down)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
