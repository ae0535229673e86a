using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Text box of a page in the box of its two points, drawn by DC_Combined_Textbox.
    /// </summary>
    public class DC_Textbox : DC_Base<DC_Label_Properties>
    {
        protected override string XName => "Textbox";

        public DC_Textbox(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Textbox(_Canvas, _CanvasInner, null, _xSource, 0, 0));
        }
    }
}
