using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.DragDrop
{
    /// <summary>
    /// A drag that starts (or may start) on an item container of a drag source.
    /// </summary>
    public class DragInfo : IDragInfo
    {
        public DragInfo(UIElement visualSource, UIElement visualSourceItem, Point dragStartPosition)
        {
            VisualSource = visualSource;
            VisualSourceItem = visualSourceItem;
            DragStartPosition = dragStartPosition;

            var owner = ItemsControl.ItemsControlFromItemContainer(visualSourceItem);
            if (owner != null)
            {
                SourceItem = owner.ItemContainerGenerator.ItemFromContainer(visualSourceItem);
                // ItemFromContainer answers UnsetValue for a container it did not generate: then
                // the container is itself the item (items declared directly in the control).
                if (SourceItem == DependencyProperty.UnsetValue)
                {
                    SourceItem = visualSourceItem;
                }
                SourceCollection = owner.ItemsSource ?? owner.Items;
            }
        }

        public object SourceItem { get; }

        public IEnumerable SourceCollection { get; }

        /// <summary>
        /// What is handed to the drop target as IDropInfo.Data.
        /// </summary>
        public object Data => SourceItem;

        /// <summary>
        /// The element with DragDrop.IsDragSource set.
        /// </summary>
        public UIElement VisualSource { get; }

        /// <summary>
        /// The item container the drag started on.
        /// </summary>
        public UIElement VisualSourceItem { get; }

        /// <summary>
        /// The mouse position at the button press, relative to VisualSource.
        /// </summary>
        public Point DragStartPosition { get; }
    }
}
