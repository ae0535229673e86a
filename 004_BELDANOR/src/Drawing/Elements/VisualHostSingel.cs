using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Drawing.Elements
{
    public class VisualHostSingel : UIElement
    {
        public Visual Visual { get; set; }
        /// <summary>
        /// With no Visual set the count is zero, so GetVisualChild is never asked for a null child.
        /// </summary>
        protected override int VisualChildrenCount => Visual is not null ? 1 : 0;

        protected override Visual GetVisualChild(int index) => Visual;
    }
}
