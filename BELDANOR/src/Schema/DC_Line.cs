using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Line of a page between its points, drawn by DC_Combined_Line.
    /// </summary>
    public class DC_Line : DC_Base<DC_Polyline_Properties>
    {
        protected override string XName => "Line";

        public DC_Line(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Line(_CanvasInner, _xSource, 0, 0));
        }
    }
}
