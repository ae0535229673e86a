using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Helper
{
    public static class RemarkHelper
    {
        /// <summary>
        /// Outline of a remark: the rectangle between p1 and p2 with each side drawn as a sine wave
        /// of the given amplitude; frequency is in radians per unit of length along the side. An
        /// empty rectangle gives null.
        /// </summary>
        public static Path GetWavyRectangle(Point p1, Point p2, double amplitude, double frequency)
        {
            Rect rect = new Rect(p1, p2);
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return null;
            }

            List<Point> points = new List<Point>();
            AddWave(points, rect.TopLeft, rect.TopRight, amplitude, frequency);
            AddWave(points, rect.TopRight, rect.BottomRight, amplitude, frequency);
            AddWave(points, rect.BottomRight, rect.BottomLeft, amplitude, frequency);
            AddWave(points, rect.BottomLeft, rect.TopLeft, amplitude, frequency);

            PathFigure figure = new PathFigure { StartPoint = points[0], IsClosed = true, IsFilled = true };
            points.RemoveAt(0);
            figure.Segments.Add(new PolyLineSegment(points, true));
            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(figure);

            return new Path { Data = geometry };
        }

        /// <summary>
        /// Adds the points of one side from start to end (end itself is the next side's start);
        /// the wave swings to the left of the direction of travel, i.e. outward on a clockwise
        /// rectangle, and starts and ends each side at zero.
        /// </summary>
        private static void AddWave(List<Point> points, Point start, Point end, double amplitude, double frequency)
        {
            Vector side = end - start;
            double length = side.Length;
            Vector direction = side / length;
            Vector normal = new Vector(direction.Y, -direction.X);
            // Whole half waves per side, so each corner is met without a jump.
            int halfWaves = Math.Max(1, (int)Math.Round(length * frequency / Math.PI));
            double k = halfWaves * Math.PI / length;
            int steps = Math.Max(2, (int)Math.Ceiling(length / 2));
            for (int i = 0; i < steps; i++)
            {
                double s = length * i / steps;
                points.Add(start + direction * s + normal * (amplitude * Math.Sin(k * s)));
            }
        }
    }
}
