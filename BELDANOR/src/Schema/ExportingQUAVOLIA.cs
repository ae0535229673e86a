using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using BELDANOR.Classes;
using BELDANOR.QUAVOLIA.Helper;
using BELDANOR.QUAVOLIA.References;
using BELDANOR.Sql;
using BELDANOR.Enums;
using BELDANOR.Schema;

namespace BELDANOR.QUAVOLIA
{
    /// <summary>
    /// Turns the pages of the older schema editor into QUAVOLIA rows for the .rrxp database at
    /// DATABASE_PATH. OpenPage reads one page file: its drawing elements become SqlElements in the
    /// column layout of the newer editor's elements (xLine, xRectangle, xCircle, xPolyline,
    /// xPathFixed, xTextbox, xImage, xSvg, xEdge, xCombine, xGroup, xComponent, xDescription; a
    /// wire is an xLine from its Start edge to its End edge; points with PointSerializer, brushes
    /// with BrushSerializer), its components, modules and descriptions become references through
    /// their RefSave. Every element takes a new uid per page and old
    /// id (uids), the drawing of a component, module or description the same one as its
    /// reference; sub-elements carry their owner's uid as Cid. The mappings keep old
    /// page/component/datapoint ids beside the new ones, so MainWindow can move module port links
    /// to the new ids. ClearPage empties the elements of the current page only; the references
    /// collect over all pages.
    /// </summary>
    public class ExportingQUAVOLIA
    {
        public string DATABASE_PATH { get; set; } = "";

        public List<SqlElement> elements = new List<SqlElement>();
        public List<RefComponent> components = new List<RefComponent>();
        public List<RefComponent> moduls = new List<RefComponent>();
        public List<RefDescription> descriptions = new List<RefDescription>();
        public List<ExportLayout> layouts = new List<ExportLayout>();

        /// <summary>
        /// (new port uid, old link page, old link component, old link datapoint) of module ports.
        /// </summary>
        public List<(Guid, string, string, string)> mappingPorts = new List<(Guid, string, string, string)>();
        /// <summary>
        /// (new component uid, old page id, old component id).
        /// </summary>
        public List<(Guid, Guid, Guid)> mappingComponents = new List<(Guid, Guid, Guid)>();
        /// <summary>
        /// (new datapoint uid, old page id, old component id, old datapoint id).
        /// </summary>
        public List<(Guid, Guid, Guid, Guid)> mappingDatapoints = new List<(Guid, Guid, Guid, Guid)>();

        private int sequence;

        /// <summary>
        /// New uid by (page, old id): pages copied from one template hold the same old ids.
        /// </summary>
        private Dictionary<(Guid, string), Guid> uids = new Dictionary<(Guid, string), Guid>();

        private Guid Uid(Guid _page, string _id)
        {
            if (!uids.TryGetValue((_page, _id), out Guid uid))
            {
                uid = Guid.NewGuid();
                uids[(_page, _id)] = uid;
            }
            return uid;
        }

        /// <summary>
        /// A layout frame used on the project's pages; it becomes one QUAVOLIA sheet.
        /// </summary>
        public class ExportLayout
        {
            public string PaperName { get; set; }
            public double SheetXmm { get; set; }
            public double SheetYmm { get; set; }
            public XElement main { get; set; }
        }

        /// <summary>
        /// Starts an export: empties every list and collects the layout frames the project's pages
        /// use (one per name) as sheets.
        /// </summary>
        public void Load()
        {
            elements = new List<SqlElement>();
            components = new List<RefComponent>();
            moduls = new List<RefComponent>();
            descriptions = new List<RefDescription>();
            layouts = new List<ExportLayout>();
            mappingPorts = new List<(Guid, string, string, string)>();
            mappingComponents = new List<(Guid, Guid, Guid)>();
            mappingDatapoints = new List<(Guid, Guid, Guid, Guid)>();
            sequence = 0;
            uids = new Dictionary<(Guid, string), Guid>();

            string folder = G_ProjectCache.G.Path + "\\XFilesProject";
            if (!Directory.Exists(folder)) return;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                try
                {
                    foreach (XElement layout in XElement.Load(file).Elements("Layout"))
                    {
                        string name = layout.Attribute("Name")?.Value ?? "";
                        if (layouts.Any(x => x.PaperName == name)) continue;
                        layouts.Add(new ExportLayout
                        {
                            PaperName = name,
                            SheetXmm = Number(layout, "Width", 0),
                            SheetYmm = Number(layout, "Height", 0),
                            main = layout
                        });
                    }
                }
                catch
                {
                }
            }
        }

