using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Rectangle of a page, drawn by DC_Combined_Rectangle from its two corner points.
    /// </summary>
    public class DC_Rectangle : DC_Base<DC_Rectangle_Properties>
    {
        protected override string XName => "Rectangle";

        public DC_Rectangle(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Rectangle(_CanvasInner, _xSource, 0, 0));
        }
    }
}
