// Stand-in for AvalonDock's DockingManager: shows its Layout with plain WPF controls (panels as
// grids with splitters, panes as tab controls); builds the view again when the layout changes.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AvalonDock.Controls;
using AvalonDock.Layout;

namespace AvalonDock
{
    public class DockingManager : Control
    {
        public static readonly DependencyProperty LayoutProperty =
            DependencyProperty.Register(nameof(Layout), typeof(LayoutRoot), typeof(DockingManager), new FrameworkPropertyMetadata(null, OnLayoutChanged));

        private LayoutView view;

        public LayoutRoot Layout
        {
            get => (LayoutRoot)GetValue(LayoutProperty);
            set => SetValue(LayoutProperty, value);
        }

        private static void OnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var manager = (DockingManager)d;
            if (e.OldValue is LayoutRoot oldRoot && ReferenceEquals(oldRoot.Manager, manager))
            {
                oldRoot.Manager = null;
            }
            if (e.NewValue is LayoutRoot newRoot)
            {
                newRoot.Manager = manager;
            }
            manager.BuildView();
        }

        /// <summary>
        /// Drops the shown view (handing the contents back) and builds one for the current layout.
        /// </summary>
        internal void BuildView()
        {
            if (view != null)
            {
                view.Release();
                RemoveVisualChild(view.Element);
                RemoveLogicalChild(view.Element);
                view = null;
            }
            var rootPanel = Layout?.RootPanel;
            if (rootPanel != null)
            {
                view = new LayoutView(rootPanel);
                AddLogicalChild(view.Element);
                AddVisualChild(view.Element);
            }
            InvalidateMeasure();
        }

        protected override int VisualChildrenCount => view == null ? 0 : 1;

        protected override Visual GetVisualChild(int index) => view?.Element;

        protected override IEnumerator LogicalChildren => (view == null ? new object[0] : new object[] { view.Element }).GetEnumerator();

        protected override Size MeasureOverride(Size constraint)
        {
            if (view == null)
            {
                return new Size();
            }
            view.Element.Measure(constraint);
            return view.Element.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            view?.Element.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }
}
