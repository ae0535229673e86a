/*
 * Builds the page's item tree and its side nodes from loaded project data. CreateTree turns SQL
 * rows into typed items, attaches their components, loops and products by matching parent ids, and
 * then links parents and children through the recursive CreateSubTree. CreateResources hangs a
 * resources node under xItemDefault. Each resource child is published in the shared
 * G_CacheResources.G cache before its loader runs. CreateFiles reads a flag from that cached
 * parameter node, so resources must be built first, and it then mirrors the XFiles folder on disk
 * as file nodes. The Userlock methods read and write a single "userlock" row in the project
 * database that marks the project as in use.
 */
using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.Project.Items;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using Syncfusion.SfSkinManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using BELDANOR.DragDrop;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using Syncfusion.Licensing;
using Syncfusion.Windows.Controls.Notification;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

namespace BELDANOR.Project
{
    /// <summary>
    /// Interaktionslogik für Project_Database.xaml
    /// </summary>
    public partial class ProjectDatabase : Page, INotifyPropertyChanged, IDropTarget
    {
        /// <summary>
        /// xItem struktur erstellen
        /// </summary>
        private void CreateTree(List<BELDANOR.Sql.SqlItem> items, List<BELDANOR.Sql.SqlComponent> components, List<BELDANOR.Sql.SqlProduct> products, List<BELDANOR.References.RefLoop> loops, IItem selecteditem)
        {
            // Each recognised row becomes one typed item created with a null parent. Parents are
            // linked only after the loop, so rows can arrive in any order. A row whose Type
            // matches no case produces no item.
            List<IItem> iitems = new List<IItem>();
            foreach (BELDANOR.Sql.SqlItem item in items)
            {
                switch (item.Type)
                {
                    // The project item is also kept in xItemProject and added directly under
                    // xItemDefault, so it sits beside the resources and files nodes rather than
                    // under another item.
                    case xItem.xProject:
                        xProject project = new xProject(null, item);
                        iitems.Add(project);
                        xItemProject = new xProject(); xItemProject = project;
                        xItemDefault.Children.Add(xItemProject);                        
                        break;
                    case xItem.xBundle:
                        xBundle bundle = new xBundle(null, item);
                        iitems.Add(bundle);
                        break;
                    case xItem.xAsp:
                        xAsp asp = new xAsp(null, item);
                        iitems.Add(asp);
                        break;
                    case xItem.xSystemFolder:
                        xSystemFolder systemfolder = new xSystemFolder(null, item);
                        iitems.Add(systemfolder);
                        break;
                    case xItem.xRoomFolder:
                        xRoomFolder roomfolder = new xRoomFolder(null, item);
                        iitems.Add(roomfolder);
                        break;
                    case xItem.xIndexFolder:
                        xIndexFolder indexfolder = new xIndexFolder(null, item);
                        iitems.Add(indexfolder);
                        break;
                    case xItem.xEvaluationFolder:
                        xEvaluationFolder evaluationfolder = new xEvaluationFolder(null, item);
                        iitems.Add(evaluationfolder);
                        break;
                    case xItem.xCover:
                        xCover cover = new xCover(null, item);
                        iitems.Add(cover);
                        // Cover, comment, index and function list pages take the components whose
                        // PId equals a fixed constant string, not their own Uid. Every item of one
                        // of these types gets the same component rows, and each item gets its own
                        // new RefComponent wrappers.
                        foreach (var comp in components.Where(x => x.PId == "00000000-0000-0000-0000-000000000001").Select(x => new BELDANOR.References.RefComponent(x)).ToList()) 
                        {
                            cover.Components.Add(comp);
                        }
                        break;
                    case xItem.xComment:
                        xComment comment = new xComment(null, item);
                        iitems.Add(comment);
                        foreach (var comp in components.Where(x => x.PId == "00000000-0000-0000-0000-000000000002").Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            comment.Components.Add(comp);
                        }
                        break;
                    case xItem.xIndexPage:
                        xIndexPage indexpage = new xIndexPage(null, item);
                        iitems.Add(indexpage);
                        foreach (var comp in components.Where(x => x.PId == "00000000-0000-0000-0000-000000000003").Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            indexpage.Components.Add(comp);
                        }
                        break;
                    case xItem.xEvaluationPage:
                        xEvaluationPage evaluationpage = new xEvaluationPage(null, item);
                        iitems.Add(evaluationpage);
                        // Evaluation, system, room, PDF and image pages, and virtual components,
                        // match components on their own Uid rendered by Guid.ToString. The
                        // comparison is an ordinal string match, so a PId must be stored in the
                        // same lowercase hyphenated form to link.
                        foreach (var comp in components.Where(x => x.PId == item.Uid.ToString()).Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            evaluationpage.Components.Add(comp);
                        }
                        break;
                    case xItem.xFunctionlistPage:
                        xFunctionlistPage functionlistpage = new xFunctionlistPage(null, item);
                        iitems.Add(functionlistpage);
                        foreach (var comp in components.Where(x => x.PId == "00000000-0000-0000-0000-000000000004").Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            functionlistpage.Components.Add(comp);
                        }
                        break;
                    case xItem.xSystemPage:
                        xSystemPage systempage = new xSystemPage(null, item);
                        iitems.Add(systempage);
                        foreach (var comp in components.Where(x => x.PId == item.Uid.ToString()).Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            systempage.Components.Add(comp);
                        }
                        break;
                    case xItem.xRoomPage:
                        xRoomPage roompage = new xRoomPage(null, item);
                        iitems.Add(roompage);
                        foreach (var comp in components.Where(x => x.PId == item.Uid.ToString()).Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            roompage.Components.Add(comp);
                        }
                        break;
                    case xItem.xPdfPage:
                        xPdfPage pdfpage = new xPdfPage(null, item);
                        iitems.Add(pdfpage);
                        foreach (var comp in components.Where(x => x.PId == item.Uid.ToString()).Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            pdfpage.Components.Add(comp);
                        }
                        break;
                    case xItem.xImagePage:
                        xImagePage imagepage = new xImagePage(null, item);
                        iitems.Add(imagepage);
                        foreach (var comp in components.Where(x => x.PId == item.Uid.ToString()).Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            imagepage.Components.Add(comp);
                        }
                        break;
                    case xItem.xLoopPage:
                        xLoopPage loopspage = new xLoopPage(null, item);
                        iitems.Add(loopspage);

                        // Loops are matched on their Pid, the Uid of the page they stand on.
                        foreach (var loop in loops.Where(x => x.Pid == item.Uid).ToList())
                        {
                            // Only RefLoopBase loops carry products. Each one gets a fresh
                            // collection of products whose Cid equals the loop's Uid. A loop with
                            // no products gets an empty collection, not null.
                            if(loop is RefLoopBase loopbase)
                            {
                                ObservableCollection<RefProduct> obcproducts = new ObservableCollection<RefProduct>();
                                // Product Cid is compared as a string with the loop Uid's ToString
                                // form, so a Cid stored in another case or format links no product
                                // to the loop.
                                foreach (var product in products.Where(x => x.Cid == loopbase.Uid.ToString()).ToList()) 
                                {
                                    obcproducts.Add(new RefProduct(product));
                                };
                                // Assigning the collection replaces any LoopProducts the loop
                                // already held, so loading the same loop objects again rebuilds
                                // the list instead of appending to it.
                                loopbase.LoopProducts = obcproducts;
                            }
                            // Every loop with a matching Pid is added to the page, whether or not
                            // it is a RefLoopBase.
                            loopspage.Loops.Add(loop); 
                        }
                        break;
                    case xItem.xVirtualComponent:
                        // Virtual components are handled like the pages above: their components
                        // are the rows whose PId is the item's own Uid.
                        xVirtualComponent component = new xVirtualComponent(null, item);
                        iitems.Add(component);

                        foreach (var comp in components.Where(x => x.PId == item.Uid.ToString()).Select(x => new BELDANOR.References.RefComponent(x)).ToList())
                        {
                            component.Components.Add(comp);
                        }
                        break;   
                }
            }          

            // The project row together with no selected item means a full load. The tree is then
            // built from the root items, whose Pid is the default Guid. Otherwise every item whose
            // Pid is the Uid of selecteditem is attached directly under selecteditem, so
            // selecteditem must not be null on that path.
            if (items.Any(x => x.Type == xItem.xProject) && selecteditem == null)
            {
                // Roots have Pid equal to Guid.Empty. This branch adds roots to no Children
                // collection; only the project row reaches the visible tree, through xItemDefault
                // above. For example, a project row with Pid empty is a root, and a bundle whose
                // Pid is the project's Uid becomes its child in CreateSubTree.
                foreach (var finalitem in iitems.Where(x => x.Pid == default))
                {
                    CreateSubTree(finalitem, iitems);
                }
            }
            else
            {
                // For example, with selecteditem Uid A, rows with Pid A go directly under
                // selecteditem and their descendants follow through CreateSubTree. Rows whose Pid
                // leads to neither stay unattached and are dropped together with iitems.
                foreach (var finalitem in iitems.Where(x => x.Pid == selecteditem.Uid))
                {
                    selecteditem.Children.Add(finalitem);
                    finalitem.Parent = selecteditem;
                    CreateSubTree(finalitem, iitems);
                }
            }
        }

