using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Comb connector of a component: a line through its points ending at the comb side that CombOrientation names.
    /// </summary>
    public class DC_Component_Comb : DC_Base<DC_Component_Comb_Properties>
    {
        protected override string XName => "Comb";

        public DC_Component_Comb(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            Load_Connector();
        }

    }
}
