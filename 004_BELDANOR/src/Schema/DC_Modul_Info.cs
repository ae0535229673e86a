using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Info box of a module (its IOs), joined to its module by a line through its points; InfoPosition places it.
    /// </summary>
    public class DC_Modul_Info : DC_Base<DC_Modul_Info_Properties>
    {
        protected override string XName => "Modul_Info";

        public DC_Modul_Info(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            Load_Connector();
        }

    }
}
