using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Info box of a module (its "Info" child): lists the module's IOs beside it, at the corner
    /// InfoPosition names, when the canvas shows module infos.
    /// </summary>
    public class DC_Modul_Info : DC_Base<DC_Modul_Info_Properties>
    {
        protected override string XName => "Info";

        public DC_Modul Modul;

        public DC_Modul_Info(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            if (Modul == null || !_Canvas.InfoModulVisible) return;
            var lines = new List<string> { (Modul.Properties.Key + Modul.Properties.Counter + " " + Modul.Properties.Typ).Trim() };
            lines.AddRange(Modul.Modul_IOs.Select(x => (x.Name + " " + x.Description).Trim()));
            Load_InfoText(lines, Modul.Bounds(), Properties.InfoPosition);
        }

        public void Update_Text()
        {
            Update_Geometry();
        }
    }
}
