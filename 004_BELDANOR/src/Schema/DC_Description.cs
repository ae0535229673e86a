using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Description block of a page: its symbol in the box of its points; its paragraphs belong to the description database.
    /// </summary>
    public class DC_Description : DC_Base<DC_Description_Properties>
    {
        protected override string XName => "Description";

        public DC_Description(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            Load_Symbol(null);
        }

        /// <summary>
        /// Descriptions hang their tree entries into their group the same way as the other
        /// elements.
        /// </summary>
        public void Update_DC_Description()
        {
            Update_DC_component();
        }
    }
}