        public void ClearPage()
        {
            elements = new List<SqlElement>();
        }

        /// <summary>
        /// Reads the page file of page _id: drawing elements into elements, components, modules
        /// and descriptions (with their database rows) into the reference lists.
        /// </summary>
        public void OpenPage(string _id, string _path)
        {
            Guid page = Guid.TryParse(_id, out Guid parsed) ? parsed : Guid.NewGuid();
            XElement root = XElement.Load(_path);
            AddElements(root, elements, page, "");
            AddReferences(root, page, _id);
        }

        /// <summary>
        /// Reads a symbol library file (.symb_beldanor) as a page of its own with the uid _page.
        /// </summary>
        public void OpenTemplate(Guid _page, string _path, SchemaCanvas _canvas)
        {
            XElement root = XElement.Load(_path);
            AddElements(root, elements, _page, "");
        }

        /// <summary>
        /// The sheet frame of a layout page: a rectangle of the sheet's size.
        /// </summary>
        public void AddPage(List<SqlElement> _list, double _width, double _height, Guid _page)
        {
            _list.Add(new SqlElement
            {
                Type = xType.xRectangle,
                Pid = _page,
                Uid = Guid.NewGuid().ToString(),
                Name = "Page",
                Points = PointSerializer.Serialize(new List<Point> { new Point(0, 0), new Point(_width, _height) }),
                Sequence = sequence,
                SequenceOld = sequence++,
                X01 = "1",
                X02 = "1",
                X03 = "0",
                X04 = "0",
                X05 = "0",
                X06 = BrushSerializer.Serialize(new SolidColorBrush(Colors.Transparent)),
                X07 = BrushSerializer.Serialize(new SolidColorBrush(Colors.White)),
                X08 = "0",
                X09 = ((int)PenLineCap.Flat).ToString()
            });
        }

        /// <summary>
        /// The content of a layout frame as one combined element.
        /// </summary>
        public void AddCombined(XElement _layout, List<SqlElement> _list, Guid _page)
        {
            SqlElement combined = Element("xCombine", _layout, _page);
            combined.X01 = Locked(_layout);
            combined.X02 = Text(_layout, "Opacity", "1");
            combined.X03 = Text(_layout, "Rotation", "0");
            combined.X04 = Text(_layout, "ScaleX", "1");
            combined.X05 = Text(_layout, "ScaleY", "1");
            combined.X08 = PointSerializer.SerializeSingle(new Point(Number(_layout, "Width", 0), Number(_layout, "Height", 0)));
            AddElements(_layout, combined.SubElements, _page, combined.Uid);
            _list.Add(combined);
        }

        #region Elements