        /// <summary>
        /// xItem Struktur erweitern
        /// </summary>
        private void CreateSubTree(IItem item, List<IItem> iitems)
        {
            // Each call scans the whole list, so the cost grows with items times nodes. The Pid
            // links must form a tree, because a chain of Pids that leads back to an item would
            // keep this recursion going.
            foreach (IItem iitem in iitems.Where(x => x.Pid == item.Uid))
            {
                item.Children.Add(iitem);
                // Parent is set together with Children so both directions agree, since CreateTree
                // created every item with a null parent.
                iitem.Parent = item;                                
                CreateSubTree(iitem, iitems);
            }
        }

        /// <summary>
        /// Resources erstellen
        /// </summary>
        private void CreateResources()
        {
            xResources res = new xResources();
            // The node is stored in xItemResources before CreateSubResources runs, because that
            // method adds every resource child to xItemResources.
            xItemResources = new xResources(); xItemResources = res; //xItem Resources intialisieren
            xItemDefault.Children.Add(xItemResources); //xItem Resources hinzufügen
            CreateSubResources();   //Resources erstellen
        }

        /// <summary>
        /// Unterresources erstellen und laden
        /// </summary>
        private void CreateSubResources()
        {
            // Every block follows the same order: create the node, publish it in
            // G_CacheResources.G, add it under xItemResources, then call its loader. The order of
            // the blocks sets the order of the children shown under the resources node.
            xResourceParameter parameter = new xResourceParameter();
            G_CacheResources.G.xItemResourceParameter = new xResourceParameter(); G_CacheResources.G.xItemResourceParameter = parameter;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceParameter);
            Resource_Parameters_Load();

