using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Group of page elements: the members carry the group's ID as Group_ID (and IsGroup true)
    /// and hang their tree entries under the group's entry. The group draws a dashed frame around
    /// its points.
    /// </summary>
    public class DC_Group : DC_Base<DC_Layout_Properties>
    {
        protected override string XName => "Group";

        public DC_Group(SchemaCanvas _Canvas, XElement _xElement)
            : base(_Canvas, _xElement, 0, 0, 0, true)
        {
        }

        public DC_Group(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            if (Points.Count < 2) return;
            var frame = new Polygon
            {
                Stroke = Brushes.Gray,
                StrokeThickness = 0.5,
                StrokeDashArray = new DoubleCollection { 2, 2 },
                IsHitTestVisible = false
            };
            foreach (var point in Points)
            {
                frame.Points.Add(point.PositionPoint);
            }
            if (Points.Count == 2)
            {
                var a = Points[0].PositionPoint;
                var b = Points[1].PositionPoint;
                frame.Points.Clear();
                frame.Points.Add(a);
                frame.Points.Add(new System.Windows.Point(b.X, a.Y));
                frame.Points.Add(b);
                frame.Points.Add(new System.Windows.Point(a.X, b.Y));
            }
            _CanvasInner.Children.Add(frame);
        }
    }
}
