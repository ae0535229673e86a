using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Polyline of a page through its points, drawn by DC_Combined_Polyline.
    /// </summary>
    public class DC_Polyline : DC_Base<DC_Polyline_Properties>
    {
        protected override string XName => "Polyline";

        public DC_Polyline(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Polyline(_CanvasInner, _xSource, 0, 0));
        }
    }
}
