/*
 * Holds a line segment's end points and drawing style, and builds a WPF Pen from that style on
 * each read. LoopSetDefinition copies stroke, thickness and dash from an xDefinition, and the Pen
 * getter turns them into a round-capped pen.
 */
using BELDANOR.Helper;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Drawing.Elements
{
    public class xLoopLine
    {
        public Point Start { get; set; } = new(0, 0);
        public Point End { get; set; } = new(0, 0);
        public List<Point> Intersections { get; set; } = new();
        public Brush Stroke { get; set; } = Brushes.Black;
        public double Thickness { get; set; } = 1;
        /// <summary>
        /// The text "0" marks a solid line, and the Pen getter skips dash parsing for it.
        /// </summary>
        public string Dash { get; set; } = "0";

        public xLoopLine(Point start, Point end)
        {
            Start = start;
            End = end;
        }

        public void LoopSetDefinition(xDefinition loopDefinition)
        {
            Thickness = loopDefinition.Thickness;
            Stroke = loopDefinition.Stroke;
            Dash = loopDefinition.Dash;
        }

        public Pen Pen
        {
            get
            {
                // A new Pen is built on every read, so later changes to Stroke, Thickness or Dash
                // appear in the next pen.
                Pen pen = new(Stroke, Thickness)
                {
                    EndLineCap = PenLineCap.Round,
                    DashCap = PenLineCap.Flat,
                    StartLineCap = PenLineCap.Round,
                    LineJoin = PenLineJoin.Round
                };
                if (Dash != "0")
                {
                    pen.DashStyle = DashSerializer.GetDashStyle(Dash);
                }
                return pen;
            }
            set { }
        }
        public bool Bridge { get; set; }
        public int Unique { get; set; }
    }
}
