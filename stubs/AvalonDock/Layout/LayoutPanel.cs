// Stand-in for AvalonDock's LayoutPanel and LayoutAnchorablePane: a panel lays out its panes (or
// further panels) side by side or one above the other; a pane shows its anchorables as tabs.
using System.Windows.Controls;

namespace AvalonDock.Layout
{
    public class LayoutPanel : LayoutGroup<LayoutElement>
    {
        private Orientation orientation;

        public Orientation Orientation
        {
            get => orientation;
            set
            {
                orientation = value;
                RaisePropertyChanged(nameof(Orientation));
                RaiseLayoutChanged();
            }
        }
    }

    public class LayoutAnchorablePane : LayoutGroup<LayoutAnchorable>
    {
    }
}