        /// <summary>
        /// The elements under _root into _list, each with its owner's uid _cid ("" at the top).
        /// </summary>
        private void AddElements(XElement _root, List<SqlElement> _list, Guid _page, string _cid)
        {
            foreach (XElement el in _root.Elements())
            {
                SqlElement sql = null;
                switch (el.Name.LocalName)
                {
                    case "Line":
                    case "Polyline":
                    case "EdgeLine":
                        XElement line = el.Name.LocalName == "EdgeLine" ? EdgeLine(_root, el) : el;
                        if (line == null) break;
                        sql = Element(el.Name.LocalName == "Polyline" ? "xPolyline" : "xLine", line, _page);
                        sql.X01 = Locked(el);
                        sql.X02 = Text(el, "Opacity", "1");
                        sql.X03 = Text(el, "Thickness", "1");
                        sql.X04 = Brush(el, "StrokeColor");
                        sql.X05 = Text(el, "Dash", "0");
                        sql.X06 = Cap(el);
                        break;
                    case "Rectangle":
                        sql = Element("xRectangle", el, _page);
                        sql.X01 = Locked(el);
                        sql.X02 = Text(el, "Opacity", "1");
                        sql.X03 = Text(el, "Thickness", "1");
                        sql.X04 = Text(el, "RadiusX", "0");
                        sql.X05 = Text(el, "RadiusY", "0");
                        sql.X06 = Brush(el, "StrokeColor");
                        sql.X07 = Brush(el, "FillColor");
                        sql.X08 = Text(el, "Dash", "0");
                        sql.X09 = Cap(el);
                        break;
                    case "Ellipse":
                    case "Path":
                        sql = Element(el.Name.LocalName == "Ellipse" ? "xCircle" : "xPathFixed", el, _page);
                        sql.X01 = Locked(el);
                        sql.X02 = Text(el, "Opacity", "1");
                        sql.X03 = Text(el, "Thickness", "1");
                        sql.X04 = Brush(el, "StrokeColor");
                        sql.X05 = Brush(el, "FillColor");
                        sql.X06 = Text(el, "Dash", "0");
                        sql.X07 = Cap(el);
                        if (el.Name.LocalName == "Path") sql.X08 = Text(el, "Data", "");
                        break;
                    case "Textbox":
                    case "Label":
                    case "Hyperlink":
                        sql = Element("xTextbox", el, _page);
                        sql.X01 = Locked(el);
                        sql.X02 = Text(el, "Opacity", "1");
                        sql.X03 = Text(el, "Thickness", "0");
                        sql.X04 = Text(el, "RadiusX", "0");
                        sql.X05 = Text(el, "RadiusY", "0");
                        sql.X06 = Brush(el, "StrokeColor");
                        sql.X07 = Brush(el, "FillColor");
                        sql.X08 = Text(el, "Dash", "0");
                        sql.X09 = Cap(el);
                        sql.X10 = Text(el, "Rotation", "0");
                        sql.X11 = Text(el, "ScaleX", "1");
                        sql.X12 = Text(el, "ScaleY", "1");
                        sql.X13 = Text(el, "Text", "");
                        sql.X14 = Text(el, "FontSize", "8");
                        sql.X15 = Font(() => FontSerializer.StyleSerialize((FontStyle)new FontStyleConverter().ConvertFromString(Text(el, "FontStyle", "Normal"))), "0");
                        sql.X16 = Font(() => FontSerializer.WeightSerialize((FontWeight)new FontWeightConverter().ConvertFromString(Text(el, "FontWeight", "Normal"))), "");
                        sql.X17 = Font(() => FontSerializer.StretchSerialize((FontStretch)new FontStretchConverter().ConvertFromString(Text(el, "FontStretch", "Normal"))), "");
                        sql.X18 = Brush(el, "FontColor");
                        sql.X19 = Text(el, "FontFamily", "Arial");
                        sql.X20 = Font(() => FontSerializer.HorizontalAlignmentSerialize(Enum.Parse<HorizontalAlignment>(Text(el, "FontAlign", "Left"))), "");
                        sql.X22 = Font(() => FontSerializer.DecorationSerialize(Enum.Parse<BELDANOR.QUAVOLIA.Helper.DecorationCustom>(Text(el, "FontDecoration", "None"))), "");
                        break;
                    case "Image":
                    case "SVG":
                        // The older editor draws an SVG filled into its box and an image as its
                        // Stretch says (Uniform when the file has none).
                        sql = Element(el.Name.LocalName == "Image" ? "xImage" : "xSvg", el, _page);
                        sql.X01 = Locked(el);
                        sql.X02 = Text(el, "Opacity", "1");
                        sql.X03 = Text(el, "Rotation", "0");
                        sql.X04 = Text(el, "ScaleX", "1");
                        sql.X05 = Text(el, "ScaleY", "1");
                        sql.X06 = Text(el, "Stream", "");
                        sql.X07 = BELDANOR.Helper.ImageSerializer.StretchSerialize(el.Name.LocalName == "SVG" ? Stretch.Fill : Enum.TryParse(Text(el, "Stretch", ""), out Stretch stretch) ? stretch : Stretch.Uniform);
                        if (el.Name.LocalName == "Image") sql.X08 = BELDANOR.Helper.ImageSerializer.LinkSerialize(Enum.TryParse(Text(el, "Link", ""), out ImageLink link) ? link : ImageLink.Image);
                        break;
                    case "Edge":
                        sql = Element("xEdge", el, _page);
                        sql.X01 = Locked(el);
                        sql.X02 = "1";
                        sql.X03 = Text(el, "Thickness", "1");
                        sql.X04 = Brush(el, "Color");
                        sql.X05 = Text(el, "Dash", "0");
                        sql.X25 = el.Attribute("Bridge")?.Value == "TRUE" ? "1" : "";
                        break;
                    case "Group":
                        sql = Element("xGroup", el, _page);
                        sql.X01 = Locked(el);
                        break;
                    case "Combined":
                    case "Component":
                    case "Modul":
                    case "Description":
                        // Symbols keep their drawing as a combined element; a component's,
                        // module's or description's drawing is an xComponent/xDescription under
                        // the uid of its reference (AddReferences).
                        sql = Element(el.Name.LocalName == "Combined" ? "xCombine" : el.Name.LocalName == "Description" ? "xDescription" : "xComponent", el, _page);
                        sql.X01 = Locked(el);
                        sql.X02 = Text(el, "Opacity", "1");
                        sql.X03 = Text(el, "Rotation", "0");
                        sql.X04 = Text(el, "ScaleX", "1");
                        sql.X05 = Text(el, "ScaleY", "1");
                        sql.X08 = PointSerializer.SerializeSingle(new Point(Number(el, "Width", 0), Number(el, "Height", 0)));
                        AddElements(el, sql.SubElements, _page, sql.Uid);
                        break;
                }
                if (sql != null)
                {
                    sql.Cid = _cid;
                    _list.Add(sql);
                }
            }
        }

