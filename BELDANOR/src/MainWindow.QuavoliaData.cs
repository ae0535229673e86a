using BELDANOR.Classes;
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR
{
    /// <summary>
    /// The QUAVOLIA export steps beside the written QUAVOLIA_Save* ones: each writes one kind of
    /// the old project's data into the tables of the .rrxp database (Exporting.DATABASE_PATH)
    /// that the newer generation reads, replacing what the template holds there.
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Backs the project up (zip in XBackup) before anything is written or cleared.
        /// </summary>
        private void QUAVOLIA_Backup()
        {
            Docking_Projektbaum_Backup_Click(this, new RoutedEventArgs());
        }

        /// <summary>
        /// Empties the exported project (it lives on in the .rrxp and in the backup taken first):
        /// its database, its page files and its structure; the caller then closes the tree.
        /// </summary>
        private void QUAVOLIA_Clear()
        {
            G_Database.G.Clear();
            G_Database.G.XSave();
            foreach (TreeNodeProject node in TreeProject)
            {
                foreach (TreeNodeProject page in node.Children.Where(x => x.Function != "Report").ToList())
                {
                    QUAVOLIA_ClearFiles(page);
                    node.Children.Remove(page);
                }
            }
            Docking_Projektbaum_SaveTree("QUAVOLIA_Clear");
        }

        private static void QUAVOLIA_ClearFiles(TreeNodeProject node)
        {
            string file = G_ProjectCache.G.Path + "\\XFilesProject\\" + node.ID.ToString() + ".xml";
            if (File.Exists(file)) File.Delete(file);
            foreach (TreeNodeProject child in node.Children) QUAVOLIA_ClearFiles(child);
        }

        /// <summary>
        /// "parameters": one 99-column row. X00 the project name, X01 "1" for a project export
        /// ("0" for a library), X02..X31 the title block R1..R30 of the project node, X32/X33 its
        /// images (project only); from X34 the switches ProjectDatabase reads: function list
        /// version, AMEV macro picker, old key system (this program's), question disabled, XFiles.
        /// </summary>
        private void QUAVOLIA_SaveParameters(bool project)
        {
            TreeNodeProject node = GetProjectNode();
            SqlItem99 row = new SqlItem99();
            row.X00 = new DirectoryInfo(G_ProjectCache.G.Path).Name;
            row.X01 = project ? "1" : "0";
            for (int i = 1; i <= 30; i++)
            {
                string value = node == null ? "" : (string)typeof(TreeNodeProject).GetProperty("R" + i).GetValue(node) ?? "";
                typeof(SqlItem99).GetProperty("X" + (i + 1).ToString("00")).SetValue(row, value);
            }
            row.X32 = project && node != null ? node.Image1 : "";
            row.X33 = project && node != null ? node.Image2 : "";
            row.X34 = (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 1 ? FunctionListVersion.FL05BW : G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 2 ? FunctionListVersion.FL21 : FunctionListVersion.FL05).ToString();
            row.X35 = "0";
            row.X36 = "1";
            row.X37 = "0";
            row.X38 = Directory.Exists(G_ProjectCache.G.Path + "\\XFiles") ? "1" : "0";

            SqlService.Sql99Delete(Exporting.DATABASE_PATH, "parameters");
            SqlService.Sql99Insert(Exporting.DATABASE_PATH, new List<SqlItem99> { row }, "parameters");
        }

        /// <summary>
        /// "keys": one row per key of the ResourcesKeyEdit form, X00 its name, X01 the names of its
        /// parts joined by ", ", from the lists of this program's G_KeyCache.
        /// </summary>
        private void QUAVOLIA_SaveKeys()
        {
            var names = new (string Key, List<KeyPart> Parts)[]
            {
                ("AspKey", G_KeyCache.G.ASP_KEY), ("AspKeyPage", G_KeyCache.G.ASP_PAGE_KEY),
                ("SystemKey", G_KeyCache.G.SYSTEM_KEY), ("SystemKeyPage", G_KeyCache.G.SYSTEM_PAGE_KEY),
                ("ComponentKey", G_KeyCache.G.COMPONENT_KEY), ("ComponentKeyDock", G_KeyCache.G.COMPONENT_PAGE_KEY),
                ("ComponentLabel", G_KeyCache.G.COMPONENT_LABEL_KEY), ("ComponentKeySymbol", G_KeyCache.G.COMPONENT_SYMBOL_KEY),
                ("ComponentLabelSymbol", G_KeyCache.G.COMPONENT_SYMBOL_PRECENT_KEY), ("DatapointKey", G_KeyCache.G.DATAPOINT_KEY),
                ("DatapointKeyDock", G_KeyCache.G.DATAPOINT_PAGE_KEY), ("DatapointLabel", G_KeyCache.G.DATAPOINT_LABEL_KEY),
                ("WireKey", G_KeyCache.G.WIRE_KEY), ("InterfaceKey", G_KeyCache.G.INTERFACE_KEY)
            };
            List<SqlItem10> rows = names.Select(x => new SqlItem10 { X00 = x.Key, X01 = string.Join(", ", (x.Parts ?? new List<KeyPart>()).Select(p => p.Name)) }).ToList();
            SqlService.Sql10Delete(Exporting.DATABASE_PATH, "keys");
            SqlService.Sql10Insert(Exporting.DATABASE_PATH, rows, "keys");
        }

        /// <summary>
        /// "marks": the mark styles of the drop data as MarkReference rows.
        /// </summary>
        private void QUAVOLIA_Marks()
        {
            List<SqlItem10> rows = new List<SqlItem10>();
            foreach (DropMarkStyleCache mark in G_DropCache.G.Mark_Style)
            {
                MarkReference reference = new MarkReference
                {
                    Name = mark.Name,
                    Stroke = new SolidColorBrush(mark.Stroke),
                    Fill = new SolidColorBrush(mark.Fill),
                    ExcelStroke = new SolidColorBrush(mark.Excel_Stroke),
                    ExcelFill = new SolidColorBrush(mark.Excel_Fill)
                };
                if (Enum.TryParse(mark.Style, true, out DecorationCustom decoration)) reference.Decoration = decoration;
                rows.Add(reference.GetSql());
            }
            SqlService.Sql10Delete(Exporting.DATABASE_PATH, "marks");
            SqlService.Sql10Insert(Exporting.DATABASE_PATH, rows, "marks");
        }

        /// <summary>
        /// "drops": one 20-column row per entry of every list of the drop data: X00 the list
        /// (Component_Key ...), X01 the entry.
        /// </summary>
        private void QUAVOLIA_Dropdown()
        {
            List<SqlItem20> rows = new List<SqlItem20>();
            foreach (var list in typeof(DropCache).GetProperties().Where(x => x.PropertyType == typeof(List<string>)))
            {
                foreach (string entry in (List<string>)list.GetValue(G_DropCache.G) ?? new List<string>())
                {
                    rows.Add(new SqlItem20 { X00 = list.Name, X01 = entry });
                }
            }
            SqlService.Sql20Delete(Exporting.DATABASE_PATH, "drops");
            SqlService.Sql20Insert(Exporting.DATABASE_PATH, rows, "drops");
        }

        /// <summary>
        /// "fastpicker": the datapoints and wires of the fast pickers (server resources first,
        /// local as fallback, as Pop_Fastpicker_* read them) as component rows.
        /// </summary>
        private void QUAVOLIA_Fastpicker()
        {
            List<SqlComponent> rows = new List<SqlComponent>();
            XElement datapoints = QUAVOLIA_LoadResource("Fastpicker_Datapoint.config");
            XElement wires = QUAVOLIA_LoadResource("Fastpicker_Wire.config");
            if (datapoints != null)
                foreach (XElement element in datapoints.Elements("Datapoint")) rows.Add(new Datapoint(element).RefSave().GetSql());
            if (wires != null)
                foreach (XElement element in wires.Elements("Wire")) rows.Add(new Wire(element).RefSave().GetSql());

            SqlService.SqlFastpickerDelete(Exporting.DATABASE_PATH, "fastpicker");
            SqlService.SqlFastpickerInsert(Exporting.DATABASE_PATH, "fastpicker", rows);
        }

        private static XElement QUAVOLIA_LoadResource(string name)
        {
            if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\" + name))
                return XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\" + name);
            if (File.Exists(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\" + name))
                return XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\" + name);
            return null;
        }

        /// <summary>
        /// "dpcoms": the datapoint communications of the drop data as DpcomReference rows.
        /// </summary>
        private void QUAVOLIA_Dpcoms()
        {
            List<SqlItem10> rows = new List<SqlItem10>();
            foreach (DropCommunicationCache communication in G_DropCache.G.Datapoint_Communication)
            {
                DpcomReference reference = new DpcomReference { Name = communication.Name, Fill = new SolidColorBrush(communication.Color) };
                if (Enum.TryParse(communication.Function, true, out DatapointCommunicationType type)) reference.Type = type;
                rows.Add(reference.GetSql());
            }
            SqlService.Sql10Delete(Exporting.DATABASE_PATH, "dpcoms");
            SqlService.Sql10Insert(Exporting.DATABASE_PATH, rows, "dpcoms");
        }

        /// <summary>
        /// "vdi": the function list of the project workbook (XFilesProject\BA-Fl.xlsx, the one
        /// FList_Embed stores) in the chosen version ("2005", "2005BW" or "2021").
        /// </summary>
        private void QUAVOLIA_Vdi(string vdi)
        {
            string path = G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx";
            List<SqlItem10> rows = vdi == "2021" ? IF_FUNCTIONLIST.Get_QUAVOLIA_Data_2021(path).Select(x => x.GetSql()).ToList()
                : vdi == "2005BW" ? IF_FUNCTIONLIST.Get_QUAVOLIA_Data_2005BW(path).Select(x => x.GetSql()).ToList()
                : IF_FUNCTIONLIST.Get_QUAVOLIA_Data_2005(path).Select(x => x.GetSql()).ToList();
            SqlService.Sql10Delete(Exporting.DATABASE_PATH, "vdi");
            SqlService.Sql10Insert(Exporting.DATABASE_PATH, rows, "vdi");
        }

        /// <summary>
        /// The project tree as items: the project record (as QUAVOLIA_SaveLibraryTree writes it)
        /// and below it every node with its own ID as uid, so the pages QUAVOLIA_SavePages wrote
        /// under Node.ID hang in their places. Report nodes stay out, as in the page export.
        /// </summary>
        private void QUAVOLIA_SaveTree()
        {
            List<SqlItem> items = new List<SqlItem>();
            Guid root = Guid.NewGuid();
            QUAVOLIA_SaveLibraryTree(root, items);
            foreach (TreeNodeProject node in TreeProject)
                QUAVOLIA_SaveTree(node, root, items);

            SqlService.Delete(Exporting.DATABASE_PATH);
            SqlService.Insert(Exporting.DATABASE_PATH, items);
        }

        private void QUAVOLIA_SaveTree(TreeNodeProject _StartNode, Guid parent, List<SqlItem> items)
        {
            int sequence = 0;
            foreach (TreeNodeProject node in _StartNode.Children)
            {
                xItem? type = node.Function switch
                {
                    "ASP" => xItem.xAsp,
                    "System" => xItem.xSystemFolder,
                    "RoomControl" => xItem.xRoomFolder,
                    "Folder Index" => xItem.xIndexFolder,
                    "Folder Evaluation" => xItem.xEvaluationFolder,
                    "Schema" => xItem.xSystemPage,
                    "SchemaRoom" => xItem.xRoomPage,
                    "Index" => xItem.xIndexPage,
                    "Evaluation" => xItem.xEvaluationPage,
                    "Cover" => xItem.xCover,
                    "Description" => xItem.xComment,
                    "SchemaF05" => xItem.xFunctionlistPage,
                    "SchemaF21" => xItem.xFunctionlistPage,
                    _ => null
                };
                if (type == null) continue;

                Guid uid = new Guid(node.ID.ToString());
                items.Add(new SqlItem
                {
                    Type = type.Value,
                    Uid = uid,
                    Pid = parent,
                    Name = node.Name,
                    Description = node.Description,
                    X00 = node.Key1, X01 = node.Key2, X02 = node.NoPrint ? "0" : "1", X03 = node.Key3, X04 = node.Key4, X05 = node.Key5,
                    X06 = node.Version, X07 = node.Mark, X08 = node.StartpointWire, X09 = (sequence++).ToString()
                });
                QUAVOLIA_SaveTree(node, uid, items);
            }
        }

        /// <summary>
        /// "textorientations": the label layout of the docking positions of DockingLayout.config,
        /// one TorComponent each (named by the position; kind "1" component), its Key,
        /// Function, TechnicalSpecification, Engraved, Installation and LRS labels taken over,
        /// written as the version-1 wide row that UpdateDatabase2.UpdateTextOrientations reads:
        /// X00 the name, X01 "1", then the 13 values of GetSql's key, lbl, fun, ins, tec, eng and
        /// lrs in turn (X02-X92).
        /// </summary>
        private void QUAVOLIA_SavePostionsValues()
        {
            List<SqlItem99> rows = new List<SqlItem99>();
            if (G_DockingLayoutCache.G != null)
            foreach (var position in typeof(DockingLayoutCache).GetProperties().Where(x => x.PropertyType == typeof(DockingPositionValues)))
            {
                if (position.GetValue(G_DockingLayoutCache.G) is DockingPositionValues values)
                {
                    TorComponent tor = new TorComponent { Name = position.Name };
                    foreach (var (from, to) in new[] { ("Key", "Key"), ("Function", "Function"), ("TechnicalSpecification", "Technical"), ("Engraved", "Engraved"), ("Installation", "Installation"), ("LRS", "Lrs") })
                    {
                        object Get(string name) => typeof(DockingPositionValues).GetProperty(from + "_" + name).GetValue(values);
                        void Set(string name, object value) => typeof(TorComponent).GetProperty(to + name).SetValue(tor, value);
                        string dock = Get("Position").ToString().Replace("_Center", "").Replace("_", "");
                        Set("Visible", Enum.TryParse(dock, out TextOrientation orientation));
                        Set("Dock", orientation);
                        Set("FontColor", new SolidColorBrush((Color)Get("Color")));
                        Set("FontFamily", Get("FontFamily"));
                        Set("FontSize", Get("FontSize"));
                        Set("FontStretch", Get("FontStretch"));
                        Set("FontStyle", Get("FontStyle"));
                        Set("FontWeight", Get("FontWeight"));
                        Set("FontAlign", Enum.TryParse(Get("TextAlign").ToString(), out TextAlignment align) ? align : TextAlignment.Left);
                        Set("Rotation", Get("Rotation"));
                        Set("OffsetX", Get("X"));
                        Set("OffsetY", Get("Y"));
                    }
                    SqlItem99 row = new SqlItem99 { X00 = tor.Name, X01 = "1" };
                    int column = 2;
                    foreach (XAttribute value in XElement.Parse(tor.GetSql().X02).Elements().Attributes())
                        typeof(SqlItem99).GetProperty("X" + (column++).ToString("00")).SetValue(row, value.Value);
                    rows.Add(row);
                }
            }
            SqlService.Sql99Delete(Exporting.DATABASE_PATH, "textorientations");
            SqlService.Sql99Insert(Exporting.DATABASE_PATH, rows, "textorientations");
        }

        /// <summary>
        /// The texts between each start and end marker, in order: "{a}{b}" gives a, b.
        /// </summary>
        private static List<string> ExtractFromString(string text, string start, string end)
        {
            List<string> found = new List<string>();
            int index = 0;
            while ((index = text.IndexOf(start, index, StringComparison.Ordinal)) >= 0)
            {
                int from = index + start.Length;
                int to = text.IndexOf(end, from, StringComparison.Ordinal);
                if (to < 0) break;
                found.Add(text.Substring(from, to - from));
                index = to + end.Length;
            }
            return found;
        }
    }
}
