/*
 * Converts points to and from invariant-culture "x;y" text, with lists joined by '|'. Serialize
 * and Deserialize handle lists and share ParsePoint with DeserializeMin, while SerializeSingle and
 * DeserializeSingle handle one point.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace BELDANOR.Xml.Helper;

public class PointSerializer
{
    public static string Serialize(List<Point> points)
    {
        string serializedPoints = "";
        for (int i = 0; i < points.Count; i++)
        {
            // The '|' goes before every point except the first, so (1.5,2) and (3,4) give
            // "1.5;2|3;4".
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


    public static List<Point> Deserialize(string serializedPoints)
    {
        List<Point> points = new List<Point>();
        string[] pointStrings = serializedPoints.Split('|');
        for (int i = 0; i < pointStrings.Length; i++)
        {
            Point point = new Point();
            point = ParsePoint(pointStrings[i]);
            points.Add(point);
        }
        return points;
    }

    private static Point ParsePoint(string pointString)
    {
        // Text after a second ';' is ignored, and fewer than two parts throws
        // IndexOutOfRangeException.
        string[] splittedPoint = pointString.Split(';');
        return new Point(double.Parse(splittedPoint[0], CultureInfo.InvariantCulture), double.Parse(splittedPoint[1], CultureInfo.InvariantCulture));
    }


    public static string SerializeSingle(Point point)
    {
        string serializedPoints = "";
        serializedPoints = point.X.ToString(CultureInfo.InvariantCulture) + ";" + point.Y.ToString(CultureInfo.InvariantCulture);
        return serializedPoints;
    }

    public static Point DeserializeSingle(string serializedPoint)
    {
        Point point = new Point(0,0);
        // Text without ';' falls back to (0,0) rather than throwing.
        if (serializedPoint.Contains(";") == true)
        {
            string[] pointCoor = serializedPoint.Split(';');
            point = new Point(double.Parse(pointCoor[0], CultureInfo.InvariantCulture), double.Parse(pointCoor[1], CultureInfo.InvariantCulture));
        }
        return point;
    }

    /// <summary>
    /// Returns the smallest X and the smallest Y taken separately, so they can come from different
    /// points: "5;1|2;7" gives (2,1).
    /// </summary>
    public static Point DeserializeMin(string serializedPoints)
    {
        string[] pointStrings = serializedPoints.Split('|');
        double minX = double.MaxValue;
        double minY = double.MaxValue;

        foreach (var pointString in pointStrings)
        {
            Point point = ParsePoint(pointString);
            if (point.X < minX) minX = point.X;
            if (point.Y < minY) minY = point.Y;
        }

        return new Point(minX, minY);
    }
}
