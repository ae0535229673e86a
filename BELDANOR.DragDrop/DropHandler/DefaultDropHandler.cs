using System;
using System.Windows;
using System.Windows.Controls;
using BELDANOR.DragDrop.Utilities;

namespace BELDANOR.DragDrop.DropHandler
{
    /// <summary>
    /// Decides for drop targets without a DragDrop.DropHandler, and does the plain work for
    /// handlers that hand on to it (DragDrop.DefaultDropHandler.Drop): moves the dragged item from
    /// its collection into the target collection at the insert index.
    /// </summary>
    public class DefaultDropHandler : IDropTarget
    {
        /// <summary>
        /// Accepts an item dragged from a list of this library into a list that takes its type,
        /// but never into the dragged tree item itself or below it.
        /// </summary>
        public virtual void DragOver(IDropInfo dropInfo)
        {
            if (!CanAcceptData(dropInfo))
            {
                return;
            }
            dropInfo.Effects = DragDropEffects.Move;
            bool intoItem = dropInfo.InsertPosition == RelativeInsertPosition.TargetItemCenter && dropInfo.VisualTargetItem is TreeViewItem;
            dropInfo.DropTargetAdorner = intoItem ? DropTargetAdorners.Highlight : DropTargetAdorners.Insert;
        }

        /// <summary>
        /// A move takes the item out of its source collection first (correcting the insert index
        /// when it sat before it in the same list); a copy inserts a clone where the item can be
        /// cloned.
        /// </summary>
        public virtual void Drop(IDropInfo dropInfo)
        {
            if (dropInfo == null || dropInfo.DragInfo == null)
            {
                return;
            }
            var destinationList = TypeUtilities.TryGetList(dropInfo.TargetCollection);
            if (destinationList == null)
            {
                return;
            }
            var data = dropInfo.Data;
            int insertIndex = dropInfo.UnfilteredInsertIndex;

            if (dropInfo.Effects.HasFlag(DragDropEffects.Move))
            {
                var sourceList = TypeUtilities.TryGetList(dropInfo.DragInfo.SourceCollection);
                int index = sourceList != null ? sourceList.IndexOf(data) : -1;
                if (index != -1)
                {
                    sourceList.RemoveAt(index);
                    if (ReferenceEquals(sourceList, destinationList) && index < insertIndex)
                    {
                        --insertIndex;
                    }
                }
            }
            else if (data is ICloneable cloneable)
            {
                data = cloneable.Clone();
            }

            insertIndex = Math.Max(0, Math.Min(insertIndex, destinationList.Count));
            destinationList.Insert(insertIndex, data);
        }

        private static bool CanAcceptData(IDropInfo dropInfo)
        {
            if (dropInfo?.DragInfo == null)
            {
                return false;
            }
            var destinationList = TypeUtilities.TryGetList(dropInfo.TargetCollection);
            if (destinationList == null || destinationList.IsReadOnly || destinationList.IsFixedSize)
            {
                return false;
            }
            if (!TypeUtilities.CanHold(destinationList, dropInfo.Data))
            {
                return false;
            }
            var sourceItem = (dropInfo.DragInfo as DragInfo)?.VisualSourceItem;
            if (sourceItem != null && dropInfo.VisualTargetItem != null && dropInfo.VisualTargetItem.IsSelfOrDescendantOf(sourceItem))
            {
                // Dropping an item on itself (or a tree item below itself) would cut it off.
                return false;
            }
            return true;
        }
    }
}
