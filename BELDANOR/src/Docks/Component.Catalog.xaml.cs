/*
 * Shows article databases as a WPF tree with three roots (local, server, online) and lets the user
 * link articles by drag and drop. The loaders read every article from an SQLite file, group them
 * by long manufacturer name and then by group, and hang link nodes under each article from the
 * bracketed IDs in its link field. DragOver decides which node pairs accept a copy. Drop adds a
 * link node under the target article and writes that article's rebuilt link string back to the
 * database file of its branch. The online branch first downloads and extracts an archive into the
 * temp folder, then loads it the same way as the local one.
 */
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using BELDANOR.DragDrop;
using BELDANOR.DragDrop.Controls;
using BELDANOR.DragDrop.Utilities;
using BELDANOR.Schema;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace BELDANOR.Docks
{
    public partial class Articledatabase : Page, IDropTarget, INotifyPropertyChanged
    {
        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;        
        /// <summary>
        /// Raises PropertyChanged for the given property name; nothing happens when no handler is
        /// attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        #region Private Member
        public SchemaCanvas schemaCanvas;
        /// <summary>
        /// SQLite access helper shared by the loaders and by Drop; each call passes the full path
        /// of the database file it works on.
        /// </summary>
        private Classes.IF_SQLITE_ARTICLE? if_sqlite = new Classes.IF_SQLITE_ARTICLE();
        /// <summary>
        /// Turns language keys such as LANG.IC.Update into display text for the dialogs in
        /// DownloadOnline.
        /// </summary>
        private Converters.LanguageConverter if_languageConverter = new Converters.LanguageConverter();
        #endregion
        #region Public Member
        public int Copy_Count = 1;
        /// <summary>
        /// Root collection for the tree view; the constructor replaces this initial instance and
        /// fills it with the three database roots below.
        /// </summary>
        public ObservableCollection<TreeNodeArticle> TreeArticle { get; set; } = new ObservableCollection<TreeNodeArticle>();
        /// <summary>
        /// Fixed root for the local branch; LoadLocal clears and refills its children. Roots carry
        /// an empty GUID as ID and their own type string, and DragOver matches that type when a
        /// database node is the drop target.
        /// </summary>
        public TreeNodeArticle TreeNodeLocal { get; set; } = new TreeNodeArticle("Lokal", null, null, Guid.Empty.ToString(), "", "DatabaseLocal", "", "", "", "DatabaseLocal", null);
        public TreeNodeArticle TreeNodeServer { get; set; } = new TreeNodeArticle("Server", null, null, Guid.Empty.ToString(), "", "DatabaseServer", "", "", "", "DatabaseServer", null);
        public TreeNodeArticle TreeNodeOnline { get; set; } = new TreeNodeArticle("Online", null, null, Guid.Empty.ToString(), "", "DatabaseOnline", "", "", "", "DatabaseOnline", null);

        #endregion
        /// <summary>
        /// Builds the three-root tree and makes this page the drop handler of the tree, so the
        /// drag-drop library calls DragOver and Drop below during drags over it. The roots stay
        /// empty until one of the load buttons is used.
        /// </summary>
        public Articledatabase()
        {
            InitializeComponent();
            TreeArticle = new ObservableCollection<TreeNodeArticle>();
            TreeArticle.Add(TreeNodeLocal);
            TreeArticle.Add(TreeNodeServer);
            TreeArticle.Add(TreeNodeOnline);
            // DataContext gets this collection instance itself; assigning a new collection to
            // TreeArticle later would not reach the tree.
            Docking_Treeview.DataContext = TreeArticle;
            BELDANOR.DragDrop.DragDrop.SetDropHandler(Docking_Treeview, this);
        }
        #region DragDrop
        #region DragOver

        /// <summary>
        /// Leaves Effects untouched, so the drop is refused, unless source and target are both tree
        /// nodes and one rule below matches: local article onto local article, server article onto
        /// server article, or a local or server article onto a manufacturer, group or database node
        /// of the local or server branch. No rule matches online nodes.
        /// </summary>
        void IDropTarget.DragOver(IDropInfo dropInfo)
        {
            TreeNodeArticle sourceItem = dropInfo.Data as TreeNodeArticle;
            TreeNodeArticle targetItem = dropInfo.TargetItem as TreeNodeArticle;
            if (sourceItem != null && targetItem != null)
            {
                
                    if (sourceItem.Type == "ArticleLocal" && targetItem.Type == "ArticleLocal")
                    {
                        // Refuses the source itself and any node inside the source's own subtree;
                        // IsDropTragetChild does the subtree search.
                        if ((IsDropTragetChild(false, sourceItem, targetItem) == false) && (sourceItem != targetItem))
                        {                          
                            dropInfo.Effects = DragDropEffects.Copy;                       
                            // Over the middle of a tree item the whole item is highlighted, which
                            // is the case Drop acts on; near its edges an insertion line is shown
                            // instead.
                            bool insertIsAdorner = (dropInfo.InsertPosition.HasFlag(RelativeInsertPosition.TargetItemCenter)) && dropInfo.VisualTargetItem is TreeViewItem;
                            dropInfo.DropTargetAdorner = insertIsAdorner ? DropTargetAdorners.Highlight : DropTargetAdorners.Insert;
                        }
                    }

                    if (sourceItem.Type == "ArticleServer" && targetItem.Type == "ArticleServer")
                    {
                        if ((IsDropTragetChild(false, sourceItem, targetItem) == false) && (sourceItem != targetItem))
                        {
                            dropInfo.Effects = DragDropEffects.Copy;
                            bool insertIsAdorner = (dropInfo.InsertPosition.HasFlag(RelativeInsertPosition.TargetItemCenter)) && dropInfo.VisualTargetItem is TreeViewItem;
                            dropInfo.DropTargetAdorner = insertIsAdorner ? DropTargetAdorners.Highlight : DropTargetAdorners.Insert;
                        }
                    }

                    

                    // On these container nodes articles from either branch are accepted; the
                    // target list mixes local and server node types.
                    if ((sourceItem.Type == "ArticleServer" || sourceItem.Type == "ArticleLocal") && (
                        targetItem.Type == "ManufacturerLocal" ||
                        targetItem.Type == "DatabaseLocal" ||
                        targetItem.Type == "GroupLocal" ||
                        targetItem.Type == "ManufacturerServer" ||
                        targetItem.Type == "DatabaseServer" ||
                        targetItem.Type == "GroupServer"
                        ))
                    {
                        if ((IsDropTragetChild(false, sourceItem, targetItem) == false) && (sourceItem != targetItem))
                        {
                            dropInfo.Effects = DragDropEffects.Copy;
                            bool insertIsAdorner = (dropInfo.InsertPosition.HasFlag(RelativeInsertPosition.TargetItemCenter)) && dropInfo.VisualTargetItem is TreeViewItem;
                            dropInfo.DropTargetAdorner = insertIsAdorner ? DropTargetAdorners.Highlight : DropTargetAdorners.Insert;
                        }
                    }

                


            }
        }

        /// <summary>
        /// Depth-first search of the source's subtree for the target. IsChild is passed down the
        /// recursion and, once true, is never set back, so the result is true for a descendant at
        /// any depth. Example: source S has child A, which has child B; with target B, the loop
        /// over S visits A, the recursive call over A's children finds B and returns true. Callers
        /// pass false; the source itself is not compared.
        /// </summary>
        public bool IsDropTragetChild(bool IsChild, TreeNodeArticle sourceItem, TreeNodeArticle targetItem)
        {
            
            foreach (TreeNodeArticle tree in sourceItem.Children)
            {
                if (targetItem == tree)
                {
                    IsChild = true;
                }
                IsChild = IsDropTragetChild(IsChild, tree, targetItem);
            }
            return IsChild;
        }

        #endregion
        #region Drop
        /// <summary>
        /// Acts only when the drop lands on the middle of the target and both nodes are articles of
        /// the same branch; the new child is a link that copies the source's name, description,
        /// note, group, manufacturer and ID, and the target is expanded to show it.
        /// </summary>
        void IDropTarget.Drop(IDropInfo dropInfo)
        {
            TreeNodeArticle targetItem = dropInfo.TargetItem as TreeNodeArticle;
            TreeNodeArticle sourceItem = dropInfo.Data as TreeNodeArticle;
            if (dropInfo.InsertPosition.ToString().Contains("TargetItemCenter"))
            {
                //Lokale-Datenbank
                if ((targetItem.Type == "ArticleLocal" && sourceItem.Type == "ArticleLocal"))
                {
                    string tmp = "";
                    // Without Ctrl or Shift the new child is a plain link (the type the loaders
                    // build from square brackets); holding either key makes it an additional link
                    // (built from curly braces).
                    if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == 0)
                    {
                        TreeNodeArticle tr = new TreeNodeArticle(sourceItem.Name, sourceItem.Description, sourceItem.Note, sourceItem.ID.ToString(), "", "LinkLocal", sourceItem.Group, sourceItem.Manufacturer, "", "DatabaseLocal", targetItem);
                        targetItem.Children.Add(tr);                    
                        targetItem.IsExpanded = true;
                    }
                    else
                    {
                        TreeNodeArticle tr = new TreeNodeArticle(sourceItem.Name, sourceItem.Description, sourceItem.Note, sourceItem.ID.ToString(), "", "LinkAdditionalLocal", sourceItem.Group, sourceItem.Manufacturer, "", "DatabaseLocal", targetItem);
                        targetItem.Children.Add(tr);
                        targetItem.IsExpanded = true;                    
                    }              

                    // Rebuilds the whole link string from the target's current children, so the
                    // new node and all links already loaded, broken ones included, are kept. Plain
                    // links come first in square brackets, then additional ones in braces:
                    // children A (plain), B (additional), C (plain) give "[A][C]{B}".
                    foreach (TreeNodeArticle child in targetItem.Children.Where(x => x.Type == "LinkLocal" || x.Type == "LinkLocalBroken"))
                    {
                        tmp = tmp + "[" + child.ID.ToString() + "]";
                    }

                    foreach (TreeNodeArticle child in targetItem.Children.Where(x => x.Type == "LinkAdditionalLocal" || x.Type == "LinkAdditionalLocalBroken"))
                    {
                        tmp = tmp + "{" + child.ID.ToString() + "}";
                    }

                    // Stores the rebuilt string as the link field of the target article in the
                    // local database file; LoadLocal reads it back into link nodes.
                    if_sqlite!.Update_Article_Link(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", targetItem.ID.ToString(), tmp);
                }

                //Server-Datenbank
                if ((targetItem.Type == "ArticleServer" && sourceItem.Type == "ArticleServer"))
                {
                    // Same steps as the local case, with server link types and the server database
                    // file.
                    string tmp = "";
                    if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) == 0)
                    {
                        TreeNodeArticle tr = new TreeNodeArticle(sourceItem.Name, sourceItem.Description, sourceItem.Note, sourceItem.ID.ToString(), "", "LinkServer", sourceItem.Group, sourceItem.Manufacturer, "", "DatabaseServer", targetItem);
                        targetItem.Children.Add(tr);
                        targetItem.IsExpanded = true;
                    }
                    else
                    {
                        TreeNodeArticle tr = new TreeNodeArticle(sourceItem.Name, sourceItem.Description, sourceItem.Note, sourceItem.ID.ToString(), "", "LinkAdditionalServer", sourceItem.Group, sourceItem.Manufacturer, "", "DatabaseServer", targetItem);
                        targetItem.Children.Add(tr);
                        targetItem.IsExpanded = true;
                    }

                    foreach (TreeNodeArticle child in targetItem.Children.Where(x => x.Type == "LinkServer" || x.Type == "LinkServerBroken"))
                    {
                        tmp = tmp + "[" + child.ID.ToString() + "]";
                    }

                    foreach (TreeNodeArticle child in targetItem.Children.Where(x => x.Type == "LinkAdditionalServer" || x.Type == "LinkAdditionalServerBroken"))
                    {
                        tmp = tmp + "{" + child.ID.ToString() + "}";
                    }

                    if_sqlite!.Update_Article_Link(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", targetItem.ID.ToString(), tmp);
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Finds the ScrollContentPresenter inside the tree view and marks its bring-into-view
        /// requests handled, so selecting or focusing a partly hidden item does not make the tree
        /// scroll on its own. The handler is removed before it is added so repeated Loaded events
        /// attach it only once.
        /// </summary>
        private void LeftBoundTreeView_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollContentPresenter? subTreeViewScrollContentPresenter = (sender as TreeView).GetVisualDescendent<ScrollContentPresenter>();
            if (subTreeViewScrollContentPresenter != null)
            {
                subTreeViewScrollContentPresenter.RequestBringIntoView -= LeftBoundTreeView_RequestBringIntoView;
                subTreeViewScrollContentPresenter.RequestBringIntoView += LeftBoundTreeView_RequestBringIntoView;
            }
        }
        private void LeftBoundTreeView_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// Marks bring-into-view requests that reach this handler as handled, so they go no
        /// further.
        /// </summary>
        private void Docking_Treeview_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }
        private void Docking_Settings_Click(object sender, RoutedEventArgs e)
        {
        }
        private void Docking_Load_Server_Click(object sender, RoutedEventArgs e)
        {
            LoadServer();
        }
        private void Docking_Load_Local_Click(object sender, RoutedEventArgs e)
        {
            //Database
            LoadLocal();
        }
        /// <summary>
        /// The download runs first and synchronously, so LoadOnline reads the freshly extracted
        /// file; if the user declines or the download fails, LoadOnline still reads whatever the
        /// temp folder holds.
        /// </summary>
        private void Docking_Load_Online_Click(object sender, RoutedEventArgs e)
        {
            DownloadOnline();
            LoadOnline();
        }

        /// <summary>
        /// Rebuilds the local branch from the local database file: manufacturers in the order they
        /// first appear in the list returned by Sort, each manufacturer's groups in order of first
        /// appearance, then that group's articles with their link nodes. Any exception is
        /// swallowed, so a failure leaves the branch with only the nodes built before it.
        /// </summary>
        private void LoadLocal()
        {
            try
            {
                TreeNodeLocal.Children.Clear();
                List<Classes.Article> alist = new List<Classes.Article>();
                List<string> manu = new List<string>();

               
                if_sqlite!.Update_Sqllite_Article_2023_12(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3");
                alist = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();
                alist = Sort(alist);
                // Collects distinct long manufacturer names; a List checked with Contains keeps
                // first-seen order.
                foreach (Classes.Article art in alist)
                {
                    if (!manu.Contains(art.Manufacturer_Long))
                    {
                        manu.Add(art.Manufacturer_Long);
                    }
                }
                //Tree
                foreach (string manufacturer in manu)
                {
                    List<string> group = new List<string>();
                    foreach (Classes.Article art in alist.Where(x => x.Manufacturer_Long == manufacturer))
                    {
                        if (!group.Contains(art.Group))
                        {
                            group.Add(art.Group);
                        }
                    }
                    //Hersteller einfügen
                    TreeNodeArticle treeNodeArticle_Manu = new TreeNodeArticle(manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerLocal", "", manufacturer, "", "DatabaseLocal", TreeNodeServer);
                    TreeNodeLocal.Children.Add(treeNodeArticle_Manu);

                    foreach (string gr_art in group)
                    {
                        //Gruppe einfügen
                        TreeNodeArticle treeNodeArticle_Gr = new TreeNodeArticle(gr_art, "", "", Guid.Empty.ToString(), "", "GroupLocal", gr_art, manufacturer, "", "DatabaseLocal", treeNodeArticle_Manu);
                        treeNodeArticle_Manu.Children.Add(treeNodeArticle_Gr);

                        foreach (Classes.Article art in alist.Where(x => x.Manufacturer_Long == manufacturer && x.Group == gr_art))
                        {
                            //Artikel einfügen
                            TreeNodeArticle treeNodeArticle_Art = new TreeNodeArticle(art.Name, art.Description, art.Note, art.ArticleID, art.Mark, "ArticleLocal", gr_art, manufacturer, "", "DatabaseLocal", treeNodeArticle_Gr);
                            treeNodeArticle_Gr.Children.Add(treeNodeArticle_Art);

                            //Alternative-Einfügen
                            foreach (string _link in ExtractFromString(art.LinkID, "[", "]"))
                            {
                                if (alist.Any(x => x.ArticleID == _link))
                                {
                                    TreeNodeArticle treeNodeArticle_linkA = new TreeNodeArticle(alist.Where(x => x.ArticleID == _link).First().Name, alist.Where(x => x.ArticleID == _link).First().Description, alist.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkLocal", "", "", "", "DatabaseLocal", treeNodeArticle_Art);
                                    treeNodeArticle_Art.Children.Add(treeNodeArticle_linkA);
                                }
                                else
                                {
                                    TreeNodeArticle treeNodeArticle_linkA = new TreeNodeArticle("Error", "", "", _link, "", "LinkLocalBroken", "", "", "", "DatabaseLocal", treeNodeArticle_Art);
                                    treeNodeArticle_Art.Children.Add(treeNodeArticle_linkA);
                                }
                            }
                            //Zusatz-Einfügen
                            foreach (string _link in ExtractFromString(art.LinkID, "{", "}"))
                            {
                                if (alist.Any(x => x.ArticleID == _link))
                                {
                                    TreeNodeArticle treeNodeArticle_linkz = new TreeNodeArticle(alist.Where(x => x.ArticleID == _link).First().Name, alist.Where(x => x.ArticleID == _link).First().Description, alist.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkAdditionalLocal", "", "", "", "DatabaseLocal", treeNodeArticle_Art);
                                    treeNodeArticle_Art.Children.Add(treeNodeArticle_linkz);
                                }
                                else
                                {
                                    TreeNodeArticle treeNodeArticle_linkz = new TreeNodeArticle("Error", "", "", _link, "", "LinkAdditionalLocalBroken", "", "", "", "DatabaseLocal", treeNodeArticle_Art);
                                    treeNodeArticle_Art.Children.Add(treeNodeArticle_linkz);
                                }
                            }
                        }
                    }
                }
                TreeNodeLocal.IsExpanded = true;
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Same tree building as LoadLocal, for the database that DownloadOnline extracts into the
        /// temp folder, with online node types. DragOver accepts no online node, so this branch can
        /// be viewed but not linked by dragging.
        /// </summary>
        private void LoadOnline()
        {
            try
            {
                TreeNodeOnline.Children.Clear();
                List<Classes.Article> alist = new List<Classes.Article>();
                List<string> manu = new List<string>();


                // GetTempPath ends in a directory separator, so this is Article\Database.db3
                // inside the BELDANOR temp folder that the extracted archive fills.
                if_sqlite!.Update_Sqllite_Article_2023_12(Path.GetTempPath() + @"BELDANOR\Article\Database.db3");
                alist = if_sqlite!.ReadData_All_Articles(Path.GetTempPath() + @"BELDANOR\Article\Database.db3").ToList();
                alist = Sort(alist);
                foreach (Classes.Article art in alist)
                {
                    if (!manu.Contains(art.Manufacturer_Long))
                    {
                        manu.Add(art.Manufacturer_Long);
                    }
                }
                //Tree
                foreach (string manufacturer in manu)
                {
                    List<string> group = new List<string>();
                    foreach (Classes.Article art in alist.Where(x => x.Manufacturer_Long == manufacturer))
                    {
                        if (!group.Contains(art.Group))
                        {
                            group.Add(art.Group);
                        }
                    }
                    //Hersteller einfügen
                    TreeNodeArticle treeNodeArticle_Manu = new TreeNodeArticle(manufacturer, "", "", Guid.Empty.ToString(), "", "ManufacturerOnline", "", manufacturer, "", "DatabaseOnline", TreeNodeServer);
                    TreeNodeOnline.Children.Add(treeNodeArticle_Manu);

                    foreach (string gr_art in group)
                    {
                        //Gruppe einfügen
                        TreeNodeArticle treeNodeArticle_Gr = new TreeNodeArticle(gr_art, "", "", Guid.Empty.ToString(), "", "GroupOnline", gr_art, manufacturer, "", "DatabaseOnline", treeNodeArticle_Manu);
                        treeNodeArticle_Manu.Children.Add(treeNodeArticle_Gr);

                        foreach (Classes.Article art in alist.Where(x => x.Manufacturer_Long == manufacturer && x.Group == gr_art))
                        {
                            //Artikel einfügen
                            TreeNodeArticle treeNodeArticle_Art = new TreeNodeArticle(art.Name, art.Description, art.Note, art.ArticleID, art.Mark, "ArticleOnline", gr_art, manufacturer, "", "DatabaseOnline", treeNodeArticle_Gr);
                            treeNodeArticle_Gr.Children.Add(treeNodeArticle_Art);

                            //Alternative-Einfügen
                            foreach (string _link in ExtractFromString(art.LinkID, "[", "]"))
                            {
                                if (alist.Any(x => x.ArticleID == _link))
                                {
                                    TreeNodeArticle treeNodeArticle_linkA = new TreeNodeArticle(alist.Where(x => x.ArticleID == _link).First().Name, alist.Where(x => x.ArticleID == _link).First().Description, alist.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkOnline", "", "", "", "DatabaseOnline", treeNodeArticle_Art);
                                    treeNodeArticle_Art.Children.Add(treeNodeArticle_linkA);
                                }
                                else
                                {
                                    TreeNodeArticle treeNodeArticle_linkA = new TreeNodeArticle("Error", "", "", _link, "", "LinkOnlineBroken", "", "", "", "DatabaseOnline", treeNodeArticle_Art);
                                    treeNodeArticle_Art.Children.Add(treeNodeArticle_linkA);
                                }
                            }
                            //Zusatz-Einfügen
                            foreach (string _link in ExtractFromString(art.LinkID, "{", "}"))
                            {
                                if (alist.Any(x => x.ArticleID == _link))
                                {
                                    TreeNodeArticle treeNodeArticle_linkz = new TreeNodeArticle(alist.Where(x => x.ArticleID == _link).First().Name, alist.Where(x => x.ArticleID == _link).First().Description, alist.Where(x => x.ArticleID == _link).First().Note, _link, "", "LinkAdditionalOnline", "", "", "", "DatabaseOnline", treeNodeArticle_Art);
                                    treeNodeArticle_Art.Children.Add(treeNodeArticle_linkz);
                                }
                                else
                                {
                                    TreeNodeArticle treeNodeArticle_linkz = new TreeNodeArticle("Error", "", "", _link, "", "LinkAdditionalOnlineBroken", "", "", "", "DatabaseOnline", treeNodeArticle_Art);
                                    treeNodeArticle_Art.Children.Add(treeNodeArticle_linkz);
                                }
                            }
                        }
                    }
                }
                TreeNodeOnline.IsExpanded = true;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Asks for confirmation, then replaces the BELDANOR temp folder with the contents of the
        /// online library archive. Everything runs on the calling thread, so the window waits
        /// during download and extraction while the wait cursor is shown. Errors show the full
        /// exception text in a dialog and do not reach the caller.
        /// </summary>
        private void DownloadOnline()
        {
            
            try
            {                
                if (StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Update"), if_languageConverter.ConvertInCode("LANG.IC.UpdateQ"), StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                {                    
                    Mouse.OverrideCursor = Cursors.Wait;
                    
                    // As the code uses them, zip is the target folder and extractPath is where the
                    // downloaded archive is saved, inside that same folder.
                    string zip = System.IO.Path.GetTempPath() + @"BELDANOR\";
                    string extractPath = System.IO.Path.GetTempPath() + @"BELDANOR\Library.zip";
                    string url = G_Settings.G.Pfad_OnlineLibrary;
                    // The setting may name the archive itself or the folder holding it; a setting
                    // without Library.zip gets "/Library.zip" appended, so "base" becomes
                    // "base/Library.zip".
                    if (!G_Settings.G.Pfad_OnlineLibrary.Contains("Library.zip"))
                    {                      
                        url = G_Settings.G.Pfad_OnlineLibrary + "/Library.zip";
                    }

                    // An existing folder is deleted with all its contents and recreated, so no
                    // file from an earlier download remains; ExtractToDirectory would otherwise
                    // throw on files that already exist.
                    if (!Directory.Exists(zip))
                    {
                        Directory.CreateDirectory(zip);
                    }
                    else
                    {
                        Directory.Delete(zip, true);
                        Directory.CreateDirectory(zip);
                    }

                    // The download finishes before extraction starts; the archive itself stays in
                    // the folder next to the extracted files.
                    using (var client = new WebClient() )
                    {
                        client.DownloadFile(new Uri(url), extractPath);
                    }
                    System.IO.Compression.ZipFile.ExtractToDirectory(extractPath, zip);
                    Mouse.OverrideCursor = null;
                }
            }
            catch (Exception ex)
            { 
                Mouse.OverrideCursor = null;
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);          
            }
            // Runs on every path, including when the user answered No and the cursor was never
            // changed.
            Mouse.OverrideCursor = null;

        }
    }
}
