/*
 * Writes the open project into the export database held by Exporting: the project record, each
 * exportable page's drawing elements, component, module and description records, layout sheets and
 * a folder tree of template files. Page and template methods share one pattern: clear Exporting's
 * page state, load a source, flatten nested elements into a second list, sort both by SequenceOld
 * and insert them into the "elements" and "subelements" tables. Pages are walked recursively from
 * TreeProject, and templates from disk folders, with each new folder's Guid passed down as the
 * parent id. Module port ids are rewritten from the Exporting mapping tables before the modules
 * are inserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Enums;
using BELDANOR.QUAVOLIA;
using BELDANOR.QUAVOLIA.References;
using BELDANOR.Sql;
using BELDANOR.Schema;
using BELDANOR.StyleMessageBox;

namespace BELDANOR
{
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow, BELDANOR.DragDrop.IDropTarget, System.ComponentModel.INotifyPropertyChanged
    {
        private void QUAVOLIA_SaveLibraryTree(Guid guid, List<SqlItem> ItemsToSave)
        {
            // One SqlItem instance is filled on every pass and added each time, so the list holds
            // that same reference once per node, and GetFlattedItems after the loop sees the
            // values from the last node.
            SqlItem config = new SqlItem();

            foreach (var item in TreeProject)
            {
                config.Type = xItem.xProject;
                config.Uid = guid;
                // The project name is the last folder of G_ProjectCache.G.Path, e.g.
                // "C:\Projects\Plant1" gives "Plant1".
                config.Name = new DirectoryInfo(G_ProjectCache.G.Path).Name;
                config.Description = "";
                config.X00 = "";
                config.X01 = "";
                config.X30 = item.R1;
                config.X31 = item.R2;
                config.X32 = item.R3;
                config.X33 = item.R4;
                config.X34 = item.R5;
                config.X35 = item.R6;
                config.X36 = item.R7;
                config.X37 = item.R8;
                config.X38 = item.R9;
                config.X39 = item.R10;
                config.X40 = item.R11;
                config.X41 = item.R12;
                config.X42 = item.R13;
                config.X43 = item.R14;
                config.X44 = item.R15;
                config.X45 = item.R16;
                config.X46 = item.R17;
                config.X47 = item.R18;
                config.X48 = item.R19;
                // Image1 and Image2 are stored as text via ToString.
                config.X49 = item.Image1.ToString();
                config.X50 = item.Image2.ToString();
                config.X51 = "";
                ItemsToSave.Add(config);
            }

            GetFlattedItems(ItemsToSave, config);
        }

        private void QUAVOLIA_SavePages()
        {
            foreach (var Node in TreeProject)
            {
                QUAVOLIA_SavePages(Node);
            }
        }

        private void QUAVOLIA_SavePages(TreeNodeProject _StartNode)
        {
            foreach (var Node in _StartNode.Children)
            {
                // The wait cursor is set for every child visited.
                Mouse.OverrideCursor = Cursors.Wait;
                // Report nodes are skipped together with their whole subtree, because the
                // recursive call below sits inside this test.
                if (Node.Function != "Report" &&
                    Node.Function != "Report File" &&
                    Node.Function != "Report Folder")
                {
                    // Only these functions have a drawing exported; any other non-report node is
                    // still descended into.
                    if (Node.Function == "Schema" ||
                        Node.Function == "SchemaRoom" ||
                        Node.Function == "Evaluation" ||
                        Node.Function == "Cover" ||

                        Node.Function == "Description" ||

                        Node.Function == "Index" ||

                        Node.Function == "SchemaF05" ||

                        Node.Function == "SchemaF21")
                    {
                        List<SqlElement> Drawings = new List<SqlElement>();
                        List<SqlElement> SubDrawings = new List<SqlElement>();
                        Exporting.ClearPage();
                        // The page file is the node ID under XFilesProject, e.g. ID 42 gives
                        // "<project>\XFilesProject\42.xml".
                        Exporting.OpenPage(Node.ID.ToString(), G_ProjectCache.G.Path + @"\XFilesProject\" + Node.ID + ".xml");

                        // Drawings now refers to the Exporting.elements list itself, not a copy,
                        // until OrderBy below builds a new list.
                        Drawings = Exporting.elements;

                        foreach (var item in Drawings)
                        {
                            // Nested items are collected before sorting, so SubDrawings is filled
                            // in source order and only ordered afterwards.
                            GetFlattedItems(SubDrawings, item);
                        }

                        Drawings = Drawings.OrderBy(x => x.SequenceOld).ToList();
                        SubDrawings = SubDrawings.OrderBy(x => x.SequenceOld).ToList();

                        SqlService.SqlDrawingInsertAll(Exporting.DATABASE_PATH, "elements", "subelements", Drawings, SubDrawings);
                    }

                    QUAVOLIA_SavePages(Node);
                }
            }
        }

        private void QUAVOLIA_ComponentsDescriptions()
        {
            for (int i = 0; i < Exporting.components.Count; i++)
            {
                // Every sequence is shifted up by one before conversion, e.g. 0 becomes 1.
                Exporting.components[i].ComponentSequence += 1;
            }

            var sqlComponents = new List<SqlComponent>();
            // Without AsOrdered, PLINQ does not keep source order, so this list may come back in a
            // different order than Exporting.components.
            sqlComponents = Exporting.components.AsParallel().Select(component => component.GetSql()).ToList();
            SqlService.SqlInsertComponents(Exporting.DATABASE_PATH, sqlComponents);

            for (int i = 0; i < Exporting.moduls.Count; i++)
            {
                // Module sequences are shifted now, but the modules are converted only after their
                // port ids are remapped below.
                Exporting.moduls[i].ComponentSequence += 1;
            }

            try
            {
                // Each mapping entry holds a port uid in Item1 and old references in Item2 to
                // Item4, and which of these are filled decides the branch taken.
                foreach (var mapp in Exporting.mappingPorts)
                {
                    // Searches the ports of all modules and takes the first whose PortUid matches.
                    // With no match, the entry is ignored.
                    var os = Exporting.moduls.SelectMany(module => module.ComponentPorts).FirstOrDefault(port => port.PortUid == mapp.Item1);
                    if (os != null)
                    {
                        // With pages and components filled but no datapoint, Item2 and Item3 are
                        // split with brace delimiters and paired by index.
                        if (mapp.Item2 != "" && mapp.Item3 != "" && mapp.Item4 == "")
                        {
                            var OldPages = new List<string>();
                            OldPages = ExtractFromString(mapp.Item2, "{", "}");

                            var OldComponents = new List<string>();
                            OldComponents = ExtractFromString(mapp.Item3, "{", "}");

                            // If the two lists differ in length, the pairs cannot be matched and
                            // the port keeps its current PortUids.
                            if (OldPages.Count() == OldComponents.Count())
                            {
                                for (int i = 0; i < OldPages.Count(); i++)
                                {
                                    if (IsGuid(OldPages[i]) && IsGuid(OldComponents[i]))
                                    {
                                        var OldPage = Guid.Parse(OldPages[i]);
                                        var OldComponent = Guid.Parse(OldComponents[i]);

                                        var map = Exporting.mappingComponents.FirstOrDefault(md => md.Item2 == OldPage && md.Item3 == OldComponent);
                                        // FirstOrDefault on a value tuple returns all-empty Guids
                                        // when nothing matches, so this comparison detects a
                                        // missing mapping.
                                        if (map == default((Guid, Guid, Guid)))
                                        {
                                            // This continue only skips the current pair. The rest
                                            // of the pairs are still tried.
                                            continue;
                                        }

                                        var NewPage = map.Item1;

                                        // Each resolved new page id is appended in braces, so
                                        // several matches build up a string like "{p1}{p2}".
                                        os.PortUids = os.PortUids + "{" + NewPage.ToString() + "}";
                                    }
                                }
                            }
                        }
                        else if (IsGuid(mapp.Item2) && IsGuid(mapp.Item3) && IsGuid(mapp.Item4))
                        {
                            var OldPage = Guid.Parse(mapp.Item2);
                            var OldComponent = Guid.Parse(mapp.Item3);
                            var OldDatapoint = Guid.Parse(mapp.Item4);

                            var map = Exporting.mappingDatapoints.FirstOrDefault(md => md.Item2 == OldPage && md.Item3 == OldComponent && md.Item4 == OldDatapoint);
                            if (map == default((Guid, Guid, Guid, Guid)))
                            {
                                // Here continue moves on to the next mapping entry.
                                continue;
                            }

                            var NewDatapoint = map.Item1;
                            // Unlike the page branch, the datapoint branch replaces PortUids with
                            // the single new datapoint id.
                            os.PortUids = NewDatapoint.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops remapping the remaining ports. The cursor is reset before
                // the error dialog, and the modules are still inserted afterwards.
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }


            var sqlModules = new List<SqlComponent>();
            sqlModules = Exporting.moduls.AsParallel().Select(component => component.GetSql()).ToList();
            SqlService.SqlInsertComponents(Exporting.DATABASE_PATH, sqlModules);

            for (int i = 0; i < Exporting.descriptions.Count; i++)
            {
                // Descriptions get the same plus-one sequence shift as components and modules.
                Exporting.descriptions[i].DescriptionSequence += 1;
            }

            var sqlDescriptions = new List<SqlDescription>();
            sqlDescriptions = Exporting.descriptions.AsParallel().Select(description => description.GetSql()).ToList();
            SqlService.SqlInsertDescriptions(Exporting.DATABASE_PATH, sqlDescriptions);
        }

        private void QUAVOLIA_SaveLayouts()
        {
            List<SqlItem10> layoutsItemToSave = new List<SqlItem10>();
            foreach (var layout in Exporting.layouts)
            {
                List<SqlElement> Layouts = new List<SqlElement>();
                List<SqlElement> SubLayouts = new List<SqlElement>();

                // The Guid ties the sheet record to the elements added for this layout.
                Guid guid = Guid.NewGuid();//create uid for each new page
                SqlItem10 config10 = new SqlItem10();
                config10.X00 = guid.ToString();
                config10.X01 = layout.PaperName;
                layoutsItemToSave.Add(config10);

                Exporting.ClearPage();

                // The page elements sized from the sheet dimensions in millimetres go into Layouts
                // first, followed by the content of layout.main.
                Exporting.AddPage(Layouts, layout.SheetXmm, layout.SheetYmm, guid);
                Exporting.AddCombined(layout.main, Layouts, guid);

                foreach (var item in Layouts)
                {
                    GetFlattedItems(SubLayouts, item);
                }

                Layouts = Layouts.OrderBy(x => x.SequenceOld).ToList();
                SubLayouts = SubLayouts.OrderBy(x => x.SequenceOld).ToList();

                SqlService.SqlDrawingInsertAll(Exporting.DATABASE_PATH, "elements", "subelements", Layouts, SubLayouts);
            }
            // All sheet records are inserted in one call after every layout's elements are
            // written.
            SqlService.Sql10Insert(Exporting.DATABASE_PATH, layoutsItemToSave, "sheets");
        }

        private void QUAVOLIA_TemplateTree(string path, int lvl, Guid parent, List<SqlItem> ItemsToSave)
        {
            // Files in a folder are handled before its subfolders, so a folder's pages are listed
            // ahead of its child folders.
            string[] Files = Directory.GetFiles(path);
            foreach (var item in Files)
            {
                // The extension test ignores case, so ".SYMB_BELDANOR" also matches.
                if (Path.GetExtension(item).ToLower() == ".symb_beldanor")
                {
                    List<SqlElement> Elements = new List<SqlElement>();
                    List<SqlElement> SubElements = new List<SqlElement>();
                    // A fresh Guid per template file is used both for its drawing elements and as
                    // the Uid of the page record below, linking the two.
                    Guid guidPage = Guid.NewGuid();

                    Exporting.ClearPage();
                    // The full path of the template is passed with schemaCanvas for loading.
                    Exporting.OpenTemplate(guidPage, Path.GetFullPath(item), schemaCanvas);

                    Elements = Exporting.elements;

                    foreach (var subItem in Elements)
                    {
                        GetFlattedItems(SubElements, subItem);
                    }

                    Elements = Elements.OrderBy(x => x.SequenceOld).ToList();
                    SubElements = SubElements.OrderBy(x => x.SequenceOld).ToList();

                    SqlService.SqlDrawingInsertAll(Exporting.DATABASE_PATH, "elements", "subelements", Elements, SubElements);

                    SqlItem SystemPage = new SqlItem();
                    SystemPage.Type = xItem.xSystemPage;
                    SystemPage.Uid = guidPage;
                    // Pid links the page to the record of the folder that contains it, or to the
                    // caller's parent at the top level.
                    SystemPage.Pid = parent;
                    SystemPage.Name = Path.GetFileNameWithoutExtension(item);
                    SystemPage.Description = "";
                    SystemPage.X01 = "";
                    SystemPage.X02 = "1";
                    SystemPage.X03 = "";
                    SystemPage.X04 = "";
                    SystemPage.X05 = "";
                    SystemPage.X06 = "";
                    ItemsToSave.Add(SystemPage);
                }
            }

            string[] Folders = Directory.GetDirectories(path);
            foreach (var item in Folders)
            {
                // The folder's new Guid becomes the parent passed into the recursive call, so its
                // files and subfolders point to it.
                Guid _guid = Guid.NewGuid();

                SqlItem SystemChild = new SqlItem();
                SystemChild.Type = xItem.xSystemFolder;
                SystemChild.Uid = _guid;
                SystemChild.Pid = parent;
                SystemChild.Name = Path.GetFileName(item);
                SystemChild.Description = "";
                SystemChild.X00 = "";
                SystemChild.X01 = "";
                SystemChild.X02 = "1";
                SystemChild.X16 = "";
                SystemChild.X18 = "";
                SystemChild.X19 = "";
                SystemChild.X20 = "";
                SystemChild.X21 = "";
                SystemChild.X22 = "";
                SystemChild.X23 = "";
                ItemsToSave.Add(SystemChild);

                // The recursion descends into every subfolder, and lvl drops by one per level.
                QUAVOLIA_TemplateTree(item, lvl - 1, _guid, ItemsToSave);
            }
        }
    }
}
