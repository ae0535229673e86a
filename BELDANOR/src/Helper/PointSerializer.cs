using System;
using System.Collections.Generic;
using System.Globalization;
using static System.Net.Mime.MediaTypeNames;

namespace BELDANOR.Helper
{
	  public class PointSerializer
	  {
		    /// <summary>
		    /// Format is "x;y|x;y" in invariant culture, e.g. (1.5, 2) becomes "1.5;2"; an empty
		    /// list gives "".
		    /// </summary>
		    public static string Serialize(List<System.Windows.Point> points)
		    {
			      string serializedPoints = "";

			      for (int i = 0; i < points.Count; i++)
			      {
				        if (i > 0)
				        {
					          serializedPoints += "|" + points[i].X.ToString(CultureInfo.InvariantCulture) + ";" + points[i].Y.ToString(CultureInfo.InvariantCulture);
				        }
				        else
				        {
					          serializedPoints += points[i].X.ToString(CultureInfo.InvariantCulture) + ";" + points[i].Y.ToString(CultureInfo.InvariantCulture);
				        }
			      }

			      return serializedPoints;
		    }

		    /// <summary>
		    /// Any empty string, including what an empty list serializes to, fails in ParsePoint,
		    /// so an empty list does not round-trip.
		    /// </summary>
		    public static List<System.Windows.Point> Deserialize(string serializedPoints)
		    {
			      List<System.Windows.Point> points = new List<System.Windows.Point>();

			      string[] pointStrings = serializedPoints.Split('|');

			      for (int i = 0; i < pointStrings.Length; i++)
			      {
				        System.Windows.Point point = new System.Windows.Point();

				        point = ParsePoint(pointStrings[i]);
				        points.Add(point);
			      }

			      return points;
		    }

		    /// <summary>
		    /// Expects exactly "x;y" in invariant culture; missing parts throw, extra parts are
		    /// ignored.
		    /// </summary>
		    private static System.Windows.Point ParsePoint(string pointString)
		    {
			      string[] coordinates = pointString.Split(';');
			      return new System.Windows.Point(double.Parse(coordinates[0], CultureInfo.InvariantCulture), double.Parse(coordinates[1], CultureInfo.InvariantCulture));
		    }

		    public static string SerializeSingle(System.Windows.Point point)
		    {
			      return point.X.ToString(CultureInfo.InvariantCulture) + ";" + point.Y.ToString(CultureInfo.InvariantCulture);
		    }

		    /// <summary>
		    /// Text without ';' gives (0, 0) instead of throwing.
		    /// </summary>
		    public static System.Windows.Point DeserializeSingle(string serializedPoint)
		    {
			      System.Windows.Point point = new System.Windows.Point(0, 0);

			      if (serializedPoint.Contains(";"))
			      {
				        string[] pointString = serializedPoint.Split(';');

				        point = new System.Windows.Point(double.Parse(pointString[0], CultureInfo.InvariantCulture), double.Parse(pointString[1], CultureInfo.InvariantCulture));
			      }

			      return point;
		    }

		    /// <summary>
		    /// Returns the smallest X and smallest Y separately, which may come from different
		    /// points, e.g. "1;5|3;2" gives (1, 2).
		    /// </summary>
		    public static System.Windows.Point DeserializeMin (string serializedPoints)
		    {
			      string[] pointStrings = serializedPoints.Split('|');
			      double minX = double.MaxValue;
			      double minY = double.MaxValue;

			      foreach (var pointString in pointStrings)
			      {
				        var point = ParsePoint(pointString);
				        {

					          if (point.X < minX)
						            minX = point.X;
					          if (point.Y < minY)
						            minY = point.Y;
				        }
			      }
			      return new (minX, minY);
        }
      }
}
