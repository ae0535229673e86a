using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Image of a page stretched into the box of its two points, drawn by DC_Combined_Image.
    /// </summary>
    public class DC_Image : DC_Base<DC_Image_Properties>
    {
        protected override string XName => "Image";

        public DC_Image(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Image(_Canvas, _CanvasInner, _xSource, 0, 0));
        }
    }
}
