using BELDANOR.Enums;
using System.Collections.Generic;
using System.Windows;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Leader line of the newer generation's component docks (DockOrientation). The right-angled
    /// route is the one the schema's comb connector takes (Schema.Functions.CombPathFinder);
    /// Center draws straight from the component to the dock, Hidden and None give no line.
    /// </summary>
    public static class CombPathFinder
    {
        public static List<Point> GetConnectionLine(Point componentCenter, Point point, Rect componentBounds, DockOrientation orientation)
        {
            switch (orientation)
            {
                case DockOrientation.Right:
                    return Schema.Functions.CombPathFinder.GetConnectionLine(componentCenter, point, componentBounds, DockCombOrientation.Right);
                case DockOrientation.Left:
                    return Schema.Functions.CombPathFinder.GetConnectionLine(componentCenter, point, componentBounds, DockCombOrientation.Left);
                case DockOrientation.Bottom:
                    return Schema.Functions.CombPathFinder.GetConnectionLine(componentCenter, point, componentBounds, DockCombOrientation.Bottom);
                case DockOrientation.Top:
                    return Schema.Functions.CombPathFinder.GetConnectionLine(componentCenter, point, componentBounds, DockCombOrientation.Top);
                case DockOrientation.Center:
                    return new List<Point> { componentCenter, point };
            }
            return new List<Point>();
        }
    }
}
