using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Automation module (CPU/IO module) of a page: its symbol in the box of its points; key, counter, type and power come from Properties.
    /// </summary>
    public class DC_Modul : DC_Base<DC_Modul_Properties>
    {
        protected override string XName => "Modul";

        public DC_Modul(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            Load_Symbol(null);
        }

    }
}
