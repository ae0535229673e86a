using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Annotation of a page: a text at its point, drawn like a label.
    /// </summary>
    public class DC_Annotation : DC_Base<DC_Label_Properties>
    {
        protected override string XName => "Annotation";

        public DC_Annotation(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Label(_Canvas, _CanvasInner, null, _xSource, 0, 0));
        }
    }
}
