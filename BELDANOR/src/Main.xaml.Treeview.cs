/*
 * Runs the project-tree panel of the main window: opening an existing project folder, creating a
 * new one from a template folder, zipping a backup copy, removing the user lock, and reacting to
 * selection, double-click and right-click in the tree. Opening and creating both clear the tree,
 * set G_ProjectCache.G.Path, run the update check on the folder, handle UserLock.txt and then load
 * the tree, so the path is in place before the later handlers read it. The backup copies the
 * project to a temporary folder, strips XBackup, XFiles and the lock from the copy, zips it into
 * XBackup and deletes the copy. The node's Function string picks the context menu on selection and
 * how a node opens on double-click.
 */
using System;
using Newtonsoft.Json;
using System.IO.Compression;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Spire.Xls;
using System.Diagnostics;
using MahApps.Metro.IconPacks;
using System.Data.SQLite;
using System.IO;
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using BELDANOR.Pops;
using BELDANOR.StyleMessageBox;

namespace BELDANOR
{
    public partial class MainWindow : MetroWindow, INotifyPropertyChanged
    {
        #region Projekt öffnen Neues Projket
        //Benutzerdatei wird geschrieben und gelesen

        private void Docking_Projektbaum_Open_Click(object sender, RoutedEventArgs e)
        {
            // The tree is cleared before any dialog opens, so cancelling the folder dialog still
            // leaves the panel empty.
            Docking_Projektbaum_ClearTree();

            // Only Ctrl on its own selects this branch, because the modifiers are compared for
            // equality; Ctrl+Shift falls through to the normal project open below.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                try
                {
                    System.Windows.Forms.FolderBrowserDialog fdi = new System.Windows.Forms.FolderBrowserDialog();

                    if (fdi.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // This branch loads a template tree from any chosen folder, with no
                        // project-file check, no update check and no lock handling.
                        Docking_Projektbaum_Templates_LoadTree(fdi.SelectedPath);
                        G_ProjectCache.G.Path = Path.GetFullPath(fdi.SelectedPath);
                    }
                    else
                    {
                        // The early return skips the cursor reset at the end of the method, so the
                        // cursor is cleared here first.
                        Mouse.OverrideCursor = null;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Mouse.OverrideCursor = null;
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                }
            }
            else
            {
                try
                {
                    System.Windows.Forms.FolderBrowserDialog fdi = new System.Windows.Forms.FolderBrowserDialog();
                    // The normal open starts browsing at the project folder from the settings.
                    fdi.InitialDirectory = G_Settings.G.Pfad_ProjectX;
                    string ProjPath = "";

                    if (fdi.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ProjPath = fdi.SelectedPath;
                        G_ProjectCache.G.Path = Path.GetFullPath(fdi.SelectedPath);
                    }
                    else
                    {
                        Mouse.OverrideCursor = null;
                        return;
                    }

                    // A folder is refused only when both files are missing; a folder holding just
                    // Project.beldanor, or just Database.db3, is accepted.
                    if (!File.Exists(ProjPath + "\\Database.db3") && !File.Exists(ProjPath + "\\Project.beldanor"))
                    {
                        XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), if_languageConverter.ConvertInCode("LANG.IC.ProjectFilesNotFound"), XMessageBoxType.Error);
                        Mouse.OverrideCursor = null;
                        return;
                    }
                        
                    using (var UPDATE = new IF_UPDATE())
                    {
                        // The update check runs before the lock is examined, so it also runs on a
                        // project that another user has locked.
                        UPDATE.UpdateTree_CheckUpDate(ProjPath);
                    }

                    if (File.Exists(ProjPath + "\\UserLock.txt"))
                    {
                        string FileContent = "";
                        // All lines of the lock file are joined with no separator, so a file with
                        // lines A and B is shown as AB under the warning.
                        using (StreamReader sr = File.OpenText(ProjPath + "\\UserLock.txt"))
                        {
                            string s = "";
                            while ((s = sr.ReadLine()) != null)
                            {
                                FileContent = FileContent + s;

                            }
                        }

                        // In this branch ProjectEditor is left unchanged and no lock is written;
                        // the tree is still loaded below.
                        XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.ProjectFileAlreadyInUse") + "\n" + FileContent, XMessageBoxType.Information);
                    }
                    else
                    {
                        // Only the user who writes the lock file becomes editor. The lock holds
                        // the user, which the warning on another open shows.
                        ProjectEditor = true;

                        // File.CreateText creates or overwrites the lock, and it holds the
                        // licensed user name from the settings as its only line.
                        using (StreamWriter sw = File.CreateText(ProjPath + "\\UserLock.txt"))
                        {
                            sw.WriteLine(G_Settings.G.Lic_User);
                        }
                    }
                    // Loading happens only after G_ProjectCache.G.Path is set, in both the locked
                    // and the unlocked case.
                    Docking_Projektbaum_LoadTree();
                }
                catch (Exception ex)
                {
                    Mouse.OverrideCursor = null;
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                }
            }

