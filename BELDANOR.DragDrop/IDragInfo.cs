using System.Collections;

namespace BELDANOR.DragDrop
{
    /// <summary>
    /// What a drag started with: the item under the mouse and the collection that holds it.
    /// </summary>
    public interface IDragInfo
    {
        /// <summary>
        /// The data item of the container the drag started on (the container itself when the
        /// items control holds its containers directly).
        /// </summary>
        object SourceItem { get; }

        /// <summary>
        /// The ItemsSource (or Items) of the items control the dragged container belongs to.
        /// </summary>
        IEnumerable SourceCollection { get; }
    }
}
