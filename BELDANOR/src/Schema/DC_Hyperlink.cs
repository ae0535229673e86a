using System.Windows.Controls;
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Hyperlink text of a page at its point; drawn the way Printing draws it.
    /// </summary>
    public class DC_Hyperlink : DC_Base<DC_Label_Properties>
    {
        protected override string XName => "Hyperlink";

        public DC_Hyperlink(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            _Canvas.Printer.AddHyperlink(_xSource, _CanvasInner);
            foreach (var child in _CanvasInner.Children)
            {
                HitTestable(child as Panel);
            }
        }
    }
}
