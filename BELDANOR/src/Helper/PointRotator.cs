using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BELDANOR.Helper
{
    public static class PointRotator
    {
        private class Interval
        {
            public double Lower { get; set; }
            public double Upper { get; set; }
        }

        /// <summary>
        /// Rotates around the mean of the points and then snaps each one to the nearest multiple of
        /// snap; a null or empty list gives an empty list. Snap must be non-zero.
        /// </summary>
        public static List<Point> RotatePoints(List<Point> points, double angleDegrees, double snap)
        {
            if (points == null || points.Count == 0)
            {
                return new List<Point>();
            }

            // Convert angle from degrees to radians
            double angle = angleDegrees * Math.PI / 180;

            // Calculate center point
            double centerX = 0, centerY = 0;
            foreach (Point point in points)
            {
                centerX += point.X;
                centerY += point.Y;
            }
            centerX /= points.Count;
            centerY /= points.Count;

            List<Point> rotated = new List<Point>();

            // Apply rotation to each point
            for (int i = 0; i < points.Count; i++)
            {
                Point original = points[i];

                // Translate to origin
                double x1 = original.X - centerX;
                double y1 = original.Y - centerY;

                // Rotate
                double rotatedX = x1 * Math.Cos(angle) - y1 * Math.Sin(angle);
                double rotatedY = x1 * Math.Sin(angle) + y1 * Math.Cos(angle);

                // Translate back
                rotatedX += centerX;
                rotatedY += centerY;

                rotated.Add(GetSnappingPoint(new Point(rotatedX, rotatedY), new Size(snap, snap)));
            }

            return rotated;
        }

        /// <summary>
        /// Picks the nearer grid line per axis; on an exact tie the lower one wins, e.g. 15 with
        /// snap 10 gives 10.
        /// </summary>
        private static Point GetSnappingPoint(Point point, Size cellSize)
        {
            var intervalX = GetInterval(point.X, cellSize.Width);
            var intervalY = GetInterval(point.Y, cellSize.Height);

            return new Point
            {
                X = Math.Abs(intervalX.Lower - point.X) > Math.Abs(intervalX.Upper - point.X) ? intervalX.Upper : intervalX.Lower,
                Y = Math.Abs(intervalY.Lower - point.Y) > Math.Abs(intervalY.Upper - point.Y) ? intervalY.Upper : intervalY.Lower,
            };
        }

        /// <summary>
        /// The cast truncates toward zero, so for negative positions Lower is above the point: -7
        /// with size 10 gives 0 and 10, and snapping yields 0 instead of -10.
        /// </summary>
        private static Interval GetInterval(double mousePos, double size)
        {
            return new Interval
            {
                Lower = (int)(mousePos / size) * size,
                Upper = ((int)(mousePos / size) * size) + size,
            };
        }
    }

}
