using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Helper
{
    public static class ElementCreator
    {
        /// <summary>
            /// Creates a polyline based on the given start and end points.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>A <see cref="Path"/> object representing the polyline.</returns>
            /// <remarks>
            /// The <paramref name="p1"/> and <paramref name="p2"/> parameters define the start and end points of the polyline, respectively.
            /// </remarks>
            public static Path GetLine(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;
                figure.Segments.Add(new LineSegment(p2, true));
                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);
                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Creates a Path element representing a vertical style line with a given starting point and ending point.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>A Path element representing the vertical style line.</returns>
            public static Path GetLine_Style_Rect_Vertical(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                // The connector goes vertical, then horizontal, then vertical, with the crossbar
                // at the middle height. Example: (0,0) to (100,60) passes through (0,30) and
                // (100,30).
                Point center = GetCenter(p1, p2);

                PolyLineSegment segment = new PolyLineSegment();
                segment.Points.Add(new Point(p1.X, center.Y));
                segment.Points.Add(new Point(p2.X, center.Y));
                segment.Points.Add(p2);

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Creates a horizontal style line with a rectangular shape based on the specified start and end points.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>A Path object representing the horizontal style line with a rectangular shape.</returns>
            public static Path GetLine_Style_Rect_Horizontal(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                // The connector goes horizontal, then vertical, then horizontal, with the upright
                // at the middle X.
                Point center = GetCenter(p1, p2);

                PolyLineSegment segment = new PolyLineSegment();
                segment.Points.Add(new Point(center.X, p1.Y));
                segment.Points.Add(new Point(center.X, p2.Y));
                segment.Points.Add(p2);

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Creates a path representing a line with rectangular style at the top position.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>A Path object representing the line with rectangular style at the top position.</returns>
            public static Path GetLine_Style_Rect_Top(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                Point center = GetCenter(p1, p2);

                // This is a single elbow: it runs vertically from p1 to p2's height, then
                // horizontally to p2.
                PolyLineSegment segment = new PolyLineSegment();
                segment.Points.Add(new Point(p1.X, p2.Y));
                segment.Points.Add(p2);

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Creates a line with a rectangular style at the bottom point.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>A Path object representing the line with a rectangular style at the bottom point.</returns>
            public static Path GetLine_Style_Rect_Bottom(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                Point center = GetCenter(p1, p2);

                // This is a single elbow: it runs horizontally from p1 to p2's X, then vertically
                // to p2.
                PolyLineSegment segment = new PolyLineSegment();
                segment.Points.Add(new Point(p2.X, p1.Y));
                segment.Points.Add(p2);

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Creates a path representing a curved line at the top of the element.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>The path representing the curved line at the top of the element.</returns>
            public static Path GetLine_Style_Curve_Top(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                Point center = GetCenter(p1, p2);

                BezierSegment segment = new BezierSegment();
                // The first control point equals the start, and the second sits at the corner
                // (p1.X, p2.Y), so the curve bends toward the same corner as the Rect_Top elbow.
                segment.Point1 = p1;
                segment.Point2 = new Point(p1.X, p2.Y);
                segment.Point3 = p2;

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Creates a path representing a line with a curve style at the bottom position.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>A Path object representing the line with a curve style at the bottom position.</returns>
            public static Path GetLine_Style_Curve_Bottom(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                Point center = GetCenter(p1, p2);

                BezierSegment segment = new BezierSegment();
                // The second control point sits at the corner (p2.X, p1.Y), which mirrors the
                // Curve_Top shape.
                segment.Point1 = p1;
                segment.Point2 = new Point(p2.X, p1.Y);
                segment.Point3 = p2;

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Generates a path line geometry based on the given start and end points for a vertical bezier style.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>A Path object representing the generated line geometry.</returns>
            public static Path GetLine_Style_Bezier_Vertical(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                Point center = GetCenter(p1, p2);

                // A span under 10 is widened by 15, so nearly aligned points still get a visible
                // bend. Example: a span of 4 becomes 19, which puts the control points 9.5 from
                // the ends.
                double width = Math.Abs(p1.X - p2.X);
                double height = Math.Abs(p1.Y - p2.Y);
                if (width < 10)
                {
                    width += 15;
                }
                if (height < 10)
                {
                    height += 15;
                }

                BezierSegment segment = new BezierSegment();
                // The control points are offset half the vertical span along Y, so the curve
                // leaves p1 and enters p2 vertically.
                segment.Point1 = new Point(p1.X, p1.Y - height / 2);
                segment.Point2 = new Point(p2.X, p2.Y + height / 2);
                segment.Point3 = p2;

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Generates a path line geometry based on the given start and end points for a horizontal bezier style.
            /// </summary>
            /// <param name="p1">The starting point of the line.</param>
            /// <param name="p2">The ending point of the line.</param>
            /// <returns>A Path object representing the generated line geometry.</returns>
            public static Path GetLine_Style_Bezier_Horizontal(Point p1, Point p2)
            {
                Path path = new Path();
                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                Point center = GetCenter(p1, p2);

                double width = Math.Abs(p1.X - p2.X);
                double height = Math.Abs(p1.Y - p2.Y);
                if (width < 10)
                {
                    width += 15;
                }
                if (height < 10)
                {
                    height += 15;
                }

                BezierSegment segment = new BezierSegment();
                // The control points are pushed half the horizontal span away from each end along
                // X, so the curve leaves p1 and enters p2 horizontally.
                segment.Point1 = new Point(p1.X - width / 2, p1.Y);
                segment.Point2 = new Point(p2.X + width / 2, p2.Y);
                segment.Point3 = p2;

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;
                return path;
            }

        /// <summary>
            /// Special Polyline
            /// </summary>
            public static Path GetLine_Style_Special(Point p1, Point p2)
            {
                Path path = new Path();

                PathFigure figure = new PathFigure();
                figure.StartPoint = p1;

                Point center = GetCenter(p1, p2);

                List<Point> ps = new List<Point>();
                ps.Add(p1);

                //P1.X>P2.X
                if (p1.X > p2.X)
                {
                    //P1.Y>P2.Y
                    if (p1.Y > p2.Y)
                    {
                        ps.Add(new Point(p1.X + 20, p1.Y));
                        ps.Add(new Point(p1.X + 20, p1.Y + (p2.Y - p1.Y) / 2));
                        ps.Add(new Point(p2.X - 100, p1.Y + (p2.Y - p1.Y) / 2));
                        ps.Add(new Point(p2.X - 100, p2.Y));
                        ps.Add(new Point(p2.X, p2.Y));
                    }
                    else
                    {
                        ps.Add(new Point(p1.X + 20, p1.Y));
                        ps.Add(new Point(p1.X + 20, p1.Y - (p1.Y - p2.Y) / 2));
                        ps.Add(new Point(p2.X - 100, p1.Y - (p1.Y - p2.Y) / 2));
                        ps.Add(new Point(p2.X - 100, p2.Y));
                        ps.Add(new Point(p2.X, p2.Y));
                    }
                }
                else
                {
                    // The first bend normally sits halfway across. When that midpoint is more than
                    // 200 from p2, the bend is moved to 100 plus a tenth of the span before p2.
                    // Example: p1.X = 0 and p2.X = 600 give a midpoint of 300, which is 300 away,
                    // so the bend moves to 600 − 100 − 60 = 440.
                    if (Math.Abs(p2.X-center.X) > 200)
                    {
                        center.X=p2.X - 100- Math.Abs(p2.X - p1.X)*0.1;
                    }
                    ps.Add(new Point(center.X, p1.Y));
                    ps.Add(new Point(center.X, p2.Y));
                    ps.Add(new Point(p2.X, p2.Y));
                }


                PolyLineSegment segment = new PolyLineSegment();
                foreach (var p in ps)
                {
                    segment.Points.Add(p);
                }

                PathSegmentCollection segments = new PathSegmentCollection();
                segments.Add(segment);

                figure.Segments = segments;

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(figure);

                path.Data = geometry;

                return path;
            }

        /// <summary>
            /// Creates a rectangle path based on the given start and end points.
            /// </summary>
            /// <param name="p1">The starting point of the rectangle.</param>
            /// <param name="p2">The ending point of the rectangle.</param>
            /// <returns>A Path object representing the rectangle.</returns>
            public static Path GetRectangle(Point p1, Point p2)
            {
                Path path = new Path();
                RectangleGeometry geometry = new RectangleGeometry();
                // Rect(p1, p2) normalises the two corners, so the points can be given in any
                // order.
                geometry.Rect = new Rect(p1, p2);
                // The geometry is frozen before it is converted to an outline, and only the
                // outline is kept on the Path.
                geometry.Freeze();
                path.Data = geometry.GetOutlinedPathGeometry();
                return path;
            }

        public static Path GetRectangle(Point p1, Point p2,double rx,double ry)
        {
            Path path = new Path();
            RectangleGeometry geometry = new RectangleGeometry();
            geometry.Rect = new Rect(p1, p2);
            geometry.RadiusX = rx;
            geometry.RadiusY = ry;
            geometry.Freeze();
            path.Data = geometry.GetOutlinedPathGeometry();
            return path;
        }

        /// <summary>
            /// Generates a circle path around the given center point passing through the second point.
            /// </summary>
            /// <param name="p1">The center point of the circle.</param>
            /// <param name="p2">A point on the circle, defining the radius.</param>
            /// <returns>A Path object representing the circle.</returns>
            public static Path GetCircle(Point p1, Point p2)
            {
                Path path = new Path();

                GeometryGroup geometryGroup = new GeometryGroup();
            

                // The radius is the distance from the centre p1 to p2, which gives a circle rather
                // than an ellipse.
                double rx = Math.Abs((Point.Subtract(p1, p2)).Length);

              

                EllipseGeometry ellipse = new EllipseGeometry(p1, rx, rx);

                geometryGroup.Children.Add(ellipse);

                path.Data = geometryGroup.GetOutlinedPathGeometry();

                return path;
            }

        /// <summary>
            /// Draws an ellipse based on the given start and end points.
            /// </summary>
            /// <param name="p1">The starting point of the ellipse.</param>
            /// <param name="p2">The ending point of the ellipse.</param>
            /// <returns>A Path object representing the ellipse.</returns>
            public static Path GetEllipse(Point p1, Point p2)
            {
                Path path = new Path();

                GeometryGroup geometryGroup = new GeometryGroup();

                // The ellipse is inscribed in the box spanned by the two points, in either corner
                // order.
                EllipseGeometry ellipse = new EllipseGeometry(new Rect(p1,p2));

                geometryGroup.Children.Add(ellipse);

                path.Data = geometryGroup.GetOutlinedPathGeometry();

                return path;
            }

        /// <summary>
            /// Generates a polyline path based on a list of points.
            /// </summary>
            /// <param name="points">The list of points that define the polyline.</param>
            /// <returns>A Path representing the generated polyline.</returns>
            public static Path GetPolyline(List<Point> points)
            {
                Path path = new Path();
                GeometryGroup geometryGroup = new GeometryGroup();
                PathFigure pathFigure = new PathFigure();
                // At least one point is required, because an empty list throws here. A single
                // point yields a figure with no segments.
                pathFigure.StartPoint = points[0];
                for (int i = 1; i < points.Count; i++)
                {
                    pathFigure.Segments.Add(new LineSegment(points[i], true));
                }
                PathGeometry pathGeometry = new PathGeometry();
                pathGeometry.Figures.Add(pathFigure);
                geometryGroup.Children.Add(pathGeometry);
                path.Data = geometryGroup.GetFlattenedPathGeometry();
                return path;
            }

        /// <summary>
            /// Creates a polygon based on the given points.
            /// </summary>
            /// <param name="points">The list of points that define the polygon.</param>
            /// <returns>A Path object representing the polygon.</returns>
            public static Path GetPolygon(List<Point> points)
            {
                Path path = new Path();
                PathFigure pathFigure = new PathFigure();
                pathFigure.StartPoint = points[0];
                pathFigure.IsClosed = true;

                for (int i = 1; i < points.Count; i++)
                {
                    pathFigure.Segments.Add(new LineSegment(points[i], true));
                }
                // An explicit segment back to the start is added on top of IsClosed, so the last
                // edge is present as a stroked segment.
                pathFigure.Segments.Add(new LineSegment(points[0], true));

                PathGeometry pathGeometry = new PathGeometry();
                pathGeometry.Figures.Add(pathFigure);

                path.Data = pathGeometry;

                return path;
            }

        /// <summary>
            /// Creates a cloud shape using the specified list of points.
            /// </summary>
            /// <param name="points">The list of points that define the cloud shape.</param>
            /// <returns>The cloud shape as a Path object.</returns>
            /// <remarks>
            /// The cloud shape is created by connecting the specified points with arcs.
            /// </remarks>
            public static Path GetCloud(List<Point> points)
        {
            Path path = new Path();
            PathFigure pathFigure = new PathFigure();
            // points[0] is read before any check, so an empty list throws here.
            pathFigure.StartPoint = points[0];
            pathFigure.IsClosed = true;
            double radius = 15;
            for (int i = 1; i < points.Count; i++)
            {
                // Each edge is cut into points about one radius apart, and a small clockwise arc
                // runs to each point, which gives the scalloped outline. The last division point
                // of each edge is skipped, as the inline note says, so the arcs do not double up
                // at the corner.
                List<Point> divide = new List<Point>();
                divide = DivideLine(points[i - 1], points[i], radius);
                for (int j = 0; j < divide.Count - 1; j++)//最后一个点和points[0]要另外算
                {
                    pathFigure.Segments.Add(new ArcSegment(divide[j], new Size(radius / 3, radius / 3), 45, false, SweepDirection.Clockwise, true));
                }
            }
            List<Point> tmp = new List<Point>();
            // The closing edge from the last point back to the first is divided the same way. Its
            // final arc is handled separately below.
            tmp = DivideLine(points.Last(), points.First(), radius);
            for (int i = 0; i < tmp.Count - 1; i++)
            {
                pathFigure.Segments.Add(new ArcSegment(tmp[i], new Size(radius / 3, radius / 3), 0, false, SweepDirection.Clockwise, true));
            }
            // The last arc runs into points[0] with a radius equal to its own chord length, so the
            // final bump meets the start whatever spacing is left over. When the closing edge has
            // zero length, tmp is empty and no closing arc is added.
            if (tmp.Count > 0&&points.Count > 0)
            {
               var ra= Math.Abs((Point.Subtract(tmp[tmp.Count - 1], points[0])).Length);
                pathFigure.Segments.Add(new ArcSegment(points[0], new Size(ra, ra), 0, false, SweepDirection.Clockwise, true));
            }
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pathFigure);
            path.Data = pathGeometry;
            return path;
        }

        /// <summary>
            /// Creates a shield shape with the specified start point, end point, and offset.
            /// </summary>
            /// <param name="p1">The start point of the shield.</param>
            /// <param name="p2">The end point of the shield.</param>
            /// <param name="offset">The offset value for the shield.</param>
            /// <returns>A Path object representing the shield shape.</returns>
            public static Path GetShield(Point p1, Point p2, double offset)
        {
            System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();

            GeometryGroup geometryGroup = new GeometryGroup();

            // The shield is the box around both points grown by the offset on every side, with
            // corners rounded by the same offset. Example: points (0,0) and (10,10) with an offset
            // of 4 give (−4,−4) to (14,14) and a corner radius of 4.
            var minX = Math.Min(p1.X, p2.X) - offset;
            var minY = Math.Min(p1.Y, p2.Y) - offset;
            var maxX = Math.Max(p1.X, p2.X) + offset;
            var maxY = Math.Max(p1.Y, p2.Y) + offset;

            RectangleGeometry rect = new RectangleGeometry(new Rect(new Point(minX, minY), new Point(maxX, maxY)));
            rect.RadiusX= offset;
            rect.RadiusY= offset;    
            rect.Freeze();
            geometryGroup.Children.Add(rect);

            path.Data = geometryGroup;

            path.Stroke = Brushes.Black;
            path.StrokeThickness = 2;
            return path;
        }

        /// <summary>
            /// Creates a line parallel to the input line.
            /// </summary>
            /// <param name="points">A list containing exactly two points representing the input line.</param>
            /// <param name="offset">The distance between the parallel line offset from the input line.</param>
            /// <returns>A list containing the start and end points of the parallel line.</returns>
            public static List<Point> CreateParallelLine(List<Point> points, double offset)
        {
            // Exactly two points are required. Any other count, or null, throws an
            // ArgumentException before any maths runs.
            if (points == null || points.Count != 2)
            {
                throw new ArgumentException("The input list must contain exactly two points.");
            }

            Point pointA = points[0];
            Point pointB = points[1];

            // 计算线段的向量
            double dx = pointB.X - pointA.X;
            double dy = pointB.Y - pointA.Y;

            // 计算线段的长度
            double length = Math.Sqrt(dx * dx + dy * dy);

            // 计算单位法向量
            double unitNormalX = -dy / length;
            double unitNormalY = dx / length;


            // 计算平行线段的起始点和终点坐标
            Point parallelPointA = new Point(pointA.X + unitNormalX * offset, pointA.Y + unitNormalY * offset);
            Point parallelPointB = new Point(pointB.X + unitNormalX * offset, pointB.Y + unitNormalY * offset);

           
            return new List<Point> { parallelPointA, parallelPointB };
        }

        /// <summary>
            /// Divides a line into segments based on a specified start point, end point, and radius.
            /// </summary>
            /// <param name="startPoint">The starting point of the line.</param>
            /// <param name="endPoint">The ending point of the line.</param>
            /// <param name="radius">The radius used to divide the line.</param>
            /// <returns>A list of points representing the segments of the line.</returns>
            public static List<Point> DivideLine(Point startPoint, Point endPoint, double radius)
        {
            // 计算线段的长度
            double deltaX = endPoint.X - startPoint.X;
            double deltaY = endPoint.Y - startPoint.Y;
            double lineLength = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

            // 计算线段的段数
            int segments = (int)Math.Ceiling(lineLength / radius);

            // 创建用于存储线段点坐标的列表
            List<Point> segmentPoints = new List<Point>();

            // 计算线段的每段长度
            double segmentLength = radius / lineLength;

            // 迭代计算并记录线段点的坐标
            for (int i = 0; i < segments; i++)
            {
                double t = segmentLength * (i + 1);
                // The cast truncates toward zero, so every division point lands on whole-number
                // coordinates.
                int x = (int)(startPoint.X + deltaX * t);
                int y = (int)(startPoint.Y + deltaY * t);
                segmentPoints.Add(new Point(x, y));
            }

            return segmentPoints;
        }

        /// <summary>
            /// Creates a curve using the given start point, via point, and end point.
            /// </summary>
            /// <param name="p1">The start point of the curve.</param>
            /// <param name="p2">The via point of the curve.</param>
            /// <param name="p3">The end point of the curve.</param>
            /// <returns>A Path object representing the curve.</returns>
            public static Path GetCurve(Point p1, Point p2, Point p3)
        {
            Path path = new Path();
            PathFigure figure = new PathFigure();
            figure.StartPoint = p1;
            figure.Segments.Add(new QuadraticBezierSegment(p2, p3, true));
            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            path.Data = geometry;
            return path;
        }

        /// <summary>
            /// Creates a Bezier curve based on the given list of points.
            /// </summary>
            /// <param name="points">The list of points used to create the Bezier curve.</param>
            /// <returns>A Path object representing the Bezier curve.</returns>
            public static Path GetBezier(List<Point> points)
        {
            Path path = new Path();
            PathFigure figure = new PathFigure();
            figure.StartPoint = points[0];
            // At least four points are needed: a start, two control points and an end. Any further
            // points are ignored.
            figure.Segments.Add(new BezierSegment(points[1], points[2], points[3], true));
            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            path.Data = geometry;
            return path;
        }

        //角度
        /// <summary>
            /// Creates an arc with a given center point, a point defining the radius, a starting angle, and a sweep angle.
            /// </summary>
            /// <param name="c">The center point of the arc.</param>
            /// <param name="r">A point whose distance from the center gives the radius.</param>
            /// <param name="startAngle">The starting angle of the arc in degrees.</param>
            /// <param name="sweepAngle">The sweep angle of the arc in degrees.</param>
            /// <returns>A Path object representing the arc.</returns>
            public static Path GetArc(Point c, Point r, double startAngle, double sweepAngle)
        {
            // The radius is the distance from the centre to r, and the angles are in degrees
            // measured from +X. Example: centre (0,0), radius 10, start 0 and sweep 90 give a
            // start of (10,0) and an end of (0,10), which is clockwise on screen.
            double radius = Math.Abs((Point.Subtract(c, r)).Length);
            double startX = c.X + radius * Math.Cos(startAngle * Math.PI / 180.0);
            double startY = c.Y + radius * Math.Sin(startAngle * Math.PI / 180.0);
            double endX = c.X + radius * Math.Cos((startAngle + sweepAngle) * Math.PI / 180.0);
            double endY = c.Y + radius * Math.Sin((startAngle + sweepAngle) * Math.PI / 180.0);

            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = new Point(startX, startY);

            // The large-arc flag must be set for sweeps over 180 degrees. Otherwise, the
            // ArcSegment between the same two endpoints would take the shorter way round.
            ArcSegment arcSegment = new ArcSegment(new Point(endX, endY), new Size(radius, radius), 0, sweepAngle > 180, SweepDirection.Clockwise, true);
            pathFigure.Segments.Add(arcSegment);

            pathGeometry.Figures.Add(pathFigure);

            return new Path { Data = pathGeometry };
        }
        /// <summary>
        /// Builds a pie slice: a line from the centre out to the start angle, a clockwise arc to
        /// the end angle, and a line back to the centre. The angle rules are the same as in GetArc.
        /// </summary>
        public static Path GetPie(Point c, Point r, double startAngle, double sweepAngle)
        {
            double radius = Math.Abs((Point.Subtract(c, r)).Length);

            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = c;

            double startX = c.X + radius * Math.Cos(startAngle * Math.PI / 180.0);
            double startY = c.Y + radius * Math.Sin(startAngle * Math.PI / 180.0);
            double endX = c.X + radius * Math.Cos((startAngle + sweepAngle) * Math.PI / 180.0);
            double endY = c.Y + radius * Math.Sin((startAngle + sweepAngle) * Math.PI / 180.0);

            LineSegment line1 = new LineSegment(new Point(startX, startY), true);
            ArcSegment arcSegment = new ArcSegment(new Point(endX, endY), new Size(radius, radius), 0, sweepAngle > 180, SweepDirection.Clockwise, true);
            LineSegment line2 = new LineSegment(c, true);

            pathFigure.Segments.Add(line1);
            pathFigure.Segments.Add(arcSegment);
            pathFigure.Segments.Add(line2);

            pathGeometry.Figures.Add(pathFigure);

            return new Path { Data = pathGeometry };
        }


        /// <summary>
        /// Combines two paths into a single path based on the specified Geometry Combine Mode.
        /// </summary>
        /// <param name="path1">The first path to combine.</param>
        /// <param name="path2">The second path to combine.</param>
        /// <param name="combineMode">The Geometry Combine Mode specifying how the two paths should be combined.</param>
        /// <returns>The combined path.</returns>
        public static Path Join(Path path1, Path path2, GeometryCombineMode combineMode)
        {
            Geometry gemotry1 = path1.Data;
            Geometry gemotry2 = path2.Data;

            // The two shapes are combined with their own Data geometries and no extra transform.
            Geometry combined = Geometry.Combine(gemotry1, gemotry2, combineMode, null);

            Path path= new Path();
            path.Data = combined;
            return path;
        }


        /// <summary>
        /// Converts a label into a path geometry.
        /// </summary>
        /// <param name="label">The label to convert.</param>
        /// <returns>The path geometry representing the label.</returns>
        public static Path ConvertLabelToGeometry(Label label)
        {
            // 创建一个Path对象用于存储几何图形
            Path path = new Path();

            // 使用Label中的文本创建一个FormattedText对象
            Geometry textGeometry = new FormattedText(
                label.Content.ToString(),
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(
                    label.FontFamily,
                    label.FontStyle,
                    label.FontWeight,
                    label.FontStretch),
                label.FontSize,
                Brushes.Black).BuildGeometry(new Point(0, 0));

            // 将文本的几何图形赋值给Path对象
            path.Data = textGeometry;

            return path;
        }


        /// <summary>
        /// Retrieves an annotation path based on the provided points.
        /// </summary>
        /// <param name="p1">The first point of the annotation path.</param>
        /// <param name="p2">The second point of the annotation path.</param>
        /// <param name="p3">The third point of the annotation path.</param>
        /// <param name="p4">The fourth point of the annotation path.</param>
        /// <returns>The annotation path.</returns>
        public static Path GetAnnotation(Point p1, Point p2, Point p3, Point p4)
        {
            Path path = new Path();
            GeometryGroup geometryGroup = new GeometryGroup();

            RectangleGeometry rectangleGeometry = new RectangleGeometry();
            rectangleGeometry.Rect = new Rect(p1, p2);
            rectangleGeometry.Freeze();

            geometryGroup.Children.Add(rectangleGeometry);

            // Both end markers are circles of radius 3 around p3 and p4.
            EllipseGeometry startPoint = new EllipseGeometry(p3, 3, 3);
            geometryGroup.Children.Add(startPoint);
            EllipseGeometry endPoint = new EllipseGeometry(p4, 3, 3);
            geometryGroup.Children.Add(endPoint);

            path.Data = geometryGroup.GetFlattenedPathGeometry();

            return path;
        }

        /// <summary>
        ///  Generates the geometry for a horizontal tape measure.
        /// </summary>
        /// <param name="points">The points that define the tape measure.</param>
        /// <returns>The path object representing the tape measure.</returns>
        public static Path GetTapeHorizontal(List<Point> points)
        {
            var value = 5.0;
            var arrowHeight = 2.0;

            // Three points are required: the two measured ends and the height of the dimension
            // line. A shorter list throws.
            Point p1 = points[0];
            Point p2 = points[1];
            Point p3 = points[2];

            Path path = new Path();
            GeometryGroup geometryGroup = new GeometryGroup();

            // The extension lines run from each measured point to 5 past the dimension line, on
            // the far side from p1. Example: p1.Y = 50 and p3.Y = 20 give an end of 15.
            var computedY = p1.Y > p3.Y ? p3.Y - value : p3.Y + value;

            // 创建几何对象
            geometryGroup.Children.Add(CreateLine(
                new Point(p1.X, p3.Y),
                new Point(p2.X, p3.Y)));

            geometryGroup.Children.Add(CreateLine(p1, new Point(p1.X, computedY)));
            geometryGroup.Children.Add(CreateLine(p2, new Point(p2.X, computedY)));
            // A leader joins p3 to the midpoint of the dimension line.
            geometryGroup.Children.Add(CreateLine(p3, new Point((p1.X + p2.X) / 2, p3.Y)));

            // 创建箭头
            geometryGroup.Children.Add(CreateArrow(
                new Point(p1.X, p3.Y),
                new Point(p1.X + arrowHeight, p3.Y - arrowHeight),
                new Point(p1.X + arrowHeight, p3.Y + arrowHeight)));

            geometryGroup.Children.Add(CreateArrow(
                new Point(p2.X, p3.Y),
                new Point(p2.X - arrowHeight, p3.Y - arrowHeight),
                new Point(p2.X - arrowHeight, p3.Y + arrowHeight)));

            path.Data = geometryGroup;
            path.Stroke = System.Windows.Media.Brushes.Black;
            path.StrokeThickness = 1;
            return path;
        }


        /// <summary>
        /// Gets the path for a vertical tape.
        /// </summary>
        /// <param name="points">The points representing the tape.</param>
        /// <returns>The path for the vertical tape.</returns>
        public static Path GetTapeVertical(List<Point> points)
        {
            var value = 5.0;
            var arrowWidth = 2.0;

            Point p1 = points[0];
            Point p2 = points[1];
            Point p3 = points[2];

            Path path = new Path();
            GeometryGroup geometryGroup = new GeometryGroup();

            // This is the vertical counterpart of the horizontal tape: the extension lines end 5
            // past the dimension line's X, on the far side from p1.
            var computedX = p1.X > p3.X ? p3.X - value : p3.X + value;

            // 创建几何对象
            geometryGroup.Children.Add(CreateLine(
                new Point(p3.X, p1.Y),
                new Point(p3.X, p2.Y)));

            geometryGroup.Children.Add(CreateLine(p1, new Point(computedX, p1.Y)));
            geometryGroup.Children.Add(CreateLine(p2, new Point(computedX, p2.Y)));
            geometryGroup.Children.Add(CreateLine(p3, new Point(p3.X, (p1.Y + p2.Y) / 2)));

            // 创建箭头
            geometryGroup.Children.Add(CreateArrow(
                new Point(p3.X, p1.Y),
                new Point(p3.X - arrowWidth, p1.Y + arrowWidth),
                new Point(p3.X + arrowWidth, p1.Y + arrowWidth)));

            geometryGroup.Children.Add(CreateArrow(
                new Point(p3.X, p2.Y),
                new Point(p3.X - arrowWidth, p2.Y - arrowWidth),
                new Point(p3.X + arrowWidth, p2.Y - arrowWidth)));

            path.Data = geometryGroup;
            path.Stroke = System.Windows.Media.Brushes.Black;
            path.StrokeThickness = 1;
            return path;
        }

        /// 创建线条几何对象
        private static PathGeometry CreateLine(Point start, Point end)
        {
            return new PathGeometry(new[]
            {
                new PathFigure(start, new[] { new LineSegment(end, true) }, false)
            });
        }

        // 创建箭头几何对象
        private static PathGeometry CreateArrow(Point tip, Point left, Point right)
        {
            // The arrow figure goes from the tip to the left corner, back to the tip and on to the
            // right corner, and is left open.
            return new PathGeometry(new[]
            {
            new PathFigure(tip, new[]
            {
                new LineSegment(left, true),
                new LineSegment(tip, true),
                new LineSegment(right, true)
            }, false)
        });
        }


        /// <summary>
        /// Gets a path with a small circle marker at each of the two points.
        /// </summary>
        /// <param name="p1">First point.</param>
        /// <param name="p2">Second point.</param>
        /// <returns>The path holding both markers.</returns>
        public static Path GetInfo(Point p1, Point p2)
        {
            Path path = new Path();
            GeometryGroup geometryGroup = new GeometryGroup();

            EllipseGeometry startPoint = new EllipseGeometry(p1, 3, 3);
            geometryGroup.Children.Add(startPoint);
            EllipseGeometry endPoint = new EllipseGeometry(p2, 3, 3);
            geometryGroup.Children.Add(endPoint);

            path.Data = geometryGroup.GetFlattenedPathGeometry();

            return path;
        }

        /// <summary>
        /// 将GeometryGroup对象转换为字符串表示形式
        /// </summary>
        /// <param name="geometryGroup">要转换的GeometryGroup对象</param>
        /// <returns>字符串表示形式的GeometryGroup对象</returns>
        private static string GeometryGroupToString(GeometryGroup geometryGroup)
        {
            string geometryGroupString = "";
            foreach (var child in geometryGroup.Children)
            {
                // Each child contributes its ToString text followed by a space, and the trailing
                // space is trimmed off.
                geometryGroupString += child.ToString() + " ";
            }
            return geometryGroupString.Trim();
        }

        private static Point GetCenter(Point p1, Point p2)
        {
            double x = (p1.X + p2.X) / 2;
            double y = (p1.Y + p2.Y) / 2;
            return new Point(x, y);
        }


        /// <summary>
        /// Generates a polyline arrow path using the given points.
        /// </summary>
        /// <param name="p1">The first point of the polyline.</param>
        /// <param name="p2">The second point of the polyline.</param>
        /// <param name="p3">The third point of the polyline.</param>
        /// <returns>The generated polyline arrow path.</returns>
        public static Path GetPolyLineArrow(Point p1, Point p2, Point p3)
        {
            Path path = new Path();
            GeometryGroup geometryGroup = new GeometryGroup();

            geometryGroup.Children.Add(GetArrow(p2, p3));


            LineGeometry lineGeometry1 = new LineGeometry();
            lineGeometry1.StartPoint = p1;
            lineGeometry1.EndPoint = p2;
            geometryGroup.Children.Add(lineGeometry1);


            LineGeometry lineGeometry2 = new LineGeometry();
            lineGeometry2.StartPoint = p2;
            lineGeometry2.EndPoint = p3;
            geometryGroup.Children.Add(lineGeometry2);

            path.Data = geometryGroup.GetFlattenedPathGeometry();
            return path;
        }

        /// <summary>
        /// Gets the line arrow path for the given points.
        /// </summary>
        /// <param name="p1">The starting point of the line.</param>
        /// <param name="p2">The ending point of the line.</param>
        /// <returns>The Path representing the line arrow.</returns>
        public static Path GetLineArrow(Point p1, Point p2)
        {
            Path path = new Path();
            GeometryGroup geometryGroup = new GeometryGroup();

            geometryGroup.Children.Add(GetArrow(p1, p2));

            LineGeometry lineGeometry = new LineGeometry();
            lineGeometry.StartPoint = p1;
            lineGeometry.EndPoint = p2;

            geometryGroup.Children.Add(lineGeometry);
            path.Data = geometryGroup.GetFlattenedPathGeometry();
            return path;
        }

        /// <summary>
        /// Gets a vertical Bezier curve with arrow.
        /// </summary>
        /// <param name="p1">The first point of the curve.</param>
        /// <param name="p2">The second point of the curve.</param>
        /// <returns>The vertical Bezier curve with arrow.</returns>
        public static Path GetBezierVerticalArrow(Point p1, Point p2)
        {
            Path path = new Path();

            // This uses the same widening as the other bezier connectors: a span under 10 gains
            // 15.
            double width = Math.Abs(p1.X - p2.X);
            double height = Math.Abs(p1.Y - p2.Y);
            if (width < 10)
            {
                width += 15;
            }
            if (height < 10)
            {
                height += 15;
            }

            GeometryGroup geometryGroup = new GeometryGroup();

            PathGeometry bezierGeometry = new PathGeometry();
            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(p1.X, p1.Y);
            BezierSegment bezierSegment = new BezierSegment();
            // In this curve the first control point sits below p1 and the second above p2. The
            // arrow is aimed from that second control point to p2, so it matches the curve's end
            // tangent.
            bezierSegment.Point1 = new Point(p1.X, p1.Y + height / 2);
            bezierSegment.Point2 = new Point(p2.X, p2.Y - height / 2);
            bezierSegment.Point3 = new Point(p2.X, p2.Y);
            PathSegmentCollection segments = new PathSegmentCollection();
            segments.Add(bezierSegment);
            figure.Segments = segments;
            bezierGeometry.Figures.Add(figure);

            geometryGroup.Children.Add(bezierGeometry);
            geometryGroup.Children.Add(GetArrow(new Point(p2.X, p2.Y - height / 2), p2));
            path.Data = geometryGroup;
            return path;
        }

        /// <summary>
        /// Creates a vertical Bezier curve between two points.
        /// </summary>
        /// <param name="p1">The first point of the curve.</param>
        /// <param name="p2">The second point of the curve.</param>
        /// <returns>The path representing the vertical Bezier curve.</returns>
        public static Path GetBezierVertical(Point p1, Point p2)
        {
            Path path = new Path();
            double width = Math.Abs(p1.X - p2.X);
            double height = Math.Abs(p1.Y - p2.Y);
            if (width < 10)
            {
                width += 15;
            }
            if (height < 10)
            {
                height += 15;
            }

            GeometryGroup geometryGroup = new GeometryGroup();

            PathGeometry bezierGeometry = new PathGeometry();
            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(p1.X, p1.Y);
            BezierSegment bezierSegment = new BezierSegment();
            bezierSegment.Point1 = new Point(p1.X, p1.Y + height / 2);
            bezierSegment.Point2 = new Point(p2.X, p2.Y - height / 2);
            bezierSegment.Point3 = new Point(p2.X, p2.Y);
            PathSegmentCollection segments = new PathSegmentCollection();
            segments.Add(bezierSegment);
            figure.Segments = segments;
            bezierGeometry.Figures.Add(figure);

            geometryGroup.Children.Add(bezierGeometry);

            path.Data = geometryGroup;
            return path;
        }

        /// <summary>
        /// Gets an arrow geometry based on the given points.
        /// </summary>
        /// <param name="p1">The starting point of the arrow.</param>
        /// <param name="p2">The ending point of the arrow.</param>
        /// <returns>The generated arrow geometry.</returns>
        public static PathGeometry GetArrow(Point p1, Point p2)
        {
            // Atan2 returns radians in (-π, π], and RotateTransform expects degrees, so the value
            // is converted. WPF's Y axis points down, so a positive angle turns clockwise on
            // screen.
            double angleDegrees = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) * 180 / Math.PI;

            PathGeometry arrowGeometry = new PathGeometry();

            PathFigure figure = new PathFigure();
            Point startPoint = new Point(p2.X, p2.Y);
            figure.StartPoint = startPoint;

            Point point2 = new Point(startPoint.X + 2, startPoint.Y + 5);
            Point point3 = new Point(startPoint.X - 2, startPoint.Y + 5);

            LineSegment lineSegment = new LineSegment();
            lineSegment.Point = point2;
            figure.Segments.Add(lineSegment);

            LineSegment lineSegment2 = new LineSegment();
            lineSegment2.Point = point3;
            figure.Segments.Add(lineSegment2);

            LineSegment lineSegment3 = new LineSegment();
            lineSegment3.Point = startPoint;
            figure.Segments.Add(lineSegment3);

            arrowGeometry.Figures.Add(figure);

            // The rotation is stored as the geometry's Transform rather than applied to the
            // points, so the figure's own points stay in the unrotated pose.
            RotateTransform rotateTransform = new RotateTransform();
            rotateTransform.Angle = angleDegrees + 90;
            rotateTransform.CenterX = startPoint.X;
            rotateTransform.CenterY = startPoint.Y;

            arrowGeometry.Transform = rotateTransform;
            return arrowGeometry;
        }

        // 1. 横向水电柜视图：内框圆角矩形居中
        public static Path GetCabinetRailHorizontal(Point p1, Point p2, double rx, double ry, double innerHeightPercent)
        {
            Rect outerRect = new Rect(p1, p2);
            // The percentage is clamped to 0–100. Example: an outer height of 40 at 50% gives an
            // inner height of 20, centred 10 below the top.
            double heightPercent = Math.Max(0, Math.Min(innerHeightPercent, 100));
            double innerHeightRatio = heightPercent / 100.0;
            double innerHeight = outerRect.Height * innerHeightRatio;

            double innerTop = outerRect.Y + (outerRect.Height - innerHeight) / 2;
            Rect innerRect = new Rect(outerRect.X, innerTop, outerRect.Width, innerHeight);

            // The inner corner radii are capped at half the inner size, so a thin inner band
            // cannot have corners larger than itself.
            double innerRx = Math.Min(rx, innerRect.Width / 2);
            double innerRy = Math.Min(ry, innerRect.Height / 2);

            Path path = new Path();
            GeometryGroup group = new GeometryGroup();

            group.Children.Add(new RectangleGeometry(outerRect, rx, ry));
            group.Children.Add(new RectangleGeometry(innerRect, innerRx, innerRy));

            group.FillRule = FillRule.Nonzero;
            path.Data = group.GetFlattenedPathGeometry();
            return path;
        }

        // 2. 竖向水电柜视图：内框圆角矩形居中
        public static Path GetCabinetRailVertical(Point p1, Point p2, double rx, double ry, double innerWidthPercent)
        {
            Rect outerRect = new Rect(p1, p2);
            // The percentage is clamped to 0–100, and the inner band keeps the full height and is
            // centred across the width.
            double widthPercent = Math.Max(0, Math.Min(innerWidthPercent, 100));
            double innerWidthRatio = widthPercent / 100.0;
            double innerWidth = outerRect.Width * innerWidthRatio;

            double innerLeft = outerRect.X + (outerRect.Width - innerWidth) / 2;
            Rect innerRect = new Rect(innerLeft, outerRect.Y, innerWidth, outerRect.Height);

            double innerRx = Math.Min(rx, innerRect.Width / 2);
            double innerRy = Math.Min(ry, innerRect.Height / 2);

            Path path = new Path();
            GeometryGroup group = new GeometryGroup();

            group.Children.Add(new RectangleGeometry(outerRect, rx, ry));
            group.Children.Add(new RectangleGeometry(innerRect, innerRx, innerRy));

            group.FillRule = FillRule.Nonzero;
            path.Data = group.GetFlattenedPathGeometry();
            return path;
        }

        // 3. 水电柜裸模横向视图：整块矩形 + 横竖等分线，分割线垂直于矩形长边
        public static Path GetCabinetBlockHorizontal(Point p1, Point p2, int columns, int rows)
        {
            Rect rect = new Rect(p1, p2);
            var group = new GeometryGroup();
            // 主矩形
            group.Children.Add(new RectangleGeometry(rect));
            // 竖向线（垂直于横边，如"牙齿"）
            if (columns > 1)
            {
                double colW = rect.Width / columns;
                for (int c = 1; c < columns; c++)
                {
                    double x = rect.Left + colW * c;
                    group.Children.Add(new LineGeometry(new Point(x, rect.Top), new Point(x, rect.Bottom)));
                }
            }
            // 横向线（垂直于竖边，如"牙齿"）
            if (rows > 1)
            {
                double rowH = rect.Height / rows;
                for (int r = 1; r < rows; r++)
                {
                    double y = rect.Top + rowH * r;
                    group.Children.Add(new LineGeometry(new Point(rect.Left, y), new Point(rect.Right, y)));
                }
            }
            // The group is frozen before it is flattened into the geometry the Path keeps.
            group.Freeze();
            return new Path { Data = group.GetFlattenedPathGeometry() };
        }

        public static Path GetCabinetBlockVertical(Point p1, Point p2, int columns, int rows)
        {
            Rect rect = new Rect(p1, p2);
            var group = new GeometryGroup();
            // 主矩形
            group.Children.Add(new RectangleGeometry(rect));
            // 横向线（垂直于长边）
            if (columns > 1)
            {
                double colH = rect.Height / columns;
                for (int c = 1; c < columns; c++)
                {
                    double y = rect.Top + colH * c;
                    group.Children.Add(new LineGeometry(new Point(rect.Left, y), new Point(rect.Right, y)));
                }
            }
            // 竖向线（垂直于长边）
            if (rows > 1)
            {
                double rowW = rect.Width / rows;
                for (int r = 1; r < rows; r++)
                {
                    double x = rect.Left + rowW * r;
                    group.Children.Add(new LineGeometry(new Point(x, rect.Top), new Point(x, rect.Bottom)));
                }
            }
            group.Freeze();
            return new Path { Data = group.GetFlattenedPathGeometry() };
        }
    }
}
