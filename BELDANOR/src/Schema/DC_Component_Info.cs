using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Info box of a component (its "Info" child): lists the component's datapoints, wires,
    /// interfaces and articles beside it, at the corner InfoPosition names, each kind as the
    /// canvas' Info*Visible switches allow.
    /// </summary>
    public class DC_Component_Info : DC_Base<DC_Modul_Info_Properties>
    {
        protected override string XName => "Info";

        public DC_Component Component;

        public DC_Component_Info(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
        }

        protected override void Load_Inner()
        {
            if (Component == null) return;
            var lines = new List<string>();
            if (_Canvas.InfoDatapointVisible) lines.AddRange(Component.Datapoints.Select(x => (x.Key + x.Counter + " " + x.Function).Trim()));
            if (_Canvas.InfoWireVisible) lines.AddRange(Component.Wire.Select(x => (x.Key + x.Counter + " " + x.Type).Trim()));
            if (_Canvas.InfoInterfaceVisible) lines.AddRange(Component.Interfaces.Select(x => (x.Key + x.Counter + " " + x.Protocol).Trim()));
            if (_Canvas.InfoHArticleVisible) lines.AddRange(Component.HArticle.Select(x => (x.Name + " " + x.OrderNumber).Trim()));
            if (_Canvas.InfoZArticleVisible) lines.AddRange(Component.ZArticle.Select(x => (x.Name + " " + x.OrderNumber).Trim()));
            Load_InfoText(lines, Component.Bounds(), Properties.InfoPosition);
        }

        public void Update_Text()
        {
            Update_Geometry();
        }
    }
}
