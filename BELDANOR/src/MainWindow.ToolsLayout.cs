/*
 * Handles the main window's tool buttons, saving and loading the dock layout, drag and drop in the
 * project tree, moving between pages, and the property grid for the drawing canvas. The layout
 * button either saves or loads the AvalonDock layout, and both use one XML file, so a load only
 * restores what an earlier save wrote. A tree drag passes through DragOver, which decides whether
 * a move is allowed and how to show it. Drop then adds its own refusals, lets the default handler
 * move the node, rebuilds the node's parent link and saves the tree. Canvas selection changes feed
 * UpdatePropertyGrid, which waits until a rubber-band selection has ended.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using MahApps.Metro.Controls;
using AvalonDock.Controls;
using AvalonDock;
using AvalonDock.Layout;
using AvalonDock.Layout.Serialization;
using BELDANOR.Converters;
using System.Windows.Controls;
using BELDANOR.DragDrop.Utilities;
using BELDANOR.Schema;
using BELDANOR.DragDrop;
using System.Diagnostics;
using BELDANOR.Propertygird.Cells;
using BELDANOR.Classes;
using System.Data;
using System.Windows.Forms;
using Spire.Doc;
using Spire.Xls;
using Spire.Pdf;
using Spire.Doc.Documents;
using BELDANOR.StyleMessageBox;
using Application = Spire.Doc.Application;
using BELDANOR.Project;
using System.Windows.Input;
using System.IO;
using Microsoft.Win32;
using MahApps.Metro.IconPacks;
using System.Windows.Controls.Primitives;
using System.Windows.Media.TextFormatting;
using Table = Spire.Doc.Table;
using TableCell = Spire.Doc.TableCell;
using MahApps.Metro.Controls.Dialogs;
using System.Collections.Specialized;
using PropertyGrid = BELDANOR.Propertygird.PropertyGrid;
using static Spire.Doc.Bookmark;
using Task = System.Threading.Tasks.Task;
using static BELDANOR.DragDrop.Utilities.VisualTreeExtensions;
using static BELDANOR.Converters.LanguageConverter;
using System.Net.Http;
using static BELDANOR.StyleMessageBox.XMessageBox;
using static BELDANOR.MainWindow;
using Paragraph = Spire.Doc.Documents.Paragraph;
using System.Windows.Threading;
namespace BELDANOR
{
    //-------------------------------- MAIN WINDOWS ---------------------------------------------------------------//
    //-------------------------------------------------------------------------------------------------------------//
    //-------------------------------------------------------------------------------------------------------------//
    //-------------------------------------------------------------------------------------------------------------//
    #region Window

    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow, BELDANOR.DragDrop.IDropTarget,INotifyPropertyChanged
    {
        #region TOOLS


        /// <summary>
        /// Zips a folder the user picks into a .zip file placed next to that folder, with the same
        /// name.
        /// </summary>
        private void Btn_Tool_Zip_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new FolderBrowserDialog
                {
                    InitialDirectory = "%USERPROFILE%\\Desktop"
                };

                // Cancelling the dialog returns before the wait cursor is set, so there is no
                // cursor to reset on that path.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    var path = dialog.SelectedPath;
                    string FolderPath = @path;
                    DirectoryInfo info = new DirectoryInfo(FolderPath);
                    string FolderName = info.Name;
                    // The archive sits beside the chosen folder: for example, C:\Data\Photos gives
                    // C:\Data\Photos.zip.
                    var ZipPath = Directory.GetParent(FolderPath).FullName + "\\" + FolderName + ".zip";
                    // ZipFile.CreateFromDirectory throws if the target file already exists, so any
                    // earlier archive of the same name is deleted first and replaced.
                    if (System.IO.File.Exists(ZipPath))
                    {
                        System.IO.File.Delete(ZipPath);
                    }
                    System.IO.Compression.ZipFile.CreateFromDirectory(FolderPath, ZipPath);
                    GC.Collect();
                }
                else { return; }
            }
            catch (Exception ex) { XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error); }
            // Runs after both success and a caught error, so the wait cursor set above is always
            // cleared once a folder was chosen.
            System.Windows.Input.Mouse.OverrideCursor = null;
            // Brings the main window back to the front after the modal folder dialog and any error
            // box.
            this.Activate();
        }
        /// <summary>
        /// Opens the configured online-info target through the shell, so it can be a web address or
        /// a file that opens in its default program.
        /// </summary>
        private void Btn_Tool_Info_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                ProcessStartInfo info = new ProcessStartInfo
                {
                    FileName = G_Settings.G.Pfad_OnlineInfo,
                    UseShellExecute = true
                };
                // A failure to start the process is caught and ignored, so the user gets no
                // message.
                Process.Start(info);
            }
            catch
            {

            }
        }

      


        /// <summary>
        /// A Ctrl+click on the layout button saves the current dock layout, and a plain click
        /// restores the saved one.
        /// </summary>
        private void Bar_Btn_Layout_Click(object sender, RoutedEventArgs e)
        {
            

            // Either Ctrl key counts, and the key state is read when the click happens.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                SaveLayout();
            }
            else
            {
                LoadLayout();
            }
        }


        /// <summary>
        /// Writes the whole DockingManager layout as XML to BELDANOR\Layout.xml under the
        /// machine-wide application data folder, which all users share.
        /// </summary>
        private void SaveLayout()
        {
            try
            {
                string LocalFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string FullPathNameWithExetention = System.IO.Path.Combine(LocalFolder, "BELDANOR\\" + "Layout.xml");

                // CreateDirectory does nothing when the folder already exists, so the first save
                // can create it and later saves don't fail.
                Directory.CreateDirectory(System.IO.Path.Combine(LocalFolder, "BELDANOR"));
                

                var dockingManager = Docking_Manager;
                var layoutSerializer = new XmlLayoutSerializer(dockingManager);

                // The StreamWriter replaces any earlier Layout.xml, and all errors, such as
                // missing write access, are ignored silently.
                using (var stream = new StreamWriter(FullPathNameWithExetention))
                {
                    layoutSerializer.Serialize(stream);
                }


               
            }
            catch { }
        }

        /// <summary>
        /// Restores the layout from the same Layout.xml that SaveLayout writes, and does nothing if
        /// the file does not exist yet.
        /// </summary>
        private void LoadLayout()
        {

            try
            {
                string LocalFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string FullPathNameWithExetention = System.IO.Path.Combine(LocalFolder, "BELDANOR\\" + "Layout.xml");

                if (System.IO.File.Exists(FullPathNameWithExetention))
                {
                        var dockingManager = Docking_Manager;
                        // Records the content elements that exist now, with their ContentId,
                        // before deserializing, because deserializing builds new layout objects.
                        var currentContentsList = dockingManager.Layout.Descendents().OfType<LayoutContent>().Where(c => c.ContentId != null).ToArray();
                        var layoutSerializer = new XmlLayoutSerializer(dockingManager);
                        // For each content element read from the file, the callback gives back the
                        // live content object that has the same ContentId, so existing panels keep
                        // their views and state.
                        layoutSerializer.LayoutSerializationCallback += (s, args) =>
                        {

                        // Matching uses ContentId only: an element with no live match gets no
                        // content from this callback, and contents with a null ContentId were left
                        // out above.
                        var fou = currentContentsList.FirstOrDefault(c => c.ContentId == args.Model.ContentId);
                        if (fou != null)
                            {
                                args.Content = fou.Content;
                            }

                        };
                        using (var stream = new StreamReader(FullPathNameWithExetention))
                        {
                            layoutSerializer.Deserialize(stream);

                        }

                    

                }

    
            }
            catch { }



        }




        /// <summary>
        /// Decides whether a project-tree node may be dragged onto another node; if any check
        /// fails, this method sets no effect.
        /// </summary>
        void BELDANOR.DragDrop.IDropTarget.DragOver(IDropInfo dropInfo) //DragandDrop
        {
            var sourceItem = dropInfo.Data as TreeNodeProject;
            var targetItem = dropInfo.TargetItem as TreeNodeProject;
            // Both items must be tree nodes, and neither may be a Project, Report or Template node
            // or one of their file or folder nodes. The target may not be the dragged node itself
            // or lie anywhere below it, because moving a node into its own subtree would detach
            // that subtree.
            if (sourceItem != null && targetItem != null && sourceItem.Function != "Project" && sourceItem.Function != "Report" && sourceItem.Function != "Report File" && sourceItem.Function != "Report Folder" && sourceItem.Function != "Template" && sourceItem.Function != "Template File" && sourceItem.Function != "Template Folder" && targetItem.Function != "Project" && targetItem.Function != "Report" && targetItem.Function != "Report File" && targetItem.Function != "Report Folder" && targetItem.Function != "Template" && targetItem.Function != "Template File" && targetItem.Function != "Template Folder" && !IsDropTragetChild(false, sourceItem, targetItem) && sourceItem != targetItem)
            {
                dropInfo.Effects = System.Windows.DragDropEffects.Move;
                // A drop onto the middle of a TreeViewItem means nesting the node inside it and
                // shows a highlight; a drop near an edge means inserting before or after and shows
                // an insert line.
                var treeViewItem = dropInfo.InsertPosition.HasFlag(RelativeInsertPosition.TargetItemCenter)
                                && dropInfo.VisualTargetItem is TreeViewItem;

                dropInfo.DropTargetAdorner = treeViewItem ? DropTargetAdorners.Highlight : DropTargetAdorners.Insert;
            }




        }

        /// <summary>
        /// Searches the whole subtree of sourceItem depth-first and returns true if targetItem is
        /// found anywhere in it. Callers pass false as the starting value.
        /// </summary>
        public bool IsDropTragetChild(bool IsChild,TreeNodeProject sourceItem, TreeNodeProject targetItem)
        {


            foreach (var item in sourceItem.Children)
            {
                if (targetItem == item) { IsChild = true; }

                // IsChild is passed into every recursive call and handed back, so once a match is
                // found it stays true for the rest of the walk. For example, with source A > B > C
                // and target C, the match at depth two returns true through B and then A.
                IsChild = IsDropTragetChild(IsChild,item, targetItem);
               

            }
            return IsChild;

            

        }


        /// <summary>
        /// Carries out a drop that DragOver allowed, with extra rules for drops onto the middle of
        /// a node.
        /// </summary>
        void BELDANOR.DragDrop.IDropTarget.Drop(IDropInfo dropInfo)
        {
            TreeNodeProject target = dropInfo.TargetItem as TreeNodeProject;
            TreeNodeProject source = dropInfo.Data as TreeNodeProject;
            // InsertPosition is a flags value, so its text can name several flags, such as "After,
            // TargetItemCenter"; Contains catches the center flag in any combination.
            if (dropInfo.InsertPosition.ToString().Contains("TargetItemCenter"))
            {
                // Pages (schema, cover, index and description nodes) cannot take children, so a
                // drop onto their middle is ignored.
                if (target.Function == "Schema" || target.Function == "SchemaRoom" || target.Function == "SchemaF05" || target.Function == "SchemaF21" || target.Function == "Cover" || target.Function == "Index" || target.Function == "Description")
                {

                    return;
                }
                // An ASP node may be nested only directly into a Project node; dropping one into
                // the middle of any other node is ignored.
                if (target.Function != "Project" && source.Function == "ASP")
                {
                    return;
                }




            }

            // The library's default handler does the actual move between the child collections.
            BELDANOR.DragDrop.DragDrop.DefaultDropHandler.Drop(dropInfo);

            if (source == null) { return; }
            // After the move, the node's _parent field is set again by searching from the tree
            // root, because the default handler changes collections only. This must happen before
            // the tree is saved.
            source._parent = NodeGetParent(TreeProject.FirstOrDefault(), source);

            // Saves the project tree so the new order is kept, passing "Drop" as the reason.
            Docking_Projektbaum_SaveTree("Drop");


        }
        #endregion
        /// <summary>
        /// Returns the first node, searching depth-first from root, whose Children directly contain
        /// node, or null if node is not below root. Root itself is never reported as its own
        /// parent.
        /// </summary>
        private TreeNodeProject NodeGetParent(TreeNodeProject root, TreeNodeProject node)
        {
            if (root.Children.Contains(node))
                return root;

            foreach (var child in root.Children)
            {
                var result = NodeGetParent(child, node);
                if (result != null)
                    return result;
            }
            return null;
        }

        #region Event Handlers


        /// <summary>
        /// Hooks RequestBringIntoView on the tree's ScrollContentPresenter, so that selecting or
        /// focusing a node does not scroll the view on its own.
        /// </summary>
        private void LeftBoundTreeView_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollContentPresenter scrollContent =  (sender as System.Windows.Controls.TreeView).GetVisualDescendent<ScrollContentPresenter>();
            if (scrollContent != null)
            {
                // The handler is removed before it is added, so repeated Loaded events (for
                // example after the panel is docked again) do not attach it twice.
                scrollContent.RequestBringIntoView -=  new RequestBringIntoViewEventHandler( LeftBoundTreeView_RequestBringIntoView);
                scrollContent.RequestBringIntoView +=  new RequestBringIntoViewEventHandler( LeftBoundTreeView_RequestBringIntoView);
            }
        }
        /// <summary>
        /// Marking the request handled stops the ScrollViewer from scrolling sideways to the node
        /// that asked to be shown.
        /// </summary>
        private void LeftBoundTreeView_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        #endregion

        
        /// <summary>
        /// Removes the tree's context menu once a DrawingComponent is selected; nothing here puts
        /// it back for other selections.
        /// </summary>
        private void Docking_Treeview_Tree_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            if (Docking_Treeview_Tree.SelectedItem is DrawingComponent)
            {
                Docking_Treeview_Tree.ContextMenu = null;
            }

            // Handled stops the selection-changed event from reaching parent elements.
            e.Handled = true;
        }
        private void Docking_Treeview_Tree_Loaded(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }


        /// <summary>
        /// Each left-button release over the tree toggles IsTrigger on the selected
        /// DrawingComponent, if one is selected.
        /// </summary>
        private void Docking_Treeview_Tree_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DrawingComponent t = Docking_Treeview_Tree.SelectedItem as DrawingComponent;
            if (t != null)
            {

                if (t.IsTrigger == true)
                {
                    t.IsTrigger = false;
                }
                else { t.IsTrigger = true; }
            }

        }
        private void Docking_Projektbaum_Treeview_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }



        #region TreeviewContextMenuAktions

        /// <summary>
        /// Selects and opens the page after the selected one, in depth-first tree order. The list
        /// is rebuilt on every call, so recent tree edits are taken into account.
        /// </summary>
        private void Docking_Treeview_Tree_Open_Next()
        {
            TreeNodeProject SelectedNode = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (SelectedNode != null)
            {
                List<TreeNodeProject> List = new List<TreeNodeProject>();
                Docking_Treeview_Tree_Open_NextPrevious_FindAllPages(TreeProject.FirstOrDefault(), ref List);
                int TreeNodeProject = List.FindIndex(a => a == SelectedNode);

                // Does nothing when the selected node is not a page in the list (-1) or is the
                // last page. With three pages and index 1 selected, index 2 is opened.
                if (TreeNodeProject != -1 && TreeNodeProject != List.Count() - 1)
                {
                    SelectedNode.IsSelected = false;
                    List[TreeNodeProject + 1].IsSelected = true;
                    OpenPageCoverIndex(List[TreeNodeProject + 1]);
                }

            }

        }
        /// <summary>
        /// Selects and opens the page before the selected one, in the same depth-first order as
        /// Open_Next.
        /// </summary>
        private void Docking_Treeview_Tree_Open_Previous()
        {
            TreeNodeProject SelectedNode = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
            if (SelectedNode != null)
            {
                List<TreeNodeProject> List = new List<TreeNodeProject>();
                Docking_Treeview_Tree_Open_NextPrevious_FindAllPages(TreeProject.FirstOrDefault(), ref List);
                int TreeNodeProject = List.FindIndex(a => a == SelectedNode);

                // The check > 0 also rules out -1, so a node that is not a page, or the first
                // page, leaves the selection unchanged.
                if (TreeNodeProject > 0)
                {
                    SelectedNode.IsSelected = false;
                    List[TreeNodeProject - 1].IsSelected = true;
                    OpenPageCoverIndex(List[TreeNodeProject - 1]);
                }

            }

        }


        /// <summary>
        /// Builds the page list used by Next and Previous, in pre-order: a parent page comes before
        /// the pages below it. The node passed in is not added itself.
        /// </summary>
        private void Docking_Treeview_Tree_Open_NextPrevious_FindAllPages(TreeNodeProject Node, ref List<TreeNodeProject> List)
        {
            foreach (TreeNodeProject child in Node.Children)
            {
                // Report, Report File and Report Folder nodes are skipped together with everything
                // below them, so report content never appears in page navigation.
                if (child.Function != "Report" && child.Function != "Report File" && child.Function != "Report Folder")
                {
                    // Only these page kinds are added; other nodes, such as folders, are not
                    // added, but their children are still searched.
                    if (child.Function == "Schema" || child.Function == "SchemaRoom" || child.Function == "Cover" || child.Function == "Description" || child.Function == "Index" || child.Function == "SchemaF05" || child.Function == "SchemaF21")
                    {
                        List.Add(child);
                    }
                    Docking_Treeview_Tree_Open_NextPrevious_FindAllPages(child, ref List);
                }
            }

        }



        #endregion

        #region PROPERTYGRID


        /// <summary>
        /// Changes to the canvas selection update the grid right away, except during a rubber-band
        /// drag, when the update waits until the drag ends.
        /// </summary>
        private void Selectionsservice_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (schemaDock.IsRubberbandSelection == false) UpdatePropertyGrid();
        }

        /// <summary>
        /// Runs the update that was held back: when IsRubberbandSelection turns false, the grid is
        /// rebuilt once for the final selection.
        /// </summary>
        private void SchemaDockPropertChanged_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsRubberbandSelection") && schemaDock.IsRubberbandSelection == false)
                UpdatePropertyGrid();
        }

        /// <summary>
        /// Shows in the property grid the settings object of one selected element and subscribes to
        /// its PropertyChanged. A null selection and an empty selection both clear the grid and the
        /// current object.
        /// </summary>
        private void UpdatePropertyGrid()
        {
            if (schemaCanvas.SelectionService.CurrentSelection == null)
            {
                SelectionServiceClearPropertyChanged();
                Selectionsservice_CurrentObjekt = null;
                Docking_Eigenschaften_Grid.SelectedObject = null;
            }
            else if (schemaCanvas.SelectionService.CurrentSelection.Count == 0)
            {
                SelectionServiceClearPropertyChanged();
                Selectionsservice_CurrentObjekt = null;
                Docking_Eigenschaften_Grid.SelectedObject = null;
            }
            else
            {
                // The selection is copied into a list, so the type checks below look at a fixed
                // snapshot.
                List<object> i = schemaCanvas.SelectionService.CurrentSelection.Select(item => (object)item).ToList();
                // Runs before any branch attaches a new PropertyChanged handler, so it must stay
                // ahead of the branches.
                SelectionServiceClearPropertyChanged();

                if (i != null)
                {
                    // Type checks use exact GetType equality, so a subclass of any listed type
                    // does not match its base branch. All branches except the component one look
                    // only at the first selected item.
                    if (i.First().GetType() == typeof(DC_Group))
                    {
                        var tt = i.First() as DC_Group;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if ((from x in i where x.GetType() == typeof(DC_Component) select x).Any())
                    {
                        // A DC_Component anywhere in the selection is chosen ahead of the first
                        // item's type: with [DC_Line, DC_Component] selected, the component is
                        // shown. Holding Alt shows its PositionValues instead of its Properties.
                        if (Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt))
                        {
                            var tt = from x in i where x.GetType() == typeof(DC_Component) select x;
                            DC_Component dc = tt.First() as DC_Component;

                            Docking_Eigenschaften_Grid.SelectedObject = dc.PositionValues;
                            Selectionsservice_CurrentObjekt = dc;
                            dc.PositionValues.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                        }
                        else
                        {
                            var tt = from x in i where x.GetType() == typeof(DC_Component) select x;
                            DC_Component dc = tt.First() as DC_Component;

                            // Without Alt, the first DC_Component in the selection is shown, even
                            // when other component or element types are selected with it.
                            Docking_Eigenschaften_Grid.SelectedObject = dc.Properties;
                            Selectionsservice_CurrentObjekt = dc;
                            dc.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                        }
                    }
                    else if (i.First().GetType() == typeof(DC_Description))
                    {
                        var tt = i.First() as DC_Description;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Modul))
                    {
                        var tt = i.First() as DC_Modul;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Edge))
                    {
                        var tt = i.First() as DC_Edge;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_EdgeLine))
                    {
                        var tt = i.First() as DC_EdgeLine;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Page))
                    {
                        var tt = i.First() as DC_Page;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Line))
                    {
                        var tt = i.First() as DC_Line;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Component_Comb))
                    {
                        var tt = i.First() as DC_Component_Comb;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Xaml))
                    {
                        var tt = i.First() as DC_Xaml;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Image))
                    {
                        var tt = i.First() as DC_Image;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_SVG))
                    {
                        var tt = i.First() as DC_SVG;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Path))
                    {
                        var tt = i.First() as DC_Path;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Textbox))
                    {
                        var tt = i.First() as DC_Textbox;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Annotation))
                    {
                        var tt = i.First() as DC_Annotation;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Label))
                    {
                        var tt = i.First() as DC_Label;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Polyline))
                    {
                        var tt = i.First() as DC_Polyline;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Combined))
                    {
                        var tt = i.First() as DC_Combined;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Hyperlink))
                    {
                        var tt = i.First() as DC_Hyperlink;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Ellipse))
                    {
                        var tt = i.First() as DC_Ellipse;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Rectangle))
                    {
                        var tt = i.First() as DC_Rectangle;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Component_Info))
                    {
                        var tt = i.First() as DC_Component_Info;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }
                    else if (i.First().GetType() == typeof(DC_Modul_Info))
                    {
                        // A first item whose type matches no branch leaves the grid and current
                        // object as they are, and attaches no handler.
                        var tt = i.First() as DC_Modul_Info;
                        Docking_Eigenschaften_Grid.SelectedObject = tt.Properties;
                        Selectionsservice_CurrentObjekt = tt;
                        tt.Properties.PropertyChanged += Selectionsservice_CurrentObjekt_Changed;
                    }

                }

            }




        }


        #endregion

    }
    #endregion
}
