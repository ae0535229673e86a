/*
 * Maps the LineStyle enum to numeric strings for storage and back, and builds a plain
 * straight-line WPF Path between two points. Codes "0" to "8" cover the direct, curve, bezier and
 * rect styles, and special is stored as "20". Both directions fall back to direct or "0" for
 * anything unmatched.
 */
using BELDANOR.Enums;
using System.IO;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Helper
{
    public static class LineStyleSerializer
    {

        /// <summary>
        /// Codes must match Deserialize exactly; a member added only here would reload as direct.
        /// </summary>
        public static string Serialize(BELDANOR.Enums.LineStyle type)
        {
            if (type == LineStyle.direct)
            {
                return "0";
            }
            else if (type == LineStyle.curve_top)
            {
                return "1";
            }
            else if (type == LineStyle.curve_bottom)
            {
                return "2";
            }
            else if (type == LineStyle.bezier_horizontal)
            {
                return "3";
            }
            else if (type == LineStyle.bezier_verical)
            {
                return "4";
            }
            else if (type == LineStyle.rect_top)
            {
                return "5";
            }
            else if (type == LineStyle.rect_bottom)
            {
                return "6";
            }
            else if (type == LineStyle.rect_horizontal)
            {
                return "7";
            }
            else if (type == LineStyle.rect_vertical)
            {
                return "8";
            }
            else if (type == LineStyle.special)
            {
                return "20";
            }

            return "0";
        }

        /// <summary>
        /// Whole-string comparison, so " 3" or "03" count as unmatched and yield direct, just like
        /// null or "9".
        /// </summary>
        public static BELDANOR.Enums.LineStyle Deserialize(string type)
        {
            if (type == "0")
            {
                return LineStyle.direct;

            }
            else if (type == "1")
            {
                return LineStyle.curve_top;

            }
            else if (type == "2")
            {
                return LineStyle.curve_bottom;

            }
            else if (type == "3")
            {
                return LineStyle.bezier_horizontal;
            }
            else if (type == "4")
            {
                return LineStyle.bezier_verical;
            }
            else if (type == "5")
            {
                return LineStyle.rect_top;
            }
            else if (type == "6")
            {
                return LineStyle.rect_bottom;
            }
            else if (type == "7")
            {
                return LineStyle.rect_horizontal;
            }
            else if (type == "8")
            {
                return LineStyle.rect_vertical;
            }
            else if (type == "20")
            {
                return LineStyle.special;
            }

            return LineStyle.direct;
        }

        /// <summary>
        /// Puts one LineGeometry from p1 to p2 into a GeometryGroup and flattens it into the
        /// PathGeometry set as the Path's Data. Only the geometry is set: stroke brush and
        /// thickness are left to the caller, and no LineStyle is involved.
        /// </summary>
        public static System.Windows.Shapes.Path GetLine(Point p1, Point p2)
        {
            var Link = new System.Windows.Shapes.Path();
            var geo = new GeometryGroup();
            var lineL = new LineGeometry();
            lineL.StartPoint = p1;
            lineL.EndPoint = p2;
            geo.Children.Add(lineL);
            Link.Data = geo.GetFlattenedPathGeometry();
            return Link;
        }

    }
}
