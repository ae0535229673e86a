using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Info box of a component (datapoints, wires, articles), joined to its component by a line through its points; InfoPosition places it.
    /// </summary>
    public class DC_Component_Info : DC_Base<DC_Modul_Info_Properties>
    {
        protected override string XName => "Component_Info";

        public DC_Component_Info(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            Load_Connector();
        }

    }
}
