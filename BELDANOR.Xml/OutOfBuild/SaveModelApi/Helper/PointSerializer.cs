/*
 * Writes point lists as "x,y" pairs joined by semicolons, such as "3,4;10,2", and reads them back.
 * It also handles single points and the per-axis minimum of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BELDANOR.Xml.Helper;

public class PointSerializer
{
    public static string Serialize(List<Point> points)
    {
        return string.Join(";", points.Select(p => $"{p.X},{p.Y}"));
    }

    public static List<Point> Deserialize(string serializedPoints)
    {
        if (string.IsNullOrEmpty(serializedPoints))
        {
            return [];
        }

        // Coordinates are read with int.Parse, so each must be a whole number. "3,4;10,2" gives
        // (3,4) and (10,2).
        return serializedPoints
            .Split(';')
            .Select(p => p.Split(','))
            .Select(p => new Point(int.Parse(p[0]), int.Parse(p[1])))
            .ToList();
    }
    
    public static string SerializeSingle(Point point)
    {
        return $"{point.X},{point.Y}";
    }

    public static Point DeserializeSingle(string serializedPoint)
    {
        var split = serializedPoint.Split(',');
        return new Point(int.Parse(split[0]), int.Parse(split[1]));
    }
    
    public static Point DeserializeMin(string serializedPoints)
    {
        if (string.IsNullOrEmpty(serializedPoints))
        {
            // Empty or null text returns (-10000, -10000) instead of throwing.
            return new Point(-10000, -10000);
        }

        var list = serializedPoints
            .Split(';')
            .Select(p => p.Split(','))
            .Select(p => new Point(int.Parse(p[0]), int.Parse(p[1])))
            .ToList();
        // X and Y minima are taken separately, so "3,4;10,2" gives (3,2), which need not be one of
        // the points.
        return new Point(
            list.Min(l => l.X),
            list.Min(l => l.Y)
        );
    }
}
