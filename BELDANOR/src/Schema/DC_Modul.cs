using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Automation module (CPU/IO module) of a page: its symbol in the box of its points; key,
    /// counter, type and power in Properties. Its IOs, interfaces and articles are the page's
    /// database rows with its ID; its "Info" child is the info box listing the IOs.
    /// </summary>
    public class DC_Modul : DC_Base<DC_Modul_Properties>
    {
        protected override string XName => "Modul";

        public List<Classes.Article> HArticle { get; set; } = new List<Classes.Article>();
        public List<Classes.Article> ZArticle { get; set; } = new List<Classes.Article>();
        public List<Interface> Interfaces { get; set; } = new List<Interface>();
        public List<ModulIO> Modul_IOs { get; set; } = new List<ModulIO>();

        public DC_Modul_Info Modul_Info;

        public DC_Modul(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
            Load_Data();
            XElement info = _xSource.Element("Info") ?? new XElement("Info", new XAttribute("Position", "Auto"));
            Modul_Info = new DC_Modul_Info(_Canvas, info, _OffsetX, _OffsetY, 0, true) { Modul = this };
            Modul_Info.Update_Text();
        }

        protected override void Load_Inner()
        {
            Load_Symbol(null);
        }

        /// <summary>
        /// Reads the module's row (Typ and CPUName are the row's Type and CPU) and its lists from
        /// the project database.
        /// </summary>
        private void Load_Data()
        {
            try
            {
                string id = ID.ToString();
                string page = _Canvas.PAGE_ID;
                Modul row = G_Database.G.GetDefaultModulsPage(page).FirstOrDefault(x => x.ModulID == id);
                if (row != null)
                {
                    CopyByName(row, Properties);
                    Properties.Typ = row.Type;
                    Properties.CPUName = row.CPU;
                }
                Modul_IOs = G_Database.G.GetDefaultModulIOsPage(page).Where(x => x.ModulID == id).ToList();
                Interfaces = G_Database.G.GetDefaultInterfacesPage(page).Where(x => x.ComponentID == id).ToList();
                HArticle = G_Database.G.GetDefaultArticlesPage(page).Where(x => x.ComponentID == id).ToList();
                ZArticle = G_Database.G.GetDefaultAdditionalArticlesPage(page).Where(x => x.ComponentID == id).ToList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The database row of the module for the page.
        /// </summary>
        public Modul GetModul(string _PageID)
        {
            Modul modul = new Modul();
            CopyByName(Properties, modul);
            modul.Type = Properties.Typ;
            modul.CPU = Properties.CPUName;
            modul.PageID = _PageID;
            modul.ModulID = ID.ToString();
            return modul;
        }

        protected override void Save_Children()
        {
            _xSource.Elements("Info").Remove();
            if (Modul_Info != null) _xSource.Add(Modul_Info.XSave());
        }

        public override void Remove_Geometry()
        {
            base.Remove_Geometry();
            if (Modul_Info != null)
            {
                Modul_Info.Remove_Geometry();
                _Canvas.Children.Remove(Modul_Info);
            }
        }
    }
}
