using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Style
{
    /// <summary>
    /// Symbol library section: holds the ToolboxItem tiles of one folder and lays them out in
    /// rows that wrap at the panel's width.
    /// </summary>
    public class Toolbox : ItemsControl
    {
        public Toolbox()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ToolboxItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ToolboxItem();
        }
    }
}
