namespace BELDANOR.DragDrop
{
    /// <summary>
    /// Implemented by whatever decides about drops on an element with DragDrop.IsDropTarget set
    /// (set as DragDrop.DropHandler; without one, DragDrop.DefaultDropHandler decides).
    /// </summary>
    public interface IDropTarget
    {
        /// <summary>
        /// Called while the mouse moves over the target. Setting Effects to anything but None
        /// accepts the drop; DropTargetAdorner chooses the marker shown meanwhile.
        /// </summary>
        void DragOver(IDropInfo dropInfo);

        /// <summary>
        /// Called when the data is released over the target after DragOver accepted it.
        /// </summary>
        void Drop(IDropInfo dropInfo);
    }
}
