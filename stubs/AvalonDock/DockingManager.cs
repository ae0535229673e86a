// Stand-in for AvalonDock's DockingManager: shows its Layout with plain WPF controls (panels as
// grids with splitters, panes as tab controls) in its template's border; builds the view again
// when the layout changes.
using System.Windows;
using System.Windows.Controls;
using AvalonDock.Controls;
using AvalonDock.Layout;

namespace AvalonDock
{
    public class DockingManager : Control
    {
        public static readonly DependencyProperty LayoutProperty =
            DependencyProperty.Register(nameof(Layout), typeof(LayoutRoot), typeof(DockingManager), new FrameworkPropertyMetadata(null, OnLayoutChanged));

        private const string HostPartName = "PART_Host";

        private LayoutView view;
        private Border host;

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

        public DockingManager()
        {
            Template = new ControlTemplate(typeof(DockingManager)) { VisualTree = new FrameworkElementFactory(typeof(Border), HostPartName) };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            host = GetTemplateChild(HostPartName) as Border;
            if (host != null)
            {
                host.Child = view?.Element;
            }
        }

        /// <summary>
        /// Drops the shown view (handing the contents back) and builds one for the current layout.
        /// </summary>
        internal void BuildView()
        {
            if (view != null)
            {
                view.Release();
                if (host != null)
                {
                    host.Child = null;
                }
                view = null;
            }
            var rootPanel = Layout?.RootPanel;
            if (rootPanel != null)
            {
                view = new LayoutView(rootPanel);
            }
            if (host != null)
            {
                host.Child = view?.Element;
            }
        }
    }
}
