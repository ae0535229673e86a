using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Text label of a page at its point, drawn by DC_Combined_Label (page keys in the text are filled from the canvas).
    /// </summary>
    public class DC_Label : DC_Base<DC_Label_Properties>
    {
        protected override string XName => "Label";

        public DC_Label(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Label(_Canvas, _CanvasInner, null, _xSource, 0, 0));
        }
    }
}
