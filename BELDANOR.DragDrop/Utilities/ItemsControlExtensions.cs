using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BELDANOR.DragDrop.Utilities
{
    public static class ItemsControlExtensions
    {
        /// <summary>
        /// Selects the item in a selector (ListBox, TabControl ...) or a tree view.
        /// </summary>
        public static void SetSelectedItem(this ItemsControl itemsControl, object item)
        {
            if (itemsControl is Selector selector)
            {
                selector.SelectedItem = item;
            }
            else if (itemsControl is TreeView treeView && treeView.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem treeViewItem)
            {
                treeViewItem.IsSelected = true;
            }
        }
    }
}
