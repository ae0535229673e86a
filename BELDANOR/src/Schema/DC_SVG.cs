using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// SVG graphic of a page in the box of its two points, drawn by DC_Combined_SVG.
    /// </summary>
    public class DC_SVG : DC_Base<DC_Image_Properties>
    {
        protected override string XName => "SVG";

        public DC_SVG(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_SVG(_CanvasInner, _xSource, 0, 0));
        }
    }
}
