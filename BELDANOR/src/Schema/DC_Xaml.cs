using System.Windows.Controls;
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR.Schema
{
    /// <summary>
    /// XAML drawing of a page (its "Content" child) stretched into the box of its two points;
    /// drawn the way Printing draws it.
    /// </summary>
    public class DC_Xaml : DC_Base<DC_Image_Properties>
    {
        protected override string XName => "Xaml";

        public DC_Xaml(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            _Canvas.Printer.AddXaml(_xSource, _CanvasInner);
            foreach (var child in _CanvasInner.Children)
            {
                if (child is Control control && control.Background == null)
                {
                    control.Background = System.Windows.Media.Brushes.Transparent;
                }
            }
        }
    }
}
