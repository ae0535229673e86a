using System.Windows;
using System.Windows.Media;

namespace BELDANOR.DragDrop.Utilities
{
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// The first element of type T below the element in the visual tree (depth first), or
        /// null.
        /// </summary>
        public static T GetVisualDescendent<T>(this DependencyObject d) where T : DependencyObject
        {
            if (d == null)
            {
                return null;
            }
            int count = VisualTreeHelper.GetChildrenCount(d);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(d, i);
                if (child is T found)
                {
                    return found;
                }
                var descendent = GetVisualDescendent<T>(child);
                if (descendent != null)
                {
                    return descendent;
                }
            }
            return null;
        }

        /// <summary>
        /// Whether the element is the ancestor itself or lies below it in the visual tree.
        /// </summary>
        internal static bool IsSelfOrDescendantOf(this DependencyObject element, DependencyObject ancestor)
        {
            while (element != null)
            {
                if (ReferenceEquals(element, ancestor))
                {
                    return true;
                }
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return false;
        }
    }
}
