using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Helper;

public static class ConnectionCreator
{
    /// <summary>
    /// Note the argument order: end point first, start point second. The returned geometry is an
    /// open polyline whose first point is the start point and whose last is the end point.
    /// </summary>
    public static PathGeometry OldBELDANOR(Point _endPoint, Point _startPoint)
    {
        Point pMiddle = new((_startPoint.X + _endPoint.X) / 2, (_startPoint.Y + _endPoint.Y) / 2);
        List<Point> pPoints = new();

        pPoints.Add(_startPoint);
        // When the start lies right of the end, the line leaves the start 20 units to the right,
        // runs across at half the vertical gap, then drops in 100 units left of the end. For
        // example, start (300,100) and end (100,200) give (320,100), (320,150), (0,150), (0,200),
        // (100,200).
        if (_startPoint.X > _endPoint.X)
        {
            // Both branches give the same points, because start.Y + (end.Y - start.Y)/2 equals
            // start.Y - (start.Y - end.Y)/2.
            if (_startPoint.Y > _endPoint.Y)
            {
                pPoints.Add(new Point(_startPoint.X + 20, _startPoint.Y));
                pPoints.Add(new Point(_startPoint.X + 20, _startPoint.Y + ((_endPoint.Y - _startPoint.Y) / 2)));
                pPoints.Add(new Point(_endPoint.X - 100, _startPoint.Y + ((_endPoint.Y - _startPoint.Y) / 2)));
                pPoints.Add(new Point(_endPoint.X - 100, _endPoint.Y));
                pPoints.Add(new Point(_endPoint.X, _endPoint.Y));
            }
            else
            {
                pPoints.Add(new Point(_startPoint.X + 20, _startPoint.Y));
                pPoints.Add(new Point(_startPoint.X + 20, _startPoint.Y - ((_startPoint.Y - _endPoint.Y) / 2)));
                pPoints.Add(new Point(_endPoint.X - 100, _startPoint.Y - ((_startPoint.Y - _endPoint.Y) / 2)));
                pPoints.Add(new Point(_endPoint.X - 100, _endPoint.Y));
                pPoints.Add(new Point(_endPoint.X, _endPoint.Y));
            }
        }
        else
        {
            // Otherwise the line uses one vertical run, normally at the midpoint X. When the end
            // is more than 200 right of the midpoint, that is when the two points are over 400
            // apart, the run moves to 100 plus a tenth of the gap left of the end. For example,
            // start 0 and end 1000 put it at 1000 - 100 - 100 = 800.
            if (System.Math.Abs(_endPoint.X - pMiddle.X) > 200)
            {
                pMiddle.X = _endPoint.X - 100 - (System.Math.Abs(_endPoint.X - _startPoint.X) * 0.1);
            }
            pPoints.Add(new Point(pMiddle.X, _startPoint.Y));
            pPoints.Add(new Point(pMiddle.X, _endPoint.Y));
            pPoints.Add(new Point(_endPoint.X, _endPoint.Y));
        }

        PathFigure figure = new();
        figure.StartPoint = pPoints[0];

        PolyLineSegment seg = new();
        for (int i = 1; i < pPoints.Count; i++)
        {
            seg.Points.Add(pPoints[i]);
        }
        figure.Segments.Add(seg);

        PathGeometry rval = new();
        rval.Figures.Add(figure);
        return rval;
    }

