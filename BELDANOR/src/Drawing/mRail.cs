/*
 * Describes a rail by its orientation and point list, and computes the axis-aligned rectangle that
 * encloses those points.
 */
using BELDANOR.Enums;
using System.Windows;
using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Drawing
{
    public class mRail
    {
        public mRail()
        {
            InitializeDefaults();
        }

        private void InitializeDefaults()
        {
            this.Orientation = LoopRailOrientation.Vertical;
            this.Points = new List<Point>();
        }

        public LoopRailOrientation Orientation { get; set; }
        public List<Point> Points { get; set; }

        /// <summary>
        /// Takes the smallest and largest X and Y over all points as opposite corners. Points (2,5)
        /// and (8,1) give a Rect from (2,1) with width 6 and height 4. With no points, Min throws
        /// InvalidOperationException.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = this.Points.Min(p => p.X);
            double minY = this.Points.Min(p => p.Y);
            double maxX = this.Points.Max(p => p.X);
            double maxY = this.Points.Max(p => p.Y);
            Point topLeft = new Point(minX, minY);
            Point bottomRight = new Point(maxX, maxY);
            return new Rect(topLeft, bottomRight);
        }
    }
}
