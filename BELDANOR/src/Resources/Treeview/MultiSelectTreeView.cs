/*
 * Extends a tree view so that a Ctrl-click toggles an item in or out of a shared selection list,
 * while a plain click replaces the list with the clicked item. A preview mouse handler walks up
 * from the clicked element to find its TreeViewItem. It passes that item and the current modifier
 * keys to the selection logic, which keeps SelectedItems and each item's IsSelected flag in step.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Resources.Treeview
{
    public class MultiSelectTreeView : TreeView
    {
        public ObservableCollection<TreeViewItem> SelectedItems { get; private set; } = new();

        public MultiSelectTreeView()
        {
            SelectedItems = new ObservableCollection<TreeViewItem>();
            this.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var item = (e.OriginalSource as FrameworkElement)?.FindAncestor<TreeViewItem>();
            if (item != null)
            {
                var modifiers = Keyboard.Modifiers;
                HandleSelection(item, modifiers);
                // Only a Ctrl-click is marked handled, which stops the event from reaching the
                // item's own mouse handling; other clicks continue to the base TreeView.
                if (modifiers == ModifierKeys.Control)
                {
                    e.Handled = true;
                }
            }
        }

        private void HandleSelection(TreeViewItem item, ModifierKeys modifiers)
        {
            // The comparison is exact, so Ctrl+Shift or Ctrl+Alt count as neither Ctrl nor Shift
            // and fall to the plain-click branch; a Shift-click alone changes neither the list nor
            // any flag.
            if (modifiers == ModifierKeys.Control)
            {
                if (SelectedItems.Contains(item))
                {
                    SelectedItems.Remove(item);
                    item.IsSelected = false;
                }
                else
                {
                    SelectedItems.Add(item);
                    item.IsSelected = true;
                }
            }
            else if (modifiers != ModifierKeys.Shift)
            {
                foreach (var selectedItem in SelectedItems)
                {
                    selectedItem.IsSelected = false;
                }
                // The flags are cleared before the list so that every previously selected item is
                // deselected, since clearing the list first would lose those references.
                SelectedItems.Clear();
                SelectedItems.Add(item);
                item.IsSelected = true;
            }
        }
    }

    public static class UIHelper
    {
        public static T FindAncestor<T>(this DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                // Returns the starting element itself when it is already a T.
                if (current is T ancestor)
                {
                    return ancestor;
                }
                // Walks the visual tree for visuals so template elements reach their owner; other
                // elements fall back to the logical tree.
                current = current is Visual
                    ? VisualTreeHelper.GetParent(current)
                    : LogicalTreeHelper.GetParent(current);
            }
            // Returns null when no ancestor of type T exists, which the caller catches with its
            // null test.
            return null!;
        }
    }
}
