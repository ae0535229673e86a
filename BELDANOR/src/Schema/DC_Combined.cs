using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Combined symbol of a page (nested shapes scaled into the box of its points), drawn by DC_Combined_Combined.
    /// </summary>
    public class DC_Combined : DC_Base<DC_Layout_Properties>
    {
        protected override string XName => "Combined";

        public DC_Combined(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Combined(_Canvas, _CanvasInner, null, _xSource, 0, 0));
        }
    }
}
