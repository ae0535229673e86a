using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BELDANOR.DragDrop.Utilities;

namespace BELDANOR.DragDrop
{
    /// <summary>
    /// Fills the drop information from the mouse position over a drop target: the innermost item
    /// container under the mouse, its collection, the insert index and the insert position.
    /// </summary>
    public class DropInfo : IDropInfo
    {
        public DropInfo(UIElement visualTarget, DragEventArgs e, DragInfo dragInfo)
        {
            DragInfo = dragInfo;
            Data = dragInfo != null ? dragInfo.Data : e.Data;
            Source = dragInfo?.SourceItem;
            VisualTarget = visualTarget;
            InsertPosition = RelativeInsertPosition.AfterTargetItem;

            var itemsControl = visualTarget as ItemsControl;
            if (itemsControl == null)
            {
                return;
            }

            var container = FindItemContainer(visualTarget, e.OriginalSource as DependencyObject);
            var owner = container != null ? ItemsControl.ItemsControlFromItemContainer(container) : null;
            if (owner == null)
            {
                // Over an empty part of the target: the drop goes to the end of its collection.
                TargetCollection = itemsControl.ItemsSource ?? itemsControl.Items;
                InsertIndex = itemsControl.Items.Count;
                UnfilteredInsertIndex = ToUnfilteredIndex(itemsControl, InsertIndex);
                return;
            }

            VisualTargetItem = container;
            TargetItem = owner.ItemContainerGenerator.ItemFromContainer(container);
            if (TargetItem == DependencyProperty.UnsetValue)
            {
                TargetItem = container;
            }
            var siblings = owner.ItemsSource ?? owner.Items;
            IsHorizontal = IsHorizontalPanel(VisualTreeHelper.GetParent(container));

            // A tree item is measured by its header row only; its children lie below it.
            var treeViewItem = container as TreeViewItem;
            var measured = (treeViewItem?.Template?.FindName("PART_Header", treeViewItem) as FrameworkElement) ?? container as FrameworkElement;
            VisualTargetItemBounds = measured;
            var position = e.GetPosition(measured);
            double offset = IsHorizontal ? position.X : position.Y;
            double size = IsHorizontal ? measured.ActualWidth : measured.ActualHeight;

            if (treeViewItem != null)
            {
                // Upper quarter: before, lower quarter: after, the middle: into the tree item.
                if (offset < size * 0.25)
                {
                    InsertPosition = RelativeInsertPosition.BeforeTargetItem;
                }
                else if (offset > size * 0.75)
                {
                    InsertPosition = RelativeInsertPosition.AfterTargetItem;
                }
                else
                {
                    InsertPosition = RelativeInsertPosition.TargetItemCenter;
                }
            }
            else
            {
                InsertPosition = offset < size / 2 ? RelativeInsertPosition.BeforeTargetItem : RelativeInsertPosition.AfterTargetItem;
            }

            if (InsertPosition == RelativeInsertPosition.TargetItemCenter)
            {
                TargetCollection = treeViewItem.ItemsSource ?? treeViewItem.Items;
                InsertIndex = treeViewItem.Items.Count;
                UnfilteredInsertIndex = ToUnfilteredIndex(treeViewItem, InsertIndex);
            }
            else
            {
                int index = owner.ItemContainerGenerator.IndexFromContainer(container);
                TargetCollection = siblings;
                InsertIndex = InsertPosition == RelativeInsertPosition.AfterTargetItem ? index + 1 : index;
                UnfilteredInsertIndex = ToUnfilteredIndex(owner, InsertIndex);
            }
        }

        public object Data { get; }

        public IDragInfo DragInfo { get; }

        public object Source { get; }

        public object TargetItem { get; }

        public IEnumerable TargetCollection { get; }

        public int InsertIndex { get; }

        public int UnfilteredInsertIndex { get; }

        public RelativeInsertPosition InsertPosition { get; }

        public DragDropEffects Effects { get; set; } = DragDropEffects.None;

        public Type DropTargetAdorner { get; set; }

        public UIElement VisualTarget { get; }

        public UIElement VisualTargetItem { get; }

        /// <summary>
        /// The element the insert position was measured on (a tree item's header row).
        /// </summary>
        public FrameworkElement VisualTargetItemBounds { get; }

        /// <summary>
        /// True where the target's items are laid out from left to right.
        /// </summary>
        public bool IsHorizontal { get; }

        /// <summary>
        /// The innermost item container between the element under the mouse and the drop target.
        /// </summary>
        internal static UIElement FindItemContainer(UIElement visualTarget, DependencyObject element)
        {
            while (element != null && !ReferenceEquals(element, visualTarget))
            {
                if (element is UIElement uiElement && ItemsControl.ItemsControlFromItemContainer(uiElement) != null)
                {
                    return uiElement;
                }
                element = element is Visual || element is System.Windows.Media.Media3D.Visual3D
                    ? VisualTreeHelper.GetParent(element)
                    : LogicalTreeHelper.GetParent(element);
            }
            return null;
        }

        private static bool IsHorizontalPanel(DependencyObject panel)
        {
            switch (panel)
            {
                case StackPanel stackPanel:
                    return stackPanel.Orientation == Orientation.Horizontal;
                case VirtualizingStackPanel virtualizingStackPanel:
                    return virtualizingStackPanel.Orientation == Orientation.Horizontal;
                case WrapPanel wrapPanel:
                    return wrapPanel.Orientation == Orientation.Horizontal;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps an index in the shown items (filtered, sorted) to the underlying collection.
        /// </summary>
        private static int ToUnfilteredIndex(ItemsControl itemsControl, int insertIndex)
        {
            var list = TypeUtilities.TryGetList(itemsControl.ItemsSource);
            if (list == null)
            {
                return insertIndex;
            }
            var items = itemsControl.Items;
            if (insertIndex < items.Count)
            {
                int index = list.IndexOf(items[insertIndex]);
                return index >= 0 ? index : insertIndex;
            }
            if (items.Count > 0)
            {
                int last = list.IndexOf(items[items.Count - 1]);
                return last >= 0 ? last + 1 : list.Count;
            }
            return list.Count;
        }
    }
}
