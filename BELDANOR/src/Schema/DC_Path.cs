using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Free path of a page, drawn by DC_Combined_Path.
    /// </summary>
    public class DC_Path : DC_Base<DC_Polyline_Properties>
    {
        protected override string XName => "Path";

        public DC_Path(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            HitTestable(new DC_Combined_Path(_CanvasInner, _xSource, 0, 0));
        }
    }
}
