/*
 * Handles project-tree context actions and the opening of one project page into the schema canvas.
 * The file check reads two sets of article records and resolves up to four stored file paths per
 * article by swapping a leading placeholder for a local, server or project folder. It then sorts
 * the results into existing and missing lists and shows them in a dialog. Opening a page first
 * clears the view through ClearPageCoverIndex, then climbs from the chosen node to the "Project"
 * node, collecting ancestor records in ProjectOpen. It copies their keys and texts onto
 * schemaCanvas, sets the page identity, generated keys and page lists, and loads the page. Two
 * recursive helpers flatten a subtree into Project records and find a node's parent by searching
 * down from the root.
 */
using BELDANOR.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Printing;
using System.Windows.Controls;
using BELDANOR.StyleMessageBox;

namespace BELDANOR
{
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow, BELDANOR.DragDrop.IDropTarget
    {
        #region Projectbaum-Grafische Objekte/Project-Index/Project tree
        private void Docking_Projektbaum_Treeview_Context_Project_Article_Files_Embed_Click(object sender, RoutedEventArgs e)
        {
            Docking_Backup_Files(G_ProjectCache.G.Path + "\\Database.db3", G_ProjectCache.G.Path);
        }

        /// <summary>
        /// Builds a report of every distinct resolved article file path, split by whether a file
        /// exists there. Nothing is written to the database or to disk.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Article_Files_Check_Click(object sender, RoutedEventArgs e)
        {
            try
            {
              
                // The wait cursor is set before the database reads and file probes. It is reset
                // both at the normal end and in the catch, so a thrown exception does not leave it
                // stuck.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                List<Classes.Article> article = new List<Classes.Article>();
                List<Classes.Article> article_Project = new List<Classes.Article>();

                // Default articles and additional articles go through identical resolution and
                // feed the same two lists, so one report covers both sets.
                article = G_Database.G.GetDefaultAllArticlesPages();
                article_Project = G_Database.G.GetDefaultAllAdditionalArticlesPages();

                // The lists keep first-seen order. The Contains checks below keep each resolved
                // path once, even when many articles or several fields of one article point at the
                // same file.
                List<string> pathsExists = new List<string>();
                List<string> pathsNotExists = new List<string>();
                foreach (Classes.Article _article in article)
                {
                    // Empty path fields are skipped and never reach either list. A null field
                    // would throw at Length, and the catch turns that into the error box.
                    if (_article.File_Path_1.Length > 0)
                    {
                        string filepath = "";
                        // The placeholder checks are separate ifs, not else-ifs, and each Replace
                        // starts from the raw field. A string holding several tokens therefore
                        // ends with the last matching branch's result. "$DBSRV$" does not contain
                        // "$DB$", so the two tokens never trigger each other.
                        if (_article.File_Path_1.Contains("$DB$"))
                        {
                            // Only the token followed by a backslash is replaced. For example,
                            // "$DB$\Pump\a.pdf" becomes Pfad_ResourcenXLocal +
                            // "\Article\XFilesArticle\Pump\a.pdf". A token without a following
                            // backslash stays in the string unchanged, so the path fails
                            // File.Exists and lands in the missing list.
                            filepath = _article.File_Path_1.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_1.Contains("$DBSRV$"))
                        {
                            filepath = _article.File_Path_1.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_1.Contains("$PRJ$"))
                        {
                            // Project-relative files resolve under the open project's own
                            // XFilesArticle folder, with no "Article" level in between as the two
                            // resource roots have.
                            filepath = _article.File_Path_1.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\");
                        }
                        // A field with no token is taken as written. A relative path is then
                        // resolved by File.Exists against the process's current directory.
                        if (_article.File_Path_1.Contains("$PRJ$") == false &&
                           _article.File_Path_1.Contains("$DB$") == false &&
                           _article.File_Path_1.Contains("$DBSRV$") == false)
                        {
                            filepath = _article.File_Path_1;
                        }

                        // File.Exists also returns false for a directory, an invalid path string
                        // or a location the process may not read. All of these are reported as
                        // missing.
                        if (System.IO.File.Exists(filepath) == true)
                        {
                            if (pathsExists.Contains(filepath) == false)
                            {
                                pathsExists.Add(filepath);
                            }
                        }
                        else
                        {
                            if (pathsNotExists.Contains(filepath) == false)
                            {
                                pathsNotExists.Add(filepath);
                            }
                        }
                    }
                    // Second path field, resolved and classified by exactly the same rules as the
                    // first.
                    if (_article.File_Path_2.Length > 0)
                    {
                        string filepath = "";
                        if (_article.File_Path_2.Contains("$DB$"))
                        {
                            filepath = _article.File_Path_2.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_2.Contains("$DBSRV$"))
                        {
                            filepath = _article.File_Path_2.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_2.Contains("$PRJ$"))
                        {
                            filepath = _article.File_Path_2.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\");
                        }
                        if (_article.File_Path_2.Contains("$PRJ$") == false &&
                           _article.File_Path_2.Contains("$DB$") == false &&
                           _article.File_Path_2.Contains("$DBSRV$") == false)
                        {
                            filepath = _article.File_Path_2;
                        }

                        if (System.IO.File.Exists(filepath) == true)
                        {
                            if (pathsExists.Contains(filepath) == false)
                            {
                                pathsExists.Add(filepath);
                            }
                        }
                        else
                        {
                            if (pathsNotExists.Contains(filepath) == false)
                            {
                                pathsNotExists.Add(filepath);
                            }
                        }
                    }
                    // Third path field, resolved and classified by the same rules.
                    if (_article.File_Path_3.Length > 0)
                    {
                        string filepath = "";
                        if (_article.File_Path_3.Contains("$DB$"))
                        {
                            filepath = _article.File_Path_3.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_3.Contains("$DBSRV$"))
                        {
                            filepath = _article.File_Path_3.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_3.Contains("$PRJ$"))
                        {
                            filepath = _article.File_Path_3.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\");
                        }
                        if (_article.File_Path_3.Contains("$PRJ$") == false &&
                           _article.File_Path_3.Contains("$DB$") == false &&
                           _article.File_Path_3.Contains("$DBSRV$") == false)
                        {
                            filepath = _article.File_Path_3;
                        }

                        if (System.IO.File.Exists(filepath) == true)
                        {
                            if (pathsExists.Contains(filepath) == false)
                            {
                                pathsExists.Add(filepath);
                            }
                        }
                        else
                        {
                            if (pathsNotExists.Contains(filepath) == false)
                            {
                                pathsNotExists.Add(filepath);
                            }
                        }
                    }
                    // Fourth path field, resolved and classified by the same rules.
                    if (_article.File_Path_4.Length > 0)
                    {
                        string filepath = "";
                        if (_article.File_Path_4.Contains("$DB$"))
                        {
                            filepath = _article.File_Path_4.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_4.Contains("$DBSRV$"))
                        {
                            filepath = _article.File_Path_4.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_4.Contains("$PRJ$"))
                        {
                            filepath = _article.File_Path_4.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\");
                        }
                        if (_article.File_Path_4.Contains("$PRJ$") == false &&
                           _article.File_Path_4.Contains("$DB$") == false &&
                           _article.File_Path_4.Contains("$DBSRV$") == false)
                        {
                            filepath = _article.File_Path_4;
                        }

                        if (System.IO.File.Exists(filepath) == true)
                        {
                            if (pathsExists.Contains(filepath) == false)
                            {
                                pathsExists.Add(filepath);
                            }
                        }
                        else
                        {
                            if (pathsNotExists.Contains(filepath) == false)
                            {
                                pathsNotExists.Add(filepath);
                            }
                        }
                    }
                }

                // Additional articles are added to the same lists. A path already found through a
                // default article is not listed again.
                foreach (Classes.Article _article in article_Project)
                {
                    if (_article.File_Path_1.Length > 0)
                    {
                        string filepath = "";
                        if (_article.File_Path_1.Contains("$DB$"))
                        {
                            filepath = _article.File_Path_1.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_1.Contains("$DBSRV$"))
                        {
                            filepath = _article.File_Path_1.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_1.Contains("$PRJ$"))
                        {
                            filepath = _article.File_Path_1.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\");
                        }
                        if (_article.File_Path_1.Contains("$PRJ$") == false &&
                           _article.File_Path_1.Contains("$DB$") == false &&
                           _article.File_Path_1.Contains("$DBSRV$") == false)
                        {
                            filepath = _article.File_Path_1;
                        }

                        if (System.IO.File.Exists(filepath) == true)
                        {
                            if (pathsExists.Contains(filepath) == false)
                            {
                                pathsExists.Add(filepath);
                            }
                        }
                        else
                        {
                            if (pathsNotExists.Contains(filepath) == false)
                            {
                                pathsNotExists.Add(filepath);
                            }
                        }
                    }
                    if (_article.File_Path_2.Length > 0)
                    {
                        string filepath = "";
                        if (_article.File_Path_2.Contains("$DB$"))
                        {
                            filepath = _article.File_Path_2.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_2.Contains("$DBSRV$"))
                        {
                            filepath = _article.File_Path_2.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_2.Contains("$PRJ$"))
                        {
                            filepath = _article.File_Path_2.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\");
                        }
                        if (_article.File_Path_2.Contains("$PRJ$") == false &&
                           _article.File_Path_2.Contains("$DB$") == false &&
                           _article.File_Path_2.Contains("$DBSRV$") == false)
                        {
                            filepath = _article.File_Path_2;
                        }

                        if (System.IO.File.Exists(filepath) == true)
                        {
                            if (pathsExists.Contains(filepath) == false)
                            {
                                pathsExists.Add(filepath);
                            }
                        }
                        else
                        {
                            if (pathsNotExists.Contains(filepath) == false)
                            {
                                pathsNotExists.Add(filepath);
                            }
                        }
                    }
                    if (_article.File_Path_3.Length > 0)
                    {
                        string filepath = "";
                        if (_article.File_Path_3.Contains("$DB$"))
                        {
                            filepath = _article.File_Path_3.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_3.Contains("$DBSRV$"))
                        {
                            filepath = _article.File_Path_3.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_3.Contains("$PRJ$"))
                        {
                            filepath = _article.File_Path_3.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\");
                        }
                        if (_article.File_Path_3.Contains("$PRJ$") == false &&
                           _article.File_Path_3.Contains("$DB$") == false &&
                           _article.File_Path_3.Contains("$DBSRV$") == false)
                        {
                            filepath = _article.File_Path_3;
                        }

                        if (System.IO.File.Exists(filepath) == true)
                        {
                            if (pathsExists.Contains(filepath) == false)
                            {
                                pathsExists.Add(filepath);
                            }
                        }
                        else
                        {
                            if (pathsNotExists.Contains(filepath) == false)
                            {
                                pathsNotExists.Add(filepath);
                            }
                        }
                    }
                    if (_article.File_Path_4.Length > 0)
                    {
                        string filepath = "";
                        if (_article.File_Path_4.Contains("$DB$"))
                        {
                            filepath = _article.File_Path_4.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_4.Contains("$DBSRV$"))
                        {
                            filepath = _article.File_Path_4.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\");
                        }
                        if (_article.File_Path_4.Contains("$PRJ$"))
                        {
                            filepath = _article.File_Path_4.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\");
                        }
                        if (_article.File_Path_4.Contains("$PRJ$") == false &&
                           _article.File_Path_4.Contains("$DB$") == false &&
                           _article.File_Path_4.Contains("$DBSRV$") == false)
                        {
                            filepath = _article.File_Path_4;
                        }

                        if (System.IO.File.Exists(filepath) == true)
                        {
                            if (pathsExists.Contains(filepath) == false)
                            {
                                pathsExists.Add(filepath);
                            }
                        }
                        else
                        {
                            if (pathsNotExists.Contains(filepath) == false)
                            {
                                pathsNotExists.Add(filepath);
                            }
                        }
                    }
                }
                // The cursor is reset before ShowDialog because the modal dialog blocks here until
                // it is closed.
                Mouse.OverrideCursor = null;

                // Pop_Check receives the missing paths first and the existing paths second.
                BELDANOR.Pops.Pop_Check check = new BELDANOR.Pops.Pop_Check(pathsNotExists, pathsExists);
                check.ShowDialog();
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;

                // The title is the localized error text and the body is the full exception text,
                // stack trace included.
                BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), BELDANOR.StyleMessageBox.XMessageBoxType.Error);
            }
        }

      /// <summary>
      /// Reports whether the text matches a loose URL shape. It allows an optional http or https
      /// scheme, then a host that needs at least one dot-separated part, then at least one more URL
      /// character. IgnoreCase lets an upper-case scheme match. A bare host without a dot, such as
      /// "localhost", fails. A null argument makes IsMatch throw.
      /// </summary>
      private bool IsValidURL(string URL)
{
    string Pattern = @"^(?:http(s)?:\/\/)?[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:/?#[\]@!\$&'\(\)\*\+,;=.]+$";
    System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(Pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

    return rgx.IsMatch(URL);
}




        private void Docking_Projektbaum_Treeview_Context_Project_FList_Embed_Click(object sender, RoutedEventArgs e)
        {
            Docking_Backup_FL(G_ProjectCache.G.Path + "\\Database.db3", G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx");
        }

        /// <summary>
        /// Flattens the subtree below startNode into Project records in depth-first pre-order, so
        /// each node comes before its own descendants. A child whose Function is "Report" is
        /// skipped together with its whole subtree, because the recursion sits inside the same if.
        /// ID and Level are stored as strings, and isExpanded is always false.
        /// </summary>
        private List<Classes.Project> Docking_Projektbaum_GetSubPages(TreeNodeProject startNode, int level)
        {
            List<Classes.Project> items = new List<Classes.Project>();
            // level is a local copy, so all siblings share the same value and the caller's value
            // is unchanged. Called with level 0, the children get 1 and the grandchildren 2.
            level++;

            foreach (TreeNodeProject item in startNode.Children)
            {
                // The level is also written back onto the tree node itself, so calling this
                // changes the tree's Level values as a side effect.
                item.Level = level;

                if(item.Function != "Report")
                {
                    items.Add(new Classes.Project() { ID = item.ID.ToString(), isExpanded = false, Level = item.Level.ToString(), Name = item.Name, Description = item.Description, Type = item.Type, Format = item.Format, Function = item.Function, Mark = item.Mark, Version = item.Version, CreatorDate = item.CreatorDate, Creator = item.Creator, Editor = item.Editor, EditorDate = item.EditorDate, Image1 = item.Image1, Image2 = item.Image2, NoPrint = item.NoPrint, StartpointWire = item.StartpointWire,
                                            
                        KEY1 = item.Key1, KEY2 = item.Key2, KEY3 = item.Key3, KEY4 = item.Key4, KEY5 = item.Key5,

                        R1 = item.R1, R2 = item.R2, R3 = item.R3, R4 = item.R4, R5 = item.R5, R6 = item.R6, R7 = item.R7, R8 = item.R8, R9 = item.R9, R10 = item.R10,
                    R11 = item.R11, R12 = item.R12, R13 = item.R13, R14 = item.R14, R15 = item.R15, R16 = item.R16, R17 = item.R17, R18 = item.R18, R19 = item.R19, R20 = item.R20,
                    R21 = item.R21, R22 = item.R22, R23 = item.R23, R24 = item.R24, R25 = item.R25, R26 = item.R26, R27 = item.R27, R28 = item.R28, R29 = item.R29, R30 = item.R30,

                    RC1 = item.RC1, RC2 = item.RC2, RC3 = item.RC3, RC4 = item.RC4, RC5 = item.RC5, RC6 = item.RC6, RC7 = item.RC7, RC8 = item.RC8, RC9 = item.RC9, RC10 = item.RC10,
                    RC11 = item.RC11, RC12 = item.RC12, RC13 = item.RC13, RC14 = item.RC14, RC15 = item.RC15, RC16 = item.RC16, RC17 = item.RC17, RC18 = item.RC18, RC19 = item.RC19, RC20 = item.RC20,
                    RC21 = item.RC21, RC22 = item.RC22, RC23 = item.RC23, RC24 = item.RC24, RC25 = item.RC25, RC26 = item.RC26, RC27 = item.RC27, RC28 = item.RC28, RC29 = item.RC29, RC30 = item.RC30 });
                    // The recursion runs after the parent is added, so a node's descendants
                    // directly follow it in the result.
                    items.AddRange(Docking_Projektbaum_GetSubPages(item, level));
                }
            }
            return items;
        }

      
        #endregion

        #region Project-Index
        /// <summary>
        /// Resets the page view before another page is loaded. It unbinds the component tree and
        /// the property grid so neither shows the old canvas, then clears the canvas. Any exception
        /// is swallowed, so the view may be only partly cleared.
        /// </summary>
        public void ClearPageCoverIndex()
        {
            try
            {
                Docking_Treeview_Tree.ItemsSource = null;
                Docking_Eigenschaften_Grid.SelectedObject = null;

                schemaCanvas.Clear_Executed();

                // Dispatcher.Invoke on the UI thread with Background priority waits in a nested
                // frame. This lets queued work of higher priority, such as rendering, run before
                // the wait cursor is set.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background,
                  new Action(() =>
                  {
                      Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                  }));

                // Marks the project cache as holding no unsaved changes after the canvas has been
                // cleared.
                G_ProjectCache.G.Changes = false;
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Loads the page belonging to Node into schemaCanvas, filling the canvas header values
        /// from the node's ancestors and from the node itself. A null node returns at once, without
        /// touching the cursor or the view.
        /// </summary>
        public void OpenPageCoverIndex(TreeNodeProject Node)
        {
            if (Node == null) { return; }
            try
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                ClearPageCoverIndex();

                // ProjectOpen is a shared field and is rebuilt on every call. Its order is nearest
                // ancestor first, ending with the "Project" node.
                ProjectOpen = new List<Classes.Project>();

                TreeNodeProject parent = Node;
                TreeNodeProject IspAspNode = null;
                bool FindIspAspNode = false;
                // Each step searches the whole tree from the first root for the current node's
                // parent, and the parent's record is added, the "Project" node included. If Node
                // itself is the "Project" node, the loop does not run. If a parent cannot be
                // found, the helper returns null, parent.Function throws, and the catch clears the
                // view.
                while (parent.Function != "Project")
                {
                    parent = OpenPageCoverIndexGetNodeParents(TreeProject.FirstOrDefault(), parent);
                    ProjectOpen.Add(parent.GetProject());
                    // Only the nearest "ASP" ancestor is remembered; ASP nodes higher up are still
                    // added to ProjectOpen.
                    if (parent.Function == "ASP" && FindIspAspNode == false)
                    {
                        IspAspNode = parent;
                        FindIspAspNode = true;
                    }
                }

                // With no ASP ancestor, an ASP sibling is looked for among the parent's children
                // and then among the grandparent's children. When one is found, ProjectOpen is
                // replaced by that single record with its keys, name and description blanked. Its
                // image and R fields still reach the canvas, but IspAspNode stays null, so the ASP
                // page list and datapoints are not set.
                if (FindIspAspNode == false)
                {
                    if (Node._parent.Children.Any(x => x.Function == "ASP") == true)
                    {
                        ProjectOpen = new List<Classes.Project>();
                        Classes.Project project = new Classes.Project();
                        project = Node._parent.Children.First(x => x.Function == "ASP").GetProject();
                        project.KEY1 = "";
                        project.KEY2 = "";
                        project.KEY3 = "";
                        project.KEY4 = "";
                        project.KEY5 = "";
                        project.Name = "";
                        project.Description = "";
                        ProjectOpen.Add(project);
                    }
                    else if (Node._parent._parent != null)
                    {
                        if (Node._parent._parent.Children.Any(x => x.Function == "ASP") == true)
                        {
                            ProjectOpen = new List<Classes.Project>();
                            Classes.Project project = new Classes.Project();
                            project = Node._parent._parent.Children.First(x => x.Function == "ASP").GetProject();
                            project.KEY1 = "";
                            project.KEY2 = "";
                            project.KEY3 = "";
                            project.KEY4 = "";
                            project.KEY5 = "";
                            project.Name = "";
                            project.Description = "";
                            ProjectOpen.Add(project);
                        }
                    }
                }

                // Records are applied nearest ancestor first, so for several matching ancestors
                // the one nearest the root is applied last and wins. For example, with a page
                // under System A, itself under System B, the loop writes A and then B, so
                // PAGE_SYSTEM_NAME ends as B's name.
                foreach (Classes.Project item in ProjectOpen)
                {
                    if (item.Function == "RoomControl" || item.Function == "System")
                    {
                        schemaCanvas.PAGE_SYSTEM_NAME = item.Name;
                        schemaCanvas.PAGE_SYSTEM_DESCRIPTION = item.Description;

                        schemaCanvas.KEY_SYSTEM = item.KEY1;
                        schemaCanvas.KEY_ASSEMBLY = item.KEY2;
                        schemaCanvas.KEY_TYP = item.KEY3;

                        schemaCanvas.KEY_SYSTEM_NAME = item.Name;
                        schemaCanvas.KEY_SYSTEM_DESCRIPTION = item.Description;
                        schemaCanvas.KEY_LEVEL = "";
                        schemaCanvas.KEY_ROOM = "";

                        // Level, room and page type are cleared here so that values from an
                        // earlier page do not survive. Only the SchemaRoom block below sets them
                        // again.
                        schemaCanvas.PAGE_TYPE = "";
                    }
                    if (item.Function == "ASP")
                    {
                        schemaCanvas.KEY_PROPERTY = item.KEY1;
                        schemaCanvas.KEY_BUILDING = item.KEY2;
                        schemaCanvas.KEY_INSTALLATION = item.KEY3;
                        schemaCanvas.KEY_ASP = item.KEY4;
                        schemaCanvas.KEY_CPU = item.KEY5;
                        schemaCanvas.KEY_LEVEL = "";
                        schemaCanvas.KEY_ROOM = "";
                        schemaCanvas.PAGE_TYPE = "";

                        schemaCanvas.KEY_ASP_NAME = item.Name;
                        schemaCanvas.KEY_ASP_DESCRIPTION = item.Description;

                        schemaCanvas.PAGE_ASP_NAME = item.Name;
                        schemaCanvas.PAGE_ASP_DESCRIPTION = item.Description;

                        // Each image or R field falls back to the project node's value when the
                        // ASP record's field is empty. For example, an empty item.R3 and a
                        // Project.R3 of "X" give a PAGE_R3 of "X". Without any ASP record in
                        // ProjectOpen, this method does not assign the PAGE_R fields at all.
                        TreeNodeProject Project = GetProjectNode();

                        schemaCanvas.PAGE_IMAGE1 = item.Image1.Length > 0 ? item.Image1 : Project.Image1;
                        schemaCanvas.PAGE_IMAGE2 = item.Image2.Length > 0 ? item.Image2 : Project.Image2;

                        schemaCanvas.PAGE_R1 = item.R1.Length > 0 ? item.R1 : Project.R1;
                        schemaCanvas.PAGE_R2 = item.R2.Length > 0 ? item.R2 : Project.R2;
                        schemaCanvas.PAGE_R3 = item.R3.Length > 0 ? item.R3 : Project.R3;
                        schemaCanvas.PAGE_R4 = item.R4.Length > 0 ? item.R4 : Project.R4;
                        schemaCanvas.PAGE_R5 = item.R5.Length > 0 ? item.R5 : Project.R5;
                        schemaCanvas.PAGE_R6 = item.R6.Length > 0 ? item.R6 : Project.R6;
                        schemaCanvas.PAGE_R7 = item.R7.Length > 0 ? item.R7 : Project.R7;
                        schemaCanvas.PAGE_R8 = item.R8.Length > 0 ? item.R8 : Project.R8;
                        schemaCanvas.PAGE_R9 = item.R9.Length > 0 ? item.R9 : Project.R9;
                        schemaCanvas.PAGE_R10 = item.R10.Length > 0 ? item.R10 : Project.R10;
                        schemaCanvas.PAGE_R11 = item.R11.Length > 0 ? item.R11 : Project.R11;
                        schemaCanvas.PAGE_R12 = item.R12.Length > 0 ? item.R12 : Project.R12;
                        schemaCanvas.PAGE_R13 = item.R13.Length > 0 ? item.R13 : Project.R13;
                        schemaCanvas.PAGE_R14 = item.R14.Length > 0 ? item.R14 : Project.R14;
                        schemaCanvas.PAGE_R15 = item.R15.Length > 0 ? item.R15 : Project.R15;
                        schemaCanvas.PAGE_R16 = item.R16.Length > 0 ? item.R16 : Project.R16;
                        schemaCanvas.PAGE_R17 = item.R17.Length > 0 ? item.R17 : Project.R17;
                        schemaCanvas.PAGE_R18 = item.R18.Length > 0 ? item.R18 : Project.R18;
                        schemaCanvas.PAGE_R19 = item.R19.Length > 0 ? item.R19 : Project.R19;
                        schemaCanvas.PAGE_R20 = item.R20.Length > 0 ? item.R20 : Project.R20;
                        schemaCanvas.PAGE_R21 = item.R21.Length > 0 ? item.R21 : Project.R21;
                        schemaCanvas.PAGE_R22 = item.R22.Length > 0 ? item.R22 : Project.R22;
                        schemaCanvas.PAGE_R23 = item.R23.Length > 0 ? item.R23 : Project.R23;
                        schemaCanvas.PAGE_R24 = item.R24.Length > 0 ? item.R24 : Project.R24;
                        schemaCanvas.PAGE_R25 = item.R25.Length > 0 ? item.R25 : Project.R25;
                        schemaCanvas.PAGE_R26 = item.R26.Length > 0 ? item.R26 : Project.R26;
                        schemaCanvas.PAGE_R27 = item.R27.Length > 0 ? item.R27 : Project.R27;
                        schemaCanvas.PAGE_R28 = item.R28.Length > 0 ? item.R28 : Project.R28;
                        schemaCanvas.PAGE_R29 = item.R29.Length > 0 ? item.R29 : Project.R29;
                        schemaCanvas.PAGE_R30 = item.R30.Length > 0 ? item.R30 : Project.R30;
                    }
                }
                // A SchemaRoom node overrides the inherited values with its own. A field equal to
                // "%" leaves the inherited value in place, so a Key4 of "%" keeps the KEY_LEVEL
                // set above, while a Key5 of "R12" sets KEY_ROOM to "R12".
                if (Node.Function == "SchemaRoom")
                {
                    if (Node.Name != "%") { schemaCanvas.PAGE_SYSTEM_NAME = Node.Name; }
                    if (Node.Description != "%") { schemaCanvas.PAGE_SYSTEM_DESCRIPTION = Node.Description; }

                    if (Node.Key1 != "%") { schemaCanvas.KEY_SYSTEM = Node.Key1; }
                    if (Node.Key2 != "%") { schemaCanvas.KEY_ASSEMBLY = Node.Key2; }
                    if (Node.Key3 != "%") { schemaCanvas.KEY_TYP = Node.Key3; }
                    if (Node.Key4 != "%") { schemaCanvas.KEY_LEVEL = Node.Key4; }
                    if (Node.Key5 != "%") { schemaCanvas.KEY_ROOM = Node.Key5; }

                    if (Node.Name != "%") { schemaCanvas.KEY_SYSTEM_NAME = Node.Name; }
                    if (Node.Description != "%") { schemaCanvas.KEY_SYSTEM_DESCRIPTION = Node.Description; }

                    schemaCanvas.PAGE_TYPE = "SchemaRoom";

                    // The RC fields are copied without the "%" check, so a "%" value is passed
                    // through as it is.
                    schemaCanvas.PAGE_RC1 = Node.RC1;
                    schemaCanvas.PAGE_RC2 = Node.RC2;
                    schemaCanvas.PAGE_RC3 = Node.RC3;
                    schemaCanvas.PAGE_RC4 = Node.RC4;
                    schemaCanvas.PAGE_RC5 = Node.RC5;
                    schemaCanvas.PAGE_RC6 = Node.RC6;
                    schemaCanvas.PAGE_RC7 = Node.RC7;
                    schemaCanvas.PAGE_RC8 = Node.RC8;
                    schemaCanvas.PAGE_RC9 = Node.RC9;
                    schemaCanvas.PAGE_RC10 = Node.RC10;
                    schemaCanvas.PAGE_RC11 = Node.RC11;
                    schemaCanvas.PAGE_RC12 = Node.RC12;
                    schemaCanvas.PAGE_RC13 = Node.RC13;
                    schemaCanvas.PAGE_RC14 = Node.RC14;
                    schemaCanvas.PAGE_RC15 = Node.RC15;
                    schemaCanvas.PAGE_RC16 = Node.RC16;
                    schemaCanvas.PAGE_RC17 = Node.RC17;
                    schemaCanvas.PAGE_RC18 = Node.RC18;
                    schemaCanvas.PAGE_RC19 = Node.RC19;
                    schemaCanvas.PAGE_RC20 = Node.RC20;
                    schemaCanvas.PAGE_RC21 = Node.RC21;
                    schemaCanvas.PAGE_RC22 = Node.RC22;
                    schemaCanvas.PAGE_RC23 = Node.RC23;
                    schemaCanvas.PAGE_RC24 = Node.RC24;
                    schemaCanvas.PAGE_RC25 = Node.RC25;
                    schemaCanvas.PAGE_RC26 = Node.RC26;
                    schemaCanvas.PAGE_RC27 = Node.RC27;
                    schemaCanvas.PAGE_RC28 = Node.RC28;
                    schemaCanvas.PAGE_RC29 = Node.RC29;
                    schemaCanvas.PAGE_RC30 = Node.RC30;
                }


                // The page file is named after the node ID. A node with ID 42 loads <project
                // folder>\XFilesProject\42.xml.
                schemaCanvas.PAGE_PATH = G_ProjectCache.G.Path + "\\XFilesProject\\" + Node.ID.ToString() + ".xml";
                schemaCanvas.PAGE_ID = Node.ID.ToString();
                schemaCanvas.PAGE_NAME = Node.Name;
                schemaCanvas.PAGE_DESCRIPTION = Node.Description;
                schemaCanvas.PAGE_PAGE = Node.Page;
                schemaCanvas.PAGE_PAGES = Node.Pages;

                // Both generated keys are built from the canvas after every key and page field
                // above has been assigned. Moving these calls higher would build them from partly
                // updated values.
                schemaCanvas.PAGE_KEY_GENERATED_1 = if_key.Create_ASPISP_Page_Key(schemaCanvas);
                schemaCanvas.PAGE_KEY_GENERATED_2 = if_key.Create_System_Page_Key(schemaCanvas);

                // The shared field is reset, then filled by AspIspFindChildPages. Its contents are
                // copied into a new canvas list, so a later reset of the field does not empty the
                // canvas list.
                ProjectAspIspPages = new List<ProjectPage>();

                if (IspAspNode != null)
                {
                    AspIspFindChildPages(IspAspNode, IspAspNode);
                    schemaCanvas.PAGES_ASP = new List<ProjectPage>();
                    schemaCanvas.PAGES_ASP.AddRange(ProjectAspIspPages);
                    // Datapoints come only from a real ASP ancestor. In the sibling fallback case,
                    // PAGES_ASP and MODULINFO_DATAPOINTS are not assigned by this method.
                    schemaCanvas.MODULINFO_DATAPOINTS = GetDatapointsSchema(IspAspNode);
                }

                schemaCanvas.PAGES_PROJECT = new List<ProjectPage>();
                // The project-wide page index is always built from the first root node. An empty
                // TreeProject throws here, and the catch handles it.
                schemaCanvas.PAGES_PROJECT.AddRange(Find_Pages_Index(TreeProject[0]));

                // The wait cursor is set again through the dispatcher before loading the page,
                // which also lets pending higher-priority dispatcher work run first.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background,
                  new Action(() =>
                  {
                      Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                  }));

                // Loading happens only after every PAGE_ and KEY_ value and both page lists are
                // set.
                schemaCanvas.Open_Default_Executed();

                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background,
                  new Action(() =>
                  {
                      Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                  }));

                // The component tree is bound to the canvas's top-level components once the page
                // has loaded.
                Docking_Treeview_Tree.ItemsSource = schemaCanvas.TopComponents;
                // With no selection, the method activates the document pane, resets the cursor and
                // returns here.
                if (schemaCanvas.SelectionService.CurrentSelection == null) { Docking_Eigenschaften_Grid.SelectedObject = null; Docking_Schema_Grafisch.IsActive = true; Mouse.OverrideCursor = null; return; }


            }
            catch (Exception ex)
            {
                // The catch does not return. After an error, execution still reaches the two lines
                // below, which activate the document pane and reset the cursor that
                // ClearPageCoverIndex set to wait.
                ClearPageCoverIndex();
            }
            // Reached after a successful load with a selection, or after an error. The property
            // grid keeps the null that ClearPageCoverIndex gave it.
            Docking_Schema_Grafisch.IsActive = true;
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Depth-first search below root for the node whose Children list contains the given node,
        /// returning that parent. It returns null when the node is not in the tree or is root
        /// itself. Every call may visit the whole tree.
        /// </summary>
        private TreeNodeProject OpenPageCoverIndexGetNodeParents(TreeNodeProject root, TreeNodeProject node)
        {
            if (root.Children.Contains(node))
                return root;
            foreach (var child in root.Children)
            {
                var result = OpenPageCoverIndexGetNodeParents(child, node);
                if (result != null)
                    return result;
            }
            return null;
        }
        #endregion



    }
}
