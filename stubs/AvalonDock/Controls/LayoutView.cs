// Part of the stand-in for AvalonDock: the WPF controls a DockingManager shows for its layout.
// A LayoutPanel becomes a Grid with a GridSplitter between its children, a LayoutAnchorablePane a
// TabControl with one TabItem per anchorable (header bound to Title, content to Content, selection
// to IsSelected).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using AvalonDock.Layout;

namespace AvalonDock.Controls
{
    internal sealed class LayoutView
    {
        private readonly List<TabItem> tabs = new List<TabItem>();

        public LayoutView(LayoutPanel rootPanel)
        {
            Element = Build(rootPanel);
        }

        public FrameworkElement Element { get; }

        /// <summary>
        /// Takes the contents out of the tabs, so a new view can show them.
        /// </summary>
        public void Release()
        {
            foreach (var tab in tabs)
            {
                BindingOperations.ClearAllBindings(tab);
                tab.Content = null;
            }
            tabs.Clear();
        }

        private FrameworkElement Build(LayoutElement element)
        {
            switch (element)
            {
                case LayoutPanel panel:
                    return BuildPanel(panel);
                case LayoutAnchorablePane pane:
                    return BuildPane(pane);
                default:
                    return new Grid();
            }
        }

        private FrameworkElement BuildPanel(LayoutPanel panel)
        {
            var grid = new Grid();
            bool horizontal = panel.Orientation == Orientation.Horizontal;
            for (int i = 0; i < panel.Children.Count; i++)
            {
                if (i > 0)
                {
                    var splitter = new GridSplitter
                    {
                        ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch
                    };
                    AddCell(grid, splitter, horizontal, new GridLength(4));
                }
                AddCell(grid, Build(panel.Children[i]), horizontal, new GridLength(1, GridUnitType.Star));
            }
            return grid;
        }

        private static void AddCell(Grid grid, UIElement child, bool horizontal, GridLength length)
        {
            if (horizontal)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = length });
                Grid.SetColumn(child, grid.ColumnDefinitions.Count - 1);
            }
            else
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = length });
                Grid.SetRow(child, grid.RowDefinitions.Count - 1);
            }
            grid.Children.Add(child);
        }

        private FrameworkElement BuildPane(LayoutAnchorablePane pane)
        {
            var tabControl = new TabControl { TabStripPlacement = Dock.Bottom };
            foreach (var anchorable in pane.Children)
            {
                var tab = new TabItem();
                tab.SetBinding(HeaderedContentControl.HeaderProperty, new Binding(nameof(LayoutContent.Title)) { Source = anchorable });
                tab.SetBinding(ContentControl.ContentProperty, new Binding(nameof(LayoutContent.Content)) { Source = anchorable });
                tab.SetBinding(TabItem.IsSelectedProperty, new Binding(nameof(LayoutContent.IsSelected)) { Source = anchorable, Mode = BindingMode.TwoWay });
                tabs.Add(tab);
                tabControl.Items.Add(tab);
            }
            if (tabControl.SelectedIndex < 0 && tabControl.Items.Count > 0)
            {
                tabControl.SelectedIndex = 0;
            }
            return tabControl;
        }
    }
}
