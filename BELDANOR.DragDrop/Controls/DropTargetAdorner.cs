using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace BELDANOR.DragDrop.Controls
{
    /// <summary>
    /// The marker drawn over a drop target during a drag (see DropTargetAdorners).
    /// </summary>
    public abstract class DropTargetAdorner : Adorner
    {
        protected static readonly Brush MarkerBrush = new SolidColorBrush(Color.FromRgb(0x33, 0x99, 0xFF));

        protected DropTargetAdorner(UIElement adornedElement, DropInfo dropInfo)
            : base(adornedElement)
        {
            DropInfo = dropInfo;
            IsHitTestVisible = false;
        }

        public DropInfo DropInfo { get; set; }

        /// <summary>
        /// The bounds of the target item (a tree item's header row) in the adorned element.
        /// </summary>
        protected Rect? TargetItemRect()
        {
            var item = DropInfo?.VisualTargetItemBounds;
            if (item == null || !item.IsVisible)
            {
                return null;
            }
            var origin = item.TranslatePoint(new Point(), AdornedElement);
            return new Rect(origin, new Size(item.ActualWidth, item.ActualHeight));
        }
    }

    /// <summary>
    /// A frame over the target item.
    /// </summary>
    public class DropTargetHighlightAdorner : DropTargetAdorner
    {
        public DropTargetHighlightAdorner(UIElement adornedElement, DropInfo dropInfo)
            : base(adornedElement, dropInfo)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var rect = TargetItemRect();
            if (rect == null)
            {
                return;
            }
            var fill = MarkerBrush.Clone();
            fill.Opacity = 0.25;
            drawingContext.DrawRoundedRectangle(fill, new Pen(MarkerBrush, 1.5), rect.Value, 2, 2);
        }
    }

    /// <summary>
    /// A line before or after the target item (after the last item over an empty part).
    /// </summary>
    public class DropTargetInsertionAdorner : DropTargetAdorner
    {
        public DropTargetInsertionAdorner(UIElement adornedElement, DropInfo dropInfo)
            : base(adornedElement, dropInfo)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var rect = TargetItemRect();
            bool before = DropInfo.InsertPosition == RelativeInsertPosition.BeforeTargetItem;
            if (rect == null)
            {
                // No item under the mouse: the line goes below the last shown item, or at the top.
                var size = AdornedElement.RenderSize;
                rect = new Rect(0, 0, size.Width, 0);
                if (AdornedElement is System.Windows.Controls.ItemsControl itemsControl && itemsControl.Items.Count > 0
                    && itemsControl.ItemContainerGenerator.ContainerFromIndex(itemsControl.Items.Count - 1) is FrameworkElement last && last.IsVisible)
                {
                    var origin = last.TranslatePoint(new Point(), AdornedElement);
                    rect = new Rect(origin, new Size(last.ActualWidth, last.ActualHeight));
                }
                before = false;
            }

            var pen = new Pen(MarkerBrush, 2);
            var r = rect.Value;
            if (DropInfo.IsHorizontal)
            {
                double x = before ? r.Left : r.Right;
                drawingContext.DrawLine(pen, new Point(x, r.Top), new Point(x, r.Bottom));
            }
            else
            {
                double y = before ? r.Top : r.Bottom;
                drawingContext.DrawLine(pen, new Point(r.Left, y), new Point(r.Right, y));
            }
        }
    }
}
