/*
 * Holds one drawable item: its kind, whether it is shown, and its ordered points. A new element
 * starts hidden with no points.
 */
using System.Windows;
using System;
using System.Collections.Generic;

namespace BELDANOR.Drawing
{
    public class DrawElement
    {
        public DrawElement(Enums.xType Type)
        {
            this.Type = Type;
            Visible = false;
            Points = new List<Point>();
        }

        public bool Visible { get; set; }
        public Enums.xType Type { get; set; }
        public List<Point> Points { get; set; }

    }
}