        /// <summary>
        /// The columns every element has: kind, page, uid, group, name, points and order.
        /// </summary>
        private SqlElement Element(string _type, XElement _el, Guid _page)
        {
            var points = new List<Point>();
            foreach (XElement p in _el.Elements("Point"))
            {
                string[] value = p.Value.Split(';');
                points.Add(new Point(double.Parse(value[0]), double.Parse(value[1])));
            }
            int z = int.TryParse(_el.Attribute("Z")?.Value, out int parsed) ? parsed : 0;
            return new SqlElement
            {
                Type = Enum.Parse<xType>(_type),
                Pid = _page,
                Uid = Uid(_page, _el.Attribute("ID")?.Value ?? Guid.NewGuid().ToString()).ToString(),
                Gid = _el.Attribute("IsGroup")?.Value == "TRUE" && _el.Attribute("Group_ID") != null ? Uid(_page, _el.Attribute("Group_ID").Value).ToString() : "",
                Name = _el.Attribute("Name")?.Value ?? "",
                Points = PointSerializer.Serialize(points),
                Sequence = z,
                SequenceOld = sequence++
            };
        }

        /// <summary>
        /// A wire (EdgeLine) with the points it is drawn through: its Start edge's node, its own
        /// points, its End edge's node. Null when an edge is not beside it under _root; the editor
        /// leaves such a wire out too (SchemaCanvas.Load_Children).
        /// </summary>
        private static XElement EdgeLine(XElement _root, XElement _el)
        {
            XElement start = _root.Elements("Edge").FirstOrDefault(x => x.Attribute("ID")?.Value == _el.Attribute("Start")?.Value);
            XElement end = _root.Elements("Edge").FirstOrDefault(x => x.Attribute("ID")?.Value == _el.Attribute("End")?.Value);
            return start == null || end == null ? null : new XElement(_el.Name, _el.Attributes(), start.Elements("Point").Take(1), _el.Elements("Point"), end.Elements("Point").Take(1));
        }

        private static string Text(XElement _el, string _name, string _default) => _el.Attribute(_name)?.Value ?? _default;

