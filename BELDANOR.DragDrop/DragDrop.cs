using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using BELDANOR.DragDrop.Controls;
using BELDANOR.DragDrop.Utilities;

namespace BELDANOR.DragDrop
{
    /// <summary>
    /// Attached properties for items controls (ListView, TreeView, TabControl ...):
    /// IsDragSource lets the mouse drag an item away, IsDropTarget takes drops and asks
    /// DropHandler (or DefaultDropHandler) about them.
    /// </summary>
    public static class DragDrop
    {
        /// <summary>
        /// The data format under which a drag of this library carries its DragInfo.
        /// </summary>
        private static readonly string DataFormat = typeof(DragInfo).FullName;

        private static DragInfo _dragInfo;
        private static bool _dragInProgress;
        private static DropTargetAdorner _dropTargetAdorner;
        private static DragDropEffects _lastEffects;

        public static readonly DependencyProperty IsDragSourceProperty =
            DependencyProperty.RegisterAttached("IsDragSource", typeof(bool), typeof(DragDrop), new UIPropertyMetadata(false, IsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty =
            DependencyProperty.RegisterAttached("IsDropTarget", typeof(bool), typeof(DragDrop), new UIPropertyMetadata(false, IsDropTargetChanged));

        public static readonly DependencyProperty DropHandlerProperty =
            DependencyProperty.RegisterAttached("DropHandler", typeof(IDropTarget), typeof(DragDrop));

        public static void SetIsDragSource(UIElement target, bool value) => target.SetValue(IsDragSourceProperty, value);

        public static bool GetIsDropTarget(UIElement target) => (bool)target.GetValue(IsDropTargetProperty);

        public static void SetIsDropTarget(UIElement target, bool value) => target.SetValue(IsDropTargetProperty, value);

        public static IDropTarget GetDropHandler(UIElement target) => (IDropTarget)target.GetValue(DropHandlerProperty);

        public static void SetDropHandler(UIElement target, IDropTarget value) => target.SetValue(DropHandlerProperty, value);

        /// <summary>
        /// Decides for drop targets without a DropHandler; handlers hand on to it for plain moves.
        /// </summary>
        public static IDropTarget DefaultDropHandler { get; } = new global::BELDANOR.DragDrop.DropHandler.DefaultDropHandler();

        #region Drag source

        private static void IsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UIElement element))
            {
                return;
            }
            element.PreviewMouseLeftButtonDown -= DragSource_PreviewMouseLeftButtonDown;
            element.PreviewMouseLeftButtonUp -= DragSource_PreviewMouseLeftButtonUp;
            element.PreviewMouseMove -= DragSource_PreviewMouseMove;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseLeftButtonDown += DragSource_PreviewMouseLeftButtonDown;
                element.PreviewMouseLeftButtonUp += DragSource_PreviewMouseLeftButtonUp;
                element.PreviewMouseMove += DragSource_PreviewMouseMove;
            }
        }

        /// <summary>
        /// Remembers the item container under the mouse; the drag itself starts once the mouse
        /// has moved far enough with the button held.
        /// </summary>
        private static void DragSource_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _dragInfo = null;
            var source = (UIElement)sender;
            var element = e.OriginalSource as DependencyObject;
            if (e.ClickCount != 1 || IsOnScrollBar(element, source))
            {
                return;
            }
            var container = DropInfo.FindItemContainer(source, element);
            if (container != null)
            {
                _dragInfo = new DragInfo(source, container, e.GetPosition(source));
            }
        }

        private static void DragSource_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _dragInfo = null;
        }

        private static void DragSource_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var dragInfo = _dragInfo;
            if (dragInfo == null || _dragInProgress || !ReferenceEquals(dragInfo.VisualSource, sender))
            {
                return;
            }
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                _dragInfo = null;
                return;
            }
            var position = e.GetPosition(dragInfo.VisualSource);
            if (Math.Abs(position.X - dragInfo.DragStartPosition.X) < SystemParameters.MinimumHorizontalDragDistance
                && Math.Abs(position.Y - dragInfo.DragStartPosition.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            _dragInProgress = true;
            try
            {
                var data = new DataObject(DataFormat, dragInfo);
                global::System.Windows.DragDrop.DoDragDrop(dragInfo.VisualSource, data, DragDropEffects.Copy | DragDropEffects.Move);
            }
            finally
            {
                _dragInProgress = false;
                _dragInfo = null;
                RemoveAdorner();
            }
        }

        private static bool IsOnScrollBar(DependencyObject element, UIElement source)
        {
            while (element != null && !ReferenceEquals(element, source))
            {
                if (element is ScrollBar)
                {
                    return true;
                }
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return false;
        }

        #endregion

        #region Drop target

        private static void IsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UIElement element))
            {
                return;
            }
            element.PreviewDragEnter -= DropTarget_PreviewDragOver;
            element.PreviewDragOver -= DropTarget_PreviewDragOver;
            element.PreviewDragLeave -= DropTarget_PreviewDragLeave;
            element.PreviewDrop -= DropTarget_PreviewDrop;
            if ((bool)e.NewValue)
            {
                element.AllowDrop = true;
                element.PreviewDragEnter += DropTarget_PreviewDragOver;
                element.PreviewDragOver += DropTarget_PreviewDragOver;
                element.PreviewDragLeave += DropTarget_PreviewDragLeave;
                element.PreviewDrop += DropTarget_PreviewDrop;
            }
        }

        /// <summary>
        /// Asks the handler about the drop at the mouse position and shows the marker it chose.
        /// </summary>
        private static void DropTarget_PreviewDragOver(object sender, DragEventArgs e)
        {
            var target = (UIElement)sender;
            if (!IsInnermostDropTarget(target, e))
            {
                return;
            }
            var dropInfo = new DropInfo(target, e, GetDragInfo(e));
            (GetDropHandler(target) ?? DefaultDropHandler).DragOver(dropInfo);
            ShowAdorner(dropInfo);
            _lastEffects = dropInfo.Effects;
            e.Effects = dropInfo.Effects;
            e.Handled = true;
        }

        /// <summary>
        /// Leaving one of the target's inner elements raises DragLeave too: the marker goes only
        /// when the mouse has left the target itself.
        /// </summary>
        private static void DropTarget_PreviewDragLeave(object sender, DragEventArgs e)
        {
            var target = (UIElement)sender;
            if (!new Rect(target.RenderSize).Contains(e.GetPosition(target)))
            {
                RemoveAdorner();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Hands the drop to the handler with the effects its last DragOver chose.
        /// </summary>
        private static void DropTarget_PreviewDrop(object sender, DragEventArgs e)
        {
            var target = (UIElement)sender;
            if (!IsInnermostDropTarget(target, e))
            {
                return;
            }
            RemoveAdorner();
            var dropInfo = new DropInfo(target, e, GetDragInfo(e)) { Effects = _lastEffects };
            (GetDropHandler(target) ?? DefaultDropHandler).Drop(dropInfo);
            e.Effects = dropInfo.Effects;
            e.Handled = true;
        }

        private static DragInfo GetDragInfo(DragEventArgs e)
        {
            return e.Data.GetDataPresent(DataFormat) ? e.Data.GetData(DataFormat) as DragInfo : null;
        }

        /// <summary>
        /// The preview events tunnel from the outside in: a drop target inside another one
        /// leaves the drop to the innermost.
        /// </summary>
        private static bool IsInnermostDropTarget(UIElement target, DragEventArgs e)
        {
            var element = e.OriginalSource as DependencyObject;
            while (element != null && !ReferenceEquals(element, target))
            {
                if (element is UIElement uiElement && GetIsDropTarget(uiElement))
                {
                    return false;
                }
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return true;
        }

        private static void ShowAdorner(DropInfo dropInfo)
        {
            var adornerType = dropInfo.Effects == DragDropEffects.None ? null : dropInfo.DropTargetAdorner;
            if (adornerType == null)
            {
                RemoveAdorner();
                return;
            }
            if (_dropTargetAdorner != null && _dropTargetAdorner.GetType() == adornerType && ReferenceEquals(_dropTargetAdorner.AdornedElement, dropInfo.VisualTarget))
            {
                _dropTargetAdorner.DropInfo = dropInfo;
                _dropTargetAdorner.InvalidateVisual();
                return;
            }
            RemoveAdorner();
            var layer = AdornerLayer.GetAdornerLayer(dropInfo.VisualTarget);
            if (layer == null)
            {
                return;
            }
            _dropTargetAdorner = (DropTargetAdorner)Activator.CreateInstance(adornerType, dropInfo.VisualTarget, dropInfo);
            layer.Add(_dropTargetAdorner);
        }

        private static void RemoveAdorner()
        {
            if (_dropTargetAdorner == null)
            {
                return;
            }
            AdornerLayer.GetAdornerLayer(_dropTargetAdorner.AdornedElement)?.Remove(_dropTargetAdorner);
            _dropTargetAdorner = null;
        }

        #endregion
    }
}
