using BELDANOR.Cache;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using BELDANOR.References;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace BELDANOR.Project
{
    /// <summary>
    /// The handlers of the resources, the files, the transfer, the search panel and the title
    /// bar of the page.
    /// </summary>
    public partial class ProjectDatabase
    {
        #region Resources

        /// <summary>
        /// Adds a template of the named row type to the evaluation or Excel folder.
        /// </summary>
        private void Resource_Template_Add(string type, bool evaluation)
        {
            try
            {
                Type rowType = Type.GetType(evaluation ? "BELDANOR.Project.Items.Evaluations." + type : "BELDANOR.Project.Excel." + type);
                if (rowType == null)
                {
                    Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Information"), type, MessageBoxButton.OK, Windows.MessageBoxStyle.Information);
                    return;
                }
                if (evaluation)
                {
                    xResourceEvaluation template = new xResourceEvaluation { Name = type, Evaluation = (Items.Evaluations.EvaluationItem)Activator.CreateInstance(rowType) };
                    template.Parent = G_CacheResources.G.xItemResourceEvaluations;
                    G_CacheResources.G.xItemResourceEvaluations.Children.Add(template);
                }
                else
                {
                    xResourceExcel template = new xResourceExcel { Name = type, Excel = (Excel.ExcelItem)Activator.CreateInstance(rowType) };
                    template.Parent = G_CacheResources.G.xItemResourceExcels;
                    G_CacheResources.G.xItemResourceExcels.Children.Add(template);
                }
                Resource_Templates_Save();
            }
            catch (Exception ex) { ShowError(ex); }
        }

        private void Resource_EvaluationArticleList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationArticleList", true); }
        private void Resource_EvaluationComponentList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationComponentList", true); }
        private void Resource_EvaluationConsumptionList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationConsumptionList", true); }
        private void Resource_EvaluationDatapointList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationDatapointList", true); }
        private void Resource_EvaluationExtendedComponentList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationExtendedComponentList", true); }
        private void Resource_EvaluationIndexList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationIndexList", true); }
        private void Resource_EvaluationInterfaceList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationInterfaceList", true); }
        private void Resource_EvaluationLoopCableList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationLoopCableList", true); }
        private void Resource_EvaluationLoopDeviceList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationLoopDeviceList", true); }
        private void Resource_EvaluationLoopProductList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationLoopProductList", true); }
        private void Resource_EvaluationLoopTotalList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationLoopTotalList", true); }
        private void Resource_EvaluationMatchingList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationMatchingList", true); }
        private void Resource_EvaluationRemarkList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationRemarkList", true); }
        private void Resource_EvaluationSystemList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationSystemList", true); }
        private void Resource_EvaluationTotalList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationTotalList", true); }
        private void Resource_EvaluationVdi05BWList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationVdi05BWList", true); }
        private void Resource_EvaluationVdi05List_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationVdi05List", true); }
        private void Resource_EvaluationVdi21List_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationVdi21List", true); }
        private void Resource_EvaluationWireList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("EvaluationWireList", true); }
        private void Resource_ExcelArticleList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelArticleList", false); }
        private void Resource_ExcelComponentList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelComponentList", false); }
        private void Resource_ExcelConsumptionList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelConsumptionList", false); }
        private void Resource_ExcelDatapointList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelDatapointList", false); }
        private void Resource_ExcelExtendedComponentList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelExtendedComponentList", false); }
        private void Resource_ExcelInterfaceList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelInterfaceList", false); }
        private void Resource_ExcelLoopDeviceList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelLoopDeviceList", false); }
        private void Resource_ExcelMatchingList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelMatchingList", false); }
        private void Resource_ExcelRemarkList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelRemarkList", false); }
        private void Resource_ExcelSystemList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelSystemList", false); }
        private void Resource_ExcelTotalList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelTotalList", false); }
        private void Resource_ExcelVdi05BWList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelVdi05BWList", false); }
        private void Resource_ExcelVdi05List_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelVdi05List", false); }
        private void Resource_ExcelVdi21List_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelVdi21List", false); }
        private void Resource_ExcelWireList_Add_Click(object sender, RoutedEventArgs e) { Resource_Template_Add("ExcelWireList", false); }

        /// <summary>
        /// A new (empty) sheet in the sheet folder; its drawing is made in the designer.
        /// </summary>
        private void Resource_Sheet_Add_Click(object sender, RoutedEventArgs e)
        {
            xResourceSheets sheet = new xResourceSheets { Name = "Sheet" };
            sheet.Parent = G_CacheResources.G.xItemResourceSheets;
            G_CacheResources.G.xItemResourceSheets.Children.Add(sheet);
            Resource_Templates_Save();
        }

        /// <summary>
        /// Exports a resource table as XML (rows as elements "row" with their x-columns).
        /// </summary>
        private void Resource_Export(string table, bool wide)
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog { Filter = "XML (.xml)|*.xml", FileName = table, DefaultExt = ".xml" };
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }
            try
            {
                XElement root = new XElement(table);
                IEnumerable<object> rows = wide ? SqlService.Sql20Read(G_CacheProject.G.Database, table).Cast<object>() : SqlService.Sql10Read(G_CacheProject.G.Database, table).Cast<object>();
                foreach (object row in rows)
                {
                    XElement element = new XElement("row");
                    foreach (var property in row.GetType().GetProperties().Where(p => p.Name.StartsWith("X") && p.PropertyType == typeof(string)))
                    { element.SetAttributeValue(property.Name.ToLowerInvariant(), (string)property.GetValue(row) ?? ""); }
                    root.Add(element);
                }
                root.Save(dialog.FileName);
            }
            catch (Exception ex) { ShowError(ex); }
        }

        /// <summary>
        /// Replaces a resource table by the rows of an exported XML file and reloads the tree.
        /// </summary>
        private void Resource_Import(string table, bool wide)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog { Filter = "XML (.xml)|*.xml" };
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }
            try
            {
                XElement root = XElement.Load(dialog.FileName);
                if (wide)
                {
                    List<SqlItem20> rows = root.Elements("row").Select(x => Resource_Row<SqlItem20>(x)).ToList();
                    SqlService.Sql20Delete(G_CacheProject.G.Database, table);
                    SqlService.Sql20Insert(G_CacheProject.G.Database, rows, table);
                }
                else
                {
                    List<SqlItem10> rows = root.Elements("row").Select(x => Resource_Row<SqlItem10>(x)).ToList();
                    SqlService.Sql10Delete(G_CacheProject.G.Database, table);
                    SqlService.Sql10Insert(G_CacheProject.G.Database, rows, table);
                }
                Resource_Logs_Insert("Import " + table);
                Load();
            }
            catch (Exception ex) { ShowError(ex); }
        }

        private static T Resource_Row<T>(XElement element) where T : new()
        {
            T row = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.Name.StartsWith("X") && p.PropertyType == typeof(string)))
            { property.SetValue(row, element.Attribute(property.Name.ToLowerInvariant())?.Value ?? ""); }
            return row;
        }

        private void Resource_Drops_Export_Click(object sender, RoutedEventArgs e) { Resource_Export("drops", true); }
        private void Resource_Drops_Import_Click(object sender, RoutedEventArgs e) { Resource_Import("drops", true); }
        private void Resource_Vdi_Export_Click(object sender, RoutedEventArgs e) { Resource_Export("vdi", false); }
        private void Resource_Vdi_Import_Click(object sender, RoutedEventArgs e) { Resource_Import("vdi", false); }
        private void Resource_Amev_Export_Click(object sender, RoutedEventArgs e) { Resource_Export("amev", false); }
        private void Resource_Amev_Import_Click(object sender, RoutedEventArgs e) { Resource_Import("amev", false); }

        /// <summary>
        /// Copies resources of this project into other project databases; the tree is read again.
        /// </summary>
        private void Resources_Transfer_Click(object sender, RoutedEventArgs e)
        {
            new Windows.ResourcesTransfer().ShowDialog();
            Load();
        }

        #endregion

        #region Lists, AMEV, matching, documents

        /// <summary>
        /// A function list page (report) under the selected item.
        /// </summary>
        private void Functionlist_Add(string name)
        {
            if (Selected is not IItem parent || parent is IItemPage || parent is xResources || parent is xFiles || parent.Type >= Enums.xItem.xFiles) { return; }
            xFunctionlistPage page = new xFunctionlistPage(parent) { Name = name };
            parent.Children.Add(page);
            UpdateReference(page, "Functionlist_Add");
            Save("Functionlist_Add");
            Resource_Logs_Insert("Add " + name + " (" + parent.Name + ")");
        }

        private void Functionlist_Datapoint_Click(object sender, RoutedEventArgs e) { Functionlist_Add("Datapoints"); }
        private void Functionlist_Component_Click(object sender, RoutedEventArgs e) { Functionlist_Add("Components"); }
        private void Functionlist_System_Click(object sender, RoutedEventArgs e) { Functionlist_Add("Systems"); }
        private void Functionlist_Asp_Click(object sender, RoutedEventArgs e) { Functionlist_Add("Accounts"); }
        private void Amev_Tree_Click(object sender, RoutedEventArgs e) { Functionlist_Add("AMEV"); }
        private void Amev_Excel_Click(object sender, RoutedEventArgs e) { Resource_Export("amev", false); }

        /// <summary>
        /// Deletes the function list pages below the selected item.
        /// </summary>
        private void Functionlist_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            List<IItem> items = new List<IItem> { item };
            GetFlattedItems(items, item);
            foreach (IItem page in items.OfType<xFunctionlistPage>().ToList())
            {
                SqlService.SqlDrawingDeleteAll(page.Uid, G_CacheProject.G.Database, "elements_normal");
                page.Parent?.Children.Remove(page);
            }
            Save("Functionlist_Delete_Click");
        }

        /// <summary>
        /// A documentation (comment) page under the selected item.
        /// </summary>
        private void Description_Click(object sender, RoutedEventArgs e) { Add_Executed<xComment>("Documentation", PageParents); }

        /// <summary>
        /// The components below the selected item against their ports (modules) or wires, shown
        /// in the matching window.
        /// </summary>
        private void Matching_Ports_Click(object sender, RoutedEventArgs e) { Matching_Executed(true); }
        private void Matching_Wires_Click(object sender, RoutedEventArgs e) { Matching_Executed(false); }

        private void Matching_Executed(bool ports)
        {
            if (Selected is not IItem item) { return; }
            try
            {
                ObservableCollection<RefComponent> components = new ObservableCollection<RefComponent>();
                GetComponents(item, components);
                UpdateReference(item, "Matching");
                List<ShareWindow> power = components.Where(c => c.ComponentModul).Select(c => new ShareWindow { Share1 = c.ComponentGeneratedKey, Share2 = c.ComponentModulPower.ToString() }).ToList();
                List<ShareWindow> matched = new List<ShareWindow>();
                List<ShareWindow> datapoints = new List<ShareWindow>();
                List<ShareWindow> unmatched = new List<ShareWindow>();
                foreach (RefComponent component in components)
                {
                    if (ports)
                    {
                        foreach (var port in component.ComponentPorts)
                        {
                            ShareWindow entry = new ShareWindow { Share1 = component.ComponentGeneratedKey, Share2 = port.PortUids };
                            if (string.IsNullOrEmpty(port.PortUids)) { unmatched.Add(entry); } else { matched.Add(entry); }
                        }
                        foreach (var datapoint in component.ComponentDatapoints) { datapoints.Add(new ShareWindow { Share1 = component.ComponentGeneratedKey, Share2 = datapoint.DatapointCounter }); }
                    }
                    else
                    {
                        foreach (var wire in component.ComponentWires) { datapoints.Add(new ShareWindow { Share1 = component.ComponentGeneratedKey, Share2 = wire.WireCounter }); }
                    }
                }
                new Windows.MatchingCalulation(power, matched, datapoints, unmatched).ShowDialog();
            }
            catch (Exception ex) { ShowError(ex); }
        }

        /// <summary>
        /// The article list of the selected item, written into a workbook in the XFiles folder.
        /// </summary>
        private void Article_Files_Export_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            try
            {
                List<Excel.ExcelArticleList> rows = GetArticleList(item, new Excel.ExcelArticleList());
                Spire.Xls.Workbook workbook = new Spire.Xls.Workbook();
                Spire.Xls.Worksheet sheet = workbook.Worksheets.Add("Articles");
                var columns = typeof(Excel.ExcelArticleList).GetProperties().Where(p => p.PropertyType == typeof(string) && p.Name != "Name" && p.Name != "Template" && p.Name != "Sheet" && !p.Name.StartsWith("Filter")).ToList();
                for (int c = 0; c < columns.Count; c++) { sheet.Range[1, c + 1].Value = columns[c].Name; }
                for (int r = 0; r < rows.Count; r++)
                {
                    for (int c = 0; c < columns.Count; c++) { sheet.Range[r + 2, c + 1].Value = (string)columns[c].GetValue(rows[r]) ?? ""; }
                }
                string folder = G_CacheProject.G.Folder + "\\XFiles\\";
                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
                workbook.SaveToFile(folder + item.Name + "_Articles.xlsx");
                Resource_Logs_Insert("Article list (" + item.Name + ")");
                xFiles_Update_Click(sender, e);
            }
            catch (Exception ex) { ShowError(ex); }
        }

        /// <summary>
        /// Opens the folder of the project's files (images and documents).
        /// </summary>
        private void Library_Images_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string folder = G_CacheProject.G.Folder + "\\XFiles\\";
                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
                Process.Start(new ProcessStartInfo(folder) { UseShellExecute = true });
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        /// <summary>
        /// Removes drawing elements and components whose page is no longer in the tree.
        /// </summary>
        private void Database_Clear_Click(object sender, RoutedEventArgs e)
        {
            if (xItemProject == null) { return; }
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                List<IItem> items = new List<IItem> { xItemProject };
                GetFlattedItems(items, xItemProject);
                HashSet<Guid> uids = new HashSet<Guid>(items.Select(x => x.Uid));
                foreach (string table in new[] { "elements_normal", "elements_loop" })
                {
                    foreach (Guid pid in SqlService.SqlDrawingReadVersion2Elements(null, G_CacheProject.G.Database, table).Select(x => x.Pid).Distinct().Where(x => !uids.Contains(x)).ToList())
                    { SqlService.SqlDrawingDeleteAll(pid, G_CacheProject.G.Database, table); }
                }
                List<Guid> orphans = SqlService.SqlReadComponents(G_CacheProject.G.Database).Select(x => x.Pid).Distinct().Where(x => !uids.Contains(x)).ToList();
                SqlService.SqlDeleteComponents(G_CacheProject.G.Database, orphans);
                Resource_Logs_Insert("Database clear");
            }
            catch (Exception ex) { ShowError(ex); }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Pastes a copied room (the XML the Transfer window takes) into the selected room page,
        /// or into every room page below the selected item.
        /// </summary>
        private void TransferOverProject_Click(object sender, RoutedEventArgs e) { Transfer_Rooms(); }
        private void TransferOverRoomControl_Click(object sender, RoutedEventArgs e) { Transfer_Rooms(); }

        private void Transfer_Rooms()
        {
            if (Selected is not IItem item) { return; }
            ShareWindow share = new ShareWindow { Share1 = "" };
            new Windows.Transfer(ref share).ShowDialog();
            if (string.IsNullOrEmpty(share.Share1)) { return; }
            List<xRoomPage> rooms = new List<xRoomPage>();
            GetRooms(item, rooms);
            foreach (xRoomPage room in rooms) { Transfer_Executed(room, share.Share1); }
            UpdateReference(item, "Transfer");
            Save("Transfer");
            Resource_Logs_Insert("Transfer (" + item.Name + ")");
        }

        #endregion

        #region Files

        private void xFiles_Update_Click(object sender, RoutedEventArgs e)
        {
            if (xItemFiles != null) { xItemDefault.Children.Remove(xItemFiles); xItemFiles = null; }
            CreateFiles();
        }

        private void xFile_Open_Click(object sender, RoutedEventArgs e)
        {
            string path = Selected is xFile file ? file.Path : Selected is xFiles files ? files.Path : G_CacheProject.G?.Folder;
            if (string.IsNullOrEmpty(path)) { return; }
            try { Process.Start(new ProcessStartInfo(path) { UseShellExecute = true }); }
            catch (System.ComponentModel.Win32Exception) { }
        }

        #endregion

        #region Search

        private readonly List<IItem> SearchResults = new List<IItem>();
        private int SearchIndex = -1;

        /// <summary>
        /// The items whose name or description holds the text, listed in the search tree.
        /// </summary>
        private void Search_Execute(string text)
        {
            SearchResults.Clear();
            SearchIndex = -1;
            if (!string.IsNullOrWhiteSpace(text))
            {
                foreach (IItem root in xItemDefault.Children)
                {
                    List<IItem> items = new List<IItem> { root };
                    GetFlattedItems(items, root);
                    SearchResults.AddRange(items.Where(x => (x.Name ?? "").Contains(text, StringComparison.OrdinalIgnoreCase) || (x.Description ?? "").Contains(text, StringComparison.OrdinalIgnoreCase)));
                }
            }
            treeSearch.ItemsSource = null;
            treeSearch.ItemsSource = SearchResults.ToList();
        }

        private void Search_Set(TextBox box)
        {
            mySearch.Text = box.Text;
            Search_Execute(box.Text);
        }

        private void Search_Select(int index)
        {
            if (SearchResults.Count == 0) { return; }
            SearchIndex = (index + SearchResults.Count) % SearchResults.Count;
            IItem item = SearchResults[SearchIndex];
            for (IItem parent = item.Parent; parent != null; parent = parent.Parent) { parent.IsExpanded = true; }
            item.IsSelected = true;
        }

        private void Search_GotFocus(object sender, RoutedEventArgs e)
        {
            notextsearch.Width = double.NaN;
            mySearch.Focus();
        }

        private void Find_Click(object sender, RoutedEventArgs e)
        {
            Search_GotFocus(sender, e);
            Search_Execute(mySearch.Text);
        }

        private void CloseSearch(object sender, RoutedEventArgs e)
        {
            notextsearch.Width = 0;
            SearchResults.Clear();
            treeSearch.ItemsSource = null;
        }

        private void StartResearch(object sender, RoutedEventArgs e) { Search_Execute(mySearch.Text); Search_Select(0); }
        private void LeftResearch(object sender, RoutedEventArgs e) { Search_Select(SearchIndex - 1); }
        private void RightResearch(object sender, RoutedEventArgs e) { Search_Select(SearchIndex + 1); }

        private void TreeSearch_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue is IItem item) { Search_Select(SearchResults.IndexOf(item)); }
        }

        private void SetAmev(object sender, RoutedEventArgs e) { Search_Set(tbAmev); }
        private void Setrouter(object sender, RoutedEventArgs e) { Search_Set(tbRouter); }
        private void SetUnterverteiler(object sender, RoutedEventArgs e) { Search_Set(tbUnterverteiler); }
        private void SetIPAdresse(object sender, RoutedEventArgs e) { Search_Set(tbIPAdresse); }
        private void SetVDI3814(object sender, RoutedEventArgs e) { Search_Set(tbVDI3814); }
        private void SetVerwendung(object sender, RoutedEventArgs e) { Search_Set(tbVerwendung); }
        private void SetKS2(object sender, RoutedEventArgs e) { Search_Set(tbKS2); }
        private void SetEtage(object sender, RoutedEventArgs e) { Search_Set(tbEtage); }
        private void SetFunktion(object sender, RoutedEventArgs e) { Search_Set(tbFunktion); }
        private void SetDeltaPlus(object sender, RoutedEventArgs e) { Search_Set(tbDeltaPlus); }
        private void SetMSR(object sender, RoutedEventArgs e) { Search_Set(tbMSR); }
        private void SetGeraetehersteller(object sender, RoutedEventArgs e) { Search_Set(tbGeraetehersteller); }
        private void SetSollwertverstellung(object sender, RoutedEventArgs e) { Search_Set(tbSollwertverstellung); }
        private void SetTabObjektname(object sender, RoutedEventArgs e) { Search_Set(tbTabObjektname); }
        private void SetM71(object sender, RoutedEventArgs e) { Search_Set(tbM71); }
        private void SetEPI(object sender, RoutedEventArgs e) { Search_Set(tbEPI); }
        private void SetProjektkennzeichen(object sender, RoutedEventArgs e) { Search_Set(tbProjektkennzeichen); }
        private void SetAbweichungspruefung(object sender, RoutedEventArgs e) { Search_Set(tbAbweichungspruefung); }
        private void SetOPCZugriffspfad(object sender, RoutedEventArgs e) { Search_Set(tbOPCZugriffspfad); }
        private void SetStrangfuehrungsgruppe(object sender, RoutedEventArgs e) { Search_Set(tbStatrangfuehrungsgruppe); }
        private void SetGeneriererfolg(object sender, RoutedEventArgs e) { Search_Set(tbGeneriererfolg); }
        private void SetKomponentenklasse(object sender, RoutedEventArgs e) { Search_Set(tbKomponentenklasse); }
        private void SetAether(object sender, RoutedEventArgs e) { Search_Set(tbAether); }
        private void SetFuehrung(object sender, RoutedEventArgs e) { Search_Set(tbFuehrung); }
        private void SetPLZUKV(object sender, RoutedEventArgs e) { Search_Set(tbPLZ); }
        private void SetRouterdienst(object sender, RoutedEventArgs e) { Search_Set(tbRouterdienst); }
        private void SetEbenen(object sender, RoutedEventArgs e) { Search_Set(tbEbenen); }
        private void SetBewertungKNX(object sender, RoutedEventArgs e) { Search_Set(tbBewertungKNX); }
        private void SetBemerkung(object sender, RoutedEventArgs e) { Search_Set(tbBemerkung); }
        private void SetIndex(object sender, RoutedEventArgs e) { Search_Set(tbIndex); }
        private void SetManufacturer(object sender, RoutedEventArgs e) { Search_Set(tbManufacturer); }
        private void SetArtikelnummer(object sender, RoutedEventArgs e) { Search_Set(tbArtikelnummer); }
        private void SetMAPNr(object sender, RoutedEventArgs e) { Search_Set(tbMAPNr); }
        private void SetAmount(object sender, RoutedEventArgs e) { Search_Set(tbAmount); }
        private void SetDesignation(object sender, RoutedEventArgs e) { Search_Set(tbDesignation); }
        private void SetMassunit(object sender, RoutedEventArgs e) { Search_Set(tbMassunit); }
        private void SetPrice(object sender, RoutedEventArgs e) { Search_Set(tbPrice); }
        private void SetKHS(object sender, RoutedEventArgs e) { Search_Set(tbKHS); }
        private void tbAmev_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbAmev.Text); }
        private void tbRouter_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbRouter.Text); }
        private void tbUnterverteiler_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbUnterverteiler.Text); }
        private void tbIPAdresse_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbIPAdresse.Text); }
        private void tbVDI3814_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbVDI3814.Text); }
        private void tbVerwendung_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbVerwendung.Text); }
        private void tbKS2_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbKS2.Text); }
        private void tbEtage_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbEtage.Text); }
        private void tbFunktion_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbFunktion.Text); }
        private void tbDeltaPlus_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbDeltaPlus.Text); }
        private void tbMSR_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbMSR.Text); }
        private void tbGeraetehersteller_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbGeraetehersteller.Text); }
        private void tbSollwertverstellung_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbSollwertverstellung.Text); }
        private void tbTabObjektname_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbTabObjektname.Text); }
        private void tbM71_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbM71.Text); }
        private void tbEPI_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbEPI.Text); }
        private void tbProjektkennzeichen_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbProjektkennzeichen.Text); }
        private void tbAbweichungspruefung_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbAbweichungspruefung.Text); }
        private void tbOPCZugriffspfad_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbOPCZugriffspfad.Text); }
        private void tbStatrangfuehrungsgruppe_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbStatrangfuehrungsgruppe.Text); }
        private void tbGeneriererfolg_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbGeneriererfolg.Text); }
        private void tbKomponentenklasse_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbKomponentenklasse.Text); }
        private void tbAether_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbAether.Text); }
        private void tbFuehrung_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbFuehrung.Text); }
        private void tbPLZ_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbPLZ.Text); }
        private void tbRouterdienst_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbRouterdienst.Text); }
        private void tbEbenen_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbEbenen.Text); }
        private void tbBewertungKNX_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbBewertungKNX.Text); }
        private void tbBemerkung_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbBemerkung.Text); }
        private void tbIndex_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbIndex.Text); }
        private void tbManufacturer_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbManufacturer.Text); }
        private void tbArtikelnummer_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbArtikelnummer.Text); }
        private void tbMAPNr_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbMAPNr.Text); }
        private void tbAmount_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbAmount.Text); }
        private void tbDesignation_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbDesignation.Text); }
        private void tbMassunit_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbMassunit.Text); }
        private void tbPrice_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbPrice.Text); }
        private void tbKHS_TextChanged(object sender, TextChangedEventArgs e) { Search_Execute(tbKHS.Text); }

        #endregion

        #region Title bar and history

        private readonly List<IItem> History = new List<IItem>();
        private int HistoryIndex = -1;

        /// <summary>
        /// Goes to an item of the selection history (back and forward).
        /// </summary>
        private void History_Go(int index)
        {
            if (index < 0 || index >= History.Count) { return; }
            HistoryIndex = index;
            History[index].IsSelected = true;
        }

        private void History_Add()
        {
            if (Selected is not IItem item || (HistoryIndex >= 0 && HistoryIndex < History.Count && History[HistoryIndex] == item)) { return; }
            if (HistoryIndex < History.Count - 1) { History.RemoveRange(HistoryIndex + 1, History.Count - HistoryIndex - 1); }
            History.Add(item);
            HistoryIndex = History.Count - 1;
        }

        private void Back_Hist(object sender, RoutedEventArgs e) { History_Add(); History_Go(HistoryIndex - 1); }
        private void Fore_Hist(object sender, RoutedEventArgs e) { History_Go(HistoryIndex + 1); }
        private void Start_Hist(object sender, RoutedEventArgs e) { History_Add(); if (xItemProject != null) { xItemProject.IsSelected = true; History_Add(); } }
        private void Reload_Hist(object sender, RoutedEventArgs e) { Load(); }

        private void Close_Hist(object sender, RoutedEventArgs e) { Window.GetWindow(this)?.Close(); }

        private void Size_Hist(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window != null) { window.WindowState = window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized; }
        }

        private void ToTray_Hist(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window != null) { window.WindowState = WindowState.Minimized; }
        }

        #endregion
    }
}
