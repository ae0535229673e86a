using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Ellipse of a page in the box of its two points, drawn by DC_Combined_Ellipse.
    /// </summary>
    public class DC_Ellipse : DC_Base<DC_Rectangle_Properties>
    {
        protected override string XName => "Ellipse";

        public DC_Ellipse(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Ellipse(_CanvasInner, _xSource, 0, 0));
        }
    }
}
