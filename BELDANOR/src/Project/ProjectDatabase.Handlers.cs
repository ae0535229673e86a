using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using BELDANOR.Project.Items.Evaluations;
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

namespace BELDANOR.Project
{
    /// <summary>
    /// The handlers the page's XAML names: tree, context menus, numbering, marks, resources,
    /// search panel and title bar.
    /// </summary>
    public partial class ProjectDatabase
    {
        private IItem Selected => Tree.SelectedItem as IItem;

        private static void ShowError(Exception ex)
        {
            Mouse.OverrideCursor = null;
            Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error);
        }

        #region Tree

        /// <summary>
        /// A double click opens a page (or a sheet/evaluation template) in the designer and any
        /// other item in its editor.
        /// </summary>
        private void TreeItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is TreeViewItem container && container.DataContext is IItem item && item == Selected)
            {
                e.Handled = true;
                if (item is IItemPage || item is xResourceEvaluation || (item is xResourceSheets && item.Parent != null)) { Drawing_Open_Executed(item, false); }
                else { Edit_Executed(item); }
            }
        }

        private void Tree_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        private void tree_Checktest_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue is IItem item) { item.IsSelected = true; }
        }

        private void Project_Click(object sender, RoutedEventArgs e)
        {
            if (xItemProject == null) { return; }
            xItemProject.IsSelected = true;
            PropertyShow.ItemsSource = new List<IItem> { xItemProject };
        }

        private void ExpanderModules_Click(object sender, RoutedEventArgs e)
        {
            SetExpanded(xItemDefault.Children, true);
        }

        private void CollapserModules_Click(object sender, RoutedEventArgs e)
        {
            SetExpanded(xItemDefault.Children, false);
        }

        private static void SetExpanded(IEnumerable<IItem> items, bool expanded)
        {
            foreach (IItem item in items)
            {
                item.IsExpanded = expanded;
                SetExpanded(item.Children, expanded);
            }
        }

        #endregion

        #region Edit

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is IItem item) { Edit_Executed(item); }
        }

        /// <summary>
        /// Resources open their editors, every other item the property window; what they
        /// changed is stored afterwards.
        /// </summary>
        private void Edit_Executed(IItem item)
        {
            try
            {
                IItem share = item;
                switch (item)
                {
                    case xResourceKey key:
                        List<SqlItem10> keys = SqlService.Sql10Read(G_CacheProject.G.Database, "keys");
                        new Windows.ResourcesKeyEdit(ref keys).ShowDialog();
                        SqlService.Sql10Delete(G_CacheProject.G.Database, "keys");
                        SqlService.Sql10Insert(G_CacheProject.G.Database, keys, "keys");
                        Resource_Key_Load();
                        break;
                    case xResourceColor: new Windows.ResourcesColorsEdit(ref share).ShowDialog(); Resource_Save(item); break;
                    case xResourceMark: new Windows.ResourcesMarksEdit(ref share).ShowDialog(); Resource_Save(item); break;
                    case xResourceDpcom: new Windows.ResourcesDpcomsEdit(ref share).ShowDialog(); Resource_Save(item); break;
                    case xResourceLog: new Windows.ResourcesLogsEdit(ref share).ShowDialog(); Resource_Save(item); break;
                    case xResourceTextOrientations: new Windows.ResourcesTextComponentOrientationsEdit(ref share).ShowDialog(); Resource_Save(item); break;
                    case xResourceFastpicker fastpicker:
                        ObservableCollection<RefDatapoint> datapoints = fastpicker.ComponentDatapoints;
                        ObservableCollection<RefWire> wires = fastpicker.ComponentWires;
                        ObservableCollection<RefInterface> interfaces = fastpicker.ComponentInterfaces;
                        new Windows.ResourcesFastpickerEdit(ref datapoints, ref wires, ref interfaces).ShowDialog();
                        Resource_Save(item);
                        break;
                    case xResourceVdi vdi:
                        List<Functionlist05Reference> list05 = vdi.reference05.ToList();
                        List<Functionlist05BWReference> list05BW = vdi.reference05BW.ToList();
                        List<Functionlist21Reference> list21 = vdi.reference21.ToList();
                        new Windows.ResourcesVdiEdit(ref list05, ref list05BW, ref list21).ShowDialog();
                        vdi.reference05 = new ObservableCollection<Functionlist05Reference>(list05);
                        vdi.reference05BW = new ObservableCollection<Functionlist05BWReference>(list05BW);
                        vdi.reference21 = new ObservableCollection<Functionlist21Reference>(list21);
                        Resource_Save(item);
                        break;
                    case xResourceEvaluation evaluation: new Windows.ResourceEvaluationEdit(ref evaluation).ShowDialog(); Resource_Save(item); break;
                    case xResourceExcel excel: new Windows.ResourceExcelEdit(ref excel).ShowDialog(); Resource_Save(item); break;
                    case xResourceParameter:
                    case xResourceDrop:
                    case xResourceAmev:
                    case xResourceSheets:
                        new Windows.IItemProperties(ref share).ShowDialog(); Resource_Save(item); break;
                    case xResources:
                    case xFiles:
                    case xFile:
                        break;
                    default:
                        new Windows.IItemProperties(ref share).ShowDialog();
                        UpdateReference(item, "Edit_Click");
                        Save("Edit_Click");
                        Resource_Logs_Insert("Edit (" + item.Name + ")");
                        break;
                }
            }
            catch (Exception ex) { ShowError(ex); }
        }

        private void MultiEdit_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            try
            {
                List<IItem> items = new List<IItem> { item };
                GetFlattedItems(items, item);
                ObservableCollection<RefComponent> components = new ObservableCollection<RefComponent>();
                GetComponents(item, components);
                ObservableCollection<RefLoop> loops = new ObservableCollection<RefLoop>();
                GetLoops(item, loops);
                new Windows.IItemMultiEdit(ref items, ref components, ref loops).ShowDialog();
                UpdateReference(item, "MultiEdit_Click");
                Save("MultiEdit_Click");
                Resource_Logs_Insert("Multi edit (" + item.Name + ")");
            }
            catch (Exception ex) { ShowError(ex); }
        }

        private void Multi_Click(object sender, RoutedEventArgs e)
        {
            MultiEdit_Click(sender, e);
        }

        #endregion

        #region Add

        /// <summary>
        /// Adds a new item under the selected one (only under the kinds of parent named), named
        /// after its kind, stores the tree and selects the new item.
        /// </summary>
        private void Add_Executed<T>(string name, params Type[] parents) where T : IItem
        {
            if (Selected is not IItem parent || !parents.Contains(parent.GetType())) { return; }
            try
            {
                T item = (T)Activator.CreateInstance(typeof(T), parent);
                item.Name = name;
                parent.Children.Add(item);
                parent.IsExpanded = true;
                UpdateReference(item, "Add");
                Save("Add_" + typeof(T).Name);
                Resource_Logs_Insert("Add " + name + " (" + parent.Name + ")");
                item.IsSelected = true;
            }
            catch (Exception ex) { ShowError(ex); }
        }

        private static readonly Type[] ProjectParents = { typeof(xProject), typeof(xBundle) };
        private static readonly Type[] FolderParents = { typeof(xProject), typeof(xBundle), typeof(xAsp) };
        private static readonly Type[] PageParents = { typeof(xProject), typeof(xBundle), typeof(xAsp), typeof(xSystemFolder), typeof(xIndexFolder), typeof(xEvaluationFolder) };

        private void Add_Bundle_Click(object sender, RoutedEventArgs e) { Add_Executed<xBundle>("Bundle", typeof(xProject)); }
        private void Add_Asp_Click(object sender, RoutedEventArgs e) { Add_Executed<xAsp>("Account", ProjectParents); }
        private void Add_IndexFolder_Click(object sender, RoutedEventArgs e) { Add_Executed<xIndexFolder>("Index", FolderParents); }
        private void Add_EvaluationFolder_Click(object sender, RoutedEventArgs e) { Add_Executed<xEvaluationFolder>("Evaluation", FolderParents); }
        private void Add_SystemFolder_Click(object sender, RoutedEventArgs e) { Add_Executed<xSystemFolder>("System", FolderParents); }
        private void Add_RoomFolder_Click(object sender, RoutedEventArgs e) { Add_Executed<xRoomFolder>("Room", FolderParents); }
        private void Add_Comment_Click(object sender, RoutedEventArgs e) { Add_Executed<xComment>("Comment", PageParents); }
        private void Add_Cover_Click(object sender, RoutedEventArgs e) { Add_Executed<xCover>("Cover", PageParents); }
        private void Add_SystemPage_Click(object sender, RoutedEventArgs e) { Add_Executed<xSystemPage>("Page", PageParents); }
        private void Add_PdfPage_Click(object sender, RoutedEventArgs e) { Add_Executed<xPdfPage>("Pdf", PageParents); }
        private void Add_ImagePage_Click(object sender, RoutedEventArgs e) { Add_Executed<xImagePage>("Image", PageParents); }
        private void Add_LoopPage_Click(object sender, RoutedEventArgs e) { Add_Executed<xLoopPage>("Loop", PageParents); }
        private void Add_RoomPage_Click(object sender, RoutedEventArgs e) { Add_Executed<xRoomPage>("Room", typeof(xRoomFolder)); }
        private void Add_VirtualComponent_Click(object sender, RoutedEventArgs e) { Add_Executed<xVirtualComponent>("Component", typeof(xSystemFolder), typeof(xRoomFolder), typeof(xAsp)); }

        #endregion

        #region Delete, duplicate

        /// <summary>
        /// Deletes the selected item with everything below it: tree, drawings and components;
        /// resource templates from their folder.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item || item.Parent == null || item is xProject) { return; }
            if (Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Question"), Converters.LanguageConverter.ConvertInCode("Message.QuestionDelete") + "\n" + item.Name, MessageBoxButton.YesNo, Windows.MessageBoxStyle.Question) != MessageBoxResult.Yes)
            { return; }
            try
            {
                Drawing_Clear_Executed();
                List<IItem> items = new List<IItem> { item };
                GetFlattedItems(items, item);
                foreach (IItem deleted in items)
                { SqlService.SqlDrawingDeleteAll(deleted.Uid, G_CacheProject.G.Database, Drawing_Table(deleted)); }
                SqlService.SqlDeleteComponents(G_CacheProject.G.Database, items.Select(x => x.Uid).ToList());
                item.Parent.Children.Remove(item);
                if (item is xResourceEvaluation || item is xResourceExcel || item is xResourceSheets) { Resource_Templates_Save(); }
                else { Save("Delete_Click"); }
                Resource_Logs_Insert("Delete (" + item.Name + ")");
            }
            catch (Exception ex) { ShowError(ex); }
        }

        /// <summary>
        /// Copies the selected page or folder (with its subtree, drawings and components, all on
        /// new uids) beside it under the name the Duplicate window gives.
        /// </summary>
        private void Duplicate_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item || item.Parent == null || item is xProject || item.Type >= xItem.xFiles) { return; }
            ShareWindow share = new ShareWindow { Share1 = item.Name + " (Copy)" };
            new Windows.Duplicate(ref share).ShowDialog();
            if (string.IsNullOrEmpty(share.Share1)) { return; }
            try
            {
                IItem copy = Duplicate_Executed(item, item.Parent);
                copy.Name = share.Share1;
                item.Parent.Children.Add(copy);
                UpdateReference(copy, "Duplicate_Click");
                Save("Duplicate_Click");
                Resource_Logs_Insert("Duplicate (" + item.Name + ")");
            }
            catch (Exception ex) { ShowError(ex); }
        }

        private IItem Duplicate_Executed(IItem source, IItem parent)
        {
            SqlItem sql = source.GetSql();
            Guid newUid = Guid.NewGuid();
            sql.Uid = newUid;
            sql.Pid = parent.Uid;
            IItem copy = (IItem)Activator.CreateInstance(source.GetType(), parent, sql);
            copy.Parent = parent;

            // Drawing elements and their components on new uids; a component keeps the uid of its
            // element.
            Dictionary<string, string> uids = new Dictionary<string, string>();
            List<SqlElement> elements = SqlService.SqlDrawingReadElements(source.Uid, G_CacheProject.G.Database, Drawing_Table(source));
            foreach (SqlElement element in elements)
            {
                string uid = Guid.NewGuid().ToString();
                uids[element.Uid] = uid;
                element.Uid = uid;
                element.Pid = newUid;
            }
            SqlService.SqlDrawingInsertAll(G_CacheProject.G.Database, Drawing_Table(source), elements);
            if (source is IItemPage sourcePage && copy is IItemPage copyPage)
            {
                copyPage.Components = new ObservableCollection<RefComponent>();
                foreach (RefComponent component in sourcePage.Components)
                {
                    SqlComponent row = component.GetSql();
                    row.Uid = uids.TryGetValue(row.Uid, out string uid) ? uid : Guid.NewGuid().ToString();
                    row.Pid = newUid;
                    RefComponent newComponent = new RefComponent(row);
                    newComponent.ComponentPid = newUid;
                    copyPage.Components.Add(newComponent);
                }
            }
            foreach (IItem child in source.Children) { copy.Children.Add(Duplicate_Executed(child, copy)); }
            return copy;
        }

        #endregion

        #region Marks and printing

        private void MarkChange(string mark)
        {
            if (Selected is not IItem item) { return; }
            var property = item.GetType().GetProperty("Mark");
            if (property == null || property.PropertyType != typeof(string)) { return; }
            property.SetValue(item, mark);
            Save("MarkChange");
        }

        private void MarkChangeNone_Click(object sender, RoutedEventArgs e) { MarkChange(""); }
        private void MarkChangeApproval_Click(object sender, RoutedEventArgs e) { MarkChange("Approval"); }
        private void MarkChangeConflict_Click(object sender, RoutedEventArgs e) { MarkChange("Conflict"); }
        private void MarkChangeError_Click(object sender, RoutedEventArgs e) { MarkChange("Error"); }
        private void MarkChangeEdit_Click(object sender, RoutedEventArgs e) { MarkChange("Edit"); }
        private void MarkChangeNew_Click(object sender, RoutedEventArgs e) { MarkChange("New"); }
        private void MarkChangePin_Click(object sender, RoutedEventArgs e) { MarkChange("Pin"); }
        private void MarkChangeHighPriority_Click(object sender, RoutedEventArgs e) { MarkChange("High_Priority"); }
        private void MarkChangeMediumPriority_Click(object sender, RoutedEventArgs e) { MarkChange("Medium_Priority"); }
        private void MarkChangeHand_Click(object sender, RoutedEventArgs e) { MarkChange("Hand"); }

        /// <summary>
        /// Clears the marks of the selected item and everything below it.
        /// </summary>
        private void MarkRemove_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            List<IItem> items = new List<IItem> { item };
            GetFlattedItems(items, item);
            foreach (IItem marked in items) { marked.GetType().GetProperty("Mark")?.SetValue(marked, ""); }
            Save("MarkRemove_Click");
        }

        private void PrintingChangeAllow_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            item.Printing = true;
            Save("PrintingChangeAllow_Click");
        }

        private void PrintingChangeDeny_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            item.Printing = false;
            Save("PrintingChangeDeny_Click");
        }

        /// <summary>
        /// Lets the selected item and everything below it print again.
        /// </summary>
        private void PrintingRemove_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            List<IItem> items = new List<IItem> { item };
            GetFlattedItems(items, item);
            foreach (IItem printing in items) { printing.Printing = true; }
            Save("PrintingRemove_Click");
        }

        #endregion

        #region Numbering

        /// <summary>
        /// Asks for the first number (SelectNumber); null when cancelled or no number.
        /// </summary>
        private static int? Numeration_Start()
        {
            ShareWindow share = new ShareWindow { Share1 = "1" };
            new Windows.SelectNumber(ref share).ShowDialog();
            return int.TryParse(share.Share1, out int start) ? start : null;
        }

        /// <summary>
        /// The components below the selected item, grouped by page in tree order.
        /// </summary>
        private List<List<RefComponent>> Numeration_Pages(IItem item)
        {
            List<IItem> items = new List<IItem> { item };
            GetFlattedItems(items, item);
            return items.OfType<IItemPage>().Select(x => x.Components.ToList()).ToList();
        }

        private void Numeration_Components(bool restart, bool unique, bool moduls)
        {
            if (Selected is not IItem item || Numeration_Start() is not int start) { return; }
            var groups = Numeration_Pages(item).Select(x => x.Where(c => c.ComponentModul == moduls || !moduls));
            if (unique) { ProjectDatabaseNumbering.Counters(groups, start, restart, (c, n) => c.ComponentUnique = n); }
            else { ProjectDatabaseNumbering.Counters(groups, start, restart, (c, n) => c.ComponentCounter = n); }
            Numeration_Finish(item, "Numbering components");
        }

        private void Numeration_Datapoints(bool restart, bool unique)
        {
            if (Selected is not IItem item || Numeration_Start() is not int start) { return; }
            var groups = Numeration_Pages(item).SelectMany(x => x).Select(c => c.ComponentDatapoints.AsEnumerable());
            if (!restart) { groups = new[] { groups.SelectMany(x => x) }; }
            if (unique) { ProjectDatabaseNumbering.Counters(groups, start, restart, (d, n) => d.DatapointUnique = n); }
            else { ProjectDatabaseNumbering.Counters(groups, start, restart, (d, n) => d.DatapointCounter = n); }
            Numeration_Finish(item, "Numbering datapoints");
        }

        private void Numeration_Wires(bool restart)
        {
            if (Selected is not IItem item || Numeration_Start() is not int start) { return; }
            var groups = Numeration_Pages(item).SelectMany(x => x).Select(c => c.ComponentWires.AsEnumerable());
            if (!restart) { groups = new[] { groups.SelectMany(x => x) }; }
            ProjectDatabaseNumbering.Counters(groups, start, restart, (w, n) => w.WireCounter = n);
            Numeration_Finish(item, "Numbering wires");
        }

        /// <summary>
        /// Numbers the loop elements of type T (devices, moduls, components, cables; with pins
        /// the pins inside the combined devices and moduls) on the loop pages below the selected
        /// item, in their sequence; restart begins every page (with pins every element) at the
        /// first number. The loop elements are what a loop page stores, so they are written back
        /// to "elements_loop".
        /// </summary>
        private void Numeration_Loops<T>(bool restart, bool pins)
        {
            if (Selected is not IItem item || Numeration_Start() is not int start) { return; }
            try
            {
                List<IItem> items = new List<IItem> { item };
                GetFlattedItems(items, item);
                int counter = start;
                foreach (xLoopPage page in items.OfType<xLoopPage>())
                {
                    if (restart) { counter = start; }
                    Drawing.Designer designer = new Drawing.Designer { Pid = page.Uid };
                    List<SqlElement> rows = new List<SqlElement>();
                    foreach (SqlElement row in SqlService.SqlDrawingReadElements(page.Uid, G_CacheProject.G.Database, "elements_loop").OrderBy(x => x.Sequence))
                    {
                        Drawing.IElement element = designer.Board_Element_Create(row, 0, 0);
                        if (element is T)
                        {
                            if (pins && restart) { counter = start; }
                            List<object> numbered = new List<object>();
                            if (!pins) { numbered.Add(element); }
                            else if (element.GetType().GetProperty("cxCombine")?.GetValue(element) is Drawing.Elements.cxCombine combine)
                            { numbered.AddRange(combine.Combiens.OfType<Drawing.Elements.Combine.cxLpPin>()); }
                            foreach (object entry in numbered)
                            { entry.GetType().GetProperty("LoopCounter")?.SetValue(entry, (counter++).ToString()); }
                            rows.Add(element.GetSql());
                        }
                        else { rows.Add(row); }
                    }
                    SqlService.SqlDrawingDeleteAll(page.Uid, G_CacheProject.G.Database, "elements_loop");
                    SqlService.SqlDrawingInsertAll(G_CacheProject.G.Database, "elements_loop", rows);
                    List<SqlProduct> products = SqlService.SqlReadProducts(page.Uid, G_CacheProject.G.Database);
                    page.Loops.Clear();
                    foreach (RefLoop loop in GetPageLoops(page.Uid))
                    {
                        if (loop is RefLoopBase loopbase)
                        { loopbase.LoopProducts = new ObservableCollection<RefProduct>(products.Where(x => x.Cid == loopbase.Uid.ToString()).Select(x => new RefProduct(x))); }
                        page.Loops.Add(loop);
                    }
                }
                Numeration_Finish(item, "Numbering " + typeof(T).Name);
            }
            catch (Exception ex) { ShowError(ex); }
        }

        private void Numeration_Finish(IItem item, string log)
        {
            UpdateReference(item, "Numeration");
            Save("Numeration");
            Resource_Logs_Insert(log + " (" + item.Name + ")");
        }

        private void Numeration_Component_Click(object sender, RoutedEventArgs e) { Numeration_Components(false, false, false); }
        private void Numeration_Component_Q_Click(object sender, RoutedEventArgs e) { Numeration_Components(true, false, false); }
        private void Numeration_Component_Unique_Click(object sender, RoutedEventArgs e) { Numeration_Components(false, true, false); }
        private void Numeration_Component_Unique_Q_Click(object sender, RoutedEventArgs e) { Numeration_Components(true, true, false); }
        private void Numeration_Modul_Click(object sender, RoutedEventArgs e) { Numeration_Components(false, false, true); }
        private void Numeration_Modul_Q_Click(object sender, RoutedEventArgs e) { Numeration_Components(true, false, true); }
        private void Numeration_Datapoint_Click(object sender, RoutedEventArgs e) { Numeration_Datapoints(false, false); }
        private void Numeration_Datapoint_Q_Click(object sender, RoutedEventArgs e) { Numeration_Datapoints(true, false); }
        private void Numeration_Datapoint_Unique_Click(object sender, RoutedEventArgs e) { Numeration_Datapoints(false, true); }
        private void Numeration_Datapoint_Unique_Q_Click(object sender, RoutedEventArgs e) { Numeration_Datapoints(true, true); }
        private void Numeration_Wire_Click(object sender, RoutedEventArgs e) { Numeration_Wires(false); }
        private void Numeration_Wire_Q_Click(object sender, RoutedEventArgs e) { Numeration_Wires(true); }
        private void Numeration_LpDevice_Click(object sender, RoutedEventArgs e) { Numeration_Loops<Drawing.Elements.xLpDevice>(false, false); }
        private void Numeration_LpDevice_Q_Click(object sender, RoutedEventArgs e) { Numeration_Loops<Drawing.Elements.xLpDevice>(true, false); }
        private void Numeration_LpModul_Click(object sender, RoutedEventArgs e) { Numeration_Loops<Drawing.Elements.xLpModul>(false, false); }
        private void Numeration_LpModul_Q_Click(object sender, RoutedEventArgs e) { Numeration_Loops<Drawing.Elements.xLpModul>(true, false); }
        private void Numeration_LpComponent_Click(object sender, RoutedEventArgs e) { Numeration_Loops<Drawing.Elements.xLpComponent>(false, false); }
        private void Numeration_LpCable_Click(object sender, RoutedEventArgs e) { Numeration_Loops<Drawing.Elements.xLpCable>(false, false); }
        private void Numeration_LpPins_Click(object sender, RoutedEventArgs e) { Numeration_Loops<Drawing.ILoopReference>(false, true); }
        private void Numeration_LpPins_Q_Click(object sender, RoutedEventArgs e) { Numeration_Loops<Drawing.ILoopReference>(true, true); }

        #endregion

        #region Drawing, index, print

        private void Drawing_Open_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is IItem item) { Drawing_Open_Executed(item, false); }
        }

        private void Update_Index_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                Index_Logic(item);
                item.IsExpanded = true;
            }
            catch (Exception ex) { ShowError(ex); }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Copies the selected page as PDF into the XFiles folder (the print of one page).
        /// </summary>
        private void Pdf_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItemPage || G_CacheWindows.G?.WindowDesigner == null) { return; }
            try
            {
                IItem item = Selected;
                Drawing_Open_Executed(item, true);
                string folder = G_CacheProject.G.Folder + "\\XFiles\\";
                if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
                string fileName = folder + item.Name + "_" + string.Format("{0:yyyyMMdd}", DateTime.Now) + ".pdf";
                Spire.Pdf.PdfDocument document = G_CacheWindows.G.WindowDesigner.Board_Print();
                document.SaveToFile(fileName, Spire.Pdf.FileFormat.PDF);
                document.Close();
                Drawing_Clear_Executed();
                xFiles_Update_Click(sender, e);
            }
            catch (Exception ex) { ShowError(ex); }
        }

        #endregion

        #region Evaluations

        /// <summary>
        /// The rows of an evaluation template for the items below ItemToSearch.
        /// </summary>
        private System.Collections.IList Evaluation_Rows(IItem ItemToSearch, EvaluationItem Template)
        {
            switch (Template)
            {
                case EvaluationSystemList system: return GetSystemList(ItemToSearch, system);
                case EvaluationComponentList component: return GetComponentList(ItemToSearch, component);
                case EvaluationConsumptionList consumption: return GetConsumptionList(ItemToSearch, consumption);
                case EvaluationTotalList total: return GetTotalList(ItemToSearch, total);
                case EvaluationWireList wire: return GetWireList(ItemToSearch, wire);
                default: return null;
            }
        }

        /// <summary>
        /// Fills the selected evaluation folder anew with the pages of the chosen templates.
        /// </summary>
        private void Update_Evaluation_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            IItem folder = item is xEvaluationFolder ? item : item.Children.OfType<xEvaluationFolder>().FirstOrDefault();
            if (folder == null) { return; }
            List<xResourceEvaluation> templates = G_CacheResources.G.xItemResourceEvaluations.Children.OfType<xResourceEvaluation>().Where(x => x.Evaluation != null).ToList();
            List<Excel.ExcelSelectList> select = templates.Select(x => new Excel.ExcelSelectList { FileName = x.Name }).ToList();
            new Windows.ExcelSelect(ref select).ShowDialog();
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                foreach (IItem page in folder.Children.ToList())
                {
                    SqlService.SqlDrawingDeleteAll(page.Uid, G_CacheProject.G.Database, "elements_normal");
                    folder.Children.Remove(page);
                }
                IItem source = folder.Parent ?? xItemProject;
                List<SqlElement> insert = new List<SqlElement>();
                for (int n = 0; n < templates.Count; n++)
                {
                    if (!select[n].Selected) { continue; }
                    List<SqlElement> layout = SqlService.SqlDrawingReadElements(templates[n].Uid, G_CacheProject.G.Database, "elements_evaluation");
                    System.Collections.IList rows = Evaluation_Rows(source, templates[n].Evaluation);
                    if (rows == null) { continue; }
                    var generate = GetType().GetMethod("Evaluation_GenerateList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).MakeGenericMethod(templates[n].Evaluation.GetType());
                    insert.AddRange((List<SqlElement>)generate.Invoke(this, new object[] { folder, templates[n], templates[n].Evaluation, rows, layout }));
                }
                SqlService.SqlDrawingInsertAll(G_CacheProject.G.Database, "elements_normal", insert);
                folder.IsExpanded = true;
                UpdateReference(folder, "Update_Evaluation_Click");
                Save("Update_Evaluation_Click");
                Resource_Logs_Insert("Evaluation (" + folder.Name + ")");
            }
            catch (Exception ex) { ShowError(ex); }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Writes the rows of the chosen Excel templates for the selected item into a copy of
        /// each template's workbook (its sheet, from its row on), in the XFiles folder.
        /// </summary>
        private void Excel_Evaluation_Click(object sender, RoutedEventArgs e)
        {
            if (Selected is not IItem item) { return; }
            List<xResourceExcel> templates = G_CacheResources.G.xItemResourceExcels.Children.OfType<xResourceExcel>().Where(x => x.Excel != null).ToList();
            List<Excel.ExcelSelectList> select = templates.Select(x => new Excel.ExcelSelectList { FileName = x.Name }).ToList();
            new Windows.ExcelSelect(ref select).ShowDialog();
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                for (int n = 0; n < templates.Count; n++)
                {
                    if (!select[n].Selected) { continue; }
                    Excel.ExcelItem template = templates[n].Excel;
                    System.Collections.IList rows = template switch
                    {
                        Excel.ExcelSystemList system => GetSystemList(item, system),
                        Excel.ExcelArticleList article => GetArticleList(item, article),
                        Excel.ExcelTotalList total => GetTotalList(item, total),
                        Excel.ExcelWireList wire => GetWireList(item, wire),
                        Excel.ExcelDatapointList datapoint => GetDatapointList(item, datapoint),
                        _ => null
                    };
                    if (rows == null) { continue; }
                    Spire.Xls.Workbook workbook = new Spire.Xls.Workbook();
                    if (File.Exists(template.Template)) { workbook.LoadFromFile(template.Template); }
                    Spire.Xls.Worksheet sheet = workbook.Worksheets[template.Sheet] ?? workbook.Worksheets.Add(string.IsNullOrEmpty(template.Sheet) ? "Sheet1" : template.Sheet);
                    var columns = template.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.Name != "Name" && p.Name != "Template" && p.Name != "Sheet" && !p.Name.StartsWith("Filter")).ToList();
                    for (int r = 0; r < rows.Count; r++)
                    {
                        for (int c = 0; c < columns.Count; c++)
                        { sheet.Range[template.Row + r, c + 1].Value = (string)columns[c].GetValue(rows[r]) ?? ""; }
                    }
                    string folder = G_CacheProject.G.Folder + "\\XFiles\\";
                    if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
                    workbook.SaveToFile(folder + templates[n].Name + "_" + item.Name + ".xlsx");
                }
                Resource_Logs_Insert("Excel evaluation (" + item.Name + ")");
                xFiles_Update_Click(sender, e);
            }
            catch (Exception ex) { ShowError(ex); }
            Mouse.OverrideCursor = null;
        }

        #endregion
    }
}
