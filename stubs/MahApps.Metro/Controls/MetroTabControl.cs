// Stand-in for MahApps.Metro's MetroTabControl and MetroTabItem: the plain WPF TabControl and
// TabItem (the real ones add the Metro look).
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class MetroTabControl : TabControl
    {
    }

    public class MetroTabItem : TabItem
    {
    }
}
