// Stand-in for AvalonDock's LayoutRoot: the top of the layout tree a DockingManager shows.
using System.Collections.Generic;
using System.Linq;

namespace AvalonDock.Layout
{
    public class LayoutRoot : LayoutElement
    {
        private LayoutPanel rootPanel;

        public LayoutPanel RootPanel
        {
            get => rootPanel;
            set
            {
                if (rootPanel != null && ReferenceEquals(rootPanel.Parent, this))
                {
                    rootPanel.Parent = null;
                }
                rootPanel = value;
                if (rootPanel != null)
                {
                    rootPanel.Parent = this;
                }
                RaisePropertyChanged(nameof(RootPanel));
                RaiseLayoutChanged();
            }
        }

        /// <summary>
        /// The manager that shows this layout.
        /// </summary>
        internal DockingManager Manager { get; set; }

        internal override IEnumerable<LayoutElement> ChildElements => rootPanel != null ? new LayoutElement[] { rootPanel } : Enumerable.Empty<LayoutElement>();
    }
}
