using System;
using System.Collections.Generic;
using System.Windows;

namespace BELDANOR.QUAVOLIA.Helper
{
    /// <summary>
    /// Text form is "x;y" per point, points joined by "|", numbers in invariant culture so a comma
    /// decimal separator never collides with the delimiters.
    /// </summary>
    public class PointSerializer
    {
        // 序列化
        public static string Serialize(List<Point> points)
        {
            string serializedPoints = "";
            for (int i = 0; i < points.Count; i++)
            {
                // Separator goes before every point but the first, so no leading or trailing "|";
                // an empty list gives an empty string.
                if (i > 0)
                {
                    serializedPoints += "|" + points[i].X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + points[i].Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
                } else
                {
                    serializedPoints += points[i].X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + points[i].Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                
            }
            return serializedPoints;
        }

        // 反序列化
        public static List<Point> Deserialize(string serializedPoints)
        {
            List<Point> points = new List<Point>();
            // Null or empty input yields an empty list, matching what Serialize writes for no
            // points.
            if (string.IsNullOrEmpty(serializedPoints))
            {
                return points;
            }
            string[] pointsArray = serializedPoints.Split('|');
            for (int i = 0; i < pointsArray.Length; i++)
            {
                Point point = new Point();
                point =  ParsePoint(pointsArray[i]);
                points.Add(point);
            }
            return points;
        }

        private static Point ParsePoint(string pointString)
        {
            // Anything after a second ";" is ignored; a part with no ";" throws when reading
            // parts[1].
            string[] parts = pointString.Split(';');
            double x = double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
            double y = double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
            return new Point(x, y);
        }

        // 序列化 单点位
        public static string SerializeSingle(Point point)
        {
            return point.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        // 反序列化 单点位
        public static Point DeserializeSingle(string serializedPoint)
        {
            Point point = new Point(0,0);
            // Text without ";" (including empty) falls back to the origin instead of throwing.
            if (serializedPoint.Contains(";"))
            {
                string[] parts = serializedPoint.Split(';');
                point = new Point(double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
            }
            return point;
        }

    }
}
