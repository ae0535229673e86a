/*
 * Handles the context-menu commands of the article tree, working against two SQLite article
 * databases: one under the local resource path and one under the server resource path. Most
 * handlers read Docking_Treeview.SelectedItem as a TreeNodeArticle and check its Type string. They
 * then change the tree and write the matching database through if_sqlite. The Check and Clear
 * handlers expand a placeholder in the four File_Path fields of every article and additional
 * article into the XFilesArticle folder; Check reports which of those files exist, while Clear
 * deletes unreferenced files there and then prunes empty folders through processDirectory. The
 * Rename handlers ask for a new name and push it to the articles beneath the node, and the Assign
 * handlers forward flag combinations to Assing_Server.
 */
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using BELDANOR.Pops;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Docks
{
    public partial class Articledatabase : Page, IDropTarget, INotifyPropertyChanged
    {
        #region Event_Handlers

        /// <summary>
        /// Deletes every article below the server database node after a Yes/No confirmation and
        /// empties the node's children in the tree.
        /// </summary>
        private void Treeview_Context_DatabaseServer_Delete_Click(object sender, RoutedEventArgs e)
        {
            // The "as" cast yields null when nothing is selected or the selection is another item
            // type, and the handler then does nothing.
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                if (article.Type == "DatabaseServer")
                {
                    // Any answer other than Yes returns before both the deletions and the
                    // Children.Clear below, so tree and database stay untouched.
                    if (XMessageBox.Show("Löschen", "Endgültig löschen?", XMessageBoxType.ConfirmationWithYesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }

                    // Walks three levels (the node's children, their children, then the leaves)
                    // and calls DeleteArticle only for third-level nodes, passing the leaf ID as a
                    // string.
                    foreach (TreeNodeArticle group in article.Children)
                    {
                        foreach (TreeNodeArticle manufacturer in group.Children)
                        {
                            foreach (TreeNodeArticle articlet in manufacturer.Children)
                            {
                                DeleteArticle(articlet.ID.ToString(), "DatabaseServer");
                            }
                        }
                    }
                }

                // This sits outside the type check, so the selected node's children are cleared
                // from the tree whenever any node is selected and the confirmation was not
                // refused.
                article.Children.Clear();
            }
        }

        /// <summary>
        /// Needs only a selected node; it calls AddArticle with two empty strings and
        /// "DatabaseServer", whatever the node's type.
        /// </summary>
        private void Treeview_Context_DatabaseServer_Add_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                AddArticle("", "", "DatabaseServer");
            }
        }

        /// <summary>
        /// Copies the server Database.db3 into the same folder under a timestamped name, as a
        /// backup.
        /// </summary>
        private void Treeview_Context_DatabaseServer_Backup_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                try
                {
                    DateTime CompleteTime = DateTime.Now;
                    // The format gives eight date digits, a space and a four-digit 24-hour time,
                    // so every backup taken within the same minute maps to one file name.
                    string StrCTime = string.Format("{0:yyyyMMdd HHmm}", CompleteTime);

                    // FileInfo is used only to get the folder of the database, so the backup lands
                    // next to the original.
                    string pfad = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3";
                    FileInfo fi = new FileInfo(pfad);

                    // File.Copy without the overwrite flag throws if the target exists, so a
                    // backup from the same minute is deleted first and the newer copy replaces it.
                    if (File.Exists(fi.DirectoryName + "\\Database_" + StrCTime + ".db3") == true) 
                    {
                        File.Delete(fi.DirectoryName + "\\Database_" + StrCTime + ".db3");
                    }

                    File.Copy(pfad, (fi.DirectoryName + "\\Database_" + StrCTime + ".db3"));
                }
                catch (Exception err)
                {
                    // Any failure, such as a missing source database or a locked file, ends here
                    // and shows the full exception text.
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                }
            }
        }

        /// <summary>
        /// Removes a link node from its parent article, rebuilds the parent's complete link string
        /// from the remaining siblings and writes it to the local database.
        /// </summary>
        private void Treeview_Context_LinkLocal_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                // Only the four local link types pass. The node is removed from its parent before
                // the rebuild, so the string lists only the siblings that remain.
                if (article.Type == "LinkLocal" || article.Type == "LinkLocalBroken" || article.Type == "LinkAdditionalLocalBroken" || article.Type == "LinkAdditionalLocal")
                {
                    //Löschen
                    article._parent.Children.Remove(article);

                    //Neu Schreiben
                    List<string> str_datapoints = new List<string>();
                    List<string> str_interfaces = new List<string>();
                    // Plain and broken datapoint links are collected first; additional links
                    // (plain or broken) are collected separately, so each group keeps its tree
                    // order within the group.
                    foreach (TreeNodeArticle articlle in article._parent.Children.Where((x) => x.Type == "LinkLocal" || x.Type == "LinkLocalBroken"))
                    {
                        str_datapoints.Add(articlle.ID.ToString());
                    }
                    foreach (TreeNodeArticle articlle in article._parent.Children.Where((x) => x.Type == "LinkAdditionalLocal" || x.Type == "LinkAdditionalLocalBroken"))
                    {
                        str_interfaces.Add(articlle.ID.ToString());
                    }

                    // All square-bracket entries precede all brace entries. Example: remaining
                    // datapoint links 3 and 7 and one additional link 12 give "[3][7]{12}", and no
                    // remaining links give an empty string.
                    string strings = "";
                    foreach (string strin in str_datapoints)
                    {
                        strings += "[" + strin + "]";
                    }
                    foreach (string strin in str_interfaces)
                    {
                        strings += "{" + strin + "}";
                    }

                    // The parent's ID selects the row, and the built string replaces its whole
                    // link value instead of editing it.
                    if_sqlite.Update_Article_Link(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", article._parent.ID.ToString(), strings);


                }
            }
        }

        /// <summary>
        /// Same rebuild as the local link delete, but for the four server link types and with the
        /// string written to the server database.
        /// </summary>
        private void Treeview_Context_LinkServer_Delete_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                if (article.Type == "LinkServer" || article.Type == "LinkServerBroken" || article.Type == "LinkAdditionalServerBroken" || article.Type == "LinkAdditionalServer")
                {
                    //Löschen
                    article._parent.Children.Remove(article);

                    //Neu Schreiben
                    List<string> str_datapoints = new List<string>();
                    List<string> str_interfaces = new List<string>();
                    foreach (TreeNodeArticle articlle in article._parent.Children.Where((x) => x.Type == "LinkServer" || x.Type == "LinkServerBroken"))
                    {
                        str_datapoints.Add(articlle.ID.ToString());
                    }
                    foreach (TreeNodeArticle articlle in article._parent.Children.Where((x) => x.Type == "LinkAdditionalServer" || x.Type == "LinkAdditionalServerBroken"))
                    {
                        str_interfaces.Add(articlle.ID.ToString());
                    }

                    string strings = "";
                    foreach (string strin in str_datapoints)
                    {
                        strings += "[" + strin + "]";
                    }
                    foreach (string strin in str_interfaces)
                    {
                        strings += "{" + strin + "}";
                    }

                    if_sqlite.Update_Article_Link(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", article._parent.ID.ToString(), strings);
                }
            }
        }

        /// <summary>
        /// Lists every file that local articles reference through the "$DB$" marker and shows which
        /// of them exist on disk.
        /// </summary>
        private void Treeview_Context_DatabaseLocal_Check_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wait cursor is application-wide and stays until OverrideCursor is reset to
                // null.
                Mouse.OverrideCursor = Cursors.Wait;

                List<Classes.Article> alle_artikel = new List<Classes.Article>();
                List<Classes.Article> Alle_artikel = new List<Classes.Article>();

                // Regular and additional articles are merged into one list, so the file fields of
                // both tables are checked.
                alle_artikel = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();
                Alle_artikel = if_sqlite.ReadData_All_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();
                alle_artikel.AddRange(Alle_artikel);
                List<string> Verteiler = new List<string>();
                List<string> Ok = new List<string>();
                List<string> Error = new List<string>();
                foreach (Classes.Article a in alle_artikel) //Artikel durchgehen
                {
                    // Only fields containing "$DB$" are checked. Example: "$DB$\a.pdf" becomes the
                    // local resource path + "\Article\XFilesArticle\a.pdf". A null field throws
                    // and ends in the error box.
                    if(a.File_Path_1.Contains("$DB$"))
                    {
                        string DB = a.File_Path_1;
                        string replace = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DB$", replace);
                        // No deduplication: a file referenced twice is checked and listed twice.
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_2.Contains("$DB$"))
                    {
                        string DB = a.File_Path_2;
                        string replace = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DB$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_3.Contains("$DB$"))
                    {
                        string DB = a.File_Path_3;
                        string replace = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DB$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_4.Contains("$DB$"))
                    {
                        string DB = a.File_Path_4;
                        string replace = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DB$", replace);
                        Verteiler.Add(DB);
                    }
                }

                // Each expanded path goes to exactly one list, Ok or Error, by File.Exists.
                foreach (string v in Verteiler)
                {
                    if (File.Exists(v) == true)
                    {
                        Ok.Add(v);
                    }
                    else
                    {
                        Error.Add(v);
                    }
                }

                // Reset before the modal dialog so it is not shown with the wait cursor.
                Mouse.OverrideCursor = null;
                // Pop_Check receives the missing paths first and the found ones second; the dialog
                // result is not used.
                Window window = new Pop_Check(Error, Ok);
                bool? dialod = window.ShowDialog();
                window.Close();
            }
            catch (Exception err)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
            }
            // Reset again here because the catch path skips the reset inside the try block.
            Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Server version of the check: only the "$DBSRV$" marker is expanded, into the server
        /// XFilesArticle folder, and articles come from the server database.
        /// </summary>
        private void Treeview_Context_DatabaseServer_Check_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                List<Classes.Article> alle_artikel = new List<Classes.Article>();
                List<Classes.Article> Alle_artikel = new List<Classes.Article>();

                alle_artikel = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();
                Alle_artikel = if_sqlite.ReadData_All_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();
                alle_artikel.AddRange(Alle_artikel);
                List<string> Verteiler = new List<string>();
                List<string> Ok = new List<string>();
                List<string> Error = new List<string>();
                foreach (Classes.Article a in alle_artikel) //Artikel durchgehen
                {
                    if (a.File_Path_1.Contains("$DBSRV$"))
                    {
                        string DB = a.File_Path_1;
                        string replace = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DBSRV$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_2.Contains("$DBSRV$"))
                    {
                        string DB = a.File_Path_2;
                        string replace = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DBSRV$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_3.Contains("$DBSRV$"))
                    {
                        string DB = a.File_Path_3;
                        string replace = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DBSRV$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_4.Contains("$DBSRV$"))
                    {
                        string DB = a.File_Path_4;
                        string replace = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DBSRV$", replace);
                        Verteiler.Add(DB);
                    }
                }

                foreach(string v in Verteiler)
                {
                    if (File.Exists(v) == true)
                    {
                        Ok.Add(v);
                    }
                    else
                    {
                        Error.Add(v);
                    }
                }

                Mouse.OverrideCursor = null;
                Window window = new Pop_Check(Error,Ok);
                bool? dialod = window.ShowDialog();
                window.Close();
            }
            catch (Exception err)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Deletes every file under the local XFilesArticle folder that no local article references
        /// through "$DB$", then removes folders left empty.
        /// </summary>
        private void Treeview_Context_DatabaseLocal_Clear_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                List<Classes.Article> alle_artikel = new List<Classes.Article>();
                List<Classes.Article> Alle_artikel = new List<Classes.Article>();

                alle_artikel = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();
                Alle_artikel = if_sqlite.ReadData_All_AdditionalArticles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3").ToList();
                alle_artikel.AddRange(Alle_artikel);
                List<string> Verteiler = new List<string>();
                List<string> Ganz = new List<string>();
                // Builds the set of referenced paths exactly as the local check does; only these
                // expanded strings protect files from deletion.
                foreach (Classes.Article a in alle_artikel) //Artikel durchgehen
                {
                    if (a.File_Path_1.Contains("$DB$"))
                    {
                        string DB = a.File_Path_1;
                        string replace = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DB$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_2.Contains("$DB$"))
                    {
                        string DB = a.File_Path_2;
                        string replace = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DB$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_3.Contains("$DB$"))
                    {
                        string DB = a.File_Path_3;
                        string replace = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DB$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_4.Contains("$DB$"))
                    {
                        string DB = a.File_Path_4;
                        string replace = G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DB$", replace);
                        Verteiler.Add(DB);
                    }

                }

                // Lists every file in the folder tree, subfolders included, as full paths built on
                // the same base string the references were expanded with.
                Ganz.AddRange(Directory.GetFiles(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle", "*.*", SearchOption.AllDirectories).ToList());
                
                foreach (string g in Ganz)
                {
                    // List.Contains compares strings exactly and case-sensitively, so a file is
                    // kept only when its path text equals an expanded reference character for
                    // character.
                    if (!Verteiler.Contains(g) == true)
                    {
                        // The inner try reports a failed delete and then moves on to the next file
                        // instead of ending the whole clean-up.
                        try
                        {
                            if (File.Exists(g) == true)
                            {
                                File.Delete(g);
                            }
                            
                        }
                        catch (Exception err)
                        {
                            XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                        }
                    }
                }
                // Runs after the deletions so that folders emptied by them are removed too; its
                // own try reports a failure here separately.
                try
                {
                    processDirectory(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle");
                }
                catch(Exception err)
                {
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                }
            }
            catch (Exception err)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Server version of the clean-up: references use "$DBSRV$", and files are deleted under
        /// the server XFilesArticle folder.
        /// </summary>
        private void Treeview_Context_DatabaseServer_Clear_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                List<Classes.Article> alle_artikel = new List<Classes.Article>();
                List<Classes.Article> Alle_artikel = new List<Classes.Article>();

                alle_artikel = if_sqlite.ReadData_All_Articles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();
                Alle_artikel = if_sqlite.ReadData_All_AdditionalArticles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3").ToList();
                alle_artikel.AddRange(Alle_artikel);
                List<string> Verteiler = new List<string>();
                List<string> Ganz = new List<string>();
                foreach (Classes.Article a in alle_artikel) //Artikel durchgehen
                {
                    if (a.File_Path_1.Contains("$DBSRV$"))
                    {
                        string DB = a.File_Path_1;
                        string replace = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DBSRV$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_2.Contains("$DBSRV$"))
                    {
                        string DB = a.File_Path_2;
                        string replace = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DBSRV$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_3.Contains("$DBSRV$"))
                    {
                        string DB = a.File_Path_3;
                        string replace = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DBSRV$", replace);
                        Verteiler.Add(DB);
                    }
                    if (a.File_Path_4.Contains("$DBSRV$"))
                    {
                        string DB = a.File_Path_4;
                        string replace = G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle";
                        DB = DB.Replace("$DBSRV$", replace);
                        Verteiler.Add(DB);
                    }

                }

                // An empty reference list means every file under the server folder is deleted.
                Ganz.AddRange(Directory.GetFiles(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle", "*.*", SearchOption.AllDirectories).ToList());

                foreach (string g in Ganz)
                {
                    if (!Verteiler.Contains(g) == true)
                    {
                        try
                        {
                            if (File.Exists(g) == true)
                            {
                                File.Delete(g);
                            }
                        }
                        catch (Exception err)
                        {
                            XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                        }
                    }
                }
                try
                {
                    processDirectory(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle");
                }
                catch (Exception err)
                {
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
                }
            }
            catch (Exception err)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), err.ToString(), XMessageBoxType.Error);
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Removes empty subfolders below startLocation, deepest first; startLocation itself is
        /// never deleted.
        /// </summary>
        private static void processDirectory(string startLocation)
        {
            foreach (var directory in Directory.GetDirectories(startLocation))
            {
                // Recursing before the emptiness test lets a chain of empty folders such as A\B\C
                // collapse in one pass: C is deleted, then B is empty, then A.
                processDirectory(directory);
                if (Directory.GetFiles(directory).Length == 0 &&
                    Directory.GetDirectories(directory).Length == 0)
                {
                    // With recursive set to false, Delete throws if the folder is not empty. The
                    // test just before makes that unlikely, and the callers catch any exception.
                    Directory.Delete(directory, false);
                }
            }
        }

        /// <summary>
        /// Renames a server manufacturer node and writes the new manufacturer name to every article
        /// below it.
        /// </summary>
        private void Treeview_Context_ManufacturerServer_Rename_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                if (article.Type == "ManufacturerServer")
                {
                    // Share1 carries the current name into Pop_Rename and the edited name back
                    // out; Share2 is set to "0" before the call.
                    Share share = new Share();
                    share.Share1 = article.Name;
                    share.Share2 = "0";
                    Window window = new Pop_Rename(ref share);
                    // The dialog result in dialod is not inspected; the code continues with
                    // whatever Share1 holds after the dialog closes.
                    bool? dialod = window.ShowDialog();

                    // Goes two levels down, through the manufacturer's children to their children,
                    // and updates only those second-level nodes by ID.
                    foreach (TreeNodeArticle modulator in article.Children)
                    {
                        foreach (TreeNodeArticle articlle in modulator.Children)
                        {
                            if_sqlite.Update_Article_Manufacturer(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", articlle.ID.ToString(), share.Share1);
                        }
                    }
                    // The tree label is changed only after all database updates have run.
                    article.Name = share.Share1;
                }
            }
        }

        /// <summary>
        /// Local counterpart of the manufacturer rename, writing to the local database.
        /// </summary>
        private void Treeview_Context_ManufacturerLocal_Rename_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                if (article.Type == "ManufacturerLocal")
                {
                    Share share = new Share();
                    share.Share1 = article.Name;
                    share.Share2 = "0";
                    Window window = new Pop_Rename(ref share);
                    bool? dialod = window.ShowDialog();

                    foreach (TreeNodeArticle modulator in article.Children)
                    {
                        foreach (TreeNodeArticle articlle in modulator.Children)
                        {
                            if_sqlite.Update_Article_Manufacturer(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", articlle.ID.ToString(), share.Share1);
                        }
                    }
                    article.Name = share.Share1;
                }
            }
        }

        /// <summary>
        /// Renames a local group node; only the group's direct children are passed by ID to
        /// Update_Article_Group, one call each.
        /// </summary>
        private void Treeview_Context_GroupLocal_Rename_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                if (article.Type == "GroupLocal")
                {
                    Share share = new Share();
                    share.Share1 = article.Name;
                    share.Share2 = "0";
                    Window window = new Pop_Rename(ref share);
                    bool? dialod = window.ShowDialog();

                    foreach (TreeNodeArticle manufacturer in article.Children)
                    {
                        if_sqlite.Update_Article_Group(G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\Database.db3", manufacturer.ID.ToString(), share.Share1);
                    }
                    article.Name = share.Share1;
                }
            }
        }

        /// <summary>
        /// Server counterpart of the group rename, writing to the server database.
        /// </summary>
        private void Treeview_Context_GroupServer_Rename_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeArticle article = Docking_Treeview.SelectedItem as TreeNodeArticle;
            if (article != null)
            {
                if (article.Type == "GroupServer")
                {
                    Share share = new Share();
                    share.Share1 = article.Name;
                    share.Share2 = "0";
                    Window window = new Pop_Rename(ref share);
                    bool? dialod = window.ShowDialog();

                    foreach (TreeNodeArticle manufacturer in article.Children)
                    {
                        if_sqlite.Update_Article_Group(G_Settings.G.Pfad_ResourcenXServer + "\\Article\\Database.db3", manufacturer.ID.ToString(), share.Share1);
                    }
                    article.Name = share.Share1;
                }
            }
        }


        /// <summary>
        /// Opens the "Context_Assign_Local" context menu from the page resources. FindResource
        /// throws if the key is missing, and a resource that is not a ContextMenu gives null and
        /// fails on IsOpen.
        /// </summary>
        public void Show_Context()
        {
            ContextMenu mm = this.FindResource("Context_Assign_Local") as ContextMenu;
            mm.IsOpen = true;
        }

        /// <summary>
        /// Each assign handler below only picks a combination of Assing_Server flags; named
        /// arguments leave the other flags at their defaults.
        /// </summary>
        private void Treeview_Context_Server_HArticle_Single_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: true);
        }

        private void Treeview_Context_Server_HArticle_Wires_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: true, withWires: true);
        }

        private void Treeview_Context_Server_HArticle_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: true, withDatapoints: true);
        }

        private void Treeview_Context_Server_HArticle_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: true, withInterfaces: true);
        }

        private void Treeview_Context_Server_HArticle_ZArticle_Click(object sender, RoutedEventArgs e)
        {
            // Passes six positional booleans, so their meaning follows Assing_Server's parameter
            // order rather than names.
            Assing_Server(true, false, false, false, false, true);
        }

        private void Treeview_Context_Server_HArticle_WiresDatapoints_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: true, withDatapoints: true, withWires: true);
        }

        private void Treeview_Context_Server_HArticle_WiresDatapointsInterfaces_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: true, withDatapoints: true, withInterfaces: true, withWires: true);
        }


        /// <summary>
        /// Sets is_HArticle to false explicitly and is_ZArticle to true for the single variant.
        /// </summary>
        private void Treeview_Context_Server_ZArticle_Single_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: false, is_ZArticle: true);
        }

        private void Treeview_Context_Server_ZArticle_Wires_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: false, is_ZArticle: true, withWires: true);
        }

        private void Treeview_Context_Server_ZArticle_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: false, is_ZArticle: true, withDatapoints: true);
        }

        private void Treeview_Context_Server_ZArticle_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: false, is_ZArticle: true, withInterfaces: true);
        }

        private void Treeview_Context_Server_ZArticle_All_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: false, is_ZArticle: true, withDatapoints: true, withInterfaces: true, withWires: true);
        }

        /// <summary>
        /// Neither article flag is set here, only the chosen extra.
        /// </summary>
        private void Treeview_Context_Server_Article_Wires_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: false, withWires: true);
        }

        private void Treeview_Context_Server_Article_Datapoints_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: false, withDatapoints: true);
        }

        private void Treeview_Context_Server_Article_Interfaces_Click(object sender, RoutedEventArgs e)
        {
            Assing_Server(is_HArticle: false, withInterfaces: true);
        }

        private void Treeview_Context_Server_HArticle_All_Additional_Click(object sender, RoutedEventArgs e)
        {
            // Also positional: the first value and the last four are true, and only the second is
            // false.
            Assing_Server(true, false, true, true, true, true);
        }

        /// <summary>
        /// Opens the "Context_Assign_Server" menu, with the same lookup rules as Show_Context.
        /// </summary>
        public void Show_Context_Server()
        {
            ContextMenu mm = this.FindResource("Context_Assign_Server") as ContextMenu;
            mm.IsOpen = true;
        }
        #endregion
    }
}
