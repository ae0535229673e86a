using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace BELDANOR.Helper
{
    public static class PathPoint
	  {
		    /// <summary>
		    /// Rounds only fractions written with no leading digit, such as ".456", to two places;
		    /// the pattern needs a word boundary before the dot, so "1.456" is skipped because the
		    /// dot follows a digit.
		    /// </summary>
		    public static string Rounder(string input)
		    {
			      string output = input;

			      string pattern = @"\b\.\d+\b";

			      foreach (Match m in Regex.Matches(input, pattern))
			      {
				        // ".456" becomes "0,456" so the German culture parses it as 0.456;
				        // rounding gives 0.46, and the replace below turns "0.46" back into ".46".
				        decimal x = Math.Round(Decimal.Parse(m.Value.Replace(".", "0,"), CultureInfo.GetCultureInfo("de-DE")), 2);
				        // String.Replace changes every occurrence of the matched text in the whole
				        // output, so equal fractions anywhere are rounded together, and a later
				        // match can hit text an earlier replace already changed.
				        output = output.Replace(m.Value, x.ToString(CultureInfo.InvariantCulture).Replace("0.", "."));
			      }

			      return output;
		    }

		    /// <summary>
		    /// Builds a new geometry with coordinates to one place and arc angles to two; segment
		    /// types not listed here are dropped from the copy.
		    /// </summary>
		    public static PathGeometry RoundPathFigureCollectionCoordinates(PathGeometry pathGeometry)
		    {
			      PathGeometry roundedPathGeometry = new PathGeometry();

			      foreach (PathFigure figure in pathGeometry.Figures)
			      {
				        // Only start point, IsFilled and IsClosed are copied from the figure;
				        // other figure properties keep their defaults.
				        PathFigure roundedFigure = new PathFigure();
				        roundedPathGeometry.Figures.Add(roundedFigure);

				        roundedFigure.StartPoint = RoundPoint(figure.StartPoint);
				        roundedFigure.IsFilled = figure.IsFilled;
				        roundedFigure.IsClosed = figure.IsClosed;

				        foreach (PathSegment segment in figure.Segments)
				        {
					          if (segment is LineSegment line)
					          {
						            LineSegment roundedLine = new LineSegment(RoundPoint(line.Point), line.IsStroked);
						            roundedFigure.Segments.Add(roundedLine);
					          }
					          else if (segment is ArcSegment arc)
					          {
						            Point roundedPoint = RoundPoint(arc.Point);
						            Size roundedSize = RoundSize(arc.Size);
						            // The angle is rounded to two places while points and sizes
						            // get one.
						            double roundedRotationAngle = Math.Round(arc.RotationAngle, 2);
						            ArcSegment roundedArc = new ArcSegment(roundedPoint, roundedSize, roundedRotationAngle, arc.IsLargeArc, arc.SweepDirection, arc.IsStroked);
						            roundedFigure.Segments.Add(roundedArc);
					          }
					          else if (segment is BezierSegment bezier)
					          {
						            Point roundedPoint1 = RoundPoint(bezier.Point1);
						            Point roundedPoint2 = RoundPoint(bezier.Point2);
						            Point roundedPoint3 = RoundPoint(bezier.Point3);
						            BezierSegment roundedBezier = new BezierSegment(roundedPoint1, roundedPoint2, roundedPoint3, bezier.IsStroked);
						            roundedFigure.Segments.Add(roundedBezier);
					          }
					          else if (segment is QuadraticBezierSegment quadraticBezier)
					          {
						            Point roundedPoint1 = RoundPoint(quadraticBezier.Point1);
						            Point roundedPoint2 = RoundPoint(quadraticBezier.Point2);
						            QuadraticBezierSegment roundedQuadraticBezier = new QuadraticBezierSegment(roundedPoint1, roundedPoint2, quadraticBezier.IsStroked);
						            roundedFigure.Segments.Add(roundedQuadraticBezier);
					          }
					          else if (segment is PolyBezierSegment polyBezier)
					          {
						            PolyBezierSegment roundedPolybezier = new PolyBezierSegment(RoundPointCollection(polyBezier.Points), polyBezier.IsStroked);
						            roundedFigure.Segments.Add(roundedPolybezier);
					          }
					          else if (segment is PolyLineSegment polyLine)
					          {
						            PolyLineSegment roundedPolyLine = new PolyLineSegment(RoundPointCollection(polyLine.Points), polyLine.IsStroked);
						            roundedFigure.Segments.Add(roundedPolyLine);
					          }
					          else if (segment is PolyQuadraticBezierSegment quadraticPolyBezier)
					          {
						            PolyQuadraticBezierSegment roundedQuadraticPolybezier = new PolyQuadraticBezierSegment(RoundPointCollection(quadraticPolyBezier.Points), quadraticPolyBezier.IsStroked);
						            roundedFigure.Segments.Add(roundedQuadraticPolybezier);
					          }
				        }
			      }


			      return roundedPathGeometry;
		    }

		    static Point RoundPoint(Point point)
		    {
			      return new Point(Math.Round(point.X, 1), Math.Round(point.Y, 1));
		    }

		    static Size RoundSize(Size size)
		    {
			      return new Size(Math.Round(size.Width, 1), Math.Round(size.Height, 1));
		    }

		    /// <summary>
		    /// Returns a new collection in the same order and leaves the input collection
		    /// unchanged.
		    /// </summary>
		    static PointCollection RoundPointCollection(PointCollection points)
		    {
			      PointCollection roundedPoints = new PointCollection();

			      foreach (Point point in points)
			      {
				        roundedPoints.Add(RoundPoint(point));
			      }

			      return roundedPoints;
		    }
	  }
}
