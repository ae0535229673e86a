using BELDANOR.Classes;
using BELDANOR.Pops;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR
{
    /// <summary>
    /// The handlers InitializeComponent wires that no other piece holds, and the helpers the
    /// pieces call: function list version, index logic, function lists, description pages,
    /// room page transfer and the symbol library.
    /// </summary>
    public partial class MainWindow
    {
        #region Funktionsliste Version

        /// <summary>
        /// Reads the version of BA-Structure.xml ("2005", "2005BW", "2021") into the selector
        /// Load_Drop_Project reads; anything else is 2005, as GetFLVersion's default.
        /// </summary>
        private void Load_FunctionListVersion(string version)
        {
            G_DropCache.G.Datapoint_Function_2005_2005BW_2021 = version == "2005BW" ? 1 : version == "2021" ? 2 : 0;
        }

        /// <summary>
        /// The version text Docking_Projektbaum_SaveTree writes, from the selector.
        /// </summary>
        private string Save_FunctionListVersion()
        {
            return G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 1 ? "2005BW" : G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 2 ? "2021" : "2005";
        }

        private void Docking_Projektbaum_Treeview_Context_Project_Func_FList_2005_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_FList_SetVersion(0); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_Project_Func_FList_2005BW_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_FList_SetVersion(1); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_Project_Func_FList_2021_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_FList_SetVersion(2); e.Handled = true; }

        /// <summary>
        /// Switches the project to another function list version: the project lists are loaded
        /// again for it and the version is saved with the tree.
        /// </summary>
        private void Docking_Projektbaum_FList_SetVersion(int version)
        {
            try
            {
                G_DropCache.G.Datapoint_Function_2005_2005BW_2021 = version;
                Load_Drop_Project();
                Docking_Projektbaum_SaveTree("Context_Project_Func_FList_" + Save_FunctionListVersion());
            }
            catch (Exception er)
            {
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
        }

        #endregion

        #region Funktionsliste

        private void Docking_Projektbaum_Treeview_Context_Func_FList_Project_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_FList_Create("Project"); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_Func_FList_ASPISP_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_FList_Create("ASPISP"); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_Func_FList_Components_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_FList_Create("Components"); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_Func_FList_Datapoints_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_FList_Create("Datapoints"); e.Handled = true; }

        /// <summary>
        /// Builds function list sheets (SchemaF05 / SchemaF21) for the selected project or ASP in
        /// the project's version. "Project" and "ASPISP" give one run of sheets under the selected
        /// node; "Components" and "Datapoints" give sheets under each folder whose pages hold the
        /// rows (IF_FUNCTIONLIST.InsertFLDatapoints* takes the points of a node's direct children).
        /// </summary>
        private void Docking_Projektbaum_FList_Create(string kind)
        {
            TreeNodeProject node = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (node == null || (node.Function != "Project" && node.Function != "ASP")) return;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if_functionlist.GetFLFunctions();

                ProjectAspIspPages = new List<ProjectPage>();
                if (node.Function == "ASP")
                    AspIspFindChildPages(node, node);
                else
                    foreach (TreeNodeProject asp in node.Children.Where(x => x.Function == "ASP"))
                        AspIspFindChildPages(asp, asp);
                List<ProjectPage> pages = new List<ProjectPage>(ProjectAspIspPages);

                List<TreeNodeProject> folders = new List<TreeNodeProject>();
                if (kind == "Components" || kind == "Datapoints") Docking_Projektbaum_FList_Folders(node, folders);

                if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 2)
                {
                    List<DatapointFL21> rows = kind == "Project" ? if_functionlist.GetFLProject21(node, pages)
                        : kind == "ASPISP" ? if_functionlist.GetFLASPISP21(node, pages)
                        : kind == "Components" ? if_functionlist.GetFLComponents21(node, pages)
                        : if_functionlist.GetFLDatapoints21(node, pages);
                    if (rows.Count > 0)
                    {
                        if (kind == "Project" || kind == "ASPISP") if_functionlist.InsertFLProjectAsp21(node, rows);
                        foreach (TreeNodeProject folder in folders) if_functionlist.InsertFLDatapoints21(folder, rows);
                    }
                }
                else
                {
                    List<DatapointFL05> rows = kind == "Project" ? if_functionlist.GetFLProject05(node, pages)
                        : kind == "ASPISP" ? if_functionlist.GetFLASPISP05(node, pages)
                        : kind == "Components" ? if_functionlist.GetFLComponents05(node, pages)
                        : if_functionlist.GetFLDatapoints05(node, pages);
                    if (rows.Count > 0)
                    {
                        if (kind == "Project" || kind == "ASPISP") if_functionlist.InsertFLProjectAsp05(node, rows);
                        foreach (TreeNodeProject folder in folders) if_functionlist.InsertFLDatapoints05(folder, rows);
                    }
                }

                Docking_Projektbaum_SaveTree("Context_Func_FList_" + kind);
                node.IsExpanded = true;
            }
            catch (Exception er)
            {
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// The node itself and every folder below it (ASP, System, RoomControl) that holds pages.
        /// </summary>
        private void Docking_Projektbaum_FList_Folders(TreeNodeProject node, List<TreeNodeProject> folders)
        {
            if (node.Function == "ASP" || node.Function == "System" || node.Function == "RoomControl") folders.Add(node);
            foreach (TreeNodeProject child in node.Children) Docking_Projektbaum_FList_Folders(child, folders);
        }

        /// <summary>
        /// Removes every function list sheet below the selected node.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Func_FList_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject node)
            {
                Docking_Projektbaum_DeletePages(node, "SchemaF05", "SchemaF21");
                Docking_Projektbaum_SaveTree("Context_Func_FList_Delete");
            }
            e.Handled = true;
        }

        /// <summary>
        /// Removes the pages of the given functions below StartNode from the database, their
        /// cached XML and the tree, as Index_DeletePages does for index pages.
        /// </summary>
        private void Docking_Projektbaum_DeletePages(TreeNodeProject StartNode, params string[] functions)
        {
            foreach (TreeNodeProject tn in StartNode.Children.Where(x => functions.Contains(x.Function)).ToList())
            {
                G_Database.G.DeletePage(tn.ID.ToString());
                try
                {
                    File.Delete(G_ProjectCache.G.Path + "\\XFilesProject\\" + tn.ID.ToString() + ".xml");
                }
                catch (Exception err)
                {
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                }
                StartNode.Children.Remove(tn);
            }
            foreach (TreeNodeProject tn in StartNode.Children) Docking_Projektbaum_DeletePages(tn, functions);
            G_Database.G.XSave();
        }

        #endregion

        #region Beschreibungen

        private void Docking_Projektbaum_Treeview_Context_Project_Func_DC_Description_Evaluate_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Description_Evaluate("Project"); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_ASP_Func_DC_Description_Evaluate_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Description_Evaluate("ASP"); e.Handled = true; }

        /// <summary>
        /// Opens the export dialog with the descriptions of the selected ASP, or of every ASP of
        /// the selected project, as the evaluation handlers do with their data.
        /// </summary>
        private void Docking_Projektbaum_Description_Evaluate(string function)
        {
            List<ExcelASP> ParameterSets = new List<ExcelASP>();
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == function)
            {
                if (function == "ASP")
                    ParameterSets.Add(GetDataDescription(item));
                else
                    foreach (TreeNodeProject child in item.Children.Where(x => x.Function == "ASP"))
                        ParameterSets.Add(GetDataDescription(child));
            }

            Pop_Export_Select PopUP = new Pop_Export_Select(ParameterSets, false);
            PopUP.ShowDialog();
            this.Activate();

            Docking_Projektbaum_Treeview_Context_Report_FolderReload();
        }

        private void Docking_Projektbaum_Treeview_Context_ASP_Func_Descriptions_Print_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Descriptions_NoPrint(false, "Context_ASP_Func_Descriptions_Print"); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_ASP_Func_Descriptions_NoPrint_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Descriptions_NoPrint(true, "Context_ASP_Func_Descriptions_NoPrint"); e.Handled = true; }

        /// <summary>
        /// Sets NoPrint on every description page below the selected ASP.
        /// </summary>
        private void Docking_Projektbaum_Descriptions_NoPrint(bool noPrint, string trigger)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "ASP")
            {
                List<TreeNodeProject> pages = new List<TreeNodeProject>();
                Docking_Projektbaum_FindPages(item, pages, "Description");
                foreach (TreeNodeProject page in pages) page.NoPrint = noPrint;
                Docking_Projektbaum_SaveTree(trigger);
            }
        }

        private void Docking_Projektbaum_FindPages(TreeNodeProject node, List<TreeNodeProject> pages, string function)
        {
            foreach (TreeNodeProject child in node.Children)
            {
                if (child.Function == function) pages.Add(child);
                Docking_Projektbaum_FindPages(child, pages, function);
            }
        }

        private void Docking_Projektbaum_Treeview_Context_ASP_Func_Descriptions_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "ASP")
            {
                if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Delete"), if_languageConverter.ConvertInCode("LANG.IC.DeleteQ"), XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                {
                    Docking_Projektbaum_DeletePages(item, "Description");
                    Docking_Projektbaum_SaveTree("Context_ASP_Func_Descriptions_Delete");
                }
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_Description_Open_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "Description")
            {
                OpenPageCoverIndex(item);
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_Description_Edit_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "Description")
            {
                Classes.Project R_Project = item.GetProject();
                R_Project.EditorDate = DateTime.Now.ToString();
                R_Project.Editor = G_Settings.G.Lic_User;
                new Pop_Page_Edit(ref R_Project).ShowDialog();
                Docking_Projektbaum_SetNode(item, R_Project);
                Docking_Projektbaum_SaveTree("Context_Description_Edit");
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_Description_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject)
            {
                DeleteTreeProjectNode();
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_ASP_Add_PageD_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Add_PageD("ASP", "Context_ASP_Add_PageD_Click"); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_System_Add_PageD_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Add_PageD("System", "Context_System_Add_PageD_Click"); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_RoomControl_Add_PageD_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Add_PageD("RoomControl", "Context_RoomControl_Add_PageD_Click"); e.Handled = true; }

        /// <summary>
        /// Adds a description page (Type and Function "Description") under the selected node, in
        /// the steps of ASP_Add_Page: Pop_Page picks the template, which is copied under the new
        /// page's ID before the node is added, then the tree is saved.
        /// </summary>
        private void Docking_Projektbaum_Add_PageD(string function, string trigger)
        {
            try
            {
                TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

                if (I_TreeNodeProject != null && I_TreeNodeProject.Function == function)
                {
                    Classes.Project R_Project = new Classes.Project
                    {
                        ID = Guid.NewGuid().ToString(),
                        ID_P = Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = "0",
                        Name = RoundUP(I_TreeNodeProject.Children.Count() + 1, "2").ToString(),
                        Type = "Description",
                        Function = "Description",
                        CreatorDate = DateTime.Now.ToString(),
                        Creator = G_Settings.G.Lic_User,
                        NoPrint = false
                    };

                    new Pop_Page(ref R_Project).ShowDialog();

                    try
                    {
                        File.Copy(R_Project.Format, G_ProjectCache.G.Path + @"\XFilesProject\" + R_Project.ID + ".xml");
                        I_TreeNodeProject.Children.Add(new TreeNodeProject(R_Project, I_TreeNodeProject));
                        R_Project.Format = "";
                    }
                    catch (Exception)
                    {

                    }

                    Docking_Projektbaum_SaveTree(trigger);
                    I_TreeNodeProject.IsExpanded = true;
                }
            }
            catch (Exception er)
            {
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// Copies a dialog's edited project data back onto its tree node (the copy-back of the
        /// edit handlers).
        /// </summary>
        private void Docking_Projektbaum_SetNode(TreeNodeProject node, Classes.Project p)
        {
            node.ID = new Guid(p.ID);
            node.Level = int.Parse(p.Level);
            node.Name = p.Name; node.Description = p.Description; node.Type = p.Type; node.Format = p.Format;
            node.Function = p.Function; node.Mark = p.Mark; node.Version = p.Version;
            node.CreatorDate = p.CreatorDate; node.Creator = p.Creator; node.EditorDate = p.EditorDate; node.Editor = p.Editor;
            node.Image1 = p.Image1; node.Image2 = p.Image2; node.NoPrint = p.NoPrint; node.StartpointWire = p.StartpointWire;
            node.Template = p.Template;
            node.Key1 = p.KEY1; node.Key2 = p.KEY2; node.Key3 = p.KEY3; node.Key4 = p.KEY4; node.Key5 = p.KEY5;
            foreach (var prop in typeof(Classes.Project).GetProperties().Where(x => x.Name.StartsWith("R") && x.PropertyType == typeof(string)))
            {
                var target = typeof(TreeNodeProject).GetProperty(prop.Name);
                if (target != null && target.CanWrite) target.SetValue(node, prop.GetValue(p));
            }
        }

        #endregion

        #region Raumseiten

        /// <summary>
        /// Edits a room page ("SchemaRoom") with Pop_RoomControl_Page_Edit (name, description, keys,
        /// start point of the wires), as RoomControl_Edit_Function edits its folder.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_RoomControl_Page_Edit_Function()
        {
            TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            if (I_TreeNodeProject != null && I_TreeNodeProject.Function == "SchemaRoom")
            {
                Classes.Project R_Project = I_TreeNodeProject.GetProject();

                R_Project.EditorDate = DateTime.Now.ToString();
                R_Project.Editor = G_Settings.G.Lic_User;

                new Pop_RoomControl_Page_Edit(ref R_Project).ShowDialog();

                Docking_Projektbaum_SetNode(I_TreeNodeProject, R_Project);
                //Speichern
                Docking_Projektbaum_SaveTree("Context_RoomControl_Page_Edit");
            }
        }

        private void Docking_Projektbaum_Treeview_Context_RoomControl_Page_Open_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "SchemaRoom")
            {
                OpenPageCoverIndex(item);
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_RoomControl_Page_Edit_Click(object sender, RoutedEventArgs e)
        {
            Docking_Projektbaum_Treeview_Context_RoomControl_Page_Edit_Function();
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_RoomControl_Page_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject)
            {
                DeleteTreeProjectNode();
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_RoomControl_Folder_TransferToVersion_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Transfer(false, true); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_RoomControl_Folder_TransferToSame_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Transfer(false, false); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_RoomControl_Project_TransferToVersion_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Transfer(true, true); e.Handled = true; }

        private void Docking_Projektbaum_Treeview_Context_RoomControl_Project_TransferToSame_Click(object sender, RoutedEventArgs e) { Docking_Projektbaum_Transfer(true, false); e.Handled = true; }

        /// <summary>
        /// Transfers the selected room page (drawing and data) onto the other room pages of its
        /// room control folder, or of the whole project: "Version" onto those with the same
        /// version, "Same" onto those with the same description. The data is copied with new
        /// datapoint IDs as Paste does and written by DeleteAndSaveTransfer.
        /// </summary>
        private void Docking_Projektbaum_Transfer(bool project, bool version)
        {
            TreeNodeProject source = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (source == null || source.Function != "SchemaRoom") return;

            List<TreeNodeProject> pages = new List<TreeNodeProject>();
            Docking_Projektbaum_FindPages(project ? GetProjectNode() : source._parent, pages, "SchemaRoom");
            List<TreeNodeProject> targets = pages.Where(x => x != source && (version ? (source.Version != "" && x.Version == source.Version) : x.Description == source.Description)).ToList();
            if (targets.Count == 0) return;

            if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Transfer"), if_languageConverter.ConvertInCode("LANG.IC.TransferQ") + "\n" + string.Join(", ", targets.Select(x => x.Name)), XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes) return;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                var components = new List<Component>(); var datapoints = new List<Datapoint>(); var wires = new List<Wire>();
                var interfaces = new List<Interface>(); var articles = new List<Classes.Article>(); var additionalArticles = new List<Classes.Article>();
                var moduls = new List<Modul>(); var modulIOs = new List<ModulIO>(); var descriptions = new List<Classes.Description>(); var paragraphs = new List<Paragraph>();
                string sourceId = source.ID.ToString();

                foreach (TreeNodeProject target in targets)
                {
                    string targetId = target.ID.ToString();
                    File.Copy(G_ProjectCache.G.Path + "\\XFilesProject\\" + sourceId + ".xml", G_ProjectCache.G.Path + "\\XFilesProject\\" + targetId + ".xml", true);

                    var datapointIDs = new Dictionary<string, string>();
                    foreach (var x in G_Database.G.GetDefaultComponentsPage(sourceId)) { x.PageID = targetId; components.Add(x); }
                    foreach (var x in G_Database.G.GetDefaultDatapointsPage(sourceId))
                    {
                        x.PageID = targetId;
                        string newId = Guid.NewGuid().ToString();
                        datapointIDs[x.DatapointID] = newId;
                        x.DatapointID = newId;
                        datapoints.Add(x);
                    }
                    foreach (var x in G_Database.G.GetDefaultWiresPage(sourceId)) { x.PageID = targetId; wires.Add(x); }
                    foreach (var x in G_Database.G.GetDefaultInterfacesPage(sourceId)) { x.PageID = targetId; interfaces.Add(x); }
                    foreach (var x in G_Database.G.GetDefaultArticlesPage(sourceId)) { x.PageID = targetId; articles.Add(x); }
                    foreach (var x in G_Database.G.GetDefaultAdditionalArticlesPage(sourceId)) { x.PageID = targetId; additionalArticles.Add(x); }
                    foreach (var x in G_Database.G.GetDefaultModulsPage(sourceId)) { x.PageID = targetId; moduls.Add(x); }
                    foreach (var x in G_Database.G.GetDefaultModulIOsPage(sourceId))
                    {
                        x.PageID = targetId;
                        // a link inside the page follows the copy; a link elsewhere stays
                        if (x.Link_PageID == sourceId && datapointIDs.ContainsKey(x.Link_DatapointID))
                        {
                            x.Link_PageID = targetId;
                            x.Link_DatapointID = datapointIDs[x.Link_DatapointID];
                        }
                        modulIOs.Add(x);
                    }
                    foreach (var x in G_Database.G.GetDefaultDescriptionsPage(sourceId)) { x.PageID = targetId; descriptions.Add(x); }
                    foreach (var x in G_Database.G.GetDefaultParagraphsPage(sourceId)) { x.PageID = targetId; paragraphs.Add(x); }
                }

                G_Database.G.DeleteAndSaveTransfer(components, datapoints, wires, interfaces, articles, additionalArticles, moduls, modulIOs, descriptions, paragraphs);
                Docking_Projektbaum_SaveTree("Context_RoomControl_Transfer");
            }
            catch (Exception er)
            {
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
            Mouse.OverrideCursor = null;
        }

        #endregion

        #region Index

        /// <summary>
        /// Rebuilds every index folder of the project before printing or on its Update entry: the
        /// old index pages go, each "Folder Index" gets new pages whose page column starts at the
        /// number its ASP's first page will have, and all printable pages are numbered again.
        /// </summary>
        private void Index_Logic(TreeNodeProject Selected)
        {
            TreeNodeProject root = Selected;
            while (root._parent != null) root = root._parent;

            Index_DeletePages(root);
            G_Database.G.XSave();
            IndexPages = 0;

            List<TreeNodeProject> folders = new List<TreeNodeProject>();
            Docking_Projektbaum_FindPages(root, folders, "Folder Index");
            foreach (TreeNodeProject folder in folders)
            {
                int before = 0;
                Index_PagesBefore(root, folder._parent, ref before);
                IndexOffset = before + 1;
                Index_GeneratePages(folder);
            }

            Index_SetPageAndPages(root, 1, Index_Calculate_AllPages(root, 0));
            Docking_Projektbaum_SaveTree("Index_Logic");
        }

        /// <summary>
        /// Counts the printable pages before target's first child in the depth-first order
        /// Index_SetPageAndPages numbers them; true once target is reached.
        /// </summary>
        private bool Index_PagesBefore(TreeNodeProject node, TreeNodeProject target, ref int counter)
        {
            if (node == target) return true;
            foreach (TreeNodeProject tn in node.Children)
            {
                if (tn == target) return true;
                if ((tn.Function == "Schema" || tn.Function == "Evaluation" || tn.Function == "SchemaRoom" || tn.Function == "Cover" ||
                     tn.Function == "Description" || tn.Function == "Index" || tn.Function == "SchemaF05" || tn.Function == "SchemaF21")
                    && !tn.NoPrint && !node.NoPrint)
                    counter++;
                if (Index_PagesBefore(tn, target, ref counter)) return true;
            }
            return false;
        }

        private void Docking_Projektbaum_Treeview_Context_Index_Folder_Update_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "Folder Index")
            {
                try
                {
                    Index_Logic(item);
                    item.IsExpanded = true;
                }
                catch (Exception err)
                {
                    Mouse.OverrideCursor = null;
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                }
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_Index_Folder_Edit_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "Folder Index")
            {
                var Propertydata = item.GetProject();
                Propertydata.EditorDate = Convert.ToString(DateTime.Now);
                Propertydata.Editor = G_Settings.G.Lic_User;
                new Pop_Index_Edit(ref Propertydata).ShowDialog();
                Docking_Projektbaum_SetNode(item, Propertydata);
                Docking_Projektbaum_SaveTree("Index_Folder_Edit");
            }
            e.Handled = true;
        }

        private void Docking_Projektbaum_Treeview_Context_Index_Folder_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject)
            {
                DeleteTreeProjectNode();
            }
            e.Handled = true;
        }

        #endregion

        #region Bibliothek

        private void Docking_Library_Load_Local_Click(object sender, RoutedEventArgs e)
        {
            Docking_Library_Load_();
        }

        /// <summary>
        /// Builds the panel from the server resources folder, as Docking_Library_Load_ does from
        /// the local one.
        /// </summary>
        private void Docking_Library_Load_Server_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                Docking_Library_Stack.Children.Clear();

                foreach (string lc_fileEntry in Directory.GetDirectories(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Library\\"))
                {
                    Docking_Library_Items_Load(lc_fileEntry, new DirectoryInfo(lc_fileEntry).Name);
                }
            }
            catch (Exception ex)
            {
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// The expanders and toolboxes in the stack take the wheel; it scrolls the library.
        /// </summary>
        private void Docking_Library_Stack_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            Docking_Library_Scroll.ScrollToVerticalOffset(Docking_Library_Scroll.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        /// <summary>
        /// A clicked tile does not pull the library to it, as in the project tree.
        /// </summary>
        private void Docking_Library_Scroll_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        #endregion
    }
}
