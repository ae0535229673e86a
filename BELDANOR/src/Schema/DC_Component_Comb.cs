using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.Schema.Functions;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Comb connector of a component (its "Comb" child): a dashed line from the component's
    /// centre, out of its box on the side CombOrientation names, to the comb end ("Point"
    /// attribute, relative to the centre), the way Printing draws it.
    /// </summary>
    public class DC_Component_Comb : DC_Base<DC_Component_Comb_Properties>
    {
        protected override string XName => "Comb";

        public DC_Component Component;

        public DC_Component_Comb(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            if (Component == null || !_Canvas.CombVisible || _xSource.Attribute("Point") == null) return;
            Rect box = Component.Bounds();
            if (box.IsEmpty) return;
            Point center = new Point(box.Left + box.Width / 2, box.Top + box.Height / 2);
            string[] coordinates = _xSource.Attribute("Point").Value.Split(';');
            Point end = new Point(double.Parse(coordinates[0], CultureInfo.InvariantCulture) + center.X, double.Parse(coordinates[1], CultureInfo.InvariantCulture) + center.Y);

            var line = new System.Windows.Shapes.Polyline
            {
                Stroke = Brushes.Gray,
                StrokeThickness = 0.7,
                StrokeDashArray = new DoubleCollection { 2.0 }
            };
            foreach (Point point in CombPathFinder.GetConnectionLine(center, end, box, Properties.CombOrientation))
            {
                line.Points.Add(point);
            }
            _CanvasInner.Children.Add(line);
        }
    }
}
