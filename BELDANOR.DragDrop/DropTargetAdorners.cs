using System;
using BELDANOR.DragDrop.Controls;

namespace BELDANOR.DragDrop
{
    /// <summary>
    /// The markers a drop handler can choose for IDropInfo.DropTargetAdorner.
    /// </summary>
    public static class DropTargetAdorners
    {
        /// <summary>
        /// A frame over the target item: the drop goes into it.
        /// </summary>
        public static Type Highlight => typeof(DropTargetHighlightAdorner);

        /// <summary>
        /// A line between items: the drop goes in at that place.
        /// </summary>
        public static Type Insert => typeof(DropTargetInsertionAdorner);
    }
}
