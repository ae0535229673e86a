using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Description block of a page: its symbol in the box of its points, its name and local
    /// system in Properties; its paragraphs are the page's database rows with its ID.
    /// </summary>
    public class DC_Description : DC_Base<DC_Description_Properties>
    {
        protected override string XName => "Description";

        public List<Paragraph> Paragraphs { get; set; } = new List<Paragraph>();

        public DC_Description(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
            try
            {
                string id = ID.ToString();
                CopyByName(G_Database.G.GetDefaultDescriptionsPage(_Canvas.PAGE_ID).FirstOrDefault(x => x.DescriptionID == id), Properties);
                Paragraphs = G_Database.G.GetDefaultParagraphsPage(_Canvas.PAGE_ID).Where(x => x.DescriptionID == id).ToList();
            }
            catch
            {
            }
        }

        protected override void Load_Inner()
        {
            Load_Symbol(null);
        }

        /// <summary>
        /// The database row of the description for the page.
        /// </summary>
        public Description GetDescription(string _PageID)
        {
            Description description = new Description();
            CopyByName(Properties, description);
            description.PageID = _PageID;
            description.DescriptionID = ID.ToString();
            return description;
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