            // Every path that does not return early, including the ones through the catch blocks,
            // ends here with the cursor reset.
            Mouse.OverrideCursor = null;
        }

        private void Docking_Projektbaum_New_Click(object sender, RoutedEventArgs e)
        {

            // As with opening, the tree is cleared first, so the previous project is gone even if
            // creation is cancelled or fails.
            Docking_Projektbaum_ClearTree();
            //Neues Projekt

            try
            {
                System.Windows.Forms.FolderBrowserDialog fdi = new System.Windows.Forms.FolderBrowserDialog();
                fdi.InitialDirectory = G_Settings.G.Pfad_ProjectX;

                if (fdi.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    Share ShareRename = new Share();
                    // The rename popup takes the Share object by ref and starts with the localized
                    // word for "new"; after it closes, the name is read back from Share1.
                    ShareRename.Share1 = if_languageConverter.ConvertInCode("LANG.IC.New"); //Neues Projket
                    ShareRename.Share2 = "0";
                    Pop_Rename rn = new Pop_Rename(ref ShareRename);
                    // The dialog result is not checked; whatever Share1 holds when the popup
                    // closes becomes the new folder name.
                    rn.ShowDialog();

                    // If a folder with that name already exists, nothing is created or copied and
                    // the method returns with an error.
                    if(Directory.Exists(fdi.SelectedPath + "\\" + ShareRename.Share1))
                    {
                        XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), if_languageConverter.ConvertInCode("LANG.IC.ProjectFilesExistAlready"), XMessageBoxType.Error);
                        Mouse.OverrideCursor = null;
                        return;
                    }
                    else
                    {
                       
                        // The new folder exists from here on, so it stays on disk even if one of
                        // the later steps returns with an error.
                        Directory.CreateDirectory(fdi.SelectedPath + "\\" + ShareRename.Share1);

                        // ProjPath ends with a separator so that the template copy and the file
                        // checks below can append names directly; it is trimmed again before being
                        // stored.
                        string ProjPath = fdi.SelectedPath + "\\" + ShareRename.Share1 + "\\";
                        
                        //Vorlage vom Server verwenden, falls vorhanden, ansonsten lokale Programmdaten
                        if(Directory.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Project\\"))
                        {
                            // Both template paths end with a separator, just like ProjPath, so the
                            // string replacement in CopyFolderContents swaps whole path prefixes.
                            CopyFolderContents(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_Project\\", ProjPath);
                        }
                        else
                        {
                            CopyFolderContents(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_Project\\", ProjPath);
                        }

                        // The same check as when opening; it fails only if the template held
                        // neither the database nor the project file, and the copied files stay in
                        // place.
                        if (!File.Exists(ProjPath + "\\Database.db3") && !File.Exists(ProjPath + "\\Project.beldanor"))
                        {
                            XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), if_languageConverter.ConvertInCode("LANG.IC.ProjectFilesNotFound"), XMessageBoxType.Error);
                            Mouse.OverrideCursor = null;
                            return;
                        }

                        using (var UPDATE = new IF_UPDATE())
                        {
                            UPDATE.UpdateTree_CheckUpDate(ProjPath);
                        }

                        // The trailing separator is trimmed, so "D:\P\New\" is stored as
                        // "D:\P\New"; the lock path and the backup paths then join with a single
                        // backslash.
                        G_ProjectCache.G.Path = Path.GetFullPath(ProjPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

                        // No lock check is needed here because the folder was created in this
                        // call, so this user becomes editor straight away.
                        ProjectEditor = true;
                        using (StreamWriter sw = File.CreateText(G_ProjectCache.G.Path + "\\UserLock.txt"))
                        {
                            sw.WriteLine(G_Settings.G.Lic_User);
                        }

                        Docking_Projektbaum_LoadTree();

                    }
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Copies the whole tree below sourceFolder: it first recreates every subfolder, then
        /// copies every file, overwriting files already in the target. Target paths come from
        /// string replacement, e.g. source "S\T\" and destination "D\N\" turn "S\T\a\b.txt" into
        /// "D\N\a\b.txt". A missing source folder does nothing and raises no error.
        /// </summary>
        public static void CopyFolderContents(string sourceFolder, string destinationFolder)
        {
            if (Directory.Exists(sourceFolder))
            {
                foreach (var folder in Directory.GetDirectories(sourceFolder, "*", SearchOption.AllDirectories))
                {
                    Directory.CreateDirectory(folder.Replace(sourceFolder, destinationFolder));
                }

                foreach (var file in Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories))
                {
                    var destFile = file.Replace(sourceFolder, destinationFolder);
                    File.Copy(file, destFile, true);
                }
            }
        }

        #endregion



        #region Backup erstellen
        /// <summary>
        /// The handler does nothing until a project has been opened or created, because only then
        /// is G_ProjectCache.G.Path set.
        /// </summary>
        private void Docking_Projektbaum_Backup_Click(object sender, RoutedEventArgs e)
        {

            if (G_ProjectCache.G.Path != null)
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // A new GUID under the temp path gives a fresh working folder each run, so a
                // leftover copy from an earlier run cannot mix into this one.
                string NewPaht = Path.GetTempPath().ToString() + System.Guid.NewGuid().ToString();

                try
                {
                    // CreateDirectory is a no-op when XBackup already exists, so this only makes
                    // sure the zip target folder is there.
                    Directory.CreateDirectory(G_ProjectCache.G.Path + "\\XBackup\\");

                    DateTime currentTime = DateTime.Now;
                    // The name has minute resolution, so a second backup within the same minute
                    // gets the same name, and the older zip is deleted first so the new one can be
                    // written.
                    string formattedTime = string.Format("{0:yyyyMMdd HHmm}", currentTime);

                    DirectoryInfo d = new DirectoryInfo(G_ProjectCache.G.Path);

                    if (File.Exists(G_ProjectCache.G.Path + "\\XBackup\\" + formattedTime + ".zip"))
                    {
                        File.Delete(G_ProjectCache.G.Path + "\\XBackup\\" + formattedTime + ".zip");
                    }

                    // Answering yes first passes the database and an Excel path in XFilesProject
                    // to Docking_Backup_FL; that runs before the copy, so anything it writes into
                    // the project folder ends up in the zip. Answering no runs the same steps
                    // without it.
                    if (XMessageBox.Show("Achtung", "Funktionslisten sichern?", XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                    {
                        Docking_Backup_FL(G_ProjectCache.G.Path + "\\Database.db3", G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx");

                        // The wait cursor is set again before the long copy and zip steps.
                        Mouse.OverrideCursor = Cursors.Wait;

                        // The copy includes XBackup, which is deleted from the copy straight
                        // after, so earlier zips are never packed into the new one.
                        CopyFilesRecursively(G_ProjectCache.G.Path, NewPaht);

                        Directory.Delete(NewPaht + "\\XBackup\\", true);
                        // Only XFiles is dropped from the copy; XFilesProject, which holds the
                        // function list file, stays in the backup.
                        Directory.Delete(NewPaht + "\\XFiles\\", true);


                        // Removing the lock from the copy means that restoring the zip does not
                        // bring back a lock naming the current user.
                        if (File.Exists(NewPaht + "\\UserLock.txt")) //Temporäre UserLock.txt datei löschen
                        {
                            File.Delete(NewPaht + "\\UserLock.txt");
                        }

                        Mouse.OverrideCursor = Cursors.Wait;

                        // With includeBaseDirectory set to false, the zip root holds the project
                        // files directly rather than the GUID folder.
                        ZipFile.CreateFromDirectory(NewPaht, G_ProjectCache.G.Path + "\\XBackup\\" + formattedTime + ".zip", CompressionLevel.Fastest, false);

                        // The temporary copy is removed only after the zip has been written.
                        Directory.Delete(NewPaht, true);
                    }
                    else
                    {
                        // Same steps as the yes branch, without writing the function list first.
                        CopyFilesRecursively(G_ProjectCache.G.Path, NewPaht);

                        Directory.Delete(NewPaht + "\\XBackup\\", true);
                        Directory.Delete(NewPaht + "\\XFiles\\", true);

                        if (File.Exists(NewPaht + "\\UserLock.txt")) //Temporäre UserLock.txt datei löschen
                        {
                            File.Delete(NewPaht + "\\UserLock.txt");
                        }

                        Mouse.OverrideCursor = Cursors.Wait;

                        ZipFile.CreateFromDirectory(NewPaht, G_ProjectCache.G.Path + "\\XBackup\\" + formattedTime + ".zip", CompressionLevel.Fastest, false);

                        Directory.Delete(NewPaht, true);
                    }
                }
                catch (Exception ex)
                {
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                }

                Mouse.OverrideCursor = null;
            }
        }

        private void Docking_Projektbaum_Backup_Check()
        {
            DateTime currentTime = DateTime.Now;
            string formattedTime = string.Format("{0:yyyyMMdd HHmm}", currentTime);
            DirectoryInfo d = new DirectoryInfo(G_ProjectCache.G.Path);
            string filePath = "";

            foreach (string file in Directory.GetFiles(filePath))
            {

            }
        }

        /// <summary>
        /// Asks for confirmation, deletes UserLock.txt in the current project if it exists, and
        /// hides the remove-lock button; ProjectEditor is not changed here.
        /// </summary>
        private void Docking_Projektbaum_Remove_Userlock_Click(object sender, RoutedEventArgs e)
        {
            if (G_ProjectCache.G.Path != null)
            {
                try
                {


                    if (XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Information"), if_languageConverter.ConvertInCode("LANG.IC.QuestionRemoveUserLock"), XMessageBoxType.ConfirmationWithYesNo) == MessageBoxResult.Yes)
                    {
                        if (File.Exists(G_ProjectCache.G.Path + "\\UserLock.txt")) //Temporäre UserLock.txt datei löschen
                        {
                            File.Delete(G_ProjectCache.G.Path + "\\UserLock.txt");
                        }
                        // The button is hidden even if there was no lock file to delete.
                        Docking_Projektbaum_Remove_Userlock.Visibility = Visibility.Collapsed;
                    }
                }
                catch (Exception ex)
                {
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                }
            }
        }

        /// <summary>
        /// Mirrors sourcePath into targetPath by string replacement of the path prefix. The backup
        /// passes the stored project path, which has no trailing separator, e.g.
        /// "D:\P\New\Database.db3" becomes "&lt;temp&gt;\&lt;guid&gt;\Database.db3". Unlike
        /// CopyFolderContents, the source is not checked for existence.
        /// </summary>
        private static void CopyFilesRecursively(string sourcePath, string targetPath)
        {
            //Now Create all of the directories
            foreach (string dirPath in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
            {
                // Folders are created before any file is copied, so every target directory exists
                // when File.Copy runs.
                Directory.CreateDirectory(dirPath.Replace(sourcePath, targetPath));
            }

            //Copy all the files & Replaces any files with the same name
            foreach (string newPath in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
            {
                // The search pattern "*.*" matches every file, including files without an
                // extension, and existing target files are overwritten.
                File.Copy(newPath, newPath.Replace(sourcePath, targetPath), true);
            }
        }
        #endregion
  

        #region Tree Config
        /// <summary>
        /// Walks the node tree depth first in preorder and appends each child as a flat Project
        /// entry that copies every field of the node. level is passed by value, so every sibling
        /// gets the same number: a call with the root and 0 gives its children level 1 and their
        /// children level 2.
        /// </summary>
        private void Docking_Projektbaum_Treeview_FindNodes(TreeNodeProject startNode, int level)
        {
            level++;

            foreach (TreeNodeProject childNode in startNode.Children)
            {
                childNode.Level = level;

                // Nodes whose Function is "Report" are not added, and since the recursion sits
                // inside this check, nothing beneath them is added either.
                if (childNode.Function != "Report")
                {
                    Project.Add(new BELDANOR.Classes.Project() { ID = childNode.ID.ToString(), isExpanded = false, Level = childNode.Level.ToString(),
                    Name = childNode.Name,
                    Description = childNode.Description,
                    Type = childNode.Type,
                    Format = childNode.Format,
                    Function = childNode.Function,
                    Mark = childNode.Mark,
                    Version = childNode.Version,
                    CreatorDate = childNode.CreatorDate,
                    Creator = childNode.Creator,
                    Editor = childNode.Editor,
                    EditorDate = childNode.EditorDate,
                    Image1 = childNode.Image1,
                    Image2 = childNode.Image2,
                    NoPrint = childNode.NoPrint,
                    StartpointWire = childNode.StartpointWire,
                    Template = childNode.Template,
                    KEY1 = childNode.Key1,
                    KEY2 = childNode.Key2,
                    KEY3 = childNode.Key3,
                    KEY4 = childNode.Key4,
                    KEY5 = childNode.Key5,
                    R1 = childNode.R1,
                    R2 = childNode.R2,
                    R3 = childNode.R3,
                    R4 = childNode.R4,
                    R5 = childNode.R5,
                    R6 = childNode.R6,
                    R7 = childNode.R7,
                    R8 = childNode.R8,
                    R9 = childNode.R9,
                    R10 = childNode.R10,
                    R11 = childNode.R11,
                    R12 = childNode.R12,
                    R13 = childNode.R13,
                    R14 = childNode.R14,
                    R15 = childNode.R15,
                    R16 = childNode.R16,
                    R17 = childNode.R17,
                    R18 = childNode.R18,
                    R19 = childNode.R19,
                    R20 = childNode.R20,
                    R21 = childNode.R21,
                    R22 = childNode.R22,
                    R23 = childNode.R23,
                    R24 = childNode.R24,
                    R25 = childNode.R25,
                    R26 = childNode.R26,
                    R27 = childNode.R27,
                    R28 = childNode.R28,
                    R29 = childNode.R29,
                    R30 = childNode.R30,
                    RC1 = childNode.RC1,
                    RC2 = childNode.RC2,
                    RC3 = childNode.RC3,
                    RC4 = childNode.RC4,
                    RC5 = childNode.RC5,
                    RC6 = childNode.RC6,
                    RC7 = childNode.RC7,
                    RC8 = childNode.RC8,
                    RC9 = childNode.RC9,
                    RC10 = childNode.RC10,
                    RC11 = childNode.RC11,
                    RC12 = childNode.RC12,
                    RC13 = childNode.RC13,
                    RC14 = childNode.RC14,
                    RC15 = childNode.RC15,
                    RC16 = childNode.RC16,
                    RC17 = childNode.RC17,
                    RC18 = childNode.RC18,
                    RC19 = childNode.RC19,
                    RC20 = childNode.RC20,
                    RC21 = childNode.RC21,
                    RC22 = childNode.RC22,
                    RC23 = childNode.RC23,
                    RC24 = childNode.RC24,
                    RC25 = childNode.RC25,
                    RC26 = childNode.RC26,
                    RC27 = childNode.RC27,
                    RC28 = childNode.RC28,
                    RC29 = childNode.RC29,
                    RC30 = childNode.RC30,
                    Page = childNode.Page,
                    Pages = childNode.Pages
                });
                    // The recursion follows the append, so a parent always comes before its
                    // children in the flat list.
                    Docking_Projektbaum_Treeview_FindNodes(childNode, level);
                }
            }
        }

        /// <summary>
        /// A double-click raises the event on the clicked item and on each of its ancestor items;
        /// only the selected item passes this check, so a node opens once rather than once per
        /// level. A sender that is not a TreeViewItem skips the check.
        /// </summary>
        private void Docking_Projektbaum_Treeview_MouseDoubleClick(object sender, MouseButtonEventArgs args)
        {
            if (sender is TreeViewItem)
            {
                if (!((TreeViewItem)sender).IsSelected)
                    return;
            }

            try
            {
                TreeNodeProject selectedItem = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

                if (selectedItem == null)
                {
                    return;
                }

                // These eight page kinds all open through the same page method.
                if (selectedItem.Function == "Schema" || selectedItem.Function == "SchemaRoom" || selectedItem.Function == "Description" || selectedItem.Function == "Evaluation" || selectedItem.Function == "Cover" || selectedItem.Function == "Index"  || selectedItem.Function == "SchemaF05" || selectedItem.Function == "SchemaF21")
                {
                    OpenPageCoverIndex(selectedItem);
                }

                if (selectedItem.Function == "Template File")
                {
                    OpenTemplateFile(selectedItem);                 
                }


                if (selectedItem.Function == "Report File")
                {
                    try
                    {
                        // For report files, Format holds the target handed to the shell; with
                        // UseShellExecute it opens in the associated program, and a Win32Exception
                        // such as a missing file or association is ignored. Any other error is
                        // swallowed by the outer catch.
                        Process.Start(new ProcessStartInfo(selectedItem.Format)
                        {
                            UseShellExecute = true
                        });
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Swaps the tree's context menu to match the selected node's Function. When the selection
        /// is null, the previous menu stays in place; an unknown Function clears the menu. Several
        /// kinds share a menu: all plain page kinds use the page menu, "Folder" uses the project
        /// menu, and report folders and report files both use the report file menu.
        /// </summary>
        private void Docking_Projektbaum_Treeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeNodeProject tr = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            if (tr != null)
            {
                if (tr.Function == "Project")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Project"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Description")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Description"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Schema")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Page"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "SchemaRoom")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_RoomControl_Page"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "SchemaF05")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Page"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "SchemaF21")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Page"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Cover")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Page"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Index")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Page"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Evaluation")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Page"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Folder Index")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Index_Folder"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Folder Evaluation")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Evaluation_Folder"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "ASP")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_ASP"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "System")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_System"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "RoomControl")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_RoomControl"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Folder")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Project"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Report")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Report"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Report Folder")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Report_File"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Report File")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Report_File"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Template")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Template"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Template Folder")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Template_Folder"] as System.Windows.Controls.ContextMenu;
                }

                else if (tr.Function == "Template File")
                {
                    Docking_Projektbaum_Treeview.ContextMenu = Docking_Projektbaum_Treeview.Resources["Docking_Projektbaum_Treeview_Context_Template_File"] as System.Windows.Controls.ContextMenu;
                }
                else
                {
                    Docking_Projektbaum_Treeview.ContextMenu = null;
                }
            }
        }

        private void Docking_Projektbaum_Treeview_PreviewMouseRightButtonDown(Object sender, MouseButtonEventArgs e)
        {
            // The preview (tunnelling) event runs before the context menu opens, so selecting the
            // item here lets SelectedItemChanged set the matching menu for the node under the
            // mouse.
            TreeViewItem selectedItem = GetTreeViewItemAt(e.GetPosition(Docking_Projektbaum_Treeview));
            if (selectedItem != null)
            {
                selectedItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Hit-tests the point, which is relative to the tree, and walks up the visual parents to
        /// the nearest TreeViewItem. It returns null when nothing is hit or when the hit element
        /// has no TreeViewItem above it, such as empty space in the tree.
        /// </summary>
        private TreeViewItem GetTreeViewItemAt(Point position)
        {
            HitTestResult hitTestResult = VisualTreeHelper.HitTest(Docking_Projektbaum_Treeview, position);
            if (hitTestResult != null)
            {
                DependencyObject parent = hitTestResult.VisualHit;
                while (parent != null && !(parent is TreeViewItem))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }

                return parent as TreeViewItem;
            }
            return null;
        }
        #endregion

    }
}