        private static double Number(XElement _el, string _name, double _default) =>
            double.TryParse(_el.Attribute(_name)?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : _default;

        private static string Locked(XElement _el) => _el.Attribute("IsLocked")?.Value == "TRUE" ? "1" : "";

        private static string Brush(XElement _el, string _name)
        {
            Color color = Colors.Transparent;
            try
            {
                if (_el.Attribute(_name) != null) color = (Color)ColorConverter.ConvertFromString(_el.Attribute(_name).Value);
            }
            catch
            {
            }
            return BrushSerializer.Serialize(new SolidColorBrush(color));
        }

        private static string Cap(XElement _el) =>
            Enum.TryParse(_el.Attribute("LineCap")?.Value, out PenLineCap cap) ? ((int)cap).ToString() : ((int)PenLineCap.Round).ToString();

        /// <summary>
        /// A font value in the newer editor's code; a value the page file does not hold in a form
        /// WPF reads gives the default.
        /// </summary>
        private static string Font(Func<string> _serialize, string _default)
        {
            try
            {
                return _serialize();
            }
            catch
            {
                return _default;
            }
        }

        #endregion

        #region References

        /// <summary>
        /// Components (with datapoints, wires, interfaces, articles), modules (with their IOs as
        /// ports) and descriptions of the page, each under the new uid of its element, with the
        /// old ids kept in the mappings.
        /// </summary>
        private void AddReferences(XElement _root, Guid _page, string _oldPage)
        {
            Guid oldPage = Guid.TryParse(_oldPage, out Guid parsed) ? parsed : Guid.Empty;

            foreach (XElement el in _root.Elements("Component"))
            {
                string id = el.Attribute("ID")?.Value ?? "";
                Component row = G_Database.G.GetDefaultComponentsPage(_oldPage).FirstOrDefault(x => x.ComponentID == id);
                if (row == null) continue;

                RefComponent component = row.RefSave();
                component.ComponentPid = _page;
                component.ComponentUid = Uid(_page, id);
                component.ComponentSequence = components.Count;
                if (Guid.TryParse(id, out Guid oldComponent))
                {
                    mappingComponents.Add((component.ComponentUid, oldPage, oldComponent));
                }

                foreach (Datapoint datapoint in G_Database.G.GetDefaultDatapointsPage(_oldPage).Where(x => x.ComponentID == id))
                {
                    RefDatapoint refDatapoint = datapoint.RefSave();
                    refDatapoint.DatapointUid = Guid.NewGuid();
                    refDatapoint.DatapointPid = _page;
                    refDatapoint.ComponentUid = component.ComponentUid;
                    component.ComponentDatapoints.Add(refDatapoint);
                    if (Guid.TryParse(id, out Guid c) && Guid.TryParse(datapoint.DatapointID, out Guid d))
                    {
                        mappingDatapoints.Add((refDatapoint.DatapointUid, oldPage, c, d));
                    }
                }
                foreach (Wire wire in G_Database.G.GetDefaultWiresPage(_oldPage).Where(x => x.ComponentID == id))
                {
                    RefWire refWire = wire.RefSave();
                    refWire.WirePid = _page;
                    refWire.ComponentUid = component.ComponentUid;
                    component.ComponentWires.Add(refWire);
                }
                foreach (Interface item in G_Database.G.GetDefaultInterfacesPage(_oldPage).Where(x => x.ComponentID == id))
                {
                    RefInterface refInterface = item.RefSave();
                    refInterface.InterfacePid = _page;
                    refInterface.ComponentUid = component.ComponentUid;
                    component.ComponentInterfaces.Add(refInterface);
                }
                foreach (Classes.Article article in G_Database.G.GetDefaultArticlesPage(_oldPage).Where(x => x.ComponentID == id))
                {
                    RefArticle refArticle = article.RefSave();
                    refArticle.ArticlePid = _page;
                    refArticle.ComponentUid = component.ComponentUid;
                    component.ComponentArticles.Add(refArticle);
                }
                foreach (Classes.Article article in G_Database.G.GetDefaultAdditionalArticlesPage(_oldPage).Where(x => x.ComponentID == id))
                {
                    RefArticle refArticle = article.RefSave();
                    refArticle.ArticlePid = _page;
                    refArticle.ComponentUid = component.ComponentUid;
                    component.ComponentAdditionalArticles.Add(refArticle);
                }
                components.Add(component);
            }

            foreach (XElement el in _root.Elements("Modul"))
            {
                string id = el.Attribute("ID")?.Value ?? "";
                Modul row = G_Database.G.GetDefaultModulsPage(_oldPage).FirstOrDefault(x => x.ModulID == id);
                if (row == null) continue;

                RefComponent modul = row.RefSave();
                modul.ComponentPid = _page;
                modul.ComponentUid = Uid(_page, id);
                modul.ComponentSequence = moduls.Count;
                foreach (ModulIO io in G_Database.G.GetDefaultModulIOsPage(_oldPage).Where(x => x.ModulID == id))
                {
                    RefPort port = io.RefSave();
                    port.PortUid = Guid.NewGuid();
                    port.PortPid = _page;
                    port.ComponentUid = modul.ComponentUid;
                    port.PortUids = "";
                    modul.ComponentPorts.Add(port);
                    mappingPorts.Add((port.PortUid, io.Link_PageID ?? "", io.Link_ComponentID ?? "", io.Link_DatapointID ?? ""));
                }
                moduls.Add(modul);
            }

            foreach (XElement el in _root.Elements("Description"))
            {
                string id = el.Attribute("ID")?.Value ?? "";
                Description row = G_Database.G.GetDefaultDescriptionsPage(_oldPage).FirstOrDefault(x => x.DescriptionID == id);
                if (row == null) continue;

                RefDescription description = row.RefSave();
                description.DescriptionPid = _page;
                description.DescriptionUid = Uid(_page, id);
                description.DescriptionSequence = descriptions.Count;
                descriptions.Add(description);
            }
        }

        #endregion
    }
}
