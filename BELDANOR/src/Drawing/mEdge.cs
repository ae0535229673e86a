using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BELDANOR.Enums;

namespace BELDANOR.Drawing
{
    /// <summary>
    /// The plain shape of an edge (see xEdge.GetMEdge): its visual, stroke, style, bridge flag,
    /// the eight-character pin string and its points.
    /// </summary>
    public class mEdge
    {
        public UIElement Visual { get; set; }
        public double Thickness { get; set; }
        public Brush Stroke { get; set; }
        public string Dash { get; set; }
        public EdgeStyle Style { get; set; }
        public bool Bridge { get; set; }
        public string Pins { get; set; }
        public List<Point> Points { get; set; }
    }
}