    /// <summary>
    /// This works from the end point back to the start, so the polyline begins at _endPoint. The
    /// corners are cut by 5 units to soften each bend, and the rectangle heights are used so the
    /// line runs around the element boxes.
    /// </summary>
    public static PathGeometry OldRRXX(Point _startPoint, Point _endPoint, Rect _startRect, Rect _endRect)
    {
        Point pMiddle = new((_endPoint.X + _startPoint.X) / 2, (_endPoint.Y + _startPoint.Y) / 2);
        List<Point> pPoints = new();

        pPoints.Add(_endPoint);

        double roundness = 5;

        // When the end lies right of the start, the line leaves the end 20 to the right, goes
        // around below a box, and comes back in from 100 left of the start.
        if (_endPoint.X > _startPoint.X)
        {
            if (_endPoint.Y > _startPoint.Y)
            {
                pPoints.Add(new Point(_endPoint.X + 20, _endPoint.Y));
                // This uses the start point plus the start rectangle height, so the line passes
                // along the bottom edge of the start box.
                pPoints.Add(new Point(_endPoint.X + 20, _startPoint.Y + _startRect.Height + roundness));
                pPoints.Add(new Point(_endPoint.X + 20 - roundness, _startPoint.Y + _startRect.Height));

                pPoints.Add(new Point(_startPoint.X - 100 + roundness, _startPoint.Y + _startRect.Height));

                pPoints.Add(new Point(_startPoint.X - 100, _startPoint.Y + _startRect.Height - roundness));
                pPoints.Add(new Point(_startPoint.X - 100, _startPoint.Y + roundness));

                pPoints.Add(new Point(_startPoint.X - 100 + roundness, _startPoint.Y));

                pPoints.Add(new Point(_startPoint.X, _startPoint.Y));
            }
            else
            {
                pPoints.Add(new Point(_endPoint.X + 20, _endPoint.Y));
                // Here the line passes along the bottom edge of the end box, which is the upper
                // box in this branch.
                pPoints.Add(new Point(_endPoint.X + 20, _endPoint.Y + _endRect.Height - roundness));
                pPoints.Add(new Point(_endPoint.X + 20 - roundness, _endPoint.Y + _endRect.Height));

                pPoints.Add(new Point(_startPoint.X - 100 + roundness, _endPoint.Y + _endRect.Height));

                pPoints.Add(new Point(_startPoint.X - 100, _endPoint.Y + _endRect.Height + roundness));
                pPoints.Add(new Point(_startPoint.X - 100, _startPoint.Y - roundness));

                pPoints.Add(new Point(_startPoint.X - 100 + roundness, _startPoint.Y));

                pPoints.Add(new Point(_startPoint.X, _startPoint.Y));
            }
        }
        else
        {
            if(_endPoint.Y > _startPoint.Y)
            {
                // This uses the same 200-unit rule as OldBELDANOR, but measured from the start
                // point, because the start point is the target of this drawing direction.
                if (System.Math.Abs(_startPoint.X - pMiddle.X) > 200)
                {
                    pMiddle.X = _startPoint.X - 100 - (System.Math.Abs(_startPoint.X - _endPoint.X) * 0.1);
                }

                pPoints.Add(new Point(pMiddle.X - roundness, _endPoint.Y));
                pPoints.Add(new Point(pMiddle.X, _endPoint.Y - roundness));
                pPoints.Add(new Point(pMiddle.X, _startPoint.Y + roundness));
                pPoints.Add(new Point(pMiddle.X + roundness, _startPoint.Y));

                pPoints.Add(new Point(_startPoint.X, _startPoint.Y));
            }
            else
            {
                if (System.Math.Abs(_startPoint.X - pMiddle.X) > 200)
                {
                    pMiddle.X = _startPoint.X - 100 - (System.Math.Abs(_startPoint.X - _endPoint.X) * 0.1);
                }

                pPoints.Add(new Point(pMiddle.X - roundness, _endPoint.Y));
                // The Y steps have the opposite sign to the other branch so the cut corners follow
                // the direction of travel.
                pPoints.Add(new Point(pMiddle.X, _endPoint.Y + roundness));
                pPoints.Add(new Point(pMiddle.X, _startPoint.Y - roundness));
                pPoints.Add(new Point(pMiddle.X + roundness, _startPoint.Y));

                pPoints.Add(new Point(_startPoint.X, _startPoint.Y));
            }
            
        }

        PathFigure figure = new() { StartPoint = pPoints[0] };

        PolyLineSegment seg = new();
        for (int i = 1; i < pPoints.Count; i++)
        {
            seg.Points.Add(pPoints[i]);
        }

        figure.Segments.Add(seg);

        PathGeometry rval = new();
        rval.Figures.Add(figure);
        return rval;
    }

    /// <summary>
    /// This draws one cubic curve from start to end. Both control points sit on the midpoint,
    /// pushed 10 to 50 units along the diagonal in opposite directions, so the line forms a gentle
    /// S. For example, points 300 apart give an offset of 30, while points 50 apart are held at the
    /// 10 minimum.
    /// </summary>
    public static PathGeometry AnnotationConnector(Point _startPoint, Point _endPoint)
    {
        double pDistance = System.Math.Sqrt(System.Math.Pow(_endPoint.X - _startPoint.X, 2) + System.Math.Pow(_endPoint.Y - _startPoint.Y, 2));
        double minOffset = 10;
        double curvature = System.Math.Min(50, System.Math.Max(minOffset, pDistance / 10));
        Point pMiddle = new((_endPoint.X + _startPoint.X) / 2, (_endPoint.Y + _startPoint.Y) / 2);

        PathFigure figure = new()
        {
            StartPoint = _startPoint
        };

        figure.Segments.Add(new BezierSegment(
            new Point(pMiddle.X - curvature, pMiddle.Y - curvature), 
            new Point(pMiddle.X + curvature, pMiddle.Y + curvature), 
            _endPoint, true));

        PathGeometry rval = new();
        rval.Figures.Add(figure);
        return rval;
    }
}
