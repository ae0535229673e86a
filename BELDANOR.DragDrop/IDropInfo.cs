using System;
using System.Collections;
using System.Windows;

namespace BELDANOR.DragDrop
{
    /// <summary>
    /// Where the mouse is in relation to the target item: one value per drop.
    /// </summary>
    [Flags]
    public enum RelativeInsertPosition
    {
        BeforeTargetItem = 1,
        AfterTargetItem = 2,
        TargetItemCenter = 4
    }

    /// <summary>
    /// What a drop target is told about a drag over it and about the drop.
    /// </summary>
    public interface IDropInfo
    {
        /// <summary>
        /// The dragged item (DragInfo.SourceItem); for drags from outside this library the
        /// IDataObject of the drag.
        /// </summary>
        object Data { get; }

        /// <summary>
        /// The drag this drop belongs to; null for drags from outside this library.
        /// </summary>
        IDragInfo DragInfo { get; }

        /// <summary>
        /// The item the drag started on, the same as DragInfo.SourceItem (null for drags from
        /// outside this library).
        /// </summary>
        object Source { get; }

        /// <summary>
        /// The data item under the mouse; null over an empty part of the target.
        /// </summary>
        object TargetItem { get; }

        /// <summary>
        /// The collection a drop goes into: the children of the tree item for a drop on the
        /// centre of a TreeViewItem, otherwise the collection that holds the target item.
        /// </summary>
        IEnumerable TargetCollection { get; }

        /// <summary>
        /// The index in TargetCollection, as shown (after filtering and sorting of the view).
        /// </summary>
        int InsertIndex { get; }

        /// <summary>
        /// The same place as InsertIndex, counted in the underlying collection.
        /// </summary>
        int UnfilteredInsertIndex { get; }

        RelativeInsertPosition InsertPosition { get; }

        /// <summary>
        /// Set by DragOver; None (the start value) refuses the drop.
        /// </summary>
        DragDropEffects Effects { get; set; }

        /// <summary>
        /// The marker shown during the drag: DropTargetAdorners.Highlight or .Insert (null: none).
        /// </summary>
        Type DropTargetAdorner { get; set; }

        /// <summary>
        /// The element that has DragDrop.IsDropTarget set.
        /// </summary>
        UIElement VisualTarget { get; }

        /// <summary>
        /// The item container (ListViewItem, TreeViewItem ...) under the mouse, or null.
        /// </summary>
        UIElement VisualTargetItem { get; }
    }
}
