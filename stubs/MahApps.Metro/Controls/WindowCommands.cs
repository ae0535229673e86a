// Stand-in for MahApps.Metro's WindowCommands: the row of buttons a MetroWindow shows
// (RightWindowCommands), an ItemsControl laid out from left to right.
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class WindowCommands : ItemsControl
    {
        public WindowCommands()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(panel);
        }
    }
}