            xResourceKey key = new xResourceKey();
            G_CacheResources.G.xItemResourceKey = new xResourceKey(); G_CacheResources.G.xItemResourceKey = key;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceKey);
            Resource_Key_Load();

            xResourceColor color = new xResourceColor();
            G_CacheResources.G.xItemResourceColor = new xResourceColor(); G_CacheResources.G.xItemResourceColor = color;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceColor);
            Resource_Colors_Load();

            xResourceMark mark = new xResourceMark();
            G_CacheResources.G.xItemResourceMark = new xResourceMark(); G_CacheResources.G.xItemResourceMark = mark;
            // The marks list holds one new MarkReference before Resource_Marks_Load is called, so
            // it is not empty when the loader starts.
            mark.Marks.Add(new MarkReference());
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceMark);
            Resource_Marks_Load();

            xResourceDpcom dpcom = new xResourceDpcom();
            G_CacheResources.G.xItemResourceDpcom = new xResourceDpcom(); G_CacheResources.G.xItemResourceDpcom = dpcom;
            // As with marks, the dpcom list starts with one new DpcomReference before its loader
            // runs.
            dpcom.Dpcoms.Add(new DpcomReference());
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceDpcom);
            Resource_Dpcom_Load();

            xResourceDrop drop = new xResourceDrop();
            G_CacheResources.G.xItemResourceDrop = new xResourceDrop(); G_CacheResources.G.xItemResourceDrop = drop;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceDrop);
            Resource_Drops_Load();

            xResourceTextOrientations textorientations = new xResourceTextOrientations();
            G_CacheResources.G.xItemResourceTextOrientations = new xResourceTextOrientations(); G_CacheResources.G.xItemResourceTextOrientations = textorientations;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceTextOrientations);
            Resource_TextOrientations_Load();

            xResourceFastpicker fastpicker = new xResourceFastpicker();
            G_CacheResources.G.xItemResourceFastpicker = new xResourceFastpicker(); G_CacheResources.G.xItemResourceFastpicker = fastpicker;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceFastpicker);
            Resource_Fastpicker_Load();

            xResourceAmev amev = new xResourceAmev();
            G_CacheResources.G.xItemResourceAmev = new xResourceAmev(); G_CacheResources.G.xItemResourceAmev = amev;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceAmev);
            Resource_Amev_Load();

            xResourceVdi vdi = new xResourceVdi();
            G_CacheResources.G.xItemResourceVdi = new xResourceVdi(); G_CacheResources.G.xItemResourceVdi = vdi;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceVdi);
            Resource_Vdi_Load();

            xResourceSheets sheets = new xResourceSheets();
            G_CacheResources.G.xItemResourceSheets = new xResourceSheets(); G_CacheResources.G.xItemResourceSheets = sheets;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceSheets);
            Resource_Sheets_Load();

            xResourceEvaluations evaluations = new xResourceEvaluations();
            G_CacheResources.G.xItemResourceEvaluations = new xResourceEvaluations(); G_CacheResources.G.xItemResourceEvaluations = evaluations;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceEvaluations);
            Resource_Evaluations_Load();

            xResourceExcels excels = new xResourceExcels();
            G_CacheResources.G.xItemResourceExcels = new xResourceExcels(); G_CacheResources.G.xItemResourceExcels = excels;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceExcels);
            Resource_Excels_Load();

            xResourceLog log = new xResourceLog();
            G_CacheResources.G.xItemResourceLog = new xResourceLog(); G_CacheResources.G.xItemResourceLog = log;
            xItemResources.Children.Add(G_CacheResources.G.xItemResourceLog);
            Resource_Logs_Load();
        }

        /// <summary>
        /// Files erstellen
        /// </summary>
        private void CreateFiles()
        {
            // UseXFiles is read from the parameter node that CreateSubResources puts in the cache,
            // so CreateResources must run first. When the flag is false, no files node is added
            // and no XFiles or XBackup folder is created.
            if (G_CacheResources.G.xItemResourceParameter.UseXFiles)
            {
                xFiles files = new xFiles();
                // The path is built by plain concatenation with backslashes and a trailing
                // separator. For example, Folder "D:\Proj" gives "D:\Proj\XFiles\".
                files.Path = Cache.G_CacheProject.G.Folder + "\\XFiles\\";

                xItemFiles = new xFiles(); xItemFiles = files; //xItem Files intialisieren
                xItemDefault.Children.Add(xItemFiles); //xItem Files hinzufügen
                CreateSubFiles(); //Files erstellen
            }
        }

        /// <summary>
        /// Verzeichnisstruktur erstellen
        /// </summary>
        private void CreateSubFiles()
        {
            // The folder is created before the scan because Directory.GetFiles throws
            // DirectoryNotFoundException for a missing path. CreateDirectory also creates missing
            // parent folders.
            if (!Directory.Exists(Cache.G_CacheProject.G.Folder + "\\XFiles\\"))
            {
                System.IO.Directory.CreateDirectory(Cache.G_CacheProject.G.Folder + "\\XFiles\\");
            }

            // Add files 
            GetDirectoryTree(Cache.G_CacheProject.G.Folder + "\\XFiles", 5, xItemFiles);

            // XBackup is only ensured to exist; its contents are not added to the tree.
            if (!Directory.Exists(Cache.G_CacheProject.G.Folder + "\\XBackup\\"))
            {
                System.IO.Directory.CreateDirectory(Cache.G_CacheProject.G.Folder + "\\XBackup\\");
            }
        }

        /// <summary>
        /// Verzeichnisstruktur erstellen
        /// </summary>
        private void GetDirectoryTree(string path, int lvl, IItem node)
        {
            // Files are added before subfolders, so a node lists its files first and then its
            // folders, each in the order the file system returns them.
            foreach (string filename in Directory.GetFiles(path))
            {
                xFile file = new xFile(node);
                file.Name = System.IO.Path.GetFileNameWithoutExtension(filename);
                // Description holds the lowercased extension with its dot, so "Report.PDF" gives
                // Name "Report" and Description ".pdf". The folder marker ".Folder" has a capital
                // F, so no lowercased extension can equal it.
                file.Description = Path.GetExtension(filename).ToLower();
                file.Path = Path.GetFullPath(filename);

                node.Children.Add(file);
            }

            foreach (string subdirectory in Directory.GetDirectories(path))
            {
                xFile folder = new xFile(node);
                folder.Name = Path.GetFileName(subdirectory);
                folder.Description = ".Folder";
                folder.Path = Path.GetFullPath(subdirectory);
                // The folder's contents are filled in to full depth before the folder itself is
                // appended to node.
                GetDirectoryTree(subdirectory, lvl - 1, folder);

                node.Children.Add(folder);
            }
        }

        /// <summary>
        /// The click handler calls Userlock_Remove, which writes a held lock row for the current
        /// user.
        /// </summary>
        private void Userlock_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Userlock_Remove();
        }

        /// <summary>
        /// Userlock auslesen
        /// </summary>
        private void Userlock_ReadSet()
        {
            try
            {
                // The state is reset first, so an exception further down leaves it at None rather
                // than a value from an earlier load.
                G_CacheProject.G.Userlock = UserlockState.None;
                // A null result means no lock row exists, and the method goes on to take the lock.
                SqlUserlock userlock = SqlService.SqlUserlockRead(G_CacheProject.G.Database, "userlock");
                if (userlock != null)
                {
                    if (userlock.State == "1")
                    {
                        // Any row with State "1" counts as held by someone else, even one written
                        // earlier by the same user. The message shows the stored user and
                        // timestamp, and the method returns without writing.
                        CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Warning"), Converters.LanguageConverter.ConvertInCode("Message.UserlockExisting") + "\n" + userlock.User + "\n" + userlock.Timestamp, MessageBoxButton.OK, MessageBoxStyle.Warning);
                        G_CacheProject.G.Userlock = UserlockState.LockedByOther;
                        return;
                    }
                }

                // Otherwise a held row is written with the user's email and the local time in the
                // current culture's format. The cached state becomes Locked, which is what lets
                // Userlock_Clear release it later.
                userlock = new SqlUserlock();
                userlock.Timestamp = DateTime.Now.ToString();
                userlock.User = G_CacheSettings.G.Email;
                userlock.State = "1";
                SqlService.SqlUserlockInsert(G_CacheProject.G.Database, userlock, "userlock");
                G_CacheProject.G.Userlock = UserlockState.Locked;
            }
            catch (Exception ex)
            {
                // Errors are shown, not rethrown. If the failure came before the state was set to
                // Locked, Userlock stays None.
                CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }

        /// <summary>
        /// Userlock löschen
        /// </summary>
        private void Userlock_Clear()
        {
            try
            {
                // Only a lock this session holds is released. With LockedByOther or None the row
                // is left alone, so closing the project does not clear another user's lock.
                if (G_CacheProject.G != null && G_CacheProject.G.Userlock == UserlockState.Locked)
                {
                    SqlUserlock userlock = new SqlUserlock();
                    // The released row has an empty user and timestamp and State "0".
                    // Userlock_ReadSet treats it as free, since only "1" blocks.
                    userlock.Timestamp = "";
                    userlock.User = "";
                    userlock.State = "0";
                    SqlService.SqlUserlockInsert(G_CacheProject.G.Database, userlock, "userlock");
                    G_CacheProject.G.Userlock = UserlockState.None;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }
        /// <summary>
        /// Writes a held row for the current user without reading the stored row first, so it
        /// overwrites whatever lock is there and marks this session as Locked.
        /// </summary>
        private void Userlock_Remove()
        {
            try
            {
                SqlUserlock userlock = new SqlUserlock();
                userlock.Timestamp = DateTime.Now.ToString();
                userlock.User = G_CacheSettings.G.Email;
                userlock.State = "1";
                SqlService.SqlUserlockInsert(G_CacheProject.G.Database, userlock, "userlock");
                G_CacheProject.G.Userlock = UserlockState.Locked;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
        }

        /// <summary>
        /// Animation Backup 
        /// </summary>
        private void Animation_Backup()
        {
            Storyboard bStory = (Storyboard)FindResource("ColorAnimationBackup");
            if (bStory != null)
            {
                // The storyboard is begun with AnimationBackupPath as its containing element, so
                // named targets in the storyboard resolve in that element's scope.
                bStory.Begin(AnimationBackupPath);
            }
        }

        /// <summary>
        /// Get all sub children of an Item
        /// </summary>
        /// <param name="ItemsToGet"></param>
        /// <param name="ItemToSearch"></param>
        private static void GetFlattedItems(List<BELDANOR.Sql.SqlItem> ItemsToGet, BELDANOR.Sql.SqlItem ItemToSearch)
        {
            // Depth-first pre-order: each child is added before its own descendants, and the
            // starting item is not added. For example, A with children B (which holds C) and D
            // gives B, C, D.
            foreach (BELDANOR.Sql.SqlItem item in ItemToSearch.SubItems)
            {
                ItemsToGet.Add(item);
                GetFlattedItems(ItemsToGet, item);
            }
        }

        /// <summary>
        /// Get all sub children of an Item
        /// </summary>
        /// <param name="ItemsToGet"></param>
        /// <param name="ItemToSearch"></param>
        private static void GetFlattedItems(List<Guid> ItemsToGet, IItem ItemToSearch)
        {
            // This overload collects Uids in the same pre-order. It appends to the caller's list
            // without clearing it, so repeated calls accumulate entries.
            foreach (IItem item in ItemToSearch.Children)
            {
                ItemsToGet.Add(item.Uid);
                GetFlattedItems(ItemsToGet, item);
            }
        }

        /// <summary>
        /// Get all sub children of an Item
        /// </summary>
        /// <param name="ItemsToGet"></param>
        /// <param name="ItemToSearch"></param>
        private static void GetFlattedItems(List<IItem> ItemsToGet, IItem ItemToSearch)
        {
            // This overload collects the item objects themselves, in the same pre-order and
            // appending to the caller's list.
            foreach (IItem item in ItemToSearch.Children)
            {
                ItemsToGet.Add(item);
                GetFlattedItems(ItemsToGet, item);
            }
        }

        /// <summary>
        /// Check if a string could be a guid
        /// </summary>
        public static bool IsGuid(string input)
        {
            // Guid.TryParse accepts several layouts, such as with or without hyphens, braces or
            // parentheses. It returns false instead of throwing for null, empty or malformed
            // input.
            return Guid.TryParse(input, out _);
        }
    }
}
