/*
 * Holds one straight segment between two WPF points, with its stroke colour, thickness and dash
 * text, and turns these into a WPF Pen on request. Style values can be copied in one step from an
 * xLpDefinition, and the Pen property builds a new Pen from the current values on every read.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BELDANOR.Helper;

namespace BELDANOR.Drawing.Elements
{
    public class xLpLine
    {
        public Point Start { get; set; } = new Point(0, 0);
        public Point End { get; set; } = new Point(0, 0);
        public List<Point> Intersections { get; set; } = new List<Point>();
        public Brush Stroke { get; set; } = Brushes.Black;
        public double Thickness { get; set; } = 1;
        /// <summary>
        /// "0" means no dash pattern. Any other text is parsed by DashSerializer when the Pen is
        /// built.
        /// </summary>
        public string Dash { get; set; } = "0";
       
        public xLpLine(Point start, Point end)
        {
            this.Start = start;
            this.End = end;
        }
        /// <summary>
        /// loopDefinitionの値で、値を初期化
        /// </summary>
        /// <param name="loopDefinition"></param>
        public void LoopSetDefinition(xLpDefinition loopDefinition)
        {
            Thickness = loopDefinition.Thickness;
            Stroke = loopDefinition.Stroke;
            Dash = loopDefinition.Dash;
        }
        public Pen Pen
        {
            get
            {
                // A fresh Pen is built on each read, so later changes to Stroke, Thickness or Dash
                // show on the next read.
                Pen ret = new Pen(Stroke, Thickness);
                ret.EndLineCap = PenLineCap.Round;
                ret.DashCap = PenLineCap.Flat;
                ret.StartLineCap = PenLineCap.Round;
                ret.LineJoin = PenLineJoin.Round;
                // With "0", DashStyle stays at the Pen default, which draws a solid line.
                if (Dash != "0")
                {
                    ret.DashStyle = DashSerializer.GetDashStyle(Dash);
                }
                return ret;
            }
            set 
            { ; }
        }
        public Boolean Bridge { get; set; }
        public Int32 Unique { get; set; }
    }
}
