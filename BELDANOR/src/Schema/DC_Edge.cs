using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Node of a page that DC_EdgeLine connects; its first point is the node position. Drawn by DC_Combined_Edge.
    /// </summary>
    public class DC_Edge : DC_Base<DC_Edge_Properties>
    {
        protected override string XName => "Edge";

        public DC_Edge(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Edge(_CanvasInner, _xSource, 0, 0));
        }
    }
}
