using System.Collections.Generic;
using System.Windows;
using BELDANOR.Enums;

namespace BELDANOR.Schema.Functions
{
    /// <summary>
    /// Route of a comb connector: from the symbol's center it leaves the symbol box on the side the
    /// orientation names, then runs in right angles to the comb's end point.
    /// </summary>
    public static class CombPathFinder
    {
        /// <summary>
        /// Distance the line keeps from the symbol box before it turns.
        /// </summary>
        public const double Clearance = 5;

        /// <summary>
        /// Points of the connector from start (the symbol center) to end; empty for Hidden. The
        /// first leg runs straight out of target on the named side, the last leg meets end in the
        /// same direction, with one cross leg between.
        /// </summary>
        public static List<Point> GetConnectionLine(Point start, Point end, Rect target, DockCombOrientation orientation)
        {
            var points = new List<Point>();
            if (orientation == DockCombOrientation.Hidden) return points;

            points.Add(start);
            switch (orientation)
            {
                case DockCombOrientation.Right:
                    {
                        double x = System.Math.Max(target.Right + Clearance, System.Math.Min(end.X, target.Right + Clearance));
                        points.Add(new Point(x, start.Y));
                        points.Add(new Point(x, end.Y));
                        break;
                    }
                case DockCombOrientation.Left:
                    {
                        double x = System.Math.Min(target.Left - Clearance, System.Math.Max(end.X, target.Left - Clearance));
                        points.Add(new Point(x, start.Y));
                        points.Add(new Point(x, end.Y));
                        break;
                    }
                case DockCombOrientation.Bottom:
                    {
                        double y = System.Math.Max(target.Bottom + Clearance, System.Math.Min(end.Y, target.Bottom + Clearance));
                        points.Add(new Point(start.X, y));
                        points.Add(new Point(end.X, y));
                        break;
                    }
                case DockCombOrientation.Top:
                    {
                        double y = System.Math.Min(target.Top - Clearance, System.Math.Max(end.Y, target.Top - Clearance));
                        points.Add(new Point(start.X, y));
                        points.Add(new Point(end.X, y));
                        break;
                    }
            }
            points.Add(end);
            return points;
        }
    }
}
